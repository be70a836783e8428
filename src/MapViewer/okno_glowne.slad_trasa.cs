/*
 * Draws a loaded track and a user-built route as polylines onto the map image held by
 * pictureBox_obrazek. It also loads both from KML, or hands GPX files to czytaj_sciezke_gpx, saves
 * the route as KML or GPX, and drives the route-editing toolbar. Each point keeps
 * latitude/longitude, a 0–1 map position and pixel offsets in the full image at the current zoom;
 * drawing subtracts the viewport offset OffsetX/OffsetY from those offsets. Points live in stacks,
 * so the loaders push twice to keep file order, while clicks push the newest point on top. The
 * oblicz_polozenie_ponownie pair refreshes only pixel offsets, while the oblicz_wszystkie pair
 * redoes the whole chain from degrees.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MapViewer
{
    public partial class okno_glowne : System.Windows.Forms.Form
    {
        #region funkcje_rysujace
           
            /// <summary>
            /// funkcja, która sprawdza jaką ścieżkę wczytano
            /// i rysuje jej punkty
            /// </summary>
            private void sprawdz_i_narysuj_punkty_sciezki()
            {
                // Draws the track straight into the image, then invalidates so the PictureBox
                // repaints. Any exception, for example Graphics.FromImage getting a null Image, is
                // swallowed, so the route, places and marker below are still drawn.
                try
                {
                    Graphics grln = Graphics.FromImage(pictureBox_obrazek.Image);
                    sprawdz_i_narysuj_punkty_sciezki_podana_grafika(grln);
                    pictureBox_obrazek.Invalidate();
                    grln.Dispose();
                }
                catch
                {
                }
                // Call order sets the layering: track first, then the route over it, then places,
                // then the marker on top.
                sprawdz_i_narysuj_punkty_sciezki_t();
                sprawdz_i_narysuj_miejsca();

                rysuj_kuleczko();
            }
            /// <summary>
            /// Draws the track on a Graphics supplied by the caller, which keeps ownership of it
            /// and disposes it; any exception is swallowed and leaves the surface partly drawn.
            /// </summary>
            private void sprawdz_i_narysuj_punkty_sciezki_podana_grafika(Graphics grln)
            {
                try
                {
                    // Draws only when tracks are shown, a map and a selected map exist and a track
                    // has been loaded.
                    if (wyswietlaj_sciezki == 1 & mapa != null & wybrana_mapa != null & sciezka_o != null)
                    {
                        float grubosc = 3;
                        // Line width is 3 px at zoom indices 0 and 1 and drops to 1 px from index
                        // 2 upward.
                        if (nr_zoom >= 2)
                        {
                            grubosc = 1;
                        }
                        Pen pioro_sciezki;
            
                        // kolor_sciezki 0 gives blue, 1 gives green and any other value gives red.
                        if(kolor_sciezki==0)
                        {
                            pioro_sciezki = new Pen(Color. Blue, grubosc);
                        }else
                        if(kolor_sciezki==1)
                        {
                           pioro_sciezki = new Pen(Color. Green, grubosc);
                        }else
                        {
                          pioro_sciezki = new Pen(Color. Red, grubosc);
                        }
                        
                        int x1 = 0;
                        int y1 = 0;
                        int x2;
                        int y2;
                        // minVel is a pixel threshold: a point is joined only if it lies more than
                        // 2 px from the last drawn point on at least one axis.
                        int minVel = 2;
                        // pierwszy punkt ścieżki zapisujemy do x1 i y1, żeby liniami ściezki
                        // połączyć go z kolejnym punktem.
                        foreach(punkt_sciezki punkt in sciezka_o.punkty)
                        {
                            // Subtracting the scroll offset turns the point's full-image pixel
                            // offset into viewport coordinates.
                            x1 = punkt.OffsetX - OffsetX;
                            y1 = punkt.OffsetY - OffsetY;
                            break;// bierzemy tylko pierwszy punkt
                        }
                        // The first pass meets the start point again, 0 px away, so it is skipped
                        // and no zero-length line is drawn.
                        foreach(punkt_sciezki punkt in sciezka_o.punkty)
                        {
                            x2 = punkt.OffsetX - OffsetX;
                            y2 = punkt.OffsetY - OffsetY;
                        
                        // Example: last drawn point (10,10), next (11,12) is skipped because
                        // neither 1 nor 2 exceeds 2; a later (13,10) is drawn because 3 > 2, and
                        // it becomes the new anchor.
                        if (Math.Abs(x1 - x2) > minVel || Math.Abs(y1 - y2) > minVel)
                        {
                                grln.DrawLine(pioro_sciezki, x1, y1, x2, y2);
                                // The anchor moves only when a segment is drawn, so skipped small
                                // steps leave no gap: the next drawn segment reaches back to the
                                // last anchor.
                                x1 = x2;
                                y1 = y2;
                        }
                       }
                        pioro_sciezki.Dispose();
                    }
                }
                catch
                {
                }
            }
            private void menuItem_otworz_usun_plik_sciezki_Click(object sender, EventArgs e)
            {
                
                otworz_usun_plik_sciezki();
            }
            /// <summary>
            /// Lets the user pick a track file in otwieranie_pliku_sciezki. KML is parsed here and
            /// GPX goes to czytaj_sciezke_gpx. The map is refreshed whatever the outcome, including
            /// cancel.
            /// </summary>
            private void otworz_usun_plik_sciezki()
            {
                // opcja_sciezka 0 marks track mode before the dialog is created with this form;
                // trasa_otworz and zapisz_trase set 1 for routes.
                opcja_sciezka = 0;
                otwieranie_pliku_sciezki otworz_plik_sciezki = new otwieranie_pliku_sciezki(this);
                otworz_plik_sciezki.ShowDialog();
                // wynik 1 means a file was chosen; kml 1 selects the KML parser below and kml 0
                // the GPX reader further down.
                if (otworz_plik_sciezki.wynik == 1 && otworz_plik_sciezki.kml == 1)
                {
                    string sciezka = otworz_plik_sciezki.FileName;
                    // en-US culture makes '.' the decimal separator whatever the system locale,
                    // matching KML number text.
                    CultureInfo en_us = new CultureInfo("en-US");
                    try
                    {
                        FileStream XmlFile = new System.IO.FileStream(sciezka, FileMode.Open, FileAccess.Read, FileShare.Read);
                        XmlDocument Wpt = new XmlDocument();
                        // With no resolver, external DTDs and entities referenced by the file are
                        // not fetched.
                        Wpt.XmlResolver = null;
                        // using closes the stream as soon as Load returns or throws.
                        using (XmlFile) Wpt.Load(XmlFile);
                        XmlNodeList nodeList = Wpt.GetElementsByTagName("Document");
                        int ile_dokumentow = nodeList.Count;
                        // The presence of a Document element is the only format check; without one
                        // the old track is kept and a warning is shown.
                        if (ile_dokumentow > 0)
                        {
                            // czas_ustalony is reset to 0 only on this track path; trasa_otworz
                            // leaves it alone.
                            czas_ustalony = 0;
                            XmlNodeList nazwa_wezla_list = Wpt.GetElementsByTagName("name");
                            // Item(0) is the first name element anywhere in the file in document
                            // order, not necessarily the Document's own. With none it is null,
                            // InnerText throws, and the default text stays.
                            XmlNode nazwa_wezla = nazwa_wezla_list.Item(0);
                            string nazwa_pliku = "nazwa";
                            try
                            {
                                nazwa_pliku = nazwa_wezla.InnerText;
                            }
                            catch
                            {
                            }
                            XmlNodeList opis_wezla_list = Wpt.GetElementsByTagName("description");
                            // Same fallback as the name: the first description element in the
                            // file, or the default text when there is none.
                            XmlNode opis_wezla = opis_wezla_list.Item(0);
                            string opis_pliku = "opis";
                            try
                            {
                                opis_pliku = opis_wezla.InnerText;
                            }
                            catch
                            {
                            }

                            // Only the first coordinates element is read, so a file with several
                            // LineStrings loads just the first. With none, punkty_wezla is null,
                            // the InnerText read throws and the outer catch reports failure.
                            XmlNodeList punkty_wezla_list = Wpt.GetElementsByTagName("coordinates");
                            XmlNode punkty_wezla = punkty_wezla_list.Item(0);
                            string punkty_string = punkty_wezla.InnerText;
                            Stack<punkt_sciezki> punkty_wejsciowe = new Stack<punkt_sciezki>();
                            Stack<punkt_sciezki> punkty_wyjsciowe = new Stack<punkt_sciezki>();
                            // KML tuples are separated by white space (newlines, spaces, tabs).
                            // Runs of separators leave empty entries, which the check below skips.
                            string[] punkty = System.Text.RegularExpressions.Regex.Split(punkty_string, "\\s");
                            // czas lives outside the loop, so a tuple without a third value reuses
                            // the last one read. After "19.1,50.2,300", a following "19.2,50.3"
                            // also gets 300; points before any third value get 0.
                            int czas = 0;
                            foreach (string punkt in punkty)
                            {
                                // Every whitespace character is a separator, so only empty entries
                                // occur here and the " " test never matches.
                                if ((punkt != " ") && (punkt != ""))
                                {
                                    char[] spliter = { ',' };
                                    // Tuples are longitude,latitude[,altitude]. Fewer than two
                                    // parts or a non-number throws and aborts the whole load, and
                                    // sciezka_o stays unchanged because it is replaced only after
                                    // the loop.
                                    string[] wspolrzedne = punkt.Split(spliter);
                                    double dlugosc = Convert.ToDouble(wspolrzedne[0], en_us);
                                    double szerokosc = Convert.ToDouble(wspolrzedne[1], en_us);
                                    double X, Y;
                                    if (wspolrzedne.Length == 3)
                                    {
                                        // The third value is truncated toward zero and stored as
                                        // the point's time argument, e.g. 123.9 becomes 123.
                                        czas = (int)(Convert.ToDouble(wspolrzedne[2], en_us));
                                    }
                                    // The position is computed even for points outside the
                                    // selected map; na_mapie records whether the point is inside
                                    // it.
                                    bool na_mapie = zwroc_polozenie_0_1(szerokosc, dlugosc, out X, out Y);
                                    int X_rysunek, Y_rysunek;
                                    zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out X_rysunek, out Y_rysunek);
                                    punkt_sciezki nowy_punkt = new punkt_sciezki(szerokosc, dlugosc, X, Y, na_mapie, czas, 0);
                                    nowy_punkt.OffsetX = X_rysunek;
                                    nowy_punkt.OffsetY = Y_rysunek;
                                    punkty_wejsciowe.Push(nowy_punkt);
                                }
                            }
                            // Enumerating a Stack goes top first, so this reverses the input. File
                            // order A,B,C is pushed with C on top and enumerated as C,B,A; pushing
                            // again leaves A on top, so punkty_wyjsciowe enumerates as A,B,C.
                            foreach (punkt_sciezki punkt in punkty_wejsciowe)
                            {
                                punkty_wyjsciowe.Push(punkt);
                            }
                            // The track is replaced only after every tuple has parsed.
                            sciezka_o=new sciezka(nazwa_pliku,opis_pliku);
                            sciezka_o.punkty = punkty_wyjsciowe;
                            sprawdz_i_narysuj_waypointy();
                            sprawdz_i_narysuj_punkty_sciezki();
                            MessageBox.Show("Plik został poprawnie wczytany.", "Otwarcie pliku", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            MessageBox.Show("Plik nie zawiera informacji śladu.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        // Forces a collection once the loaded XML document is no longer
                        // referenced.
                        System.GC.Collect();
                    }
                    catch
                    {
                        // Errors from opening, loading or parsing all land here, and the previous
                        // track stays.
                        MessageBox.Show("Otwarcie pliku nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                if (otworz_plik_sciezki.wynik == 1 && otworz_plik_sciezki.kml == 0)
                {
                    // ref lets the GPX reader replace sciezka_o itself.
                    czytaj_sciezke_gpx(otworz_plik_sciezki.FileName, ref sciezka_o);
                }

                otworz_plik_sciezki.Dispose();
                // Runs also after cancel or failure, redrawing the map with whatever track is
                // current.
                odswiez_mape();
            }
            /// <summary>
            /// Funkcja, która na podstawie współrzędnych geodezyjnych zwraca współrzędne geometryczne
            /// na obrazku: z przedziałów <0,1>
            /// </summary>
            /// <param name="szerokosc">współrzędne geodezyjna</param>
            /// <param name="dlugosc">współrzędne geodezyjna</param>
            /// <param name="polozenie_X">polozenie X w rysunku wyrażone w przedziału <0,1> </param>
            /// <param name="polozenie_Y">położenie Y w rysunku wyrażone w przedziale <0,1> </param>
            /// <returns>funkcja zwraca true jeżeli punkt znajduje się na mapie</returns>
            public bool zwroc_polozenie_0_1(double szerokosc, double dlugosc, out double polozenie_X, out double polozenie_Y)
            {
                // The on-map flag comes from checking the coordinates against wybrana_mapa, and
                // the 0–1 position comes from dane_kalibracji. The two are computed independently,
                // so a point off the map still gets a position.
                bool na_mapie = sprawdz_wspolrzedne(szerokosc, dlugosc, wybrana_mapa);
                dane_kalibracji.licz_polozenie_na_rysunku(out polozenie_X, out polozenie_Y, szerokosc, dlugosc);


                return na_mapie;
            }
            public void zwroc_polozenie_w_pikselach_na_rysunku(double polozenie_X, double polozenie_Y, out int x, out int y)
            {
                // x scales the 0–1 X by the image width at the current zoom. y is measured up from
                // the bottom and is also scaled by width, not height, so Y is a fraction of the
                // image width.
                x = (int)(polozenie_X * mapa.powiekszenia[nr_zoom].szer_obraz);
                // Example: width 1000, height 800, X 0.25 and Y 0.3 give x 250 and y = -(300 -
                // 800) = 500. The int casts truncate toward zero.
                y = (int)(((polozenie_Y * mapa.powiekszenia[nr_zoom].szer_obraz) - mapa.powiekszenia[nr_zoom].wys_obraz) * (-1));
            }
            /// <summary>
            /// Funkcja, która aktualny kierunek jazdy rysuje na zaznaczonej ścieżce
            /// </summary>
            private void rysuj_strzalke_na_sciezce()
            {
                // The heading arrow is drawn only while tracks are shown; any drawing error is
                // swallowed.
                if (wyswietlaj_sciezki == 1)
                {
                    try
                    {

                        // Adds dane_kalibracji.kat_odchylenie_mapy to the GPS heading, so the
                        // arrow follows the map's rotation.
                        double kierunek = odczyt_gps.kierunek + dane_kalibracji.kat_odchylenie_mapy;
                        Pen pioro_wskaznika;
                      
                        // All three branches create the same black 1.5 px pen; kolor_wskaznika
                        // only changes the fill below.
                        if(kolor_wskaznika==0)
                        {
                             pioro_wskaznika= new Pen(Color.Black, 1.5f);
                        }else
                            if(kolor_wskaznika==1)
                            {
                                pioro_wskaznika= new Pen(Color.Black, 1.5f);
                            }else
                            {
                                pioro_wskaznika= new Pen(Color.Black, 1.5f);
                            }
                        
                        Graphics grln = Graphics.FromImage(pictureBox_obrazek.Image);
                        // Viewport size in image pixels is the control size times mnoznik, and the
                        // arrow is placed around half of it.
                        int mapa_rysowana_w_offsetX = (int)(pictureBox_obrazek.Width * mnoznik);
                        int mapa_rysowana_w_offsetY = (int)(pictureBox_obrazek.Height * mnoznik);
                        Point punkt_srodkowy = new Point(mapa_rysowana_w_offsetX / 2, mapa_rysowana_w_offsetY / 2);
                        // The base point is moved 8 px along kierunek+180. P2 and K2 lie 30 and 23
                        // px further along that angle, P3 and K3 lie 7 px to either side of P2 at
                        // +270 and +90, and P1 lies 8 px along kierunek from the moved base.
                        Point punktP1 = punktNaOkregu(punkt_srodkowy, 8, kierunek + 180);
                        punkt_srodkowy = punktP1;

                        Point punktP2 = punktNaOkregu(punkt_srodkowy, 30, kierunek + 180);
                        Point punktK2 = punktNaOkregu(punkt_srodkowy, 23, kierunek + 180);

                        Point punktP3 = punktNaOkregu(punktP2, 7, kierunek + 270);
                        Point punktK3 = punktNaOkregu(punktP2, 7, kierunek + 90);

                        punktP1 = punktNaOkregu(punkt_srodkowy, 8, kierunek);

                        // The order tip, wing, inner point, wing gives an arrowhead whose tail is
                        // notched, because K2 at 23 px sits nearer the tip than the wing base at
                        // 30 px.
                        Point[] punkty = { punktP1, punktK3, punktK2, punktP3 };
                        // The fill is semi-transparent (alpha 150): red for 0, yellow for 1, blue
                        // otherwise.
                        if(kolor_wskaznika==0)
                        {
                        using (SolidBrush pedzel = new SolidBrush(Color.FromArgb(150,255,0, 0))) grln.FillPolygon(pedzel, punkty);
                        }else
                            if(kolor_wskaznika==1)
                            {
                                using (SolidBrush pedzel = new SolidBrush(Color.FromArgb(150,255, 255, 0))) grln.FillPolygon(pedzel, punkty);
                            }else
                            {
                                using (SolidBrush pedzel = new SolidBrush(Color.FromArgb(150,0, 0, 255))) grln.FillPolygon(pedzel, punkty);
                            }
                        // Antialiasing is switched on after the fill, so only the outline is
                        // smoothed.
                        grln.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        grln.DrawPolygon(pioro_wskaznika, punkty);

                        // Update processes pending paint requests at once instead of waiting for
                        // the message loop.
                        pictureBox_obrazek.Update();
                        pioro_wskaznika.Dispose();
                        grln.Dispose();
                    }
                    catch
                    {
                    }
                }

            }
            /// <summary>
            /// funkcja, która przelicza współrzędne punktów zapisanych w ścieżce
            /// </summary>
            private void oblicz_polozenie_ponownie()
            {
                // Refreshes only the pixel offsets from each point's stored 0–1 position at the
                // current nr_zoom; the on-map flag and 0–1 position stay as they were. A null
                // track or point stack does nothing.
                if (sciezka_o != null && sciezka_o.punkty != null)
                {
                    int x_rysunek;
                    int y_rysunek;
                    foreach (punkt_sciezki punkt in sciezka_o.punkty)
                    {
                        zwroc_polozenie_w_pikselach_na_rysunku(punkt.polozenie_X, punkt.polozenie_Y, out x_rysunek, out y_rysunek);
                        punkt.OffsetX = x_rysunek;
                        punkt.OffsetY = y_rysunek;
                    }
                }
            }
            private void oblicz_wszystkie_polozenia_ponownie()
            {
                // Recomputes everything from latitude/longitude, so the 0–1 position, on-map flag
                // and pixel offsets all follow the current calibration and selected map.
                if (sciezka_o != null && sciezka_o.punkty != null)
                {
                    double szer;
                    double dlug;
                    double X;
                    double Y;
                    int X_r;
                    int Y_r;
                    bool na_mapie;
                    foreach (punkt_sciezki waypoint_typu_sciezki in sciezka_o.punkty)
                    {
                        szer = waypoint_typu_sciezki.szerokosc;
                        dlug = waypoint_typu_sciezki.dlugosc;                        
                        na_mapie = zwroc_polozenie_0_1(szer, dlug, out X, out Y);
                        zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out X_r, out Y_r);
                        waypoint_typu_sciezki.polozenie_X = X;
                        waypoint_typu_sciezki.polozenie_Y = Y;
                        waypoint_typu_sciezki.widoczny_na_danej_mapie = na_mapie;
                        waypoint_typu_sciezki.OffsetX = X_r;
                        waypoint_typu_sciezki.OffsetY = Y_r;
                    }
                }
            }

            /// <summary>
            /// dodaje punkt trasy
            /// </summary>
            private void dodaj_punkt_trasy(int ex, int ey)
            {
                // Clicks add points only in edit mode, which pictureBox_trasa_rysuj_Click toggles.
                if (edytuj_trase == 1)
                {
                    // Marks unsaved changes; zapisz_trase clears the flag after a successful save.
                    zmiana_trasa = true;
                    double mnoznik;
                    // This local mnoznik hides the form field. For display scaling 120 and 140 the
                    // click is divided back to unscaled pixels, e.g. 250 at 120 becomes
                    // (int)(250/1.25) = 200; other values leave the click unchanged.
                    if (powiekszenie == 120)
                    {
                        mnoznik = 1.25;
                        ex = (int)(ex / mnoznik);
                        ey = (int)(ey / mnoznik);
                    }
                    if (powiekszenie == 140)
                    {
                        mnoznik = 1.665;
                        ex = (int)(ex / mnoznik);
                        ey = (int)(ey / mnoznik);
                    }

                    // Adding the scroll offset turns viewport pixels into full-image pixels.
                    ex = ex + OffsetX;
                    ey = ey + OffsetY;

                    // Inverse of zwroc_polozenie_w_pikselach_na_rysunku: with width 1000, height
                    // 800 and image pixel (250, 500), X = 0.25 and Y = (800 - 500)/1000 = 0.3.
                    double X = (double)ex / mapa.powiekszenia[nr_zoom].szer_obraz;
                    double Y = ((double)(mapa.powiekszenia[nr_zoom].wys_obraz - ey) / (double)mapa.powiekszenia[nr_zoom].szer_obraz);

                    double szer1;
                    double dlug1;
                    // Calibration turns the 0–1 position into the latitude and longitude stored on
                    // the point.
                    dane_kalibracji.licz_polozenie_w_stopniach(X, Y, out szer1, out dlug1);

                    double X1;
                    double Y1;
                    // Only the on-map flag is kept from this round trip; the point stores the
                    // clicked X and Y.
                    bool na_mapie1 = zwroc_polozenie_0_1(szer1, dlug1, out X1, out Y1);

                    int offsetX1;
                    int offsetY1;
                    zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out offsetX1, out offsetY1);


                    punkt_sciezki punkt_trasy = new punkt_sciezki(szer1, dlug1, X, Y, na_mapie1, 0, 0);
                    punkt_trasy.OffsetX = offsetX1;
                    punkt_trasy.OffsetY = offsetY1;

                    // Push puts the newest point on top of the stack.
                    trasa_o.punkty.Push(punkt_trasy);
                    // One point alone cannot form a segment, so the first click also pushes a twin
                    // 1 px lower, giving a visible line; the eraser removes both together.
                    if (trasa_o.punkty.Count == 1)//jak jest dodany pierwszy punkt
                    {
                        ey = ey + 1;

                        X = (double)ex / mapa.powiekszenia[nr_zoom].szer_obraz;
                        Y = ((double)(mapa.powiekszenia[nr_zoom].wys_obraz - ey) / (double)mapa.powiekszenia[nr_zoom].szer_obraz);

                        dane_kalibracji.licz_polozenie_w_stopniach(X, Y, out szer1, out dlug1);

                        na_mapie1 = zwroc_polozenie_0_1(szer1, dlug1, out X1, out Y1);

                        zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out offsetX1, out offsetY1);


                        punkt_trasy = new punkt_sciezki(szer1, dlug1, X, Y, na_mapie1, 0, 0);
                        punkt_trasy.OffsetX = offsetX1;
                        punkt_trasy.OffsetY = offsetY1;

                        trasa_o.punkty.Push(punkt_trasy);
                    }
                    // Draws track, route, places and marker over the current image without
                    // redrawing the base map first.
                    sprawdz_i_narysuj_punkty_sciezki();
                }
            }
            /// <summary>
            /// funkcja, która inicjuje punkty trasy
            /// </summary>
            private void generuj_sciezke_t()
            {
                // Empties the route by replacing its point stack; with no route nothing happens.
                if (trasa_o != null)
                {
                    trasa_o.punkty = new Stack<punkt_sciezki>();
                }
            }
            /// <summary>
            /// Draws the route into the PictureBox image and invalidates it; any failure, such as a
            /// missing image, is swallowed.
            /// </summary>
            private void sprawdz_i_narysuj_punkty_sciezki_t()
            {
                try
                {
                    // Same conditions as the track drawing, but a route is required instead of a
                    // track.
                    if (wyswietlaj_sciezki == 1 & mapa != null & wybrana_mapa != null & trasa_o != null)
                    {
                        Graphics grln = Graphics.FromImage(pictureBox_obrazek.Image);

                        sprawdz_i_narysuj_punkty_sciezki_t_podana_grafika(grln);
                        pictureBox_obrazek.Invalidate();
                        grln.Dispose();
                    }



                }
                catch
                {
                }
            }
            private void sprawdz_i_narysuj_punkty_sciezki_t_podana_grafika(Graphics grln)
            {
                try
                {
                    // Antialiasing is set on the caller's Graphics and stays on after return.
                    grln.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    if (wyswietlaj_sciezki == 1 & mapa != null & wybrana_mapa != null & trasa_o != null)
                    {
                        float grubosc = 3f;

                        // The outer line is 3 px, or 2 px from zoom index 3 upward; the inner line
                        // is always 1 px.
                        if (nr_zoom >= 3)
                        {
                            grubosc = 2;
                        }
                        Pen pioro_sciezki;
                        Pen pioro_sciezki2;
                      
                        // kolor_trasy 0 gives blue with a red centre line, 1 blue with yellow,
                        // anything else red with red.
                        if (kolor_trasy == 0)
                        {
                            pioro_sciezki = new Pen(Color.Blue, grubosc);
                            pioro_sciezki2 = new Pen(Color.Red, 1);
                        }else
                            if(kolor_trasy==1)
                            {
                                pioro_sciezki = new Pen(Color.Blue, grubosc);
                                pioro_sciezki2 = new Pen(Color.Yellow, 1);
                            }else
                            {
                                    pioro_sciezki = new Pen(Color.Red, grubosc);
                                    pioro_sciezki2 = new Pen(Color.Red, 1);
                            }
                        int X1_rys = 0;
                        int Y1_rys = 0;
                        int X2_rys;
                        int Y2_rys;

                        // The top of the stack is the newest point, so the route is drawn from the
                        // newest back to the first.
                        foreach (punkt_sciezki punkt in trasa_o.punkty)
                        {
                            X1_rys = punkt.OffsetX - OffsetX;
                            Y1_rys = punkt.OffsetY - OffsetY;
                            break;
                        }

                        // There is no distance filter here: every consecutive pair is joined, and
                        // the first pass draws a zero-length line from the top point to itself.
                        // The thin pen goes over the thick one, forming a centre stripe.
                        foreach (punkt_sciezki punkt in trasa_o.punkty)
                        {
                            X2_rys = punkt.OffsetX - OffsetX;
                            Y2_rys = punkt.OffsetY - OffsetY;
                            grln.DrawLine(pioro_sciezki, X1_rys, Y1_rys, X2_rys, Y2_rys);
                            grln.DrawLine(pioro_sciezki2, X1_rys, Y1_rys, X2_rys, Y2_rys);
                            X1_rys = X2_rys;
                            Y1_rys = Y2_rys;
                        }

                        pioro_sciezki.Dispose();
                        pioro_sciezki2.Dispose();
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// funkcja, która przelicza współrzędne punktów zapisanych w trasie
            /// </summary>
            private void oblicz_polozenie_ponownie_t()
            {
                // Same offset-only refresh as for the track, applied to the route; a null route or
                // stack does nothing.
                if (trasa_o != null && trasa_o.punkty != null)
                {
                    int x_rysunek;
                    int y_rysunek;
                    foreach (punkt_sciezki punkt in trasa_o.punkty)
                    {
                        zwroc_polozenie_w_pikselach_na_rysunku(punkt.polozenie_X, punkt.polozenie_Y, out x_rysunek, out y_rysunek);
                        punkt.OffsetX = x_rysunek;
                        punkt.OffsetY = y_rysunek;
                    }
                }
            }
            private void oblicz_wszystkie_polozenia_ponownie_t()
            {
                // Same full recompute from degrees as for the track, applied to every route point.
                if (trasa_o != null && trasa_o.punkty != null)
                {
                    double szer;
                    double dlug;
                    double X;
                    double Y;
                    int X_r;
                    int Y_r;
                    bool na_mapie;
                    foreach (punkt_sciezki waypoint_typu_sciezki in trasa_o.punkty)
                    {
                        szer = waypoint_typu_sciezki.szerokosc;
                        dlug = waypoint_typu_sciezki.dlugosc;                        
                        na_mapie = zwroc_polozenie_0_1(szer, dlug, out X, out Y);
                        zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out X_r, out Y_r);
                        waypoint_typu_sciezki.polozenie_X = X;
                        waypoint_typu_sciezki.polozenie_Y = Y;
                        waypoint_typu_sciezki.widoczny_na_danej_mapie = na_mapie;
                        waypoint_typu_sciezki.OffsetX = X_r;
                        waypoint_typu_sciezki.OffsetY = Y_r;
                    }
                }
            }
            #endregion

        #region funkcje_okna
           private void pictureBox_trasa_rysuj_Click(object sender, EventArgs e)
            {
                // Toggles edit mode and turns panning off while editing and back on afterwards.
                // Image 1 shows the active pencil and image 0 the idle one.
                if (edytuj_trase == 0)
                {
                    edytuj_trase = 1;
                    przesuwanie_dozwolone = false;
                    pictureBox_trasa_rysuj.Image = imageList_trasa.Images[1];
                }
                else
                {
                    edytuj_trase = 0;
                    przesuwanie_dozwolone = true;
                    pictureBox_trasa_rysuj.Image = imageList_trasa.Images[0];
                }
            }
            private void pictureBox_trasa_rysuj_MouseDown(object sender, MouseEventArgs e)
            {
                // Shows the active image as soon as the button is pressed; the click handler then
                // sets the final image.
                pictureBox_trasa_rysuj.Image = imageList_trasa.Images[1];
            }
            private void pictureBox_trasa_gumoj_MouseClick(object sender, MouseEventArgs e)
            {
                // Removes the newest point, and if exactly one is left removes that too, so the
                // first click's point and its twin go together. Example: first click gives 2
                // points, a second click 3; erasing leaves 2, erasing again leaves 0.
                if (trasa_o.punkty.Count >= 1)
                {
                    trasa_o.punkty.Pop();
                    if (trasa_o.punkty.Count == 1)
                    {
                        trasa_o.punkty.Pop();
                    }

                    // Redraws the base map for the current viewport to wipe the old lines, then
                    // draws the overlays again.
                    rysowanie(OffsetX, OffsetY, (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
                    sprawdz_i_narysuj_punkty_sciezki();
                    sprawdz_i_narysuj_waypointy();
                }
            }
            private void pictureBox_trasa_gumoj_MouseDown(object sender, MouseEventArgs e)
            {
                // Images 4 and 3 are the pressed and released eraser.
                pictureBox_trasa_gumoj.Image = imageList_trasa.Images[4];
            }
            private void pictureBox_trasa_gumoj_MouseUp(object sender, MouseEventArgs e)
            {
                pictureBox_trasa_gumoj.Image = imageList_trasa.Images[3];
            }
            private void pictureBox_trasa_koniec_MouseClick(object sender, MouseEventArgs e)
            {
                // Leaves route planning. It clears the edit and planning flags, restores panning,
                // hides the three route tool buttons and re-enables the menus and toolbar.
                pelny_ekran = 0;
                edytuj_trase = 0;
                planuj_sciezke = 0;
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
                pictureBox_trasa_rysuj.Image = imageList_trasa.Images[0];
            }
            private void pictureBox_trasa_koniec_MouseDown(object sender, MouseEventArgs e)
            {
                // Images 6 and 5 are the pressed and released finish button.
                pictureBox_trasa_koniec.Image = imageList_trasa.Images[6];
            }
            private void pictureBox_trasa_koniec_MouseUp(object sender, MouseEventArgs e)
            {
                pictureBox_trasa_koniec.Image = imageList_trasa.Images[5];
            }
            private void menuItem_trasa_nowa_Click(object sender, EventArgs e)
            {
                // Route mode; the new empty route replaces the current one, unsaved edits
                // included.
                opcja_sciezka = 1;
                trasa_o = new sciezka("","");
                // Without a map only the route object is created, and the confirmation still
                // appears.
                if (mapa != null)
                {
                    rysowanie(OffsetX, OffsetY, (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));

                    sprawdz_i_narysuj_waypointy();
                    sprawdz_i_narysuj_punkty_sciezki();
                    edytuj_sciezke();
                }
                MessageBox.Show("Trasa została utworzona.", "Trasa", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            private void menuItem_trasa_otworz_Click(object sender, EventArgs e)
            {
                trasa_otworz();
            }

            private void trasa_otworz()
            {
                // Route mode is set just before the check below, so the check always holds and the
                // dialog always gets the route title.
                opcja_sciezka = 1;
                otwieranie_pliku_sciezki otworz_plik_sciezki = new otwieranie_pliku_sciezki(this);
                if (opcja_sciezka == 1)
                {
                    otworz_plik_sciezki.Text = "Otwórz/Usuń plik trasy";
                }
                otworz_plik_sciezki.ShowDialog();
                if (otworz_plik_sciezki.wynik == 1 && otworz_plik_sciezki.kml == 1)
                {
                    string sciezka = otworz_plik_sciezki.FileName;
                    CultureInfo en_us = new CultureInfo("en-US");
                    try
                    {
                        FileStream XmlFile = new System.IO.FileStream(sciezka, FileMode.Open, FileAccess.Read, FileShare.Read);
                        XmlDocument Wpt = new XmlDocument();
                        Wpt.XmlResolver = null;
                        using (XmlFile) Wpt.Load(XmlFile);

                        XmlNodeList nodeList = Wpt.GetElementsByTagName("Document");
                        int ile_dokumentow = nodeList.Count;
                        // Same KML parsing as the track loader, except that a third tuple value is
                        // ignored, every point gets time 0 and czas_ustalony is not reset.
                        if (ile_dokumentow > 0)
                        {
                            XmlNodeList nazwa_wezla_list = Wpt.GetElementsByTagName("name");
                            XmlNode nazwa_wezla = nazwa_wezla_list.Item(0);
                            string nazwa_pliku = "nazwa";
                            try
                            {
                                nazwa_pliku = nazwa_wezla.InnerText;
                            }
                            catch
                            {
                            }
                            XmlNodeList opis_wezla_list = Wpt.GetElementsByTagName("description");
                            XmlNode opis_wezla = opis_wezla_list.Item(0);
                            string opis_pliku = "opis";
                            try
                            {
                                opis_pliku = opis_wezla.InnerText;
                            }
                            catch
                            {
                            }

                            XmlNodeList punkty_wezla_list = Wpt.GetElementsByTagName("coordinates");
                            XmlNode punkty_wezla = punkty_wezla_list.Item(0);
                            string punkty_string = punkty_wezla.InnerText;
                            Stack<punkt_sciezki> punkty_wejsciowe = new Stack<punkt_sciezki>();
                            Stack<punkt_sciezki> punkty_wyjsciowe = new Stack<punkt_sciezki>();
                            string[] punkty = System.Text.RegularExpressions.Regex.Split(punkty_string, "\\s");
                            foreach (string punkt in punkty)
                            {
                                if ((punkt != " ") && (punkt != ""))
                                {
                                    char[] spliter = { ',' };
                                    string[] wspolrzedne = punkt.Split(spliter);
                                    double dlugosc = Convert.ToDouble(wspolrzedne[0], en_us);
                                    double szerokosc = Convert.ToDouble(wspolrzedne[1], en_us);
                                    double X, Y;

                                    bool na_mapie = zwroc_polozenie_0_1(szerokosc, dlugosc, out X, out Y);
                                    int X_rysunek, Y_rysunek;
                                    zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out X_rysunek, out Y_rysunek);
                                    punkt_sciezki nowy_punkt = new punkt_sciezki(szerokosc, dlugosc, X, Y, na_mapie, 0, 0);
                                    nowy_punkt.OffsetX = X_rysunek;
                                    nowy_punkt.OffsetY = Y_rysunek;
                                    punkty_wejsciowe.Push(nowy_punkt);
                                }
                            }
                            foreach (punkt_sciezki punkt in punkty_wejsciowe)
                            {
                                punkty_wyjsciowe.Push(punkt);
                            }
                            // The route is replaced only after every tuple has parsed; on any
                            // error the old route stays.
                            trasa_o = new sciezka(nazwa_pliku, opis_pliku);
                            trasa_o.punkty = punkty_wyjsciowe;
                            sprawdz_i_narysuj_waypointy();
                            sprawdz_i_narysuj_punkty_sciezki();
                            MessageBox.Show("Plik został poprawnie wczytany.", "Otwarcie pliku", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            MessageBox.Show("Plik nie zawiera informacji o trasie.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        System.GC.Collect();
                    }
                    catch
                    {
                        MessageBox.Show("Otwarcie pliku nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                if (otworz_plik_sciezki.wynik == 1 && otworz_plik_sciezki.kml == 0)
                {
                    // ref lets the GPX reader replace trasa_o itself.
                    czytaj_sciezke_gpx(otworz_plik_sciezki.FileName, ref trasa_o);
                }

                otworz_plik_sciezki.Dispose();
                odswiez_mape();
            }
            private void menuItem_trasa_zapisz_Click(object sender, EventArgs e)
            {
                zapisz_trase();
            }
            private void zapisz_trase()
            {
                opcja_sciezka = 1;
                if (trasa_o != null)
                {
                    // Only routes with at least one point reach the dialog, so punkty_array[0]
                    // below always exists.
                    if (trasa_o.punkty.Count > 0)
                    {
                        // The road folder next to the executable is created if missing, before the
                        // save dialog opens.
                        string foldername = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\road";
                        if (!Directory.Exists(foldername))
                            Directory.CreateDirectory(foldername);
                        zapisywanie_sciezek zapis_sciezki = new zapisywanie_sciezek(this);
                        if (opcja_sciezka == 1)
                        {
                            zapis_sciezki.Text = "Zapisz plik trasy";
                        }
                        zapis_sciezki.ShowDialog();
                        // wynik 1 with kml 1 writes KML here; kml 0 hands the save to
                        // zapisz_sciezke_gpx.
                        if (zapis_sciezki.wynik == 1 && zapis_sciezki.kml == 1)
                        {
                            XmlTextWriter xmlwriter = null;
                            try
                            {
                                // ToArray lists the stack top first, so index 0 is the newest
                                // clicked point, or the first file point for a route loaded from
                                // KML.
                                punkt_sciezki[] punkty_array = trasa_o.punkty.ToArray();
                                CultureInfo en_us = new CultureInfo("en-US");
                                // A null encoding makes XmlTextWriter write UTF-8.
                                xmlwriter = new XmlTextWriter(zapis_sciezki.FileName, null);
                                xmlwriter.WriteStartDocument();
                                // Nesting written: kml > Document > name, description, LookAt,
                                // Placemark > LineString > tessellate, coordinates.
                                xmlwriter.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
                                xmlwriter.WriteStartElement("Document");
                                xmlwriter.WriteStartElement("name");
                                xmlwriter.WriteString(trasa_o.nazwa_sciezki);
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("description");
                                xmlwriter.WriteString(trasa_o.opis_sciezki);
                                xmlwriter.WriteEndElement();
                                // Sets the file's view over the array's first point with range
                                // 5000.
                                xmlwriter.WriteStartElement("LookAt");
                                xmlwriter.WriteStartElement("longitude");
                                xmlwriter.WriteString(punkty_array[0].dlugosc.ToString(en_us));
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("latitude");
                                xmlwriter.WriteString(punkty_array[0].szerokosc.ToString(en_us));
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("range");
                                xmlwriter.WriteString("5000");
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("altitudeMode");
                                xmlwriter.WriteString("relativeToGround");
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("Placemark");
                                xmlwriter.WriteStartElement("LineString");
                                xmlwriter.WriteStartElement("tessellate");
                                xmlwriter.WriteString("1");
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteStartElement("coordinates");
                                // zwroc_wspolrzedne_punktow_sciezki supplies the coordinate text
                                // for the route.
                                xmlwriter.WriteString(zwroc_wspolrzedne_punktow_sciezki(trasa_o));
                                // Closes coordinates, then LineString, Placemark, Document and
                                // kml, in that order.
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndElement();
                                xmlwriter.WriteEndDocument();
                                xmlwriter.Close();
                                MessageBox.Show("Trasa została zapisana.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                // The unsaved-change flag is cleared only after the file has been
                                // fully written and closed.
                                zmiana_trasa = false;
                            }
                            catch
                            {
                                // Zamyka plik także po błędzie zapisu.
                                try { if (xmlwriter != null) xmlwriter.Close(); } catch { }
                                MessageBox.Show("Nie powiodło się zapisanie danych do pliku.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            // Redraws the overlays after a KML save, whether it succeeded or not.
                            sprawdz_i_narysuj_waypointy();
                            sprawdz_i_narysuj_punkty_sciezki();
                        }
                        if (zapis_sciezki.wynik == 1 && zapis_sciezki.kml == 0)
                        {
                            // The GPX writer reports success through its return value, and only
                            // true clears the unsaved-change flag.
                            if (zapisz_sciezke_gpx(zapis_sciezki.FileName, trasa_o))
                                zmiana_trasa = false;
                        }
                        zapis_sciezki.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("Trasa nie zawiera jeszcze żadnych punktów.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    // Reached when no route exists yet, i.e. trasa_o is still null.
                    MessageBox.Show("Trasa nie została jeszcze utworzona.", "Uwaga",
                     MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

            }
            private void menuItem_trasa_edytuj_Click(object sender, EventArgs e)
            {
                // Route editing is delegated to edytuj_sciezke.
                edytuj_sciezke();
            }
        #endregion
    }
}
