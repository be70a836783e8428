using System;

namespace MapViewer.gps
{
    /// <summary>
    ///  Obsługa kalibracji
    /// </summary>
    public class c_kalibracja
    {
        /// <summary>
        /// Multiplies longitude differences so they are comparable with latitude differences. The
        /// initial value is replaced by licz_wsp_st and adaptuj_wsp_st.
        /// </summary>
        public double wsp_st = 0.638671875;
        /// <summary>
        /// Row layout is [i,0] pixel x, [i,1] pixel y, [i,2] latitude, [i,3] longitude, all in
        /// decimal degrees for the last two.
        /// </summary>
        public double[,] punkty_kalibracji;  // tablica dwuwymiarowa punktow (N,X,szerokosc,dlugosc)
        /// <summary>
        /// Only rows 0..liczba_punktow-1 are read. Below 2, both conversion methods return -1
        /// instead of computing.
        /// </summary>
        public int liczba_punktow;           // liczba punktow
        public double kat_odchylenie_mapy;           // kąt odchylenia mapy od pionu (w stopniach)
        /// <summary>
        ///  funkcja licząca wsp_st czyli wspolczynnik dezelacji
        /// </summary>
        public void licz_wsp_st()
        {
            // wyliczamy wsp_st ze wzoru - sin (a) = dl_xy/d  ; d = Acos(sin(a1)sina2 + cos(a1)cos(a2) cos(delta lambda)
            double x1, y1, a1, a11, a12, a13, d1, d2;
            // Only point 0 is used. d1 is the arc for one minute of longitude and d2 the arc for
            // one minute of latitude at that latitude. Their ratio is roughly cos(latitude), e.g.
            // about 0.64 at 50.3 degrees.
            x1 = punkty_kalibracji[0, 2] * Math.PI / 180;
            y1 = punkty_kalibracji[0, 2] * Math.PI / 180;
            a11 = (punkty_kalibracji[0, 2] + 1 / 60.0) * Math.PI / 180;
            a1 = punkty_kalibracji[0, 3] * Math.PI / 180;
            a12 = (punkty_kalibracji[0, 3] + 1 / 60.0) * Math.PI / 180;
            a13 = punkty_kalibracji[0, 3] * Math.PI / 180;
            
            d1 = Math.Acos(Math.Sin(x1) * Math.Sin(y1) + Math.Cos(x1) * Math.Cos(y1) * Math.Cos(a1 - a12));
            d2 = Math.Acos(Math.Sin(x1) * Math.Sin(a11) + Math.Cos(x1) * Math.Cos(a11) * Math.Cos(a1 - a13));
            wsp_st = d1 / d2;

            // Refinement runs on a separate thread and writes trial values into wsp_st, so it is
            // waited for before the tilt below and any conversion read wsp_st. A failure to start
            // the thread is swallowed.
            try
            {
                System.Threading.Thread watek;
                watek = new System.Threading.Thread(adaptuj_wsp_st);
                watek.Start();
                watek.Join();
            }
            catch
            {
            }

            // wyznaczenie kąta odchylenia mapy od pionu
            double szer1, dl1, szer2, dl2;
            // Maps pixels (0,0) and (0,1), which are one pixel apart vertically, to degrees. The
            // longitude shift between them gives the tilt of the left edge, and the same is done
            // at x=1 for kat_p.
            licz_polozenie_w_stopniach(0, 0, out szer1, out dl1);
            licz_polozenie_w_stopniach(0, 1, out szer2, out dl2);
            dl1 *= wsp_st;
            dl2 *= wsp_st;
            // The sine is the scaled longitude difference over the distance. The sign is made
            // negative when the longitude grows downward.
            double kat_l = Math.Asin(Math.Abs(dl1 - dl2) / odleglosc(szer1, dl1, szer2, dl2)) * 180 / Math.PI;
            if (dl1 < dl2) kat_l = -kat_l;

            licz_polozenie_w_stopniach(1, 0, out szer1, out dl1);
            licz_polozenie_w_stopniach(1, 1, out szer2, out dl2);
            dl1 *= wsp_st;
            dl2 *= wsp_st;
            double kat_p = Math.Asin(Math.Abs(dl1 - dl2) / odleglosc(szer1, dl1, szer2, dl2)) * 180 / Math.PI;
            if (dl1 < dl2) kat_p = -kat_p;

            // The tilt is the mean of the two one-pixel columns, in degrees.
            kat_odchylenie_mapy = (kat_l + kat_p) / 2;
        }


