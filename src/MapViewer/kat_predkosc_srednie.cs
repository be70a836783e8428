/*
 * Keeps a running sum and count of speed samples, so srednia_predkosc returns their arithmetic
 * mean; it returns 0 instead of dividing by zero when no samples have been added since the last
 * reset.
 */
namespace MapViewer
{
    /// <summary>
    /// Średnia prędkość (km/h) z odczytów GPS od ostatniego zerowania.
    /// </summary>
    public class kat_predkosc_srednie
    {
        public int liczba_sumy_predkosci = 0;
        private double suma_predkosci = 0;

        public void zeruj_srednia_predkosc()
        {
            liczba_sumy_predkosci = 0;
            suma_predkosci = 0;
        }

        public void dodaj_predkosc(double predkosc)
        {
            suma_predkosci += predkosc;
            liczba_sumy_predkosci++;
        }

        public double srednia_predkosc()
        {
            if (liczba_sumy_predkosci == 0)
                return 0;
            return suma_predkosci / liczba_sumy_predkosci;
        }
    }
}
