using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MapViewer
{
    /// <summary>
    /// Wczytana mapa: obraz i jego poziomy powiększenia (poziom 0 to obraz w pełnym rozmiarze).
    /// </summary>
    public class c_mapa
    {
        /// <summary>
        /// Jeden poziom powiększenia mapy.
        /// </summary>
        public class c_powiekszenie
        {
            public Bitmap obraz;
            public int szer_obraz;
            public int wys_obraz;
        }

        /// <summary>
        /// Kolejne poziomy to 100, 70, 40, 10, 5 i 2% obrazu, tak jak drabina powiększeń okna.
        /// </summary>
        public static readonly int[] procenty = { 100, 70, 40, 10, 5, 2 };
        public c_powiekszenie[] powiekszenia;
        public int l_przyblizen;
        public uint identyfikator = 0;
        public int aktywowana = 0;

        public void wczytaj_mape(string plik)
        {
            Bitmap obraz = new Bitmap(new MemoryStream(File.ReadAllBytes(plik)));
            System.Collections.Generic.List<c_powiekszenie> poziomy = new System.Collections.Generic.List<c_powiekszenie>();
            foreach (int procent in procenty)
            {
                int szer = obraz.Width * procent / 100;
                int wys = obraz.Height * procent / 100;
                if (szer < 1 || wys < 1)
                    break;
                c_powiekszenie p = new c_powiekszenie();
                p.obraz = poziomy.Count == 0 ? obraz : new Bitmap(obraz, szer, wys);
                p.szer_obraz = p.obraz.Width;
                p.wys_obraz = p.obraz.Height;
                poziomy.Add(p);
            }
            powiekszenia = poziomy.ToArray();
            l_przyblizen = powiekszenia.Length;

            // Identyfikator mapy to dziecko 8 elementu <mapa> w pliku .kmd obok obrazu.
            try
            {
                XmlDocument kmd = new XmlDocument();
                kmd.XmlResolver = null;
                kmd.Load(new StringReader(File.ReadAllText(plik.Remove(plik.Length - 4, 4) + ".kmd")));
                identyfikator = Convert.ToUInt32(kmd.GetElementsByTagName("mapa")[0].ChildNodes[8].InnerText, CultureInfo.InvariantCulture);
            }
            catch
            {
                identyfikator = 0;
            }
        }
    }
}
