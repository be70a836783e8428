/*
 * Checks the map viewer's main window and about box. Settings saved to the current user's registry
 * key must reach a fresh window. Closing with unsaved route or point changes must ask about each
 * one, and Cancel must keep the window open. Data copying between a program folder and a device
 * folder must move only map files. Form tests run their bodies through Pomoc.Uruchom, while the
 * copy test calls the static kopiuj_dane directly on temporary folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MapViewer.Tests
{
    public class UstawieniaTesty
    {
        [Fact]
        public void Ustawienia_zapisane_wracaja_po_ponownym_starcie_a_bez_zapisu_zostaja_domyslne()
        {
            Pomoc.Uruchom(() =>
            {
                // Removing the key first makes the default values checked below independent of
                // earlier runs; the false argument keeps a missing key from throwing.
                Registry.CurrentUser.DeleteSubKeyTree("Software\\MapViewer", false);
                okno_glowne pierwsze = Pomoc.Okno();
                pierwsze.wczytaj_ustawienia();
                Assert.Equal(0, pierwsze.rodzaj_stopni);
                Assert.Equal(50, pierwsze.dlugosc_skali);
                Assert.Equal("COM1", pierwsze.nazwa_portu);
                pierwsze.rodzaj_stopni = 2;
                pierwsze.kolor_trasy = 1;
                pierwsze.nazwa_portu = "/dev/ttyUSB0";
                // The read period is checked through timer_odczyt.Interval, so loading settings
                // must also apply it to the timer.
                pierwsze.okres_odczytu = 3000;
                pierwsze.zapisz_ustawienia();
                okno_glowne drugie = Pomoc.Okno();
                drugie.wczytaj_ustawienia();
                // The key is removed before the asserts so that a failing check still leaves no
                // saved settings behind for later tests.
                Registry.CurrentUser.DeleteSubKeyTree("Software\\MapViewer", false);
                Assert.Equal(2, drugie.rodzaj_stopni);
                Assert.Equal(1, drugie.kolor_trasy);
                Assert.Equal("/dev/ttyUSB0", drugie.nazwa_portu);
                Assert.Equal(3000, drugie.timer_odczyt.Interval);
                pierwsze.Dispose();
                drugie.Dispose();
            });
        }

        [Fact]
        public void Zamykanie_pyta_raz_o_kazda_zmiane_a_Anuluj_zostawia_program()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    // Only the route flag is set, so this first close should ask only the route
                    // question.
                    okno.zmiana_trasa = true;
                    okna.Akcja = f =>
                    {
                        Okna.Kliknij(f, "Cancel");
                        return true;
                    };
                    FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    // The closing handler is invoked by name with CloseReason.UserClosing; the
                    // Cancel answer must set e.Cancel so the window stays.
                    Pomoc.Wywolaj(okno, "okno_glowne_FormClosing", okno, e);
                    Assert.True(e.Cancel);
                    Assert.True(okna.Bylo("Trasa została zmieniona."));
                    // With both flags now set and each dialog answered No, a real Close must ask
                    // about points exactly once and then dispose the window.
                    okno.zmiana_punkty = true;
                    okna.Akcja = f =>
                    {
                        Okna.Kliknij(f, "No");
                        return true;
                    };
                    okno.Show();
                    okno.Close();
                    // Zdejmuje WM_QUIT, który Application.Exit zostawia wątkowi okien.
                    Application.DoEvents();
                    Assert.Equal(1, okna.Teksty.Count(t => t.Contains("Punkty użytkownika zostały zmienione.")));
                    Assert.True(okno.IsDisposed);
                }
            });
        }

        [Fact]
        public void Wyslane_dane_trafiaja_do_urzadzenia_i_wracaja_z_niego()
        {
            // Three separate temporary folders: the program's data, the device, and a second
            // target to copy back into.
            string program = Pomoc.Folder(), urzadzenie = Pomoc.Folder(), drugi = Pomoc.Folder();
            Directory.CreateDirectory(Path.Combine(program, "road"));
            Directory.CreateDirectory(Path.Combine(program, "waypoints"));
            File.WriteAllText(Path.Combine(program, "road", "a.kml"), "a");
            File.WriteAllText(Path.Combine(program, "waypoints", "b.gpx"), "b");
            File.WriteAllText(Path.Combine(program, "road", "c.txt"), "c");
            // Of the three files only a.kml and b.gpx are counted, so the returned 2 shows that
            // c.txt is skipped.
            Assert.Equal(2, okno_glowne.kopiuj_dane(program, urzadzenie));
            Assert.True(File.Exists(Path.Combine(urzadzenie, "road", "a.kml")));
            Assert.False(File.Exists(Path.Combine(urzadzenie, "road", "c.txt")));
            // Copying in the other direction relies on the same road and waypoints layout and
            // keeps file contents.
            Assert.Equal(2, okno_glowne.kopiuj_dane(urzadzenie, drugi));
            Assert.Equal("b", File.ReadAllText(Path.Combine(drugi, "waypoints", "b.gpx")));
        }

        [Fact]
        public void O_programie_pokazuje_nazwe_i_wersje()
        {
            Pomoc.Uruchom(() =>
            {
                o_programie okno = new o_programie();
                // The label joins the name and version with a bare newline.
                Assert.Equal("MapViewer\nWersja 1.0.0.0", Okna.Kontrolka(okno, c => c.Name == "label_info").Text);
                okno.Dispose();
            });
        }
    }
}
