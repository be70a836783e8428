/*
 * Holds one map's name, its map and calibration file paths, its latitude and longitude bounds, its
 * key and its scale. The constructor copies the values and derives katalog_mapy by cutting the
 * last two backslash-separated parts off plik_mapy.
 */
using System;
using System.Windows.Forms;
using System.Device;
using System.Collections.Generic;
using System.Xml.Linq;
namespace MapViewer
{
    public class mapa_info
    {
        public string nazwa_mapy = "";
        public string plik_mapy = "";
        public string plik_kalibracji = "";
        public double szerokosc_minimalna;
        public double dlugosc_minimalna;
        public double szerokosc_maksymalna;
        public double dlugosc_maksymalna;
        public string katalog_mapy = " ";
        public string klucz_aktywacyjny = "brak";
        private int skala = 0;

        public mapa_info(string nazwa_mapy, string plik_mapy, string plik_kalibracji, double szerokosc_minimalna, double dlugosc_minimalna, double szerokosc_maksymalna, double dlugosc_maksymalna, string klucz, int skala_mapy)
        {
            this.nazwa_mapy = nazwa_mapy;
            this.plik_mapy = plik_mapy;
            this.plik_kalibracji = plik_kalibracji;
            this.szerokosc_minimalna = szerokosc_minimalna;
            this.dlugosc_minimalna = dlugosc_minimalna;

            this.szerokosc_maksymalna = szerokosc_maksymalna;
            this.dlugosc_maksymalna = dlugosc_maksymalna;
            // Example: "\a\b\m.jpg" becomes "\a\b" here and "\a" on the next line; a path with
            // fewer than two backslashes makes Remove throw.
            this.katalog_mapy = this.plik_mapy.Remove(this.plik_mapy.LastIndexOf('\\'), this.plik_mapy.Length - this.plik_mapy.LastIndexOf('\\'));
            this.katalog_mapy = this.katalog_mapy.Remove(this.katalog_mapy.LastIndexOf('\\'), this.katalog_mapy.Length - this.katalog_mapy.LastIndexOf('\\'));
            this.klucz_aktywacyjny = klucz;

            this.skala = skala_mapy;
        }
    }
}