        /// <summary>
        /// Adaptacja wsp_st
        /// </summary>
        public void adaptuj_wsp_st()
        {
            try
            {

                double x1, y1, a1, a11, a12, a13, d1, d2;
                x1 = punkty_kalibracji[0, 2] * Math.PI / 180;
                y1 = punkty_kalibracji[0, 2] * Math.PI / 180;
                a11 = (punkty_kalibracji[0, 2] + 1 / 60.0) * Math.PI / 180;
                a1 = punkty_kalibracji[0, 3] * Math.PI / 180;
                a12 = (punkty_kalibracji[0, 3] + 1 / 60.0) * Math.PI / 180;
                a13 = punkty_kalibracji[0, 3] * Math.PI / 180;

                d1 = Math.Acos(Math.Sin(x1) * Math.Sin(y1) + Math.Cos(x1) * Math.Cos(y1) * Math.Cos(a1 - a12));
                d2 = Math.Acos(Math.Sin(x1) * Math.Sin(a11) + Math.Cos(x1) * Math.Cos(a11) * Math.Cos(a1 - a13));
                wsp_st = d1 / d2;

                double wsp_min = wsp_st;
                double wsp_st1 = wsp_st;
                double blad_min = licz_blad_wsp_st();
                double blad_min1 = blad_min;
                double blad = 0;
                int wyj = 12;

                // A trial step of +0.002 only decides the direction. If it lowers the error, the
                // coarse walk goes up first, otherwise down.
                wsp_st += 0.002;

                // sprawdzam czy zmiana wsp_st w dobra strone

                if (licz_blad_wsp_st() < blad_min)
                {
                    wsp_st = wsp_st1;
                    double b = blad_min1;

                    // Each walk continues while the error does not exceed the best of that walk,
                    // and stops at the first rise or when wyj reaches 0.
                    for (; ((blad <= b) && (wyj > 0)); wyj--)
                    {
                        
                        wsp_st += 0.05;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }

                    b = blad; blad = 0;

                    for (; ((blad <= b) && (wyj > 0)); wyj--)
                    {
                        wsp_st -= 0.02;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }

                    b = blad; blad = 0;
                    for (; ((blad <= b) && (wyj > 0)); wyj--)
                    {
                        wsp_st += 0.005;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }
                }
                else
                {
                    wsp_st = wsp_st1;
                    double b = blad_min1;
                    for (; ((blad <= b) && (wyj > 0)) ; wyj--)
                    {
                        wsp_st -= 0.05;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }

                    b = blad; blad = 0;

                    for (; ((blad <= b) && (wyj > 0)) ; wyj--)
                    {
                        wsp_st += 0.02;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }
                    b = blad; blad = 0;

                    for (; ((blad <= b) && (wyj > 0)) ; wyj--)
                    {
                        wsp_st -= 0.005;
                        blad = licz_blad_wsp_st();
                        if (blad < b) b = blad;
                        if (blad < blad_min) { blad_min = blad; wsp_min = wsp_st; }
                    }
                }

                // Falls back to the analytic value unless a strictly smaller error was found.
                if (blad_min < blad_min1)
                    wsp_st = wsp_min;
                else
                    wsp_st = wsp_st1;

            }
            catch
            {
            }
        }


