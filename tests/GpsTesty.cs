/*
 * Tests position input from three sources: the main window fed by the location service from a file
 * named in GPS_POSITIONS, the NMEA parser c_odczyt_gps, and the speed averager
 * kat_predkosc_srednie. The variable is set only inside try and cleared in finally, so the later
 * gpsStart calls find no source and must show the configuration messages.
 */
using System;
using System.IO;
using MapViewer.gps;
using Xunit;

namespace MapViewer.Tests
{
    public class GpsTesty
    {
        [Fact]
        public void Pozycje_z_uslugi_lokalizacji_prowadza_mape_i_dopisuja_punkty_sladu()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.OknoZMapa(okna);
                    string plik = Path.Combine(Pomoc.Folder(), "gps.txt");
                    // Each line holds latitude, longitude, course, speed and altitude, and each
                    // timer tick reads one line.
                    File.WriteAllText(plik, "50.03 19.04 90 5 300\n50.04 19.06 45 10 310\n");
                    Environment.SetEnvironmentVariable("GPS_POSITIONS", plik);
                    try
                    {
                        okno.sciezka_o = new sciezka("s", "");
                        okno.zapisuj_sciezke = true;
                        Pomoc.Wywolaj(okno, "gpsStart");
                        Assert.True(okno.gps_wlaczony);
                        Pomoc.Wywolaj(okno, "timer_odczyt_Tick", okno, EventArgs.Empty);
                        Assert.Equal(50.03, okno.aktualna_szerokosc, 6);
                        Pomoc.Wywolaj(okno, "timer_odczyt_Tick", okno, EventArgs.Empty);
                        Assert.Equal(50.04, okno.aktualna_szerokosc, 6);
                        Assert.Equal(19.06, okno.aktualna_dlugosc, 6);
                        Assert.Equal(2, okno.sciezka_o.punkty.Count);
                        Assert.Equal(310, okno.sciezka_o.punkty.Peek().wysokosc);
                        // 27 matches the mean of the speeds 5 and 10 (7.5) times 3.6, the m/s to
                        // km/h factor: (18 + 36) / 2.
                        Assert.Equal(27.0, okno.kat_predkosc_srednie.srednia_predkosc(), 6);
                        // Calling gpsStart again while the receiver is on turns it off, so the
                        // call works as a toggle.
                        Pomoc.Wywolaj(okno, "gpsStart");
                        Assert.False(okno.gps_wlaczony);
                    }
                    finally
                    {
                        Environment.SetEnvironmentVariable("GPS_POSITIONS", null);
                    }
                    Pomoc.Wywolaj(okno, "gpsStart");
                    Assert.False(okno.gps_wlaczony);
                    Assert.True(okna.Bylo("konfigurację GPS w systemie Windows"));
                    // Mode 1 uses a receiver on a named port; this port name points at no device,
                    // so starting fails with the message about the in-program receiver setup.
                    okno.gps_sposob_obslugi = 1;
                    okno.nazwa_portu = "/dev/brak_odbiornika";
                    Pomoc.Wywolaj(okno, "gpsStart");
                    Assert.False(okno.gps_wlaczony);
                    Assert.True(okna.Bylo("konfigurację odbiornika w programie"));
                    okno.Dispose();
                }
            });
        }

        /// <summary>
        /// The checksum is the XOR of every character between "$" and "*", written as two uppercase
        /// hex digits.
        /// </summary>
        static string Zdanie(string tresc)
        {
            int suma = 0;
            foreach (char c in tresc)
                suma ^= c;
            return "$" + tresc + "*" + suma.ToString("X2");
        }

        [Fact]
        public void Zdania_RMC_i_GGA_daja_pozycje_predkosc_kierunek_wysokosc_i_satelity()
        {
            c_odczyt_gps gps = new c_odczyt_gps();
            gps.dodaj_dane(Zdanie("GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W") + "\r\n"
                + Zdanie("GPGGA,123520,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,") + "\r\n");
            Assert.True(gps.fix);
            // 4807.038 is degrees and minutes: 48 + 7.038/60 = 48.1173. Likewise, 11 + 31/60 =
            // 11.516667 for the longitude.
            Assert.Equal(48.1173, gps.szerokosc, 4);
            Assert.Equal(11.516667, gps.dlugosc, 5);
            // RMC speed is in knots, and multiplying by 1.852 gives km/h, so 22.4 knots is about
            // 41.48.
            Assert.Equal(22.4 * 1.852, gps.predkosc, 6);
            Assert.Equal(84.4, gps.kierunek, 6);
            Assert.Equal(545.4, gps.wysokosc, 6);
            Assert.Equal(8, gps.liczba_satelitow);
            // The expected time 12:35:19 is the RMC one, not the GGA's 123520.
            Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 19), gps.czas);
        }

        [Fact]
        public void Zla_suma_kontrolna_i_brak_pomiaru_nie_daja_pozycji_a_S_i_W_sa_ujemne()
        {
            c_odczyt_gps gps = new c_odczyt_gps();
            string dobre = Zdanie("GPRMC,123519,A,4807.038,S,01131.000,W,0,0,230394,,");
            Assert.False(gps.czytaj_zdanie(dobre.Substring(0, dobre.Length - 2) + "00"));
            // Status V means no valid fix, and GGA fix quality 0 likewise gives false; fix stays
            // false until the valid RMC sentence is read.
            Assert.False(gps.czytaj_zdanie(Zdanie("GPRMC,123519,V,4807.038,N,01131.000,E,0,0,230394,,")));
            Assert.False(gps.fix);
            Assert.False(gps.czytaj_zdanie(Zdanie("GPGGA,123520,4807.038,N,01131.000,E,0,00,,,M,,M,,")));
            Assert.True(gps.czytaj_zdanie(dobre));
            Assert.Equal(-48.1173, gps.szerokosc, 4);
            Assert.Equal(-11.516667, gps.dlugosc, 5);
        }

        [Fact]
        public void Srednia_predkosc_liczy_srednia_i_zeruje_sie()
        {
            kat_predkosc_srednie s = new kat_predkosc_srednie();
            // With no samples the average is 0 instead of dividing by zero.
            Assert.Equal(0, s.srednia_predkosc());
            s.dodaj_predkosc(10);
            s.dodaj_predkosc(20);
            Assert.Equal(2, s.liczba_sumy_predkosci);
            Assert.Equal(15, s.srednia_predkosc());
            s.zeruj_srednia_predkosc();
            Assert.Equal(0, s.liczba_sumy_predkosci);
            Assert.Equal(0, s.srednia_predkosc());
        }
    }
}
