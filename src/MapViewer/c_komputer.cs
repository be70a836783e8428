/*
 * Computes route statistics for a sciezka against the current position held by the parent
 * okno_glowne: total length, remaining distance, summed climb and peak speed. Every distance comes
 * from gps.licz_odleglosc_metry. licz_dlugosc must run first, because licz_czas_calosci and
 * licz_czas_pozostaly only divide the fields it fills by a speed in km/h.
 * licz_odleglosc_punkt_prosta measures from a point to one segment, and licz_odleglosc_punkt_trasa
 * keeps the smallest such distance over all segments. The nested Sound class plays a sound file or
 * in-memory sound bytes through PlaySound from CoreDll.DLL.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace MapViewer
{
    public class c_komputer
    {
        public okno_glowne parent;
        /// <summary>
        /// Reference taken from parent.dane_kalibracji in the constructor, so if the parent later
        /// assigns a different object to that field, this class still uses the old one.
        /// </summary>
        private gps.c_kalibracja gps;
        public sciezka sciezka_o;
        /// <summary>
        /// Read only at the end of licz_dlugosc. Zero adds the path from the first point up to the
        /// point before the nearest one; any other value adds the path from that point to the last
        /// one.
        /// </summary>
        public int odwroc;
        public double cala_odleglosc;
        /// <summary>
        /// In metres after licz_dlugosc; inside the loop it is reused as a running sum before the
        /// final formula replaces it.
        /// </summary>
        public double pozostala_odleglosc;
        /// <summary>
        /// Sum of rises between averaged blocks of dl_petli heights; drops are never subtracted.
        /// </summary>
        public double suma_przewyzszen;
        /// <summary>
        /// In km/h: the fastest windowed speed found by licz_dlugosc, multiplied by 3.6.
        /// </summary>
        public double predkosc_max;

        public c_komputer(okno_glowne parent, sciezka sciezka_p)
        {
            this.parent = parent;
            this.gps = parent.dane_kalibracji;
            sciezka_o = sciezka_p;
        }

        /// <summary>
        /// Walks the points once in order, keeping the previous point in (y, x). Each pass adds
        /// segment lengths, tracks the point nearest the current position, sums climb and samples
        /// speed. Any exception is swallowed, which leaves the fields as far as the loop got. A
        /// null path leaves all four results at 0.
        /// </summary>
        public void licz_dlugosc()
        {
            int t = 0;
            double y = 0;
            double x = 0;
            double dlg;
            // Starts far above any real distance, so the first point always becomes the nearest so
            // far.
            double dlg_min = 1e42;
            double alfa = 0;
            double szer_akt = parent.aktualna_szerokosc;
            double dlg_akt_o = parent.aktualna_dlugosc;
            double odl_akt_o = 0;
            double odl_pom = 0;
            double predkosc_pom = 0;
            double t_pom = 0;
            double czas2_pom = 0;
            double predkosc_max_pom = 0;
            double wysok_pom = 0;
            double wysok2_pom = 0;
            pozostala_odleglosc = 0;
            cala_odleglosc = 0;
            suma_przewyzszen = 0;
            predkosc_max = 0;

            // Block length for averaging heights; dl_petli/3 (integer 5) is the spacing between
            // speed samples.
            int dl_petli = 15;

            try
            {
                if (sciezka_o != null)
                {
                    foreach (punkt_sciezki temp_sciezka_o in sciezka_o.punkty)
                    {
                        if (t > 0)
                        {
                            // y and x still hold the previous point here, so alfa is the length of
                            // the segment ending at the current point.
                            alfa = gps.licz_odleglosc_metry(y, x, temp_sciezka_o.szerokosc, temp_sciezka_o.dlugosc);
                            cala_odleglosc = cala_odleglosc + alfa;
                            pozostala_odleglosc = pozostala_odleglosc + alfa;
                            dlg = gps.licz_odleglosc_metry(temp_sciezka_o.szerokosc, temp_sciezka_o.dlugosc, szer_akt, dlg_akt_o);
                            if (dlg < dlg_min)
                            {
                                dlg_min = dlg;
                                // On a new nearest point, the running remainder restarts with the
                                // segment leading into it, so at the end it holds the path from
                                // the point before the nearest one to the last point.
                                pozostala_odleglosc = alfa;
                                // Measured from the previous point, not the nearest one, because x
                                // and y are only updated below.
                                odl_akt_o = gps.licz_odleglosc_metry(y, x, szer_akt, dlg_akt_o);
                            }
                        }
                        x = temp_sciezka_o.dlugosc;
                        y = temp_sciezka_o.szerokosc;
                        // The first point has no incoming segment, so nearness is tested after x
                        // and y are set, and the remainder restarts at 0.
                        if (t == 0)
                        {
                            dlg = gps.licz_odleglosc_metry(temp_sciezka_o.szerokosc, temp_sciezka_o.dlugosc, szer_akt, dlg_akt_o);
                            if (dlg < dlg_min)
                            {
                                dlg_min = dlg;
                                pozostala_odleglosc = 0;
                                odl_akt_o = gps.licz_odleglosc_metry(y, x, szer_akt, dlg_akt_o);
                            }
                        }
                        wysok_pom = wysok_pom + temp_sciezka_o.wysokosc;
                        // Every 15th point closes a block. At t=0 the block holds h0 only, at t=15
                        // it holds h1..h15, and from t=30 (the first t above 20) each block
                        // average is compared with the previous one.
                        if (t % dl_petli == 0)
                        {
                            if (t > dl_petli + 5)
                            {
                                if (wysok_pom > wysok2_pom)
                                {
                                    // Example: previous block average 100, current 103, so 3 is
                                    // added to suma_przewyzszen.
                                    suma_przewyzszen = suma_przewyzszen + wysok_pom / dl_petli - wysok2_pom / dl_petli;
                                }
                            }
                            wysok2_pom = wysok_pom;
                            wysok_pom = 0;
                        }
                        odl_pom = odl_pom + alfa;
                        // Every 5th point, odl_pom holds the five segments since the last sample
                        // and czas2_pom holds that sample's time. Samples start at t=20.
                        if (t % (dl_petli/3) == 0)
                        {
                            if (t >= dl_petli+5)
                            {
                                t_pom = Math.Abs((temp_sciezka_o.czas_rejestracji - czas2_pom));
                                if (t_pom > 0)
                                {
                                    predkosc_pom = odl_pom / t_pom;
                                    if (predkosc_pom > predkosc_max_pom)
                                    {
                                        // A speed is kept only when it beats the maximum and the
                                        // window spans less than 50 czas_rejestracji units;
                                        // example: 60 m over 5 gives 12, which becomes 43.2 after
                                        // the 3.6 factor.
                                        if (t_pom < 50)
                                        {
                                             predkosc_max_pom = predkosc_pom;
                                        }
                                    }
                                }
                            }
                            czas2_pom = temp_sciezka_o.czas_rejestracji;
                            odl_pom = 0;
                        }
                        t++;
                    }
                    predkosc_max = predkosc_max_pom * 3.6;
                    // Nearest at point k>0: cala minus the remainder gives start..k-1, and the
                    // other branch gives k-1..end; both add odl_akt_o. Nearest at the first point:
                    // zero gives just odl_akt_o, otherwise odl_akt_o plus the whole length.
                    if (odwroc == 0)
                    {
                        pozostala_odleglosc = odl_akt_o + (cala_odleglosc - pozostala_odleglosc);
                    }
                    else
                    {
                        pozostala_odleglosc = odl_akt_o + pozostala_odleglosc;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sorts the caller's array in place and returns the element at Length/2, which is the
        /// upper middle for an even count. An empty array throws.
        /// </summary>
        private int median(int[] xs)
        {
            
           Array.Sort(xs);
           return xs[xs.Length/2];
        }

        /// <summary>
        /// Metres over 1000 over km/h gives hours: 12000 m at 4 km/h gives 3.0. A zero or negative
        /// speed gives 0.
        /// </summary>
        public double licz_czas_calosci(double predkosc)
        {
            double czas;
            if (predkosc > 0)
            {
                czas = cala_odleglosc / 1000.0 / predkosc;
            }
            else
            {
                czas = 0;
            }
            return czas;
        }

        public double licz_czas_pozostaly(double predkosc)
        {
            double czas;
            if (predkosc > 0)
            {
                czas = pozostala_odleglosc / 1000.0 / predkosc;
            }
            else
            {
                czas = 0;
            }
            return czas;
        }

        /// <summary>
        /// x and p1x/p2x are latitudes and y, p1y, p2y are longitudes, as
        /// licz_odleglosc_punkt_trasa passes them. Returns metres from the point to the segment:
        /// the perpendicular when its foot lies on the segment, otherwise the nearer endpoint.
        /// </summary>
        public double licz_odleglosc_punkt_prosta(double x, double y, double p1x, double p1y, double p2x, double p2y)
        {
            double t_dlugosc = 0;
            if ((p1x != p2x) || (p1y != p2y))
            {
                double A;
                double B;
                double C;
                double D;
                double E;
                double F;
                double y1;
                double y2;
                // Only the longitude axis is multiplied by gps.wsp_st before the planar geometry;
                // the endpoint branches divide it out again before calling licz_odleglosc_metry.
                double sz_typ = gps.wsp_st;
                y = y * sz_typ;
                y1 = p1y * sz_typ;
                y2 = p2y * sz_typ;
                B = y2 - y1;//pochodna
                A = p2x - p1x;//pochodna
                C = B; // C * x + D * y + E = 0;
                D = -1 * A;
                E = (A) * (y1) + (-1 * (B)) * (p1x);
                // The crossing (wsp_x, wsp_y) with the perpendicular through the measured point
                // is p1 + F * (p2 - p1). F divides only by A*A + B*B, which is not 0 for a
                // segment of non-zero length, and a segment along a parallel or a meridian keeps
                // its fixed coordinate exactly.
                F = ((x - p1x) * A + (y - y1) * B) / (A * A + B * B);
                // punkt przecięcia prostej trasy z prostopadłą przez punkt pomiaru
                double wsp_x = p1x + F * A; // rownanie x,y
                double wsp_y = y1 + F * B; // rownanie y
                // prosta od przecięcia wysokości do punktu pomiaru (przyprostokatna w trójkącie)
                if (((wsp_x >= p1x) && (wsp_x <= p2x)) || ((wsp_x >= p2x) && (wsp_x <= p1x)))
                {
                    if (((wsp_y >= y1) && (wsp_y <= y2)) || ((wsp_y >= y2) && (wsp_y <= y1)))
                    {
                        t_dlugosc = Math.Abs(C * x + D * y + E) / Math.Sqrt(C * C + D * D);
                        // Turns the degree distance into metres at 111300 m per degree. Example
                        // with wsp_st 1: segment (0,0)-(2,0) and point (1,1) give foot (1,0) and
                        // distance 1, which becomes 111300 m.
                        t_dlugosc = t_dlugosc * 111300;
                    }
                    else
                    {
                        // Compares squared planar distances to pick the closer endpoint, then
                        // measures it exactly.
                        if ((Math.Pow(Math.Abs(x - p1x), 2) + Math.Pow(Math.Abs(y - y1), 2)) < (Math.Pow(Math.Abs(x - p2x), 2) + Math.Pow(Math.Abs(y - y2), 2)))
                        {
                            t_dlugosc = gps.licz_odleglosc_metry(x, y / sz_typ, p1x, y1 / sz_typ);
                        }
                        else
                        {
                            t_dlugosc = gps.licz_odleglosc_metry(x, y / sz_typ, p2x, y2 / sz_typ);
                        }
                    }
                }
                else
                {
                    if ((Math.Pow(Math.Abs(x - p1x), 2) + Math.Pow(Math.Abs(y - y1), 2)) < (Math.Pow(Math.Abs(x - p2x), 2) + Math.Pow(Math.Abs(y - y2), 2)))
                    {
                        t_dlugosc = gps.licz_odleglosc_metry(x, y / sz_typ, p1x, y1 / sz_typ);
                    }
                    else
                    {
                        t_dlugosc = gps.licz_odleglosc_metry(x, y / sz_typ, p2x, y2 / sz_typ);
                    }
                }
            }
            else
            {
                // A zero-length segment is measured as a plain point-to-point distance on unscaled
                // coordinates.
                t_dlugosc = gps.licz_odleglosc_metry(x, y, p1x, p1y);
            }
            return t_dlugosc;
        }
        /// <summary>
        /// Smallest distance in metres from the current position to any segment of the path. The
        /// first point is tested as a zero-length segment, so a one-point path still gives a
        /// distance.
        /// </summary>
        public double licz_odleglosc_punkt_trasa()
        {
            int t = 0;
            double dlg;
            // Returned unchanged when the path is null or has no points.
            double dlg_min = 36000000;
            double y = parent.aktualna_dlugosc;
            double x = parent.aktualna_szerokosc;
            double y1 = 0;
            double x1 = 0;
            
            if (sciezka_o != null)
            {
                foreach (punkt_sciezki temp_sciezka_o in sciezka_o.punkty)
                {
                    if (t > 0)
                    {
                        dlg = licz_odleglosc_punkt_prosta(x, y, x1, y1, temp_sciezka_o.szerokosc, temp_sciezka_o.dlugosc);
                        if (dlg < dlg_min)
                        {
                            dlg_min = dlg;
                        }
                    }
                    y1 = temp_sciezka_o.dlugosc;
                    x1 = temp_sciezka_o.szerokosc;

                    if (t == 0)
                    {
                        dlg = licz_odleglosc_punkt_prosta(x, y, x1, y1, temp_sciezka_o.szerokosc, temp_sciezka_o.dlugosc);
                        if (dlg < dlg_min)
                        {
                            dlg_min = dlg;
                        }
                    }
                    t++;
                }
            }
            return dlg_min;
        }
        /// <summary>
        /// Holds either a file name or sound bytes; Play uses the file name when one was given.
        /// </summary>
        public class Sound
        {
            #region Variables
            private byte[] m_soundBytes;
            private string m_fileName;
            // Keeps the bytes in place while PlaySound reads them after Play has returned.
            private GCHandle m_uchwyt;
            #endregion

            #region Methods
            [DllImport("CoreDll.DLL", SetLastError = true, EntryPoint = "PlaySound")]
            static extern int WCE_PlaySound(string szSound, IntPtr hMod, int flags);

            [DllImport("CoreDll.DLL", SetLastError = true, EntryPoint = "PlaySound")]
            static extern int WCE_PlaySoundBytes(
                    byte[] szSound,  // sound data as a byte array
                    IntPtr hMod,    // must be null for inline sound data (SND_MEMORY)
                    int flags); // play mode and sound type

            private enum Flags : int
            {
                SND_SYNC = 0x0000,  // play synchronously (default) 
                SND_ASYNC = 0x0001,  // play asynchronously 
                SND_NODEFAULT = 0x0002,  // silence (!default) if sound not found 
                SND_MEMORY = 0x0004,  // pszSound points to a memory file
                SND_LOOP = 0x0008,  // loop the sound until next sndPlaySound 
                SND_NOSTOP = 0x00000010,  // don't stop any currently playing sound 
                SND_NOWAIT = 0x00002000,  // don't wait if the driver is busy 
                SND_ALIAS = 0x00010000,  // name is a registry alias 
                SND_ALIAS_ID = 0x00110000,  // alias is a predefined ID
                SND_FILENAME = 0x00020000,  // name is file name 
                SND_RESOURCE = 0x00040004,   //name is resource name or atom 
            }

            public Sound(String fileName)
            {
                m_fileName = fileName;
            }
            public Sound(Stream stream)
            {
                // Sizes the buffer from stream.Length and fills it with a single Read call.
                m_soundBytes = new byte[stream.Length];
                stream.Read(m_soundBytes, 0, (int)stream.Length);
            }
            public Sound(byte[] soundBytes)
            {
                m_soundBytes = soundBytes;
            }
            /// <summary>
            /// Both routes play asynchronously, so Play returns before the sound finishes.
            /// </summary>
            public void Play()
            {
                if (m_fileName != null)
                    WCE_PlaySound(m_fileName, IntPtr.Zero, (int)Flags.SND_FILENAME | (int)Flags.SND_ASYNC);
                else
                {
                    // The handle is allocated once, on the first in-memory Play, and reused
                    // afterwards.
                    if (!m_uchwyt.IsAllocated)
                        m_uchwyt = GCHandle.Alloc(m_soundBytes, GCHandleType.Pinned);
                    WCE_PlaySoundBytes(m_soundBytes, IntPtr.Zero, (int)Flags.SND_MEMORY | (int)Flags.SND_ASYNC);
                }
            }
            /// <summary>
            /// Releases the pinned handle when the object is collected.
            /// </summary>
            ~Sound()
            {
                if (m_uchwyt.IsAllocated)
                    m_uchwyt.Free();
            }
            #endregion
        }
    }
}