        /// <summary>
        /// licz_blad_wsp_st
        /// </summary>
        /// <returns></returns>
        public double licz_blad_wsp_st()
        {
            c_kalibracja kalibracja = new c_kalibracja();

            int i, j, k;
            int liczba_punktow;
            if (this.liczba_punktow < 10)
                liczba_punktow = this.liczba_punktow;
            else liczba_punktow = 5;
            // The copy holds at most 100 rows, so larger sets would overflow here.
            kalibracja.punkty_kalibracji = new double[100, 4];
            double[,] b = new double[liczba_punktow, 2];
            double[,] c = new double[liczba_punktow, 2];
            double X, Y, X1, Y1, X2, Y2, odl;
            int p;
            // przepisanie wlasciwosci obiektu do zmiennej tymczasowej
            for (i = 0; i < liczba_punktow; i++)
            {
                // Rebuilds the copy for each i with every point except i, so its count is
                // liczba_punktow-1.
                kalibracja.liczba_punktow = 0;
                for (j = 0; j < liczba_punktow; j++)
                {
                    if (j != i)
                    {
                        kalibracja.punkty_kalibracji[kalibracja.liczba_punktow, 0] = this.punkty_kalibracji[j, 0];
                        kalibracja.punkty_kalibracji[kalibracja.liczba_punktow, 1] = this.punkty_kalibracji[j, 1];
                        kalibracja.punkty_kalibracji[kalibracja.liczba_punktow, 2] = this.punkty_kalibracji[j, 2];
                        kalibracja.punkty_kalibracji[kalibracja.liczba_punktow++, 3] = this.punkty_kalibracji[j, 3];
                    }
                }

                kalibracja.wsp_st = this.wsp_st;
                odl = 0;
                for (k = 0; k < liczba_punktow; k++)
                {
                    if (k != i)
                    {
                        if (k < i) p = k;
                        else p = k - 1;
                        X = kalibracja.punkty_kalibracji[p, 0];
                        Y = kalibracja.punkty_kalibracji[p, 1];
                        // A 1e-9 nudge keeps the pixel from coinciding exactly with a calibration
                        // point. There the distance h in pokaz_wspolrzedne_w_stopniach would be 0,
                        // giving a division by zero.
                        licz_polozenie_w_stopniach(X + 0.000000001, Y + 0.000000001, out X1, out Y1);
                        kalibracja.licz_polozenie_w_stopniach(X + 0.000000001, Y + 0.000000001, out X2, out Y2);
                        odl += licz_odleglosc_metry(X1, Y1, X2, Y2);
                    }
                }
                // b is filled but not used for the return value, which only averages c.
                b[i, 0] = odl / (liczba_punktow - 1);
                b[i, 1] = i;
                licz_polozenie_w_stopniach(this.punkty_kalibracji[i, 0] + 0.000000001, this.punkty_kalibracji[i, 1] + 0.000000001, out X1, out Y1);
                kalibracja.licz_polozenie_w_stopniach(this.punkty_kalibracji[i, 0] + 0.000000001, this.punkty_kalibracji[i, 1] + 0.000000001, out X2, out Y2);
                c[i, 0] = licz_odleglosc_metry(X1, Y1, X2, Y2);
                c[i, 1] = i;
            }
            double blad = 0; for (i = 0; i < liczba_punktow; i++) blad += c[i, 0]; blad /= liczba_punktow;
            return blad;
        }       // koniec procedury licz_blad_wsp_st
        /// <summary>
        /// Funkcja przelicza odległosć między dwoma punktami wyrażoną we współrzędnych fizycznych (szerokosć i dlugosć) na metry
        /// </summary>
        /// <param name="N1">współrzędna fiz w dnym punkcie (szerokosć)</param>
        /// <param name="E1">współrzędna fiz w dnym punkcie (dlugosć)</param>
        /// <param name="N2">współrzędna fiz w drugim  punkcie (szerokosć)</param>
        /// <param name="E2"> współrzędna fiz w drugim  punkcie (dlugosć)</param>
        /// <returns> Zwraca odległosć w metrach</returns>
        public double licz_odleglosc_metry(double N1, double E1, double N2, double E2)
        {
            // The first argument is scaled longitude, then latitude, turned into metres at 111300
            // m per degree. For example, 0.01 degree of latitude gives 1113 m.
            return odleglosc(E1 * wsp_st, N1, E2 * wsp_st, N2) * 111300;
        }       // koniec licz_odległosć_metry
        /// <summary>
        /// Funkcja liczy współrzędne fizyczne (szerokosć i dlugosć) na podstawie współrzędnych bitmapy
        /// </summary>
        /// <param name="szerokosc"> bieżąca współrzędna fizyczna - szerokosć</param>
        /// <param name="dlugosc"> bieżąca współrzędna fizyczna - dlugosć</param>
        /// <param name="x"> współrzędna oknowa (piksele)</param>
        /// <param name="y"> współrzędna okmowa (piksele)</param>
        public void licz_polozenie_w_stopniach(double x, double y, out double szerokosc, out double dlugosc)
        {
            int[] a = new int[liczba_punktow];
            double[] odl = new double[liczba_punktow];
            double[] o = new double[liczba_punktow];
            double[] o1 = new double[liczba_punktow];
            int i, j;
            int cr = 0;
            double mini, y2, odleg;
            int p0, p1;
            double[] XX = new double[liczba_punktow + 6];
            double[] YY = new double[liczba_punktow + 6];
            szerokosc = 0;
            dlugosc = 0;
            // Fewer than two points give no transform, so -1,-1 is returned.
            if (liczba_punktow < 2)         // brak punktow kalibracji
            {
                szerokosc = -1;
                dlugosc = -1;
                return;               // proceduranie realizowana bez pkt. kalibracji
            }
            if (liczba_punktow > 2)
            {
                //  sortujemy 
                for (i = 0; i < liczba_punktow; i++)
                    odl[i] = odleglosc_kwadrat(x, y, punkty_kalibracji[i, 0], punkty_kalibracji[i, 1]);
                // wpisujemy do tablicy o liczby posegregowane, a do tablicy a wpisujemy ich indeksy
                y2 = 0;
                // Selection by repeated minimum strictly above the previous value. Two points at
                // equal distance yield one index twice.
                for (j = 0; j < liczba_punktow; j++)
                {
                    mini = 2000000000;
                    for (i = 0; i < liczba_punktow; i++)
                    {
                        odleg = odl[i];
                        if ((odl[i] < mini) && (odl[i] > y2))
                        {
                            mini = odleg;
                            cr = i;
                        }
                    }
                    y2 = mini;
                    o[j] = mini;
                    a[j] = cr;
                }

                // The first two estimates pair the nearest point with the 2nd and 3rd nearest.
                // Further ones pair ranks 1-2, 3-4 and so on, with at most 10 ranks used.
                pokaz_wspolrzedne_w_stopniach(out XX[0], out YY[0], x, y, a[0], a[1]);
                pokaz_wspolrzedne_w_stopniach(out XX[1], out YY[1], x, y, a[0], a[2]);
                o1[0] = 1 / (o[0] + o[1]);
                o1[1] = 1 / (o[0] + o[2]);
                double o2 = o1[0] + o1[1];
                int p;
                // p caps the ranks at 10. For example, 6 points give p=5 and extra pairs
                // (1,2),(3,4), so 4 estimates are blended.
                if (liczba_punktow - 1 <= 10)
                {
                    p = liczba_punktow - 1;
                }
                else p = 10;
                j = 2;



                for (i = 1; i < p; i += 2)
                {
                    pokaz_wspolrzedne_w_stopniach(out XX[j], out YY[j], x, y, a[i], a[i + 1]);

                    o1[j++] = 1 / (o[i] + o[i + 1]);
                    o2 += o1[j - 1];

                }

                o1[0] /= o2;
                o1[1] /= o2;
                szerokosc = XX[0] * o1[0] + XX[1] * o1[1];
                dlugosc = YY[0] * o1[0] + YY[1] * o1[1];
                j = 2;


                for (i = 1; i < p; i += 2)
                {
                    o1[j] /= o2;
                    szerokosc += XX[j] * o1[j];
                    dlugosc += YY[j] * o1[j++];
                }

            }
            // With exactly two points, the single pair is used unweighted. Here the starting
            // minimum is large, so no distance cutoff applies.
            if (liczba_punktow == 2)
            {



                y2 = -1;


                for (j = 0; j < 2; j++)
                {
                    mini = 2000000000;
                    for (i = 0; i < liczba_punktow; i++)
                    {
                        odleg = odleglosc_kwadrat(x, y, punkty_kalibracji[i, 0], punkty_kalibracji[i, 1]);
                        if ((odleg < mini) && (odleg > y2))
                        {
                            mini = odleg;
                            cr = i;
                        }
                    }
                    y2 = mini;
                    o[j] = mini;
                    a[j] = cr;
                }
                p0 = a[0];
                p1 = a[1];
                pokaz_wspolrzedne_w_stopniach(out szerokosc, out dlugosc, x, y, p0, p1);
            }

        }
        /// <summary>
        /// Funkcja liczy polozenie bieżące wychodząc z polozen fizycznych (szerokosc i dlugosc) i przeskalowujac je na wspolrzedne bitmapy x i y.
        /// </summary>
        /// <param name="xw"> bitmapowe x bieżące</param>
        /// <param name="yw"> bitmapowe y bieżące</param>
        /// <param name="szerokosc">współrzędna fizyczna bieżąca szerokosc</param>
        /// <param name="dlugosc"> współrzędna fizyczna bieżąca dlugosć</param>
        public void licz_polozenie_na_rysunku(out double xw, out double yw, double szerokosc, double dlugosc)
        {
            int[] a = new int[liczba_punktow];
            double[] odl = new double[liczba_punktow];
            double[] o = new double[liczba_punktow];
            double[] o1 = new double[liczba_punktow];
            int i, j;
            int cr = 0;
            double mini, y2, odleg;
            int p0, p1;
            double[] XX = new double[liczba_punktow + 6];
            double[] YY = new double[liczba_punktow + 6];



            xw = -1;
            yw = -1;

            if (liczba_punktow < 2) return; // proceduranie realizowana bez pkt. kalibracji


            if (liczba_punktow > 2)
            {
                //  sortujemy 
                for (i = 0; i < liczba_punktow; i++)
                    odl[i] = odleglosc_kwadrat(dlugosc * wsp_st, szerokosc, punkty_kalibracji[i, 3] * wsp_st, punkty_kalibracji[i, 2]);

                // wpisujemy do tablicy o liczby posegregowane, a do tablicy a wpisujemy ich indeksy
                y2 = 0;
                for (j = 0; j < liczba_punktow; j++)
                {
                    mini = 2000000000;
                    for (i = 0; i < liczba_punktow; i++)
                    {
                        odleg = odl[i];
                        if ((odleg < mini) && (odleg > y2))
                        {
                            mini = odleg;
                            cr = i;
                        }
                    }
                    y2 = mini;
                    o[j] = mini;
                    a[j] = cr;
                }

                pokaz_wspolrzedne_w_pikselach(szerokosc, dlugosc, out XX[0], out YY[0], a[0], a[1]);
                pokaz_wspolrzedne_w_pikselach(szerokosc, dlugosc, out XX[1], out YY[1], a[0], a[2]);
                o1[0] = 1 / (o[0] + o[1]);
                o1[1] = 1 / (o[0] + o[2]);
                double o2 = o1[0] + o1[1];
                int p;
                if (liczba_punktow - 1 <= 10)
                {
                    p = liczba_punktow - 1;
                }
                else p = 10;

                j = 2;



                for (i = 1; i < p; i += 2)
                {
                    pokaz_wspolrzedne_w_pikselach(szerokosc, dlugosc, out XX[j], out YY[j], a[i], a[i + 1]);
                    o1[j++] = 1 / (o[i] + o[i + 1]);
                    o2 += o1[j - 1];

                }

                o1[0] /= o2;
                o1[1] /= o2;
                yw = YY[0] * o1[0] + YY[1] * o1[1];
                xw = XX[0] * o1[0] + XX[1] * o1[1];
                j = 2;

                for (i = 1; i < p; i += 2)
                {
                    o1[j] /= o2;
                    yw += YY[j] * o1[j];
                    xw += XX[j] * o1[j++];

                }

            }
            if (liczba_punktow == 2)
            {
                y2 = -1;

                for (j = 0; j < 2; j++)
                {
                    mini = 2000000000;
                    for (i = 0; i < liczba_punktow; i++)
                    {
                        odleg = odleglosc_kwadrat(dlugosc * wsp_st, szerokosc, punkty_kalibracji[i, 3] * wsp_st, punkty_kalibracji[i, 2]);
                        if ((odleg < mini) && (odleg > y2))
                        {
                            mini = odleg;
                            cr = i;
                        }
                    }
                    y2 = mini;
                    o[j] = mini;
                    a[j] = cr;
                }
                p0 = a[0];
                p1 = a[1];
                pokaz_wspolrzedne_w_pikselach(szerokosc, dlugosc, out xw, out yw, p0, p1);
            }

        }




