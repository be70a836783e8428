/*
 * Covers waypoints in the main window: creating one at the view centre, showing a chosen point
 * from the list and ending that display, a round trip through KML and GPX files, and skipping
 * points that have no coordinates. Each test opens the generated map with Pomoc.OknoZMapa and
 * answers the program's dialogs through Okna, where a handler that returns true has closed the
 * dialog itself.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MapViewer.Tests
{
    public class PunktyTesty
    {
        [Fact]
        public void Nowy_punkt_powstaje_na_srodku_widoku_z_wolna_nazwa()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    // Only the nowy_waypoint dialog is answered, with its defaults; Create is
                    // expected to place the point at the view centre under the first free name,
                    // p1.
                    okna.Akcja = f =>
                    {
                        if (!(f is nowy_waypoint))
                            return false;
                        Okna.Kliknij(f, "Utwórz");
                        return true;
                    };
                    Pomoc.Wywolaj(okno, "menuItem_nowy_waypoint_Click", okno, EventArgs.Empty);
                    Assert.Equal(1, okno.liczba_waypointow);
                    Assert.Equal("p1", okno.waypointy[0].nazwa);
                    Assert.Equal(okno.aktualna_szerokosc, okno.waypointy[0].szerokosc, 5);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Lista_pokazuje_wybrany_punkt_na_mapie_az_do_konca_wyswietlania_a_bez_wyboru_prosi_o_punkt()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    // The point goes straight into waypointy, with liczba_waypointow set to match.
                    okno.waypointy[0] = new waypoint("a", "", 50.02, 19.05);
                    okno.liczba_waypointow = 1;
                    lista_waypointow lista = new lista_waypointow(okno);
                    // With nothing selected, the first click is expected only to show a message
                    // asking for a point.
                    lista.pokaz_Click(lista, EventArgs.Empty);
                    Assert.True(okna.Bylo("Proszę wybrać punkt z listy."));
                    ((ListBox)Okna.Kontrolka(lista, c => c is ListBox)).SelectedIndex = 0;
                    // Once the first row is selected, the view is expected to centre on the point
                    // within 0.001 degree and keep it as wybrany_waypoint until the end-display
                    // menu item clears it.
                    lista.pokaz_Click(lista, EventArgs.Empty);
                    Assert.Same(okno.waypointy[0], okno.wybrany_waypoint);
                    Assert.Equal(50.02, okno.aktualna_szerokosc, 3);
                    Assert.Equal(19.05, okno.aktualna_dlugosc, 3);
                    Pomoc.Wywolaj(okno, "menuItem_zakoncz_wyswietlanie_punktow_Click", okno, EventArgs.Empty);
                    Assert.Null(okno.wybrany_waypoint);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Punkty_zapisane_w_KML_i_GPX_wczytuja_sie_takie_same()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    okno.waypointy[0] = new waypoint("a", "opis a", 50.02, 19.05);
                    okno.waypointy[1] = new waypoint("b", "", 50.07, 19.15);
                    okno.liczba_waypointow = 2;
                    foreach (bool kml in new[] { true, false })
                    {
                        // A GUID suffix keeps names unique, since the files land in the waypoints
                        // folder beside the program assembly, which every run shares.
                        string nazwa = "test_punktow_" + Guid.NewGuid().ToString("N");
                        // The save dialog gets the name and format; the open dialog then selects
                        // the same format and picks the same name from its list.
                        okna.Akcja = f =>
                        {
                            if (f is zapisywanie_sciezek)
                            {
                                Okna.Kontrolka(f, c => c.Name == "textBox_plik").Text = nazwa;
                                ((RadioButton)Okna.Kontrolka(f, c => c.Name == (kml ? "radioButton_kml" : "radioButton_gpx"))).Checked = true;
                                Okna.Kliknij(f, "Zapisz");
                                return true;
                            }
                            if (f is otwieranie_pliku_sciezki)
                            {
                                ((RadioButton)Okna.Kontrolka(f, c => c.Text == (kml ? "KML" : "GPX"))).Checked = true;
                                ListBox lista = (ListBox)Okna.Kontrolka(f, c => c is ListBox);
                                lista.SelectedIndex = lista.Items.IndexOf(nazwa);
                                Okna.Kliknij(f, "Otwórz plik");
                                return true;
                            }
                            return false;
                        };
                        // The change flag is raised first, so the save can be seen to clear it.
                        okno.zmiana_punkty = true;
                        Pomoc.Wywolaj(okno, "menuItem_zapisz_do_pliku_Click", okno, EventArgs.Empty);
                        Assert.False(okno.zmiana_punkty);
                        // The list is emptied, so the two points counted afterwards are the ones
                        // read back from the file.
                        okno.liczba_waypointow = 0;
                        Pomoc.Wywolaj(okno, "menuItem_otworz_z_pliku_Click", okno, EventArgs.Empty);
                        // The file is deleted before the asserts, so it goes even when one of them
                        // fails.
                        File.Delete(Path.Combine(Path.GetDirectoryName(typeof(okno_glowne).Assembly.Location), "waypoints", nazwa + (kml ? ".kml" : ".gpx")));
                        Assert.Equal(2, okno.liczba_waypointow);
                        Assert.Equal("a", okno.waypointy[0].nazwa);
                        Assert.Equal("opis a", okno.waypointy[0].opis);
                        Assert.Equal(50.07, okno.waypointy[1].szerokosc, 6);
                        Assert.Equal(19.15, okno.waypointy[1].dlugosc, 6);
                    }
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Punkt_bez_wspolrzednych_jest_pomijany_przy_wczytywaniu()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    string kml = Path.Combine(Pomoc.Folder(), "p.kml");
                    File.WriteAllText(kml, "<kml><Document><Placemark><name>bez</name></Placemark>"
                        + "<Placemark><name>z</name><Point><coordinates>19.1,50.05,0</coordinates></Point></Placemark></Document></kml>");
                    // The Placemark without a Point is skipped, and the one with coordinates,
                    // written as longitude then latitude, is read.
                    okno.czytaj_punkty(kml, true);
                    Assert.Equal(1, okno.liczba_waypointow);
                    Assert.Equal("z", okno.waypointy[0].nazwa);
                    string gpx = Path.Combine(Pomoc.Folder(), "p.gpx");
                    File.WriteAllText(gpx, "<gpx><wpt><name>bez</name></wpt></gpx>");
                    // A GPX file whose only wpt has no coordinates is expected to give the
                    // no-points message and keep the point read before.
                    okno.czytaj_punkty(gpx, false);
                    Assert.True(okna.Bylo("Plik nie zawiera punktów."));
                    Assert.Equal(1, okno.liczba_waypointow);
                    okno.Dispose();
                }
            });
        }
    }
}
