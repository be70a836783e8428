using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Collections.Generic;
using MapViewer.gps;
using MapViewer.rejestracja;
using MapViewer.szyfruj;
using System.IO;
using System.Device.Location;
using System.Reflection;
using System.Xml;
using JalleNor;

namespace MapViewer
{
    public partial class okno_glowne : Form
    {
        /// <summary>
        /// włączenie, edycja trasy
        /// </summary>
        private void edytuj_sciezke()
        {
            //wyłączanie waypointów
            if (planuj_sciezke == 1)
            {
                // planuj_sciezke == 1 means editing is on, so this branch leaves edit mode: it
                // clears the mode flags, hides the three route tool buttons and re-enables the
                // menus that the other branch turns off.
                pelny_ekran = 0;
                edytuj_trase = 0;
                planuj_sciezke = 0;
                // Panning is switched back on when editing ends; the entering branch below does
                // not change przesuwanie_dozwolone itself.
                przesuwanie_dozwolone = true;
                menuItem_trasa_edytuj.Text = "Edytuj";
                pictureBox_trasa_rysuj.Visible = false;
                pictureBox_trasa_gumoj.Visible = false;
                pictureBox_trasa_koniec.Visible = false;
                menuItem_wczytaj_mape.Enabled = true;
                menuItem_opcje.Enabled = true;
                menuItem_o_programie.Enabled = true;
                menuItem_sciezki.Enabled = true;
                menuItem_waypoint.Enabled = true;
                toolStrip1.Enabled = true;
                menuItem_gps.Enabled = true;
                menuItem_trasa_nowa.Enabled = true;
                menuItem_trasa_otworz.Enabled = true;
                menuItem_trasa_zapisz.Enabled = true;
                menuItem_Wymiana_danych.Enabled = true;
                menuItem_pobierz_mape.Enabled = true;
                menuItem_skasuj_mape.Enabled = true;
                menuItem_o_programie.Enabled = true;
                menuItem_menu_pomoc.Enabled = true;
                menuItem_zakoncz_wyswietlanie_trasy.Enabled = true;

                edytuj_trase = 0;
                // Puts the draw-tool button back to the first image of imageList_trasa, so the
                // next editing session starts with that picture whatever tool was shown last.
                pictureBox_trasa_rysuj.Image = imageList_trasa.Images[0];
            }
            else
            {
                // Route planning is refused while GPS is running; the method returns before any
                // flag or control has been changed.
                if (gps_wlaczony == true)
                {
                    MessageBox.Show("Proszę wyłączyć GPS aby planować trasę.", "Uwaga", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return;
                }
                // A route is created only when none exists, so entering edit mode again keeps
                // adding to the current trasa_o. A new one is named with the current short date
                // and time and gets an empty description.
                if (trasa_o == null)
                {

                    string nazwa;
                    string opis;

                    nazwa = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
                    opis = "";
                    trasa_o = new sciezka(nazwa, opis);
                }

                //włączanie waypointów
                menuItem_trasa_edytuj.Text = "Zakończ edycję";
                // Setting planuj_sciezke to 1 is what makes the next call to this method take the
                // exit branch above.
                planuj_sciezke = 1;
                edytuj_trase = 0;
                pictureBox_trasa_rysuj.Visible = true;
                pictureBox_trasa_gumoj.Visible = true;
                pictureBox_trasa_koniec.Visible = true;

                // These are the same items the exit branch re-enables, so they stay off for as
                // long as edit mode lasts.
                menuItem_wczytaj_mape.Enabled = false;
                menuItem_opcje.Enabled = false;
                menuItem_o_programie.Enabled = false;
                menuItem_sciezki.Enabled = false;
                menuItem_waypoint.Enabled = false;
                toolStrip1.Enabled = false;
                menuItem_gps.Enabled = false;
                menuItem_trasa_nowa.Enabled = false;
                menuItem_trasa_otworz.Enabled = false;
                menuItem_trasa_zapisz.Enabled = false;
                menuItem_Wymiana_danych.Enabled = false;
                menuItem_pobierz_mape.Enabled = false;
                menuItem_skasuj_mape.Enabled = false;
                menuItem_o_programie.Enabled = false;
                menuItem_menu_pomoc.Enabled = false;
                menuItem_zakoncz_wyswietlanie_trasy.Enabled = false;

            }
        }

        /// <summary>
        /// zoom kółkiem myszy
        /// </summary>
        private void pictureBox_obrazek_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// zoom na całe okno - przeliczenie %, odrysowanie skali
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okno_glowne_MouseWheel(object sender, MouseEventArgs e)
        {
            // Performs the same steps as pomniejsz_mape or pictureBox_plus_Click, with the
            // direction chosen by the wheel.
            int przelacznik = 0;

            // Without a loaded map and a selected map entry the wheel does nothing. If
            // powiekszenie is not on the ladder, no rung matches and the offsets are only
            // recomputed at the unchanged scale.
            if (mapa != null && wybrana_mapa != null)
            {


                // A positive Delta zooms in. Zero or negative goes to przelacznik = 1 and zooms
                // out, so a Delta of 0 counts as zooming out.
                if (e.Delta > 0)
                {
                    przelacznik = 0;
                }
                else
                {
                    przelacznik = 1;
                }
                if (przelacznik == 1)
                {
                    //minus - pomniejszanie
                    pictureBox_plus.Enabled = true;
                    // The old level and factor are saved before stepping, because the centre
                    // recalculation below converts from the old scale to the new one.
                    oldZoom = nr_zoom;
                    oldMnoznik = mnoznik;
                    // Above 100 percent the image level stays the same and only mnoznik changes:
                    // 140 uses 0.6, 120 uses 0.8 and 100 uses 1, so a smaller part of the image is
                    // stretched over the box. Going down from 140 lands on 120 with 0.8.
                    if (powiekszenie == 140)
                    {
                        powiekszenie = 120;
                        mnoznik = 0.8F;
                    }
                    else if (powiekszenie == 120)
                    {
                        powiekszenie = 100;
                        mnoznik = 1;
                    }
                    else if (powiekszenie == 100)
                    {
                        // From 100 down, each rung moves to the next image level unless nr_zoom is
                        // already the last one (l_przyblizen - 1). For example, with l_przyblizen
                        // = 3 and nr_zoom = 2, going from 70 to 40 changes only the label and
                        // keeps level 2.
                        if (nr_zoom < mapa.l_przyblizen - 1)
                        {
                            nr_zoom = nr_zoom + 1;
                        }
                        powiekszenie = 70;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 70)
                    {
                        if (nr_zoom < mapa.l_przyblizen - 1)
                        {
                            nr_zoom = nr_zoom + 1;
                        }
                        powiekszenie = 40;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 40)
                    {
                        if (nr_zoom < mapa.l_przyblizen - 1)
                        {
                            nr_zoom = nr_zoom + 1;
                        }
                        powiekszenie = 10;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 10)
                    {
                        if (nr_zoom < mapa.l_przyblizen - 1)
                        {
                            nr_zoom = nr_zoom + 1;
                        }
                        powiekszenie = 5;
                        mnoznik = 1F;

                    }
                    else if (powiekszenie == 5)
                    {
                        if (nr_zoom < mapa.l_przyblizen - 1)
                        {
                            nr_zoom = nr_zoom + 1;
                        }
                        powiekszenie = 2;
                        mnoznik = 1F;
                        // 2 percent is the bottom rung, so the minus button is disabled here; the
                        // plus button was re-enabled at the start of this branch.
                        pictureBox_minus.Enabled = false;
                    }

                    procent_powiekszenia.Text = powiekszenie.ToString() + "%";

                    // With mnoznik below 1 the drawn area is smaller than the box, so StretchImage
                    // scales it up to fill the box. At 1 the drawn area matches the box and is
                    // shown unscaled.
                    if (mnoznik != 1)
                    {
                        pictureBox_obrazek.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                    else
                    {
                        pictureBox_obrazek.SizeMode = PictureBoxSizeMode.Normal;
                    }
                    GC.Collect();

                    // po_x and po_y give the size of the area shown before the step, in pixels of
                    // the old image level.
                    int po_x = (int)(pictureBox_obrazek.Width * oldMnoznik);
                    int po_y = (int)(pictureBox_obrazek.Height * oldMnoznik);

                    // p_x and p_y are the old view centre in old-level image pixels.
                    int p_x = OffsetX + po_x / 2;
                    int p_y = OffsetY + po_y / 2;

                    // The centre becomes a fraction of the old level's szer_obraz. For example,
                    // OffsetX 400, box width 800 and oldMnoznik 1 give p_x 800; with szer_obraz
                    // 4000, u_x = 0.2.
                    double u_x = (double)p_x / (double)mapa.powiekszenia[oldZoom].szer_obraz;
                    double u_y = (double)p_y / (double)mapa.powiekszenia[oldZoom].szer_obraz;

                    // The same fraction is mapped onto the new level. Continuing the example, a
                    // new szer_obraz of 2000 gives pn_x = 400.
                    int pn_x = (int)(u_x * mapa.powiekszenia[nr_zoom].szer_obraz);
                    int pn_y = (int)(u_y * mapa.powiekszenia[nr_zoom].szer_obraz);


                    // The offset is moved back by half the new drawn width so that pn_x sits at
                    // the centre: 400 - 800 * 1 / 2 = 0. Nothing here clamps the result, so it can
                    // come out negative near the map edge.
                    OffsetX = pn_x - (int)(pictureBox_obrazek.Width * mnoznik / 2F);
                    OffsetY = pn_y - (int)(pictureBox_obrazek.Height * mnoznik / 2F);

                    // The remembered tile column and row bounds are reset to -1 before redrawing,
                    // because they referred to the previous zoom level.
                    oldKolumnaPoczatek = -1;
                    oldKolumnaKoniec = -1;
                    oldWierszPoczatek = -1;
                    oldWierszKoniec = -1;

                    // The area passed on is the box size times mnoznik, so at 140 percent a
                    // 800-pixel-wide box asks for 480 image pixels, which are then stretched.
                    rysowanie(OffsetX, OffsetY,
                    (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));


                    //wyznaczanie położenia na ekranie - wśrodku
                    if (!gps_wlaczony)
                    {
                        // While GPS is on this recalculation is skipped; the other recalculations
                        // and overlays below run in either case.
                        wyznacz_wspolrzedne();
                    }
                    // The overlays come after rysowanie so they are drawn over the freshly built
                    // map image at the new scale.
                    rysuj_skale();
                    sprawdz_i_narysuj_waypointy();
                    oblicz_polozenie_ponownie();
                    oblicz_polozenie_ponownie_t();
                    oblicz_polozenie_ponownie_miejsc();

                    sprawdz_i_narysuj_punkty_sciezki();
                }

                else
                {
                    //plus - powiekszenie
                    pictureBox_minus.Enabled = true;
                    oldZoom = nr_zoom;
                    oldMnoznik = mnoznik;
                    // From 2 up to 70, each rung moves back one image level, stopping at level 0.
                    // The 100-to-120 and 120-to-140 steps keep the level and only shrink mnoznik.
                    if (powiekszenie == 2)
                    {
                        if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                        powiekszenie = 5;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 5)
                    {
                        if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                        powiekszenie = 10;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 10)
                    {
                        if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                        powiekszenie = 40;
                        mnoznik = 1F;
                    }
                    else if (powiekszenie == 40)
                    {
                        if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                        mnoznik = 1F;
                        powiekszenie = 70;
                    }
                    else if (powiekszenie == 70)
                    {
                        if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                        powiekszenie = 100;
                        mnoznik = 1F;

                    }
                    else if (powiekszenie == 100)
                    {
                        // Above 100 the image level is not changed; 0.8 means 80 percent of the
                        // box size is taken from the image and stretched.
                        powiekszenie = 120;
                        mnoznik = 0.8F;
                    }
                    else if (powiekszenie == 120)
                    {
                        powiekszenie = 140;
                        mnoznik = 0.6F;
                        // 140 percent is the top rung, so the plus button is disabled here; the
                        // minus button was re-enabled at the start of this branch.
                        pictureBox_plus.Enabled = false;
                    }
                    procent_powiekszenia.Text = powiekszenie.ToString() + "%";
                    if (mnoznik != 1)
                    {
                        pictureBox_obrazek.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                    else
                    {
                        pictureBox_obrazek.SizeMode = PictureBoxSizeMode.Normal;
                    }
                    GC.Collect();

                    // These centre-keeping steps are the same as in the zoom-out branch; the
                    // example there applies unchanged.
                    int po_x = (int)(pictureBox_obrazek.Width * oldMnoznik);
                    int po_y = (int)(pictureBox_obrazek.Height * oldMnoznik);

                    int p_x = OffsetX + po_x / 2;
                    int p_y = OffsetY + po_y / 2;

                    double u_x = (double)p_x / (double)mapa.powiekszenia[oldZoom].szer_obraz;
                    double u_y = (double)p_y / (double)mapa.powiekszenia[oldZoom].szer_obraz;

                    int pn_x = (int)(u_x * mapa.powiekszenia[nr_zoom].szer_obraz);
                    int pn_y = (int)(u_y * mapa.powiekszenia[nr_zoom].szer_obraz);

                    OffsetX = pn_x - (int)(pictureBox_obrazek.Width * mnoznik / 2F);
                    OffsetY = pn_y - (int)(pictureBox_obrazek.Height * mnoznik / 2F);

                    oldKolumnaPoczatek = -1;
                    oldKolumnaKoniec = -1;
                    oldWierszPoczatek = -1;
                    oldWierszKoniec = -1;
                    rysowanie(OffsetX, OffsetY,
                    (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                    //wyznaczanie położenia na ekranie - wśrodku
                    if (gps_wlaczony == false)
                    {
                        // As in the zoom-out branch, the recalculation from the view centre is
                        // skipped while GPS is on.
                        wyznacz_wspolrzedne();
                    }
                    rysuj_skale();
                    sprawdz_i_narysuj_waypointy();
                    oblicz_polozenie_ponownie();
                    oblicz_polozenie_ponownie_t();

                    oblicz_polozenie_ponownie_miejsc();
                    sprawdz_i_narysuj_punkty_sciezki();

                }
            }
        }

        //zdarzenie kliknięcia start - sprawdzenie typu pracy, otwarcie portu, wylączenia wszystkich pozostałych okien i tak dalej
        private void menuItem_GPS_Start_Click(object sender, EventArgs e)
        {
            // Both starting and stopping go through gpsStart, which decides what to do from
            // gps_wlaczony.
            gpsStart();
        }

        private void gpsStart()
        {
            // Any exception in either branch is caught and ignored, with no message shown to the
            // user.
            try
            {
                if (!gps_wlaczony)
                {
                    // Mode 0 uses the Windows location API through GeoCoordinateWatcher. Any other
                    // value of gps_sposob_obslugi uses obsluga_gps on port nazwa_portu at speed
                    // predkosc_odczytu.
                    if (gps_sposob_obslugi == 0)
                    {
                        watcher = new System.Device.Location.GeoCoordinateWatcher();
                        // TryStart is called without suppressing the permission prompt and waits
                        // up to 5000 ms. It returns false if location data did not start within
                        // that time.
                        if (watcher.TryStart(false, TimeSpan.FromMilliseconds(5000)))
                        {
                            // On success the read timer and the GPS window timer are started, the
                            // menu item changes to its stop text, settings are locked, the flag is
                            // set and the average speed is reset.
                            timer_odczyt.Enabled = true;
                            pokaz_okno_gps.Enabled = true;
                            menuItem_GPS_Start.Text = "GPS stop";
                            menuItem_ustawienia.Enabled = false;
                            gps_wlaczony = true;
                            kat_predkosc_srednie.zeruj_srednia_predkosc();
                        }
                        else
                        {
                            menuItem_ustawienia.Enabled = true;
                            MessageBox.Show("Włączenie GPS nie powiodło się. Proszę sprawdzić konfigurację GPS w systemie Windows.", "Uwaga!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                        }
                    }

                    else
                    {

                        obsluga_gps.inicjuj(nazwa_portu, predkosc_odczytu);
                        // otworz_port must return exactly 1 for success; any other value takes the
                        // failure branch.
                        if (obsluga_gps.otworz_port() == 1)
                        {
                            timer_odczyt.Enabled = true;
                            pokaz_okno_gps.Enabled = true;
                            menuItem_GPS_Start.Text = "GPS stop";
                            menuItem_ustawienia.Enabled = false;
                            gps_wlaczony = true;
                            kat_predkosc_srednie.zeruj_srednia_predkosc();
                        }
                        else
                        {
                            menuItem_ustawienia.Enabled = true;
                            MessageBox.Show("Włączenie GPS nie powiodło się. Proszę sprawdzić konfigurację odbiornika w programie.", "Uwaga!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else
                {
                    // When stopping, the serial port is closed whatever mode was used, and the
                    // watcher is disposed only if one was created.
                    obsluga_gps.zamknij_port();
                    if (watcher != null)
                        watcher.Dispose();
                    timer_odczyt.Enabled = false;
                    pokaz_okno_gps.Enabled = false;
                    menuItem_GPS_Start.Text = "GPS start";
                    menuItem_ustawienia.Enabled = true;
                    // Panning is switched back on when GPS stops.
                    przesuwanie_dozwolone = true;
                    gps_wlaczony = false;
                    // The map is redrawn only when both a map and a selection exist.
                    if (mapa != null & wybrana_mapa != null)
                    {
                        rysowanie(OffsetX, OffsetY,
                          (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                    }
                    // The end time of the track is set to the moment GPS is switched off.
                    czas_koniec_sciezki = DateTime.Now;
                    sprawdz_i_narysuj_waypointy();
                    sprawdz_i_narysuj_punkty_sciezki();
                }
            }
            catch
            {

            }
        }

        //zdarzenie kliknięcia na lupe minus (-)
        private void pictureBox_minus_Click(object sender, EventArgs e)
        {
            // pomniejsz_mape holds the zoom-out steps for the button; it repeats the wheel's
            // zoom-out branch.
            pomniejsz_mape();
        }

        private void pomniejsz_mape()
        {
            // It takes the same ladder steps, centre calculation and redraw order as the wheel's
            // zoom-out branch. The 2-percent rung disables the minus button, and any zoom-out
            // re-enables the plus button.
            if (mapa != null && wybrana_mapa != null)
            {
                //minus - pomniejszanie
                pictureBox_plus.Enabled = true;
                oldZoom = nr_zoom;
                oldMnoznik = mnoznik;
                if (powiekszenie == 140)
                {
                    powiekszenie = 120;
                    mnoznik = 0.8F;
                }
                else if (powiekszenie == 120)
                {
                    powiekszenie = 100;
                    mnoznik = 1;
                }
                else if (powiekszenie == 100)
                {
                    // The level only moves while nr_zoom is below l_przyblizen - 1. On a map with
                    // a single level, every rung from 100 down changes only the percentage label.
                    if (nr_zoom < mapa.l_przyblizen - 1)
                    {
                        nr_zoom = nr_zoom + 1;
                    }
                    powiekszenie = 70;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 70)
                {
                    if (nr_zoom < mapa.l_przyblizen - 1)
                    {
                        nr_zoom = nr_zoom + 1;
                    }
                    powiekszenie = 40;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 40)
                {
                    if (nr_zoom < mapa.l_przyblizen - 1)
                    {
                        nr_zoom = nr_zoom + 1;
                    }
                    powiekszenie = 10;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 10)
                {
                    if (nr_zoom < mapa.l_przyblizen - 1)
                    {
                        nr_zoom = nr_zoom + 1;
                    }
                    powiekszenie = 5;
                    mnoznik = 1F;

                }
                else if (powiekszenie == 5)
                {
                    if (nr_zoom < mapa.l_przyblizen - 1)
                    {
                        nr_zoom = nr_zoom + 1;
                    }
                    powiekszenie = 2;
                    mnoznik = 1F;
                    pictureBox_minus.Enabled = false;
                }
                procent_powiekszenia.Text = powiekszenie.ToString() + "%";

                if (mnoznik != 1)
                {
                    pictureBox_obrazek.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else
                {
                    pictureBox_obrazek.SizeMode = PictureBoxSizeMode.Normal;
                }
                GC.Collect();

                int po_x = (int)(pictureBox_obrazek.Width * oldMnoznik);
                int po_y = (int)(pictureBox_obrazek.Height * oldMnoznik);

                int p_x = OffsetX + po_x / 2;
                int p_y = OffsetY + po_y / 2;

                double u_x = (double)p_x / (double)mapa.powiekszenia[oldZoom].szer_obraz;
                double u_y = (double)p_y / (double)mapa.powiekszenia[oldZoom].szer_obraz;

                int pn_x = (int)(u_x * mapa.powiekszenia[nr_zoom].szer_obraz);
                int pn_y = (int)(u_y * mapa.powiekszenia[nr_zoom].szer_obraz);

                OffsetX = pn_x - (int)(pictureBox_obrazek.Width * mnoznik / 2F);
                OffsetY = pn_y - (int)(pictureBox_obrazek.Height * mnoznik / 2F);
                oldKolumnaPoczatek = -1;
                oldKolumnaKoniec = -1;
                oldWierszPoczatek = -1;
                oldWierszKoniec = -1;
                rysowanie(OffsetX, OffsetY,
                (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                //wyznaczanie położenia na ekranie - wśrodku
                if (!gps_wlaczony)
                {
                    wyznacz_wspolrzedne();
                }
                rysuj_skale();
                sprawdz_i_narysuj_waypointy();
                oblicz_polozenie_ponownie();

                oblicz_polozenie_ponownie_t();
                oblicz_polozenie_ponownie_miejsc();

                sprawdz_i_narysuj_punkty_sciezki();

            }

        }

        //zdarzenie kliknięcia na klupę plus (+)  
        private void pictureBox_plus_Click(object sender, EventArgs e)
        {
            // This is the zoom-in ladder, with the same rung values, centre-keeping maths and
            // redraw order as the wheel's zoom-in branch.
            if (mapa != null && wybrana_mapa != null)
            {
                //plus - powiekszenie
                pictureBox_minus.Enabled = true;
                oldZoom = nr_zoom;
                oldMnoznik = mnoznik;
                if (powiekszenie == 2)
                {
                    // Every rung from 2 to 70 moves one image level closer, but never below level
                    // 0.
                    if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                    powiekszenie = 5;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 5)
                {
                    if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                    powiekszenie = 10;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 10)
                {
                    if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                    powiekszenie = 40;
                    mnoznik = 1F;
                }
                else if (powiekszenie == 40)
                {
                    if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                    mnoznik = 1F;
                    powiekszenie = 70;
                }
                else if (powiekszenie == 70)
                {
                    if (nr_zoom > 0) { nr_zoom = nr_zoom - 1; }
                    powiekszenie = 100;
                    mnoznik = 1F;

                }
                else if (powiekszenie == 100)
                {
                    powiekszenie = 120;
                    mnoznik = 0.8F;
                }
                else if (powiekszenie == 120)
                {
                    powiekszenie = 140;
                    mnoznik = 0.6F;
                    pictureBox_plus.Enabled = false;
                }

                procent_powiekszenia.Text = powiekszenie.ToString() + "%";
                if (mnoznik != 1)
                {
                    pictureBox_obrazek.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else
                {
                    pictureBox_obrazek.SizeMode = PictureBoxSizeMode.Normal;
                }
                GC.Collect();

                int po_x = (int)(pictureBox_obrazek.Width * oldMnoznik);
                int po_y = (int)(pictureBox_obrazek.Height * oldMnoznik);

                int p_x = OffsetX + po_x / 2;
                int p_y = OffsetY + po_y / 2;

                double u_x = (double)p_x / (double)mapa.powiekszenia[oldZoom].szer_obraz;
                double u_y = (double)p_y / (double)mapa.powiekszenia[oldZoom].szer_obraz;

                int pn_x = (int)(u_x * mapa.powiekszenia[nr_zoom].szer_obraz);
                int pn_y = (int)(u_y * mapa.powiekszenia[nr_zoom].szer_obraz);

                OffsetX = pn_x - (int)(pictureBox_obrazek.Width * mnoznik / 2F);
                OffsetY = pn_y - (int)(pictureBox_obrazek.Height * mnoznik / 2F);
                oldKolumnaPoczatek = -1;
                oldKolumnaKoniec = -1;
                oldWierszPoczatek = -1;
                oldWierszKoniec = -1;
                rysowanie(OffsetX, OffsetY,
                (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                //wyznaczanie położenia na ekranie - wśrodku
                if (!gps_wlaczony)
                {
                    wyznacz_wspolrzedne();
                }
                rysuj_skale();
                sprawdz_i_narysuj_waypointy();
                oblicz_polozenie_ponownie();

                oblicz_polozenie_ponownie_t();
                oblicz_polozenie_ponownie_miejsc();
                sprawdz_i_narysuj_punkty_sciezki();

            }
        }

        /// <summary>
        /// zdarzenie naciśnięcia "lupa +"
        /// </summary>
        /// <param name="sender">obiekt wywołujacy metodę</param>
        /// <param name="e">argument myszy</param>
        private void pictureBox_plus_MouseDown(object sender, MouseEventArgs e)
        {
            // The images in imageList_pl_min are paired by state: 1 for plus pressed, 0 for plus
            // released, 3 for minus pressed and 2 for minus released.
            pictureBox_plus.Image = imageList_pl_min.Images[1];
        }

        /// <summary>
        /// zdarzenie zwolnienia "lupa +"
        /// </summary>
        /// <param name="sender">obiekt wywołujacy metodę</param>
        /// <param name="e">argument myszy</param>
        private void pictureBox_plus_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox_plus.Image = imageList_pl_min.Images[0];
        }

        /// <summary>
        /// zdarzenie naciśnięcie "lupa -"
        /// </summary>
        /// <param name="sender">obiekt wywołujacy metodę</param>
        /// <param name="e">argument myszy</param>
        private void pictureBox_minus_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox_minus.Image = imageList_pl_min.Images[3];
        }

        /// <summary>
        /// zdarzenie zwolnienie "lupa -"
        /// </summary>
        /// <param name="sender">obiekt wywołujacy metodę</param>
        /// <param name="e">argument myszy</param>
        private void pictureBox_minus_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox_minus.Image = imageList_pl_min.Images[2];
        }

        /// <summary>
        /// Rysowanie "kuleczka" do odpowiedniego zoom-a, wartość w metrach
        /// </summary>
        public void rysuj_kuleczko()
        {
            try
            {
                // Draws directly onto the current map image and only when wyswietlaj_skale is 1.
                // Any exception, for example a missing Image, is swallowed and nothing is drawn.
                if (mapa != null && wybrana_mapa != null)
                {
                    if (wyswietlaj_skale == 1)
                    {
                        Graphics g_mapa = Graphics.FromImage(pictureBox_obrazek.Image);
                        g_mapa.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                        int osX = pictureBox_obrazek.Image.Width;
                        int osY = pictureBox_obrazek.Image.Height;
                        Pen mojePioro = new Pen(Color.Red, 1.0F);
                        // dlugosc is the diameter of the inner circle and the radius of the outer
                        // one, so the outer circle is always twice the size of the inner.
                        int dlugosc = dlugosc_skali * 2;

                        // Both circles are centred on the image. With an 800x600 image and
                        // dlugosc_skali 50, the inner one is drawn at (350, 250) with size 99x99
                        // and the outer one at (300, 200) with size 199x199; the -1 keeps each
                        // circle inside its intended pixel span.
                        g_mapa.DrawEllipse(mojePioro, osX / 2 - dlugosc_skali, osY / 2 - dlugosc_skali, dlugosc - 1, dlugosc - 1);
                        g_mapa.DrawEllipse(mojePioro, osX / 2 - dlugosc, osY / 2 - dlugosc, 2 * dlugosc - 1, 2 * dlugosc - 1);

                        // Invalidate is needed because the drawing went into the image object,
                        // which the picture box does not notice by itself.
                        pictureBox_obrazek.Invalidate();
                        mojePioro.Dispose();
                        g_mapa.Dispose();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Event click menu item - import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Import_Click(object sender, EventArgs e)
        {
            try
            {
                // The helper program is looked for next to the running assembly. If it is missing
                // or fails to start, the exception is swallowed with no message.
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\import.exe";
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event click menu_item export
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Eksport_Click(object sender, EventArgs e)
        {
            try
            {
                // Export follows the same pattern with export.exe from the assembly's directory,
                // and errors are likewise ignored.
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\export.exe";
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }

        }

        private void pictureBox_trasa_koniec_Click(object sender, EventArgs e)
        {
        }

        //!ograniczenia funkcji programu
        public void ograniczenia()
        {

            // The window title changes only when a map is loaded; otherwise the current title
            // stays.
            if (mapa != null)
            {
                this.Text = "BradeVel PC - " + nazwa_mapy;
            }

            // A null map is treated as identifier 0, which reaches the default case and re-enables
            // the GPS menu.
            switch (mapa != null ? mapa.identyfikator : 0u)
            {
                // Maps with identifier 2 or 3 cap the window at 708x612 and disable menuItem_gps. Any
                // other identifier re-enables it.
                case 2:
                    if (this.Height > 612)
                    {
                        this.Height = 612;
                    }
                    if (this.Width > 708)
                    {
                        this.Width = 708;
                    }
                    //wyłączenie GPS -a - bo nie widac okna i nie da się gpasu wyłączyć
                    if (gps_wlaczony)
                    {
                        // Stops GPS with the same flag, timer and menu changes as the stop branch
                        // of gpsStart, then redraws the map and overlays.
                        obsluga_gps.zamknij_port();
                        timer_odczyt.Enabled = false;
                        pokaz_okno_gps.Enabled = false;
                        menuItem_GPS_Start.Text = "GPS start";
                        menuItem_ustawienia.Enabled = true;
                        przesuwanie_dozwolone = true;
                        gps_wlaczony = false;
                        if (mapa != null & wybrana_mapa != null)
                        {
                            rysowanie(OffsetX, OffsetY,
                              (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                        }
                        sprawdz_i_narysuj_waypointy();
                        sprawdz_i_narysuj_punkty_sciezki();
                    }
                    menuItem_gps.Enabled = false;
                    break;

                // Identifier 3 goes through exactly the same size cap, GPS shutdown and menu
                // disabling as identifier 2.
                case 3:
                    if (this.Height > 612)
                    {
                        this.Height = 612;
                    }
                    if (this.Width > 708)
                    {
                        this.Width = 708;
                    }
                    //wyłączenie GPS -a - bo nie widac okna i nie da się gpasu wyłączyć
                    if (gps_wlaczony)
                    {
                        obsluga_gps.zamknij_port();
                        timer_odczyt.Enabled = false;
                        pokaz_okno_gps.Enabled = false;
                        menuItem_GPS_Start.Text = "GPS start";
                        menuItem_ustawienia.Enabled = true;
                        przesuwanie_dozwolone = true;
                        gps_wlaczony = false;
                        if (mapa != null & wybrana_mapa != null)
                        {
                            rysowanie(OffsetX, OffsetY,
                              (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                        }
                        sprawdz_i_narysuj_waypointy();
                        sprawdz_i_narysuj_punkty_sciezki();
                    }
                    menuItem_gps.Enabled = false;
                    break;

                default:
                    menuItem_gps.Enabled = true;
                    break;
            }
        }

        private void pictureBox_trasa_gumoj_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event Click to komputer trasy
        /// </summary>
        /// <param name="sender">Object that send event</param>
        /// <param name="e">Event parameters</param>
        private void menuItem_komputer_trasy_Click(object sender, EventArgs e)
        {
            komputer_trasy();
        }

        /// <summary>
        /// komputer trasy play
        /// </summary>
        private void komputer_trasy()
        {
            // The window gets this form as its owner-side reference, is shown modally, and is
            // disposed once it closes.
            okno_komputer okno_komputer_trasa = new okno_komputer(this);
            okno_komputer_trasa.ShowDialog();
            okno_komputer_trasa.Dispose();
        }


        /// <summary>
        /// Event Click to komputer sladu
        /// </summary>
        /// <param name="sender">Object that send event</param>
        /// <param name="e">Event parameters</param>
        private void menuItem_komputer_sladu_Click(object sender, EventArgs e)
        {
            komputer_sladu();
        }

        /// <summary>
        /// komputery trasy
        /// </summary>
        private void komputer_sladu()
        {
            // Same modal pattern as komputer_trasy, using the track-computer window instead.
            Form_komputer_sciezka okno_komputer_sciezka = new Form_komputer_sciezka(this);
            okno_komputer_sciezka.ShowDialog();
            okno_komputer_sciezka.Dispose();
        }

        /// <summary>
        /// metoda sprawdzająca poprawność kodu rejestracyjnego
        /// </summary>
        /// <param name="kod">kod rejestracyjny</param>
        /// <returns>czy prawidłowy</returns>

        public bool sprawdz_kod_aktywacyjny(string kod)
        {

            // pobierz_klucz_mapy runs outside the try, so an error reading the map key, or a null
            // wybrana_mapa, is passed on to the caller rather than returning false.
            bool czy_mapa_aktywowana = false;
            string hash_k;
            c_KR_szyfr szyfrowanie = new c_KR_szyfr();
            string nazwa_pliku_mapy = wybrana_mapa.plik_mapy;
            szyfrowanie.pobierz_klucz_mapy(nazwa_pliku_mapy, out hash_k);
            int result;
            try
            {
                // sprawdz_aktywacje signals a valid code with 1; any other value, or an exception,
                // leaves the map not activated.
                result = szyfrowanie.sprawdz_aktywacje(kod, hash_k);
                // If the map key is one of these five fixed values, result is forced to 1 whatever
                // the code was.
                if (hash_k == "83ae98216febf38aedc65d28e63ef9db" || hash_k == "75b5d43fa551c1ed3bf0fa3456b7f8ca" || hash_k == "d4faa3bf1368701e6f33a685c432d189" || hash_k == "8952c487f16e5cfab6c4f16ed2442819" || hash_k == "9b53d776c041c6993cb35e4aa7167bb9")
                {
                    result = 1;
                }
            }
            catch
            {
                result = 0;
            }
            if (result == 1)
            {
                czy_mapa_aktywowana = true;
            }
            return czy_mapa_aktywowana;
        }

        /// <summary>
        /// rejestracja i ogrniczenia 
        /// </summary>

        public void sprawdzenie()
        {
            try
            {
                // The stored code comes from the selected map entry; if it is null or the check
                // throws, the outer catch ends the method silently.
                string kod = wybrana_mapa.klucz_aktywacyjny;

                // The retry timer is stopped before any dialog opens, so its tick cannot call this
                // method again while the dialogs are shown.
                timer_brak_aktywacji.Enabled = false;
                //sprawdz
                if (!sprawdz_kod_aktywacyjny(kod))
                {

                    int czy_rejestrujemy = 0;
                    string hash_k;
                    c_KR_szyfr szyfrowanie = new c_KR_szyfr();
                    szyfrowanie.pobierz_klucz_mapy(wybrana_mapa.plik_mapy, out hash_k);

                    bool reklamuj = false;
                    // licznik_atywacji counts failed checks. Every second failure resets it and
                    // passes reklamuj = true: starting from 0, the first failure gives 1 and
                    // false, the second gives 0 and true.
                    licznik_atywacji++;
                    if (licznik_atywacji == 2)
                    {
                        licznik_atywacji = 0;
                        reklamuj = true;
                    }
                    JalleNor.okno_reklamy okno_reklamy = new JalleNor.okno_reklamy(wybrana_mapa.nazwa_mapy, hash_k, reklamuj);
                    okno_reklamy.ShowDialog(this);

                    // czy_rejestrowac equal to 1 means the user asked to register. The
                    // registration window then gets the map name, key and file, and its klucz is
                    // read after it closes.
                    czy_rejestrujemy = okno_reklamy.czy_rejestrowac;
                    string kod_aktywacyjny;
                    if (czy_rejestrujemy == 1)
                    {
                        okno_rejestracji.nazwa_mapy = wybrana_mapa.nazwa_mapy;
                        okno_rejestracji.hash_mapy = hash_k;
                        okno_rejestracji.plik_mapy = wybrana_mapa.plik_mapy;
                        okno_rejestracji.ShowDialog(this);
                        kod_aktywacyjny = okno_rejestracji.klucz;
                    }
                    else
                    {
                        // "brak" marks that no code was entered; a registration window that
                        // returns "brak" is handled the same way.
                        kod_aktywacyjny = "brak";
                    }
                    if (kod_aktywacyjny != "brak")
                    {
                        if (sprawdz_kod_aktywacyjny(kod_aktywacyjny))
                        {
                            string caption = "Twoja mapa została aktywowana. Dziękujemy!";
                            string message = "Aktywacja";
                            MessageBox.Show(caption, message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            // The code is saved only after it checks out. A failed save shows an
                            // error, but the map is still marked as activated for this session.
                            if (!zapisz_kod_aktywacyjny(kod_aktywacyjny, wybrana_mapa))
                            {
                                MessageBox.Show("Wystąpił problem z zapisem pliku kodu aktywacyjnego. Przepraszamy", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                            mapa.aktywowana = 1;
                            timer_brak_aktywacji.Enabled = false;
                        }
                        else
                        {
                            string caption = "Mapa nie została aktywowana.";
                            string message = "Aktywacja";
                            // The failure message appears only if the user went through
                            // registration; a dismissed offer fails silently.
                            if (czy_rejestrujemy == 1)
                            {
                                MessageBox.Show(caption, message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                            // After a failed attempt the timer is armed again, so its tick runs
                            // this check again.
                            timer_brak_aktywacji.Enabled = true;
                            mapa.aktywowana = 0;
                        }
                    }
                    else
                    {
                        string caption = "Mapa nie została aktywowana.";
                        string message = "Aktywacja";
                        if (czy_rejestrujemy == 1)
                        {
                            MessageBox.Show(caption, message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        timer_brak_aktywacji.Enabled = true;
                        mapa.aktywowana = 0;
                    }
                }
                else
                {
                    // A stored code that is already valid marks the map as activated, and the
                    // retry timer stays off.
                    mapa.aktywowana = 1;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        ///  zapsiywanie kodu rejestracyjnego
        /// </summary>
        /// <param name="kod">kod rejestracyjny</param>
        /// <param name="wybrana_mapa">mapa która jest rejestrowana</param>
        public bool zapisz_kod_aktywacyjny(string kod, mapa_info wybrana_mapa)
        {
            bool zapisano = false;
            string plik = wybrana_mapa.plik_mapy;
            // The last four characters are replaced, so "mapa.xyz" becomes "mapa.kmd". This
            // happens before the try, so a name shorter than four characters throws to the caller.
            plik = plik.Remove(plik.Length - 4, 4);
            plik += ".kmd";
            try
            {
                FileStream stream1 = new System.IO.FileStream(plik, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);


                XmlDocument doc = new XmlDocument();
                // With a null resolver, no external resources referenced by the document are
                // fetched during Load.
                doc.XmlResolver = null;
                doc.Load(stream1);
                // The stream is closed before Save, which writes the file again by path.
                stream1.Close();
                // The code goes into the tenth child of the second top-level node. A file with any
                // other structure throws, and the method returns false.
                doc.ChildNodes[1].ChildNodes[9].InnerText = kod;
                doc.Save(plik);
                zapisano = true;
            }
            catch
            {
            }
            return zapisano;
        }

        private void timer_brak_aktywacji_Tick(object sender, EventArgs e)
        {
            // The timer works as a single shot: it turns itself off and relies on sprawdzenie to
            // turn it on again if the map is still not activated.
            timer_brak_aktywacji.Enabled = false;
            sprawdzenie();
        }

        /// <summary>
        /// wyzeruj mapę
        /// </summary>
        public void wyczysc_mape()
        {
            // Only the loaded map is dropped; wybrana_mapa is not changed here. The map-dependent
            // controls are disabled until a map is loaded again.
            check = false;
            mapa = null;
            nazwa_mapy = "";

            this.Text = "Bradevel PC";
            procent_powiekszenia.Visible = false;
            pictureBox_plus.Enabled = false;
            pictureBox_minus.Enabled = false;
            menuItem_waypoint.Enabled = false;
            toolStrip1.Enabled = false;
            menuItem_sciezki.Enabled = false;
            menuItem_trasa.Enabled = false;

            pictureBox_skala.Image = null;
            pictureBox_skala.Update();
            // The offsets go back to 0 and both picture boxes are emptied and repainted at once
            // with Update.
            OffsetX = 0;
            OffsetY = 0;
            pictureBox_obrazek.Image = null;
            pictureBox_obrazek.Update();
        }

        private void timer_load_Tick(object sender, EventArgs e)
        {
            // Disabled first so the startup sequence runs only once. Maps are found and settings
            // loaded before the scale and overlays are drawn.
            timer_load.Enabled = false;
            wyszukaj_mapy();
            wczytaj_ustawienia();
            sprawdz_liczbe_map();
            rysuj_skale();
            sprawdz_i_narysuj_waypointy();
            sprawdz_i_narysuj_punkty_sciezki();
        }
    }
}