        /// <summary>
        /// Funckja oblicza odleglosć punktu na płaszczyźnie o współrzędnych (x1,y1) i (x2,y2).
        /// </summary>
        /// <param name="x1">x1 pierwszego punktu</param>
        /// <param name="y1">y1 pierwszego punktu</param>
        /// <param name="x2">x2 drugiego punktu </param>
        /// <param name="y2">y2 drugiego punktu</param>
        /// <returns> odleglosć</returns>
        public double odleglosc(double x1, double y1, double x2, double y2)
        {
            // The sum of squares is cast to float before the root, so large coordinate differences
            // lose precision. For example, a 3,4 difference gives 5.
            return (sqrt(((float)(Math.Pow(Math.Abs(x1 - x2), 2) + Math.Pow(Math.Abs(y1 - y2), 2)))));
        }
        /// <summary>
        /// Funkcja liczy odległosć zrzutowaną na płaszczyznę.
        /// </summary>
        /// <param name="x1">x1 pierwszego punktu</param>
        /// <param name="y1">y1 pierwszego punktu</param>
        /// <param name="x2">x2 drugiego punktu </param>
        /// <param name="y2">y2 drugiego punktu</param>
        /// <returns>odleglosć</returns>
        public double odleglosc_kwadrat(double x1, double y1, double x2, double y2)
        {
            return ((Math.Pow(Math.Abs(x1 - x2), 2) + Math.Pow(Math.Abs(y1 - y2), 2)));
        }


