/*
 * Tests routes and tracks in the main window: drawing a route with the mouse, saving and reopening
 * it as KML and GPX, opening tab-indented KML files, distance from a route segment, the track
 * statistics window, an empty GPX track and the save dialog's refusals. Zapisz and Otworz build
 * dialog handlers for Okna, so the save and open dialogs are filled in the same way in every test.
 * Route files go to the road folder and track files to paths, both beside the program assembly,
 * and each test deletes the files it writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MapViewer.Tests
{
    public class TrasyTesty
    {
        /// <summary>
        /// Answers only the save dialog: types the file name, picks KML or GPX and presses Save.
        /// Any other dialog returns false, and Okna closes it.
        /// </summary>
        static Func<Form, bool> Zapisz(string plik, bool kml)
        {
            return f =>
            {
                if (!(f is zapisywanie_sciezek))
                    return false;
                Okna.Kontrolka(f, c => c.Name == "textBox_plik").Text = plik;
                ((RadioButton)Okna.Kontrolka(f, c => c.Name == (kml ? "radioButton_kml" : "radioButton_gpx"))).Checked = true;
                Okna.Kliknij(f, "Zapisz");
                return true;
            };
        }

        /// <summary>
        /// Picks the format first, then the file in the list. IndexOf gives -1 for a name that is
        /// not listed, which leaves no row selected.
        /// </summary>
        static Func<Form, bool> Otworz(string plik, bool kml)
        {
            return f =>
            {
                if (!(f is otwieranie_pliku_sciezki))
                    return false;
                ((RadioButton)Okna.Kontrolka(f, c => c.Text == (kml ? "KML" : "GPX"))).Checked = true;
                ListBox lista = (ListBox)Okna.Kontrolka(f, c => c is ListBox);
                lista.SelectedIndex = lista.Items.IndexOf(plik);
                Okna.Kliknij(f, "Otwórz plik");
                return true;
            };
        }

        [Fact]
        public void Trasa_narysowana_myszka_zapisana_w_KML_i_GPX_otwiera_sie_z_tymi_samymi_punktami()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    okno.trasa_o = new sciezka("Trasa", "opis");
                    // With edytuj_trase set to 1, left-button releases on the picture at (100,
                    // 20), (300, 60) and (500, 100) are expected to build a route of four points.
                    okno.edytuj_trase = 1;
                    foreach (int x in new[] { 100, 300, 500 })
                    {
                        MouseEventArgs klik = new MouseEventArgs(MouseButtons.Left, 1, x, x / 5, 0);
                        Pomoc.Wywolaj(okno, "pictureBox_obrazek_MouseUp", okno, klik);
                    }
                    double[] szerokosci = okno.trasa_o.punkty.Select(p => p.szerokosc).ToArray();
                    Assert.Equal(4, szerokosci.Length);
                    foreach (bool kml in new[] { true, false })
                    {
                        string nazwa = "test_trasy_" + Guid.NewGuid().ToString("N");
                        okna.Akcja = Zapisz(nazwa, kml);
                        Pomoc.Wywolaj(okno, "zapisz_trase");
                        // Ending the route display clears trasa_o, so any route seen after opening
                        // must come from the file.
                        Pomoc.Wywolaj(okno, "menuItem_zakoncz_wyswietlanie_trasy_Click", okno, EventArgs.Empty);
                        Assert.Null(okno.trasa_o);
                        okna.Akcja = Otworz(nazwa, kml);
                        Pomoc.Wywolaj(okno, "trasa_otworz");
                        // Deleted before the asserts, so the file goes even if they fail.
                        File.Delete(Path.Combine(Path.GetDirectoryName(typeof(okno_glowne).Assembly.Location), "road", nazwa + (kml ? ".kml" : ".gpx")));
                        Assert.Equal("Trasa", okno.trasa_o.nazwa_sciezki);
                        double[] wczytane = okno.trasa_o.punkty.Select(p => p.szerokosc).ToArray();
                        Assert.Equal(szerokosci.Length, wczytane.Length);
                        for (int i = 0; i < wczytane.Length; i++)
                            Assert.Equal(szerokosci[i], wczytane[i], 6);
                    }
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Pliki_KML_z_wcieciami_tabulatorami_otwieraja_sie_jako_trasa_i_slad()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    string nazwa = "test_tab_" + Guid.NewGuid().ToString("N");
                    // Each coordinate line is indented with a newline and tabs; both readers are
                    // expected to read longitude, latitude and height from it.
                    string kml = "<kml><Document><name>Tab</name><Placemark><LineString><coordinates>\n\t\t\t19.05,50.05,0\n\t\t\t19.06,50.06,0\n\t\t</coordinates></LineString></Placemark></Document></kml>";
                    string folder = Path.GetDirectoryName(typeof(okno_glowne).Assembly.Location);
                    foreach (string podfolder in new[] { "road", "paths" })
                    {
                        Directory.CreateDirectory(Path.Combine(folder, podfolder));
                        File.WriteAllText(Path.Combine(folder, podfolder, nazwa + ".kml"), kml);
                    }
                    // One handler answers both open dialogs, since the route and the track are
                    // both opened through otwieranie_pliku_sciezki.
                    okna.Akcja = Otworz(nazwa, true);
                    Pomoc.Wywolaj(okno, "trasa_otworz");
                    Pomoc.Wywolaj(okno, "otworz_usun_plik_sciezki");
                    foreach (string podfolder in new[] { "road", "paths" })
                        File.Delete(Path.Combine(folder, podfolder, nazwa + ".kml"));
                    Assert.Equal(new[] { 50.05, 50.06 }, okno.trasa_o.punkty.Select(p => p.szerokosc));
                    Assert.Equal(new[] { 50.05, 50.06 }, okno.sciezka_o.punkty.Select(p => p.szerokosc));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Odleglosc_od_trasy_wzdluz_rownoleznika_i_poludnika_liczy_sie_do_odcinka()
        {
            Pomoc.Uruchom(() =>
            {
                okno_glowne okno = Pomoc.Okno();
                c_komputer k = new c_komputer(okno, new sciezka("t", ""));
                k.sciezka_o.punkty.Push(new punkt_sciezki(50.0, 19.0, 0, 0, true, 0, 0));
                k.sciezka_o.punkty.Push(new punkt_sciezki(50.0, 19.1, 0, 0, true, 0, 0));
                okno.aktualna_szerokosc = 50.001;
                okno.aktualna_dlugosc = 19.05;
                // The segment runs along the parallel 50.0, and the point lies 0.001 degree north
                // of its middle, so the distance is 0.001 * 111300 = 111.3 m, checked to one
                // decimal.
                Assert.Equal(0.001 * 111300, k.licz_odleglosc_punkt_trasa(), 1);
                // punkty is a stack, so Pop removes the last point pushed, at 19.1, and the new
                // segment runs along the meridian 19.0.
                k.sciezka_o.punkty.Pop();
                k.sciezka_o.punkty.Push(new punkt_sciezki(50.1, 19.0, 0, 0, true, 0, 0));
                okno.aktualna_szerokosc = 50.05;
                okno.aktualna_dlugosc = 19.001;
                // The point is 0.001 degree of longitude off that meridian, so the 111.3 m is
                // scaled by wsp_st.
                Assert.Equal(0.001 * okno.dane_kalibracji.wsp_st * 111300, k.licz_odleglosc_punkt_trasa(), 1);
                okno.Dispose();
            });
        }

        [Fact]
        public void Komputer_sladu_pokazuje_dlugosc_przewyzszenie_predkosc_i_czas()
        {
            Pomoc.Uruchom(() =>
            {
                okno_glowne okno = Pomoc.Okno();
                okno.sciezka_o = new sciezka("s", "");
                // 31 punktów co 0.0001 stopnia szerokości, co 2 sekundy, 1 m wyżej każdy; wkładane od
                // końca, więc jak ślad wczytany z pliku wyliczają się od pierwszego.
                for (int i = 30; i >= 0; i--)
                    okno.sciezka_o.punkty.Push(new punkt_sciezki(50 + i * 0.0001, 19, 0, 0, true, 100 + i, 1000 + 2 * i));
                // krok is the length of one step between neighbouring points, measured with the
                // window's own calibration.
                double krok = okno.dane_kalibracji.licz_odleglosc_metry(50, 19, 50.0001, 19);
                Form_komputer_sciezka k = new Form_komputer_sciezka(okno);
                string tekst = Okna.Kontrolka(k, c => c.Name == "label_dane").Text;
                // Thirty steps give the length. Each step takes 2 s, so krok/2 m/s times 3.6 gives
                // km/h, and the times run from 1000 to 1060, which is 60 s, shown as 0:01:00.
                Assert.Contains("Długość śladu: " + (30 * krok / 1000).ToString("0.000") + " km", tekst);
                Assert.Contains("Suma przewyższeń: 15 m", tekst);
                Assert.Contains("Prędkość maksymalna: " + (krok / 2 * 3.6).ToString("0.0") + " km/h", tekst);
                Assert.Contains("Czas rejestracji: 0:01:00", tekst);
                k.Dispose();
                okno.Dispose();
            });
        }

        [Fact]
        public void Plik_GPX_bez_punktow_sladu_nie_zmienia_sladu_i_daje_ostrzezenie()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    string plik = Path.Combine(Pomoc.Folder(), "pusty.gpx");
                    // The trk has a name but no trkseg or trkpt.
                    File.WriteAllText(plik, "<gpx xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><name>x</name></trk></gpx>");
                    sciezka s = new sciezka("stary", "");
                    sciezka przed = s;
                    // The track is passed by ref; getting the same object back shows the reader
                    // kept it and only warned.
                    okno.czytaj_sciezke_gpx(plik, ref s);
                    Assert.Same(przed, s);
                    Assert.True(okna.Bylo("Otwarcie pliku nie powiodło się."));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Okno_zapisu_odrzuca_pusta_nazwe_pliku_a_zamkniete_bez_zapisu_zostawia_zmiane()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    zapisywanie_sciezek z = new zapisywanie_sciezek(okno);
                    // No file name was typed, so the dialog is expected to set wynik to -1 and ask
                    // for a name.
                    z.zapisz_Click(z, EventArgs.Empty);
                    Assert.Equal(-1, z.wynik);
                    Assert.True(okna.Bylo("Proszę podać nazwę pliku."));
                    z.Dispose();
                    okno.sciezka_o = new sciezka("s", "");
                    okno.sciezka_o.punkty.Push(new punkt_sciezki(50, 19, 0, 0, true, 0, 0));
                    // The route and the track are one object holding one point, and both change
                    // flags are raised.
                    okno.trasa_o = okno.sciezka_o;
                    okno.zmiana_sciezka = okno.zmiana_trasa = true;
                    // No Akcja is set, so Okna closes each save dialog unanswered, and both flags
                    // are expected to stay set.
                    Pomoc.Wywolaj(okno, "zapisz_sciezke");
                    Pomoc.Wywolaj(okno, "zapisz_trase");
                    Assert.True(okno.zmiana_sciezka);
                    Assert.True(okno.zmiana_trasa);
                    okno.Dispose();
                }
            });
        }
    }
}
