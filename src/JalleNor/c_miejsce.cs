/*
 * One place read from the GPX file: either a waypoint (typ 0) with one coordinate, or a track (typ
 * 1) with latitude and longitude lists that share an index. licz_odleglosc stores the distance in
 * whole meters from a given position, using the haversine formula; for a track it takes the
 * nearest of its points. A track's route is loaded on demand from the owner's directory, and
 * odleglosc_string formats a distance for display.
 */
using System;
using System.Collections.Generic;

namespace JalleNor
{
    public class c_miejsce
    {
        //------------------------------------------------------------------------------
        // dane
        //------------------------------------------------------------------------------
        private c_miejsca miejsca;
        // typ danych
        // 0 - waypoint
        // 1 - sciezka
        public int typ;

        // typ obiektu
        //"inny", "zabytek", "rozrywka/sport", "nocleg", "gastronomia", "punkt widokowy", "obiekt przyrodniczy", "obiekt wodny", "kopalnia, kamieniołom, jaskinia"
        public int rodzaj;

        /// <summary>
        /// Whole meters, written by licz_odleglosc; the owner's sort methods read it.
        /// </summary>
        public int odleglosc;

        public double szerokosc;
        public double dlugosc;

        /// <summary>
        /// Drawing coordinates, written by the owner through the map calibration.
        /// </summary>
        public double polozenie_X;
        public double polozenie_Y;

        /// <summary>
        /// These defaults can be replaced by null when the loader finds no matching element.
        /// </summary>
        public string nazwa = "";
        public string opis = "";
        public string plik_opisu = "";
        public string opis_krotki = "";

        public List<string> obrazki = new List<string>();
        public List<string> podrodzaj = new List<string>();

        public string plik_trasy = "";
        /// <summary>
        /// Index i of l_szer and of l_dl together make the i-th track point.
        /// </summary>
        public List<double> l_szer = new List<double>();
        public List<double> l_dl = new List<double>();
        public MapViewer.sciezka trasa;
        public int dlugosc_w_metrach;

        public string widok_nazwa { get; set; }
        public string widok_opis_krotki { get; set; }

        public bool zaznaczenie;
        /// <summary>
        /// Reading copies zaznaczenie into zaznaczenie_klikniete and returns zaznaczenie; writing
        /// sets only zaznaczenie_klikniete, so a value written is not what the next read returns.
        /// </summary>
        public bool widok_zaznaczenie
        {
            get
            {
                zaznaczenie_klikniete = zaznaczenie;
                return zaznaczenie;
            }
            set
            {
                zaznaczenie_klikniete = value;
            }
        }
        public bool zaznaczenie_klikniete;
        //------------------------------------------------------------------------------
        //konstruktor
        //------------------------------------------------------------------------------
        public c_miejsce(c_miejsca miejsca)
        {
            this.miejsca = miejsca;
        }

        public void licz_odleglosc(double szer, double dl)
        {
            // Any typ other than 0 is treated as a track.
            if (this.typ == 0)
            {
                licz_odleglosc_miejsce(szer, dl);
            }

            else
            {
                licz_odleglosc_szlak(szer, dl);
            }
        }

        //---------------------------------------------------
        //zamiana stopni na radiany
        //---------------------------------------------------
        public double toRadians(double angle)
        {
            return (Math.PI / 180) * angle;
        }

        //---------------------------------------------------
        //obliczanie odleglosci miedzy punktami
        //---------------------------------------------------
        public int licz_odleglosc_punkt_punkt(double szer1, double dl1, double szer2, double dl2)
        {
            // Haversine formula with a mean Earth radius of 6371 km; the result is turned into
            // meters and cut down to a whole number. Example: 0.001 degrees of latitude gives c ≈
            // 1.745e-5, so d ≈ 111.19, which returns 111.
            double R = 6371; // km
            double dLat = toRadians(szer2 - szer1);
            double dLon = toRadians(dl2 - dl1);
            double lat1 = toRadians(szer1);
            double lat2 = toRadians(szer2);

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            double d = R * c * 1000;

            return (int)d;
        }


        public void licz_odleglosc_miejsce(double szer, double dl)
        {
            this.odleglosc = licz_odleglosc_punkt_punkt(szer, dl, this.szerokosc, this.dlugosc);
        }

        //---------------------------------------------------
        //liczenie odleglosci miedzy punktem a szlakiem
        //---------------------------------------------------
        public void licz_odleglosc_szlak(double szer, double dl)
        {
            // Starts from 100,000,000 m, and a track with no points keeps that value.
            this.odleglosc = 100000000;
            int i;
            // Bounded by l_szer, which relies on l_dl having the same length.
            for (i = 0; i < l_szer.Count; i++)
            {
                double szer_sz = this.l_szer[i];
                double dl_sz = this.l_dl[i];

                int d = this.licz_odleglosc_punkt_punkt(szer_sz, dl_sz, szer, dl);
                if (d < this.odleglosc)
                {
                    this.odleglosc = d;
                }
            }
        }

        /// <summary>
        /// The track is opened once; after a success later calls return true without reloading,
        /// after a failure trasa stays null and the next call tries again.
        /// </summary>
        public bool zaladujTrase(MapViewer.okno_glowne parent)
        {
            bool bl = true;
            try
            {
                string path = this.miejsca.katalog + this.plik_trasy;
                // The route is loaded only while trasa is null.
                if (this.trasa == null)
                {
                    this.trasa = new MapViewer.sciezka();
                    bl = this.trasa.OtworzIstniejacyPlikSzlaku(path, parent);
                }
            }
            catch
            {
                // nie udalo sie zaladowac trasy
                bl = false;
            }
            // Resetting to null lets the next call try again.
            if (!bl) this.trasa = null;
            return bl;
        }

        public string odleglosc_string(int odleglosc)
        {
            string s = "";
            // Uses > rather than >=, so 2500 gives "2km 500m", 2005 gives "2km 5m" and exactly
            // 1000 gives "1000m".
            if (odleglosc > 1000)
            {
                int div = odleglosc / 1000;
                s = div.ToString() + "km ";
                odleglosc = odleglosc % 1000;
            }

            s = s + odleglosc.ToString() + "m";
            return s;
        }
    }
}