        /// <summary>
        /// Funkcja konwertuje wsp. fizyczne z formatu dziesietnego (stopnie dziesiętne na postać s°m')
        /// </summary>
        /// <param name="wsp">wsp. fizyczna w formacie dziesiętnym</param>
        /// <returns>wsp. fizyczna w formacie s°s'</returns>
        public string licz_polozenie_s_m(double wsp)
        {
            // The cast truncates toward zero, so for negative input both degrees and minutes come
            // out negative.
            int stopnie = (int)wsp;            //  wyluskanie stopni z wsp.
            // Minutes round to 4 places; 59.99999 rounds to 60 and carries to the next degree.
            double minuty = (Math.Round((wsp - stopnie) * 60.0, 4));     //  wyluskanie minut
            if (Math.Abs(minuty) >= 60) { stopnie += Math.Sign(minuty); minuty = 0; }
            string wynik = stopnie.ToString("00") + " " + minuty.ToString("00.00000");  // zlozenie w ciag znakow
            return wynik;
        }

        /// <summary>
        /// Funkcja konwertuje wsp. fizyczne z formatu dziesietnego (stopnie dziesiętne na postać s° m' s'')
        /// </summary>
        /// <param name="wsp">wsp. fizyczna w formacie dziesiętnym</param>
        /// <returns>wsp. fizyczna w formacie s° m' s''</returns>
        public string licz_polozenie_s_m_s(double wsp)
        {
            int s, m;
            double w1;

            s = (int)wsp;                       //  wyluskanie stopni z wsp.
            w1 = (wsp - s) * 60.0;              // obliczenie minut
            m = (int)w1;                        // wyjęcie z minut ich części  całkowitej
            double sekundy = Math.Round((w1 - m) * 60, 2);    //  wyluskanie sekund
            string wynik = s.ToString("00") + " " + m.ToString("00") + " " + sekundy.ToString("00.00");  // zlozenie w ciag znakow
            return wynik;
        }

