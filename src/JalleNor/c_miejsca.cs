/*
 * Loads the places in a map directory's info.gpx file into c_miejsce objects, projects them onto
 * the map drawing and orders copies of them for display. Waypoints (wpt) become places with typ 0
 * and a single coordinate, and tracks (trk) become places with typ 1 and a list of track points.
 * The constructor builds the file path, reads the file and, if the read succeeded, projects the
 * places through the parent window's calibration data. przelicz_miejsca repeats that projection
 * when the calibration changes. The sort methods copy a given list into miejsca_lista_sortowana
 * and sort it by distance from the parent's current position or by name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace JalleNor
{
    public class c_miejsca
    {
        //------------------------------------------------------------------------------
        // dane
        //------------------------------------------------------------------------------

        public bool dostepne;
        /// <summary>
        /// Directory prefix joined directly to "info.gpx" here and to each track's file name in
        /// c_miejsce.zaladujTrase, with no separator added, so it must end with a path separator.
        /// </summary>
        public string katalog;
        public string nazwaPliku;

        /// <summary>
        /// Supplies dane_kalibracji for projection and aktualna_szerokosc/aktualna_dlugosc for
        /// distances; it must be set before the file is read because each waypoint is projected
        /// while loading.
        /// </summary>
        public MapViewer.okno_glowne parent;

        public c_miejsce wybrane_miejsce;

        /// <summary>
        /// Every loaded place, with all waypoints first and then all tracks; it is cleared at the
        /// start of each read.
        /// </summary>
        public List<c_miejsce> miejsca_lista = new List<c_miejsce>();
        /// <summary>
        /// Replaced by a new list on every sort, so a reference taken before a sort keeps the old
        /// order.
        /// </summary>
        public List<c_miejsce> miejsca_lista_sortowana = new List<c_miejsce>();

        /// <summary>
        /// Read by lista_wyswietlane, which takes names only from its track entries.
        /// </summary>
        public List<c_miejsce> miejsca_lista_wyswietlane_szlaki = new List<c_miejsce>();
        public bool zamknij_i_pokaz = false;

        /// <summary>
        /// Category labels, listed in the same order as the comment on c_miejsce.rodzaj; index 0 is
        /// "inny".
        /// </summary>
        public string[] rodzaje = new string[]
        { "inny",
          "zabytek",
          "rozrywka/sport",
          "nocleg",
          "gastronomia",
          "punkt widokowy",
          "obiekt przyrodniczy",
          "obiekt wodny",
          "kopalnia, kamieniołom, jaskinia"
        };

        //------------------------------------------------------------------------------
        //konstruktor
        //------------------------------------------------------------------------------
        public c_miejsca(string kat, MapViewer.okno_glowne parent)
        {
            this.katalog = kat;
            this.parent = parent;
            //otworz plik info.gpx
            nazwaPliku = katalog + "info.gpx";

            // False when the file is missing, when the read or any single entry fails, or when no
            // place was loaded.
            dostepne = czytaj_z_pliku();
            if(dostepne)
            {
                przelicz_miejsca();
            }
        }

        //------------------------------------------------------------------------
        //przelicza wszystkie miejsca przy kalibracji mapy
        //------------------------------------------------------------------------
        public void przelicz_miejsca()
        {
            if(miejsca_lista.Count > 0)
            {
                double px = 0;
                double py = 0;
                foreach(c_miejsce m in miejsca_lista)
                {
                    // Takes latitude then longitude and returns drawing X and Y through the out
                    // parameters.
                    parent.dane_kalibracji.licz_polozenie_na_rysunku(out px, out py, m.szerokosc, m.dlugosc);
                    m.polozenie_X = px;
                    m.polozenie_Y = py;
                }
            }
        }

        //--------------------------------------------------------------
        //lista wyswietlanych szlakow
        //--------------------------------------------------------------
        public List<string> lista_wyswietlane()
        {
            // Names come out in the order of the displayed list; waypoint entries (typ 0) are
            // skipped.
            List<string> lista = new List<string>();
            foreach(c_miejsce m in miejsca_lista_wyswietlane_szlaki)
            {
                if(m.typ == 1)
                {
                    lista.Add(m.nazwa);
                }
            }
            return lista;
        }

        //------------------------------------------------------------------------------
        //odczyt info.gpx
        //------------------------------------------------------------------------------
        public bool czytaj_z_pliku()
        {
            // Cleared by any failed entry or by a failure of the whole read; entries added before
            // a failure stay in the list.
            bool poprawnie = true;
            try
            {
                // Clearing first makes a second read replace the places rather than append to
                // them.
                miejsca_lista.Clear();

                double px = 0;
                double py = 0;

                // en-US parsing makes '.' the decimal separator for coordinates whatever the
                // system culture is.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                //Odczyt parametrów z pliku GPX o standardowej strukturze

                if (!System.IO.File.Exists(nazwaPliku))
                {
                    // The list has already been cleared, so a missing file leaves it empty.
                    return false;
                }

                string dane;
                using (StreamReader stRead = new StreamReader(nazwaPliku))
                {
                    dane = stRead.ReadToEnd();
                }
                XElement root;
                XmlReaderSettings ustawienia = new XmlReaderSettings();
                // The DTD is ignored and no resolver is set, so the parser neither processes a DTD
                // nor fetches external references.
                ustawienia.DtdProcessing = DtdProcessing.Ignore;
                ustawienia.XmlResolver = null;
                using (XmlReader xr = XmlReader.Create(new StringReader(dane), ustawienia))
                {
                    root = XElement.Load(xr);
                }
                // GPX elements sit in the root's default namespace, so names must be qualified
                // with it or Descendants finds nothing; with no default namespace, plain names
                // match.
                XNamespace ns = root.GetDefaultNamespace();
                IEnumerable<XElement> elementy;
                elementy = root.DescendantsAndSelf();

                // Descendants runs over every element from DescendantsAndSelf, so an element is
                // yielded once for each of its ancestors in that sequence. A wpt that is a direct
                // child of the root is yielded once.
                var szlaki = elementy.Descendants(ns + "trk");

                var waypointy = elementy.Descendants(ns + "wpt");

                c_miejsce m;

                foreach (var o in waypointy)
                {
                    try
                    {
                        m = new c_miejsce(this);
                        // A missing attribute casts to null, which Convert turns into 0; malformed
                        // text throws, and the outer catch skips the waypoint and clears
                        // poprawnie.
                        m.szerokosc = Convert.ToDouble((string)o.Attribute("lat"), ci);
                        m.dlugosc = Convert.ToDouble((string)o.Attribute("lon"), ci);

                        parent.dane_kalibracji.licz_polozenie_na_rysunku(out px, out py, m.szerokosc, m.dlugosc);
                        m.polozenie_X = px;
                        m.polozenie_Y = py;

                        m.typ = 0;
                        m.nazwa = (string)o.Element(ns + "name");

                        try
                        {
                            // A missing type converts to 0 ("inny"); non-numeric text throws here
                            // and is swallowed, which also leaves rodzaj at 0.
                            m.rodzaj = Convert.ToInt32((string)o.Element(ns + "type"));
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Casting a missing element gives null, not an exception, so
                            // plik_opisu becomes null instead of keeping its "" default.
                            m.plik_opisu = (string)o.Element(ns + "desc");
                        }
                        catch
                        {
                        }
                        try
                        {
                            m.opis_krotki = (string)o.Element(ns + "desc_short");
                        }
                        catch
                        {
                        }

                        // Subtypes are collected from any depth under the waypoint.
                        var podrodzaje = o.Descendants(ns + "subtype");
                        foreach (var s in podrodzaje)
                        {
                            try
                            {
                                m.podrodzaj.Add(s.Value);
                            }
                            catch
                            {
                            }
                        }

                        var linki = o.Descendants(ns + "link");
                        foreach (var l in linki)
                        {
                            try
                            {
                                // Value is the element's concatenated text content, not an
                                // attribute.
                                m.obrazki.Add(l.Value);
                            }
                            catch
                            {
                            }
                        }

                        // Reached only if nothing above threw, so a waypoint with bad coordinates
                        // is never added.
                        miejsca_lista.Add(m);
                    }
                    catch
                    {
                        poprawnie = false;
                    }
                }

                // Runs after all waypoints, which puts every track behind them in miejsca_lista.
                foreach (var p in szlaki)
                {
                    try
                    {
                        // Tracks get no coordinates of their own here, so szerokosc, dlugosc and
                        // the drawing position stay at their defaults.
                        m = new c_miejsce(this);
                        m.typ = 1;
                        m.nazwa = (string)p.Element(ns + "name");

                        try
                        {
                            m.rodzaj = Convert.ToInt32((string)p.Element(ns + "type"));
                        }
                        catch
                        {
                        }
                        try
                        {
                            m.plik_opisu = (string)p.Element(ns + "desc");
                        }
                        catch
                        {
                        }

                        try
                        {
                            m.opis_krotki = (string)p.Element(ns + "desc_short");
                        }
                        catch
                        {
                        }

                        var podrodzaje = p.Descendants(ns + "subtype");
                        foreach (var s in podrodzaje)
                        {
                            try
                            {
                                m.podrodzaj.Add(s.Value);
                            }
                            catch
                            {
                            }
                        }

                        var linki = p.Descendants(ns + "link");
                        foreach (var l in linki)
                        {

                            try
                            {
                                m.obrazki.Add(l.Value);
                            }
                            catch
                            {
                            }
                        }

                        try
                        {
                            // Track file name relative to katalog, which zaladujTrase opens later.
                            m.plik_trasy = (string)p.Element(ns + "src");
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Track length in meters; a missing element gives 0.
                            m.dlugosc_w_metrach = Convert.ToInt32((string)p.Element(ns + "length"));
                        }
                        catch
                        {
                        }

                        var segmenty = p.Descendants(ns + "trkseg");
                        // Points from every segment are gathered in document order into one pair
                        // of lists.
                        var punkty = segmenty.Descendants(ns + "trkpt");

                        foreach (var punkt_o in punkty)
                        {
                            try
                            {
                                // Latitude is parsed before anything is added, so a bad lat or lon
                                // adds neither value and l_szer and l_dl stay the same length.
                                double szer_punktu = Convert.ToDouble((string)punkt_o.Attribute("lat"), ci);
                                m.l_dl.Add(Convert.ToDouble((string)punkt_o.Attribute("lon"), ci));
                                m.l_szer.Add(szer_punktu);
                            }
                            catch
                            {
                            }
                        }

                        miejsca_lista.Add(m);
                    }
                    catch
                    {
                        poprawnie = false;
                    }
                }
            }
            catch
            {
                // Reached for failures outside single entries, for example XML that cannot be
                // parsed.
                poprawnie = false;
            }

            // An empty list counts as failure even when nothing threw.
            if (miejsca_lista.Count > 0)
            {
                return poprawnie;
            }
            else
            {
                return false;
            }

        }

        //------------------------------------------------------------------------
        //sortuje wg odleglosci
        //------------------------------------------------------------------------
        
        public void licz_odleglosci()
        {
            if(miejsca_lista != null)
            {
                foreach(c_miejsce m in miejsca_lista)
                {
                    // Distances are computed for every loaded place, not only for the list being
                    // sorted.
                    m.licz_odleglosc(parent.aktualna_szerokosc, parent.aktualna_dlugosc);
                }
            }
        }
        
        public void sortuj_po_odleglosci(List<c_miejsce> lista_zrodlowa)
        {
            // Fresh distances are needed first because the comparator only reads odleglosc.
            licz_odleglosci();

            // The source list is copied, not sorted in place, so it keeps its own order.
            miejsca_lista_sortowana = new List<c_miejsce>();
            foreach(c_miejsce m in lista_zrodlowa)
            {
                miejsca_lista_sortowana.Add(m);
            }

            miejsca_lista_sortowana.Sort(comparator_odleglosc);
        }
        /// <summary>
        /// Orders places by ascending distance in meters; List.Sort is unstable, so places at the
        /// same distance may come out in any order.
        /// </summary>
        public int comparator_odleglosc(c_miejsce object1, c_miejsce object2)
        {
            if(object1.odleglosc < object2.odleglosc)
            {
                return -1;
            }
            else if(object1.odleglosc == object2.odleglosc)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        
        //sortuje alfabetycznie
        
        public void sortuj_po_nazwie(List<c_miejsce> lista_zrodlowa)
        {
            // No distances are computed here, since only names are compared.
            miejsca_lista_sortowana = new List<c_miejsce>();
            foreach (c_miejsce m in lista_zrodlowa)
            {
                miejsca_lista_sortowana.Add(m);
            }

            miejsca_lista_sortowana.Sort(comparator_nazwy);
        }
        public int comparator_nazwy(c_miejsce object1, c_miejsce object2)
        {
            // string.Compare uses the current culture, and a null name sorts before any string.
            return string.Compare(object1.nazwa, object2.nazwa);
        }
    }
}
