// Stand-in for the Windows location service (System.Device.Location), which Mono does not have.
// It reads positions from the text file named by the environment variable GPS_POSITIONS, one line
// "latitude longitude [course speed altitude]" per read of Position; the last line repeats.
// TryStart is false when the variable is not set or the file does not exist.
using System;
using System.Globalization;
using System.IO;

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Course { get; set; }
        public double Speed { get; set; }
    }

    public class GeoPosition<T>
    {
        public T Location { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    public class GeoCoordinateWatcher : IDisposable
    {
        private string[] linie = new string[0];
        private int nastepna = 0;

        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            string plik = Environment.GetEnvironmentVariable("GPS_POSITIONS");
            if (string.IsNullOrEmpty(plik) || !File.Exists(plik))
                return false;
            linie = Array.FindAll(File.ReadAllLines(plik), l => l.Trim().Length > 0);
            nastepna = 0;
            return linie.Length > 0;
        }

        /// <summary>Each read takes the next line of the file; past the end the last one repeats.</summary>
        public GeoPosition<GeoCoordinate> Position
        {
            get
            {
                GeoCoordinate wsp = new GeoCoordinate { Latitude = double.NaN, Longitude = double.NaN, Altitude = double.NaN, Course = double.NaN, Speed = double.NaN };
                if (linie.Length > 0)
                {
                    string[] pola = linie[Math.Min(nastepna, linie.Length - 1)].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (nastepna < linie.Length)
                        nastepna++;
                    double[] liczby = new double[5];
                    for (int i = 0; i < liczby.Length; i++)
                        liczby[i] = i < pola.Length ? double.Parse(pola[i], CultureInfo.InvariantCulture) : double.NaN;
                    wsp = new GeoCoordinate { Latitude = liczby[0], Longitude = liczby[1], Course = liczby[2], Speed = liczby[3], Altitude = liczby[4] };
                }
                return new GeoPosition<GeoCoordinate> { Location = wsp, Timestamp = DateTimeOffset.Now };
            }
        }

        public void Stop()
        {
            linie = new string[0];
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