        /// <summary>
        /// Funkcja zamienia współrzędne w postacj stopnie, minuty ( s m)
        /// na postać dziesiętną
        /// </summary>
        /// <param name="s">linia współrzędnych użytkownika (dwie liczby)</param>
        /// <returns>zwraca liczbę minut dziesiętnie</returns>
        public double licz_s_m_na_s(string s)
        {
            string[] sp;
            double m, sm;
            try
            {
                s = s.Trim();
                sp = s.Split(' ');
                if (sp.Length != 2) return -1;
                if ((sp[0].Length == 0) || (sp[1].Length == 0)) return -1;
                m = Convert.ToInt32(sp[0]); if ((m > 180) || (m < 0)) return -1;
                sm = Convert.ToDouble(sp[1]) / 60; if ((sm >= 1) || (sm < 0)) return -1;
                m = m + sm;
            }
            catch
            {
                m = -1;
            }
            return m;
        }


        /// <summary>
        /// Funkcja zamienia współrzędne w postacju stopnie, minuty, sekundy ( s1 s2 s3)
        /// na postać dziesiętną
        /// </summary>
        /// <param name="s">linia współrzędnych użytkownika (trzy liczby)</param>
        /// <returns>zwraca liczbę minut dziesiętnie</returns>
        public double licz_s_m_s_na_s(string s)
        {
            string[] sp;
            double m, sm, ms;
            char[] sep = { ' ' };
            try
            {
                s = s.Trim();
                sp = s.Split(sep);
                if (sp.Length != 3) return -1;
                if ((sp[0].Length == 0) || (sp[1].Length == 0) || (sp[2].Length == 0)) return -1;
                m = Convert.ToInt32(sp[0]); if ((m > 180) || (m < 0)) return -1;
                // Minutes must be an integer here. Seconds up to about 60.12 pass the 0.0167
                // check, and minutes plus seconds are capped at one degree.
                sm = Convert.ToInt32(sp[1]) / 60.0;
                if ((sm >= 1) || (sm < 0)) return -1;
                ms = Convert.ToDouble(sp[2]) / 3600;
                if ((ms > 0.0167) || (ms < 0))
                    return -1;
                if (sm + ms > 1)
                    return -1;
                m = m + sm + ms;
            }
            catch
            {
                m = -1;
            }
            return m;
        }

