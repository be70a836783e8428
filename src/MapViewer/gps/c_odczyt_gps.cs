using System;
using System.Globalization;

namespace MapViewer.gps
{
    /// <summary>
    ///  Odczyt danych z odbiornika GPS (zdania NMEA $GPRMC i $GPGGA)
    /// </summary>
    public class c_odczyt_gps
    {
        public double szerokosc;
        public double dlugosc;
        /// <summary>
        /// Kierunek ruchu w stopniach od północy.
        /// </summary>
        public double kierunek;
        /// <summary>
        /// Prędkość w km/h.
        /// </summary>
        public double predkosc;
        public double wysokosc;
        public int liczba_satelitow;
        public DateTime czas;
        /// <summary>
        /// true gdy ostatnie zdanie z pozycją miało ważny pomiar.
        /// </summary>
        public bool fix = false;
        private string bufor = "";
        private readonly object blokada = new object();

        /// <summary>
        /// Dokłada tekst odebrany z portu i przetwarza wszystkie pełne linie.
        /// </summary>
        public void dodaj_dane(string tekst)
        {
            lock (blokada)
            {
                bufor += tekst;
                int koniec;
                while ((koniec = bufor.IndexOf('\n')) >= 0)
                {
                    string linia = bufor.Substring(0, koniec).Trim();
                    bufor = bufor.Substring(koniec + 1);
                    czytaj_zdanie(linia);
                }
            }
        }

        /// <summary>
        /// Przetwarza jedno zdanie NMEA; zwraca true, gdy dało ważną pozycję.
        /// </summary>
        public bool czytaj_zdanie(string zdanie)
        {
            int gwiazdka = zdanie.IndexOf('*');
            if (!zdanie.StartsWith("$") || gwiazdka < 0 || gwiazdka + 3 > zdanie.Length)
                return false;
            int suma = 0;
            for (int i = 1; i < gwiazdka; i++)
                suma ^= zdanie[i];
            if (suma.ToString("X2") != zdanie.Substring(gwiazdka + 1, 2).ToUpper())
                return false;
            string[] pola = zdanie.Substring(1, gwiazdka - 1).Split(',');
            CultureInfo ci = CultureInfo.InvariantCulture;
            try
            {
                if (pola[0] == "GPRMC" && pola.Length >= 10)
                {
                    if (pola[2] != "A")
                    {
                        fix = false;
                        return false;
                    }
                    szerokosc = stopnie(pola[3], pola[4]);
                    dlugosc = stopnie(pola[5], pola[6]);
                    if (pola[7] != "")
                        predkosc = double.Parse(pola[7], ci) * 1.852;
                    if (pola[8] != "")
                        kierunek = double.Parse(pola[8], ci);
                    if (pola[1].Length >= 6 && pola[9].Length == 6)
                        czas = DateTime.ParseExact(pola[9] + pola[1].Substring(0, 6), "ddMMyyHHmmss", ci, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                    fix = true;
                    return true;
                }
                if (pola[0] == "GPGGA" && pola.Length >= 10)
                {
                    if (pola[6] == "" || pola[6] == "0")
                    {
                        fix = false;
                        return false;
                    }
                    szerokosc = stopnie(pola[2], pola[3]);
                    dlugosc = stopnie(pola[4], pola[5]);
                    liczba_satelitow = int.Parse(pola[7], ci);
                    if (pola[9] != "")
                        wysokosc = double.Parse(pola[9], ci);
                    fix = true;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Zamienia zapis NMEA (s)ssmm.mmmm z półkulą na stopnie dziesiętne; S i W dają wartość ujemną.
        /// </summary>
        private static double stopnie(string wartosc, string polkula)
        {
            double w = double.Parse(wartosc, CultureInfo.InvariantCulture);
            double st = Math.Floor(w / 100);
            double wynik = st + (w - st * 100) / 60;
            return (polkula == "S" || polkula == "W") ? -wynik : wynik;
        }
    }
}
