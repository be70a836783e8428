/*
 * Exercises map handling in the main window: finding and opening a map at start-up, turning the
 * view centre into coordinates through the calibration, zooming through image levels, deleting a
 * map, reading trips with their binary tracks, and the bounds check on map coordinates. Most tests
 * run on the shared window thread through Pomoc.Uruchom, build a window with a generated 2000x1500
 * map and call private handlers by reflection, while an Okna instance answers or closes each modal
 * dialog the program opens. Two tests use c_mapa and gps.c_kalibracja directly, without a window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MapViewer.Tests
{
    public class MapyTesty
    {
        [Fact]
        public void Mapa_znaleziona_przy_starcie_otwiera_sie_a_piksel_kalibracji_daje_swoje_wspolrzedne()
        {
            // timer_load_Tick is called by hand because Pomoc.Okno switches the start-up timer
            // off; with the "Testowa" folder already under sciezka_dla_map, the tick is expected
            // to find it and load its image.
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    okno.sciezka_dla_map = Path.Combine(Pomoc.Folder(), "maps");
                    Pomoc.Mapa(okno.sciezka_dla_map, "Testowa");
                    Pomoc.Wywolaj(okno, "timer_load_Tick", okno, EventArgs.Empty);
                    Assert.Equal("Testowa", okno.nazwa_mapy);
                    Assert.NotNull(Pomoc.Pole<PictureBox>(okno, "pictureBox_obrazek").Image);
                    PictureBox widok = Pomoc.Pole<PictureBox>(okno, "pictureBox_obrazek");
                    okno.rodzaj_stopni = 0;
                    // Środek widoku na pikselu (100, 120) pierwszego punktu kalibracji.
                    okno.OffsetX = 100 - widok.Width / 2;
                    // Integer division halves the size, e.g. a 640-pixel-wide view gives OffsetX =
                    // 100 - 320 = -220, so the middle column of the view falls on image column
                    // 100.
                    okno.OffsetY = 120 - widok.Height / 2;
                    // Pixel (100, 120) is itself the first calibration point, so the expected
                    // 50.092 and 19.01 are exactly its coordinates from the calibration file.
                    okno.wyznacz_wspolrzedne();
                    Assert.Equal(50.092, okno.aktualna_szerokosc, 3);
                    Assert.Equal(19.01, okno.aktualna_dlugosc, 3);
                    Assert.Contains("Szerokość: 50.09", Pomoc.Pole<StatusBar>(okno, "statusBar").Text);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Pomniejszenie_do_2_procent_i_powiekszenie_trzyma_ten_sam_srodek()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    double szer = okno.aktualna_szerokosc, dl = okno.aktualna_dlugosc;
                    // One pomniejsz_mape call goes one level down, to 70% at level 1, and
                    // pictureBox_plus_Click brings it back to 100% with the centre kept within
                    // 0.001 degree.
                    Pomoc.Wywolaj(okno, "pomniejsz_mape");
                    Assert.Equal(70, okno.powiekszenie);
                    Assert.Equal(1, Pomoc.Pole<int>(okno, "nr_zoom"));
                    Pomoc.Wywolaj(okno, "pictureBox_plus_Click", okno, EventArgs.Empty);
                    Assert.Equal(100, okno.powiekszenie);
                    Assert.Equal(szer, okno.aktualna_szerokosc, 3);
                    Assert.Equal(dl, okno.aktualna_dlugosc, 3);
                    // Do 2% każdy krok pokazuje mniejszy poziom obrazu; środek zostaje z dokładnością do piksela poziomu.
                    for (int i = 0; i < 5; i++)
                        Pomoc.Wywolaj(okno, "pomniejsz_mape");
                    // At 2% the level image is 2000*2/100 = 40 by 1500*2/100 = 30 pixels, so one
                    // pixel spans 0.2/40 = 0.005 degree of longitude and 0.1/30 ≈ 0.0033 of
                    // latitude; the 0.01 tolerance covers a shift of about one such pixel.
                    Assert.Equal(2, okno.powiekszenie);
                    Assert.Equal(5, Pomoc.Pole<int>(okno, "nr_zoom"));
                    Assert.Equal(szer, okno.aktualna_szerokosc, 0.01);
                    Assert.Equal(dl, okno.aktualna_dlugosc, 0.01);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Skasowanie_mapy_usuwa_jej_pliki_i_czysci_widok()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    string folder = Path.Combine(okno.sciezka_dla_map, "Testowa");
                    // Two dialogs follow each other: the usun_mape list, where the first map is
                    // selected and deleted, then a confirmation titled "Uwaga", answered with Yes.
                    // Any other dialog returns false, and Okna closes it unanswered.
                    okna.Akcja = f =>
                    {
                        if (f is usun_mape)
                        {
                            ((ListBox)Okna.Kontrolka(f, c => c is ListBox)).SelectedIndex = 0;
                            Okna.Kliknij(f, "Usuń mapę");
                            return true;
                        }
                        if (f.Text == "Uwaga")
                        {
                            Okna.Kliknij(f, "Yes");
                            return true;
                        }
                        return false;
                    };
                    Pomoc.Wywolaj(okno, "menuItem_skasuj_mape_Click", okno, EventArgs.Empty);
                    // All three files written by Pomoc.Mapa are expected gone, and the window must
                    // drop both its loaded map and every entry of znalezione_mapy.
                    Assert.False(File.Exists(Path.Combine(folder, "Testowa.kmd")));
                    Assert.False(File.Exists(Path.Combine(folder, "Testowa.png")));
                    Assert.False(File.Exists(Path.Combine(folder, "Testowa.txt")));
                    Assert.Null(Pomoc.Pole<c_mapa>(okno, "mapa"));
                    Assert.True(okno.znalezione_mapy.All(m => m == null));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Poziomy_mapy_sa_kolejnymi_procentami_obrazu_a_identyfikator_pochodzi_z_kmd()
        {
            string folder = Pomoc.Mapa(Pomoc.Folder(), "M");
            c_mapa mapa = new c_mapa();
            mapa.wczytaj_mape(Path.Combine(folder, "M.png"));
            // Level 0 is the full 2000x1500 image and each later level is scaled by
            // c_mapa.procenty[i] with integer division; for example, a 70% level would be
            // 2000*70/100 = 1400 by 1500*70/100 = 1050.
            Assert.Equal(6, mapa.l_przyblizen);
            Assert.Equal(mapa.powiekszenia.Length, mapa.l_przyblizen);
            Assert.Equal(2000, mapa.powiekszenia[0].szer_obraz);
            Assert.Equal(1500, mapa.powiekszenia[0].wys_obraz);
            for (int i = 1; i < mapa.l_przyblizen; i++)
            {
                Assert.Equal(2000 * c_mapa.procenty[i] / 100, mapa.powiekszenia[i].szer_obraz);
                Assert.Equal(1500 * c_mapa.procenty[i] / 100, mapa.powiekszenia[i].wys_obraz);
            }
            // The identifier comes from the id element of the .kmd file written by Pomoc.Mapa.
            Assert.Equal(3u, mapa.identyfikator);
        }

        [Fact]
        public void Plik_kalibracji_z_jednym_punktem_jest_odrzucany_z_komunikatem()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    string plik = Path.Combine(Pomoc.Folder(), "k.txt");
                    File.WriteAllText(plik, "100 120 50.092 19.01\n");
                    // The line holds pixel x, pixel y, latitude and longitude. Reading fails, yet
                    // the one parsed point is expected to stay counted and a message about fewer
                    // than two points to appear.
                    Assert.False(okno.czytaj_punkty_kalibracji(plik));
                    Assert.Equal(1, okno.dane_kalibracji.liczba_punktow);
                    Assert.True(okna.Bylo("mniej niż dwa punkty"));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Kalibracja_w_pikselach_liczy_punkt_daleko_od_punktow_a_bez_punktow_skala_nie_zawodzi()
        {
            // All four points lie on one linear mapping, latitude 50 + y*0.0001 and longitude 19 +
            // x*0.0001/wsp_st, so the fit must give that same mapping at a pixel far from every
            // point.
            gps.c_kalibracja k = new gps.c_kalibracja();
            double[,] piksele = { { 100, 100 }, { 1800, 200 }, { 300, 1400 }, { 1700, 1300 } };
            k.punkty_kalibracji = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                k.punkty_kalibracji[i, 0] = piksele[i, 0];
                k.punkty_kalibracji[i, 1] = piksele[i, 1];
                k.punkty_kalibracji[i, 2] = 50 + piksele[i, 1] * 0.0001;
                k.punkty_kalibracji[i, 3] = 19 + piksele[i, 0] * 0.0001 / k.wsp_st;
            }
            k.liczba_punktow = 4;
            double szer, dl;
            // Pixel (1000, 700) gives 50 + 700*0.0001 = 50.07 and 19 + 1000*0.0001/wsp_st = 19 +
            // 0.1/wsp_st, checked to four decimals.
            k.licz_polozenie_w_stopniach(1000, 700, out szer, out dl);
            Assert.Equal(50.07, szer, 4);
            Assert.Equal(19 + 0.1 / k.wsp_st, dl, 4);
            Assert.True(float.IsNaN(k.sqrt(float.NaN)));
            double miejsce, skala;
            // skaluj on a fresh calibration with no points is expected to return a fixed skala
            // rather than fail; the test pins that value.
            new gps.c_kalibracja().skaluj(50, out miejsce, out skala, 50, 19);
            Assert.Equal(10000000000, skala);
        }

        /// <summary>
        /// Writes each number as an 8-byte double in order. The tests use groups of three,
        /// latitude, longitude and time, as the times asserted later show.
        /// </summary>
        static void Szlak(string plik, params double[] liczby)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(plik)))
                foreach (double d in liczby)
                    w.Write(d);
        }

        [Fact]
        public void Zaznaczone_wycieczki_wczytuja_czas_punktow_a_szlak_z_bledem_wczytuje_sie_ponownie()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    okno.sciezka_dla_map = Path.Combine(Pomoc.Folder(), "maps");
                    string folder = Pomoc.Mapa(okno.sciezka_dla_map, "Testowa");
                    string trk = "<trk><name>{0}</name><type>1</type><desc>{0}.kmo</desc><src>{0}.bin</src><trkseg><trkpt lat=\"50.05\" lon=\"19.1\"/></trkseg></trk>";
                    File.WriteAllText(Path.Combine(folder, "info.gpx"), "<gpx xmlns=\"http://www.topografix.com/GPX/1/1\">"
                        + string.Format(trk, "dobry") + string.Format(trk, "zly") + "</gpx>");
                    // Two complete records, with times 1000 and 1002.
                    Szlak(Path.Combine(folder, "dobry.bin"), 50.05, 19.1, 1000, 50.06, 19.11, 1002);
                    // Niepełny drugi zapis.
                    Szlak(Path.Combine(folder, "zly.bin"), 50.05, 19.1, 1000, 50.06);
                    Pomoc.Wywolaj(okno, "wyszukaj_mapy");
                    Pomoc.Wywolaj(okno, "wczytaj_mape_automatycznie", "Testowa");
                    // In the trip list every checkbox in each row of lista_panel is ticked before
                    // the button that shows the selected trips is pressed.
                    okna.Akcja = f =>
                    {
                        if (!(f is JalleNor.miejsca.Miejsca_lista))
                            return false;
                        foreach (Control c in Pomoc.Pole<Panel>(f, "lista_panel").Controls)
                            foreach (CheckBox p in c.Controls.OfType<CheckBox>())
                                p.Checked = true;
                        Okna.Kliknij(f, "Pokaż zaznaczone wycieczki na mapie");
                        return true;
                    };
                    Pomoc.Wywolaj(okno, "toolStripButton_informacje_lista_Click", okno, EventArgs.Empty);
                    JalleNor.c_miejsce dobry = okno.miejsca.miejsca_lista.First(m => m.nazwa == "dobry");
                    JalleNor.c_miejsce zly = okno.miejsca.miejsca_lista.First(m => m.nazwa == "zly");
                    Assert.True(dobry.zaznaczenie && zly.zaznaczenie);
                    // Times come back as 1002 then 1000, the reverse of the order in the file, and
                    // height is 0 because the records carry none.
                    Assert.Equal(new double[] { 1002, 1000 }, dobry.trasa.punkty.Select(p => p.czas_rejestracji));
                    Assert.All(dobry.trasa.punkty, p => Assert.Equal(0, p.wysokosc));
                    // The trip whose file ends in a partial record stays selected but gets no
                    // track.
                    Assert.Null(zly.trasa);
                    // After the file is rewritten with one full record, refreshing the map is
                    // expected to load the track, now with a single point.
                    Szlak(Path.Combine(folder, "zly.bin"), 50.05, 19.1, 1000);
                    okno.odswiez_mape();
                    Assert.Single(zly.trasa.punkty);
                    // "Pokaż na mapie" wycieczki zostawia widok, bo wycieczka nie ma własnego położenia.
                    double szer = okno.aktualna_szerokosc;
                    // The first dialog is the list, where pokaz_pozycje gets the trip's index in
                    // the sorted list; the dialog it opens is answered with "Pokaż na mapie".
                    okna.Akcja = f =>
                    {
                        if (f is JalleNor.miejsca.Miejsca_lista)
                            Pomoc.Wywolaj(f, "pokaz_pozycje", okno.miejsca.miejsca_lista_sortowana.IndexOf(dobry));
                        else
                            Okna.Kliknij(f, "Pokaż na mapie");
                        return true;
                    };
                    Pomoc.Wywolaj(okno, "toolStripButton_informacje_lista_Click", okno, EventArgs.Empty);
                    Assert.Equal(szer, okno.aktualna_szerokosc);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Wspolrzedne_na_krawedzi_mapy_naleza_do_niej_a_tuz_za_nia_juz_nie()
        {
            Pomoc.Uruchom(() =>
            {
                // No map is loaded; sprawdz_wspolrzedne only looks at the mapa_info passed in,
                // here the rectangle 50.0-50.1 by 19.0-19.2.
                okno_glowne okno = new okno_glowne();
                mapa_info m = new mapa_info("m", "a\\.\\m.png", "a\\.\\m.txt", 50.0, 19.0, 50.1, 19.2, "brak", 0);
                // Both corners count as inside, so the bounds are inclusive. A point 0.0001 past
                // the top latitude or below the left longitude is outside, and a null map is never
                // a match.
                Assert.True(okno.sprawdz_wspolrzedne(50.0, 19.0, m));
                Assert.True(okno.sprawdz_wspolrzedne(50.1, 19.2, m));
                Assert.False(okno.sprawdz_wspolrzedne(50.1001, 19.1, m));
                Assert.False(okno.sprawdz_wspolrzedne(50.05, 18.9999, m));
                Assert.False(okno.sprawdz_wspolrzedne(50.05, 19.1, null));
                okno.Dispose();
            });
        }
    }
}