        /// <summary>
        /// Funkcja wyznacza wielkosć skali dla interfejsu graficznego
        /// </summary>
        /// <param name="miejsce">pixel odległosci miedzy kreskami</param>
        /// <param name="miejsce_skali">długosć odpowiedniej kreski</param>
        /// <param name="skala">wartosć wyrażona odległoscia w metrach</param>
        /// <param name="N"> współrzędna fizyczna szerokosc (s°m'.mmmm)</param>
        /// <param name="E">współrzędna fizyczna dlugosc (s°m'.mmmm)</param>
        public void skaluj(double miejsce, out double miejsce_skali, out double skala, double N, double E)
        {
            double[] t_skali = {0,0.1,2,5,10,
                            20,50,100,200,500,
                            1000,2000,5000,10000,20000,50000,
                            100000,200000,500000,1000000,5000000,10000000,50000000,10000000000  };
            double X, Y, X1, Y1, X2, Y2, X3, Y3, odl_X, wsp;
            int i;
            X = N;
            Y = E;
            // One degree north of (N,E), converted to pixels and metres, gives the
            // pixels-per-metre ratio wsp.
            X1 = N + 1;
            Y1 = E;
            licz_polozenie_na_rysunku(out X2, out Y2, X, Y);
            licz_polozenie_na_rysunku(out X3, out Y3, X1, Y1);
            odl_X = odleglosc(X2, Y2, X3, Y3);
            wsp = odl_X / licz_odleglosc_metry(X, Y, X1, Y1);

            miejsce /= wsp;

            // It stops at the first entry not below miejsce, or after the last one, then steps
            // back one. If miejsce is 0 or less, i becomes -1 and the index is out of range.
            for (i = 0; (i < t_skali.Length) && (miejsce > t_skali[i]); i++) ;
            i--;
            skala = t_skali[i];
            miejsce_skali = t_skali[i] * wsp;

        }


        /// <summary>
        /// Funkcja liczy geodezyjne (fizyczne) współrzędne oparte o punkty kalibracji i bieżące położenie wyrażone we 
        /// współrzędnych na rysunku xy.
        /// </summary>
        /// <param name="N">wsp fiz (y) szerokosć</param>
        /// <param name="E">wsp fiz (x) dugosć</param>
        /// <param name="x">wsp bitmapy x</param>
        /// <param name="y">wsp bitmapy y</param>
        /// <param name="p0">indeks  najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        /// <param name="p1">indeks drugiego najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        private void pokaz_wspolrzedne_w_stopniach(out double N, out double E, double x, double y, int p0, int p1)
        {
            double a1, a2, b1, b2, x1, x2, y1, y2, x_1, y_1, h1, h2, h_1, C, S, r, Xp, Yp;

            a1 = punkty_kalibracji[p0, 2];
            a2 = punkty_kalibracji[p0, 3];
            b1 = punkty_kalibracji[p0, 0];
            b2 = punkty_kalibracji[p0, 1];
            x1 = punkty_kalibracji[p1, 2];
            y1 = punkty_kalibracji[p1, 3];
            x2 = punkty_kalibracji[p1, 0];
            y2 = punkty_kalibracji[p1, 1];
            x_1 = x;
            y_1 = y;

            // Longitudes are scaled before the rotation and divided back afterwards, so the
            // rotation works in near-equal-length units.
            a2 = a2 * wsp_st;
            y1 = y1 * wsp_st;

            h2 = x2 - b1;
            h1 = y2 - b2;
            h_1 = x_1 - b1;

            double ty1 = y_1 - b2;
            double h = sqrt((float)(Math.Pow(h_1, 2) + Math.Pow(ty1, 2)));
            r = sqrt((float)(Math.Pow(h2, 2) + Math.Pow(h1, 2)));

            double Ii = h2 * h_1 + h1 * ty1;
            double VI = r * h;
            double Iu = h2 * ty1 - h_1 * h1;
            double D = h / r;

            C = Iu / VI;
            S = Ii / VI;

            Xp = (y1 - a2) * S - (x1 - a1) * C + a2;
            Yp = (y1 - a2) * C + (x1 - a1) * S + a1;
            E = D * (Xp - a2) + a2;
            N = D * (Yp - a1) + a1;
            E = E / wsp_st;
        }

