/*
 * Tests map activation in three ways: a wrong code entered through the registration dialog is
 * rejected, malformed codes passed straight to sprawdz_kod_aktywacyjny are refused, and the map
 * key is the lowercase hex MD5 of the image file. The window tests run inside Pomoc.Uruchom and
 * set Okna.Akcja to click through the dialogs that open.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

namespace MapViewer.Tests
{
    public class AktywacjaTesty
    {
        [Fact]
        public void Zly_kod_wpisany_przy_rejestracji_zostawia_mape_nieaktywowana_a_okno_wraca_z_zegarem()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    Assert.True(okna.Bylo("Mapa nieaktywowana"));
                    // The ad window is answered with its register button, which leads to
                    // rejestr_automat; there a wrong code is typed and OK is pressed.
                    okna.Akcja = f =>
                    {
                        if (f is JalleNor.okno_reklamy)
                        {
                            Okna.Kliknij(f, "Zarejestruj mapę");
                            return true;
                        }
                        if (f is rejestracja.rejestr_automat)
                        {
                            Okna.Kontrolka(f, c => c.Name == "textBox_kod").Text = "zly-kod";
                            Okna.Kliknij(f, "OK");
                            return true;
                        }
                        return false;
                    };
                    // The tick handler is called by name through Pomoc.Wywolaj. The asserts then
                    // expect an error message, aktywowana still at 0, and the timer left enabled
                    // so the prompt returns.
                    Pomoc.Wywolaj(okno, "timer_brak_aktywacji_Tick", okno, EventArgs.Empty);
                    Assert.True(okna.Bylo("Mapa nie została aktywowana."));
                    Assert.Equal(0, Pomoc.Pole<c_mapa>(okno, "mapa").aktywowana);
                    Assert.True(Pomoc.Pole<Timer>(okno, "timer_brak_aktywacji").Enabled);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Kod_pusty_zly_i_o_dlugosci_podpisu_jest_odrzucany()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    byte[] losowe = new byte[256];
                    new Random(1).NextBytes(losowe);
                    Assert.False(okno.sprawdz_kod_aktywacyjny(""));
                    Assert.False(okno.sprawdz_kod_aktywacyjny("to-nie-jest-kod"));
                    // 256 seeded random bytes give well-formed Base64, so the refusal must come
                    // from checking the code itself, not from failing to parse it.
                    Assert.False(okno.sprawdz_kod_aktywacyjny(Convert.ToBase64String(losowe)));
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void Klucz_mapy_to_MD5_pliku_obrazu()
        {
            string plik = Path.Combine(Pomoc.Folder(), "m.png");
            File.WriteAllBytes(plik, new byte[] { 1, 2, 3, 4, 5 });
            string hash;
            new szyfruj.c_KR_szyfr().pobierz_klucz_mapy(plik, out hash);
            string oczekiwany = string.Concat(MD5.Create().ComputeHash(File.ReadAllBytes(plik)).Select(b => b.ToString("x2")));
            Assert.Equal(oczekiwany, hash);
        }
    }
}
