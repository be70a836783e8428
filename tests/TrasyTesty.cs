using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MapViewer.Tests
{
    public class TrasyTesty
    {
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
                        Pomoc.Wywolaj(okno, "menuItem_zakoncz_wyswietlanie_trasy_Click", okno, EventArgs.Empty);
                        Assert.Null(okno.trasa_o);
                        okna.Akcja = Otworz(nazwa, kml);
                        Pomoc.Wywolaj(okno, "trasa_otworz");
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
                double krok = okno.dane_kalibracji.licz_odleglosc_metry(50, 19, 50.0001, 19);
                Form_komputer_sciezka k = new Form_komputer_sciezka(okno);
                string tekst = Okna.Kontrolka(k, c => c.Name == "label_dane").Text;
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
                    File.WriteAllText(plik, "<gpx xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><name>x</name></trk></gpx>");
                    sciezka s = new sciezka("stary", "");
                    sciezka przed = s;
                    okno.czytaj_sciezke_gpx(plik, ref s);
                    Assert.Same(przed, s);
                    Assert.True(okna.Bylo("Otwarcie pliku nie powiodło się."));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Okno_zapisu_odrzuca_pusta_nazwe_pliku()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    zapisywanie_sciezek z = new zapisywanie_sciezek(okno);
                    z.zapisz_Click(z, EventArgs.Empty);
                    Assert.Equal(-1, z.wynik);
                    Assert.True(okna.Bylo("Proszę podać nazwę pliku."));
                    z.Dispose();
                    okno.Dispose();
                }
            });
        }
    }
}