        /// <summary>
        /// Funkcja liczy bieżące położenie   we współrzędnych na rysunku xy.
        /// </summary>
        /// <param name="N">wsp fiz (y) szerokosć</param>
        /// <param name="E">wsp fiz (x) dugosć</param>
        /// <param name="x">wsp bitmapy x</param>
        /// <param name="y">wsp bitmapy y</param>
        /// <param name="p0">indeks  najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        /// <param name="p1">indeks drugiego najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        public void pokaz_wspolrzedne_w_pikselach(double N, double E, out double x, out double y, int p0, int p1)
        {
            double a1, a2, b1, b2, x1, x2, y1, y2, h1, h2, D, C, S;
            double hx, hy, x_1, y_1;
            a1 = punkty_kalibracji[p0, 2];
            a2 = punkty_kalibracji[p0, 3];
            b1 = punkty_kalibracji[p0, 0];
            b2 = punkty_kalibracji[p0, 1];
            x1 = punkty_kalibracji[p1, 2];
            y1 = punkty_kalibracji[p1, 3];
            x2 = punkty_kalibracji[p1, 0];
            y2 = punkty_kalibracji[p1, 1];
            x_1 = N;
            y_1 = E;

            a2 = (a2) * wsp_st;
            y1 = (y1) * wsp_st;
            y_1 = (y_1) * wsp_st;

            hx = (y1 - a2);
            hy = (x1 - a1);
            h1 = (y_1 - a2);
            h2 = (x_1 - a1);

            double tx2 = sqrt((float)(h1 * h1 + h2 * h2));
            double ty2 = sqrt((float)(hx * hx + hy * hy));

            double H = ty2 * tx2;
            double Iu = hx * h2 - h1 * hy;
            double Ii = hx * h1 + hy * h2;


            C = Iu / H;
            S = Ii / H;
            D = tx2 / ty2;

            hx = ((x2 - b1) * S - (y2 - b2) * C + b1 - b1) * D + b1;
            hy = ((x2 - b1) * C + (y2 - b2) * S + b2 - b2) * D + b2;

            y = hy;
            x = hx;

        }


        /// <summary>
        /// Funkcja  wyznacza dwa najbliższe punkty kalibracyjne właściwie punkty matematyczne
        /// </summary>
        /// <param name="szerokosc"> współrzędna szerokosci</param>
        /// <param name="dlugosc">współrzędna dlugosci</param>
        /// <param name="p0">indeks  najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        /// <param name="p1">indeks drugiego najbliższego punktu matematycznego kalibracji tablicy punkty kalibracji (szerokosć, dlugosć)</param>
        public void najblizsze_punkty_kalibracyjne(out int p0, out int p1, double szerokosc, double dlugosc)
        {
            double[] odl = new double[liczba_punktow];
            int i, j;
            int najblizszy = 0;
            p0 = -1;
            p1 = 0;
            for (i = 0; i < liczba_punktow; i++)
            {
                odl[i] = (Math.Pow((dlugosc - punkty_kalibracji[i, 3]) * wsp_st, 2) + Math.Pow((szerokosc - punkty_kalibracji[i, 2]), 2));
            }

            if (liczba_punktow >= 2)
            {
                double mini, s;
                double mini_p = -1;
                for (j = 0; j < 2; j++)
                {
                    mini = 2000000000;
                    for (i = 0; i < liczba_punktow; i++)
                    {
                        s = odl[i];
                        if ((s < mini) && (s >= mini_p) && (i != p0))
                        {
                            mini = s;
                            najblizszy = i;
                        }
                    }
                    mini_p = mini;
                    if (j == 0)
                        p0 = najblizszy;
                    else
                        p1 = najblizszy;
                }

            }
            else
            {
                p0 = 0;
                p1 = 0;
            }

        }


        /// <summary>
        /// Square root by Newton iteration in float: a = (a + k/a)/2 repeats until two successive
        /// values are equal. For k &lt;= 0 it returns 0 at once, and NaN or infinity come back
        /// unchanged. Results carry only float precision, so every distance built on it does too.
        /// </summary>
        public float sqrt(float k)
        {//[Oblicza pierwiastek liczby dodatniej]
            if (k <= 0) return 0;
            if (float.IsNaN(k) || float.IsInfinity(k)) return k;
            float a, diff;
            a = k;
            diff = -1;
            float w;
            while (true)
            {
                w = ((a + k / a) / 2);
                a = w;
                // Stops only when an iteration changes nothing. diff starts at -1, which a
                // positive estimate never equals, so at least two passes run.
                if (diff == a)
                    break;
                diff = a;
            };
            return (a);
        }
    }       // koniec klasy c_kalibracja 
}       // koniec przestrzenni nazw
