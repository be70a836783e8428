/*
 * Manages the serial port that a GPS receiver is attached to. It reconfigures the port handed in
 * by the owner, opens and closes it, lists the system's port names, and can probe every port at
 * every listed baud rate for NMEA traffic. Every port operation swallows its exceptions and
 * reports through 1/0 return codes or public fields instead. inicjuj must come before otworz_port,
 * because a port's name cannot be changed while it is open.
 */
using System;
using System.IO.Ports;

namespace MapViewer.gps
{
    /// <summary>
    ///  Obsługa portu szeregowego odbiornika GPS
    /// </summary>
    public class c_obsluga_gps
    {
        private SerialPort port;
        public string[] porty = new string[0];
        public int wynik_wyszukiwania = 0;
        public string wyszukana_nazwa_portu = "";
        public int wyszukana_predkosc = 0;
        /// <summary>
        /// Prędkości sprawdzane przy wyszukiwaniu odbiornika.
        /// </summary>
        private static readonly int[] predkosci = { 4800, 9600, 19200, 38400, 57600, 115200 };

        public c_obsluga_gps(SerialPort port)
        {
            this.port = port;
        }

        public void inicjuj(string nazwa_portu, int predkosc)
        {
            // Closes the port first, because SerialPort refuses a new PortName while open.
            zamknij_port();
            port.PortName = nazwa_portu;
            port.BaudRate = predkosc;
        }

        /// <returns>1 gdy port został otwarty, 0 gdy nie</returns>
        public int otworz_port()
        {
            try
            {
                port.Open();
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        public void zamknij_port()
        {
            try
            {
                if (port.IsOpen)
                    port.Close();
            }
            catch
            {
            }
        }

        public void pobierz_nazwy_portow()
        {
            try
            {
                porty = SerialPort.GetPortNames();
            }
            catch
            {
                porty = new string[0];
            }
        }

        /// <summary>
        /// Sprawdza każdy port i prędkość, szukając zdań NMEA.
        /// </summary>
        public void wyszukaj_port()
        {
            // Reset so that a failed search reports 0; the found name and speed are not cleared
            // and keep their old values.
            wynik_wyszukiwania = 0;
            pobierz_nazwy_portow();
            foreach (string nazwa in porty)
            {
                foreach (int predkosc in predkosci)
                {
                    // A separate throwaway port is used for each attempt, so the owner's port
                    // keeps its settings. Busy or missing ports throw on Open and are skipped by
                    // the empty catch.
                    SerialPort probny = new SerialPort(nazwa, predkosc);
                    probny.ReadTimeout = 1500;
                    try
                    {
                        probny.Open();
                        string odczyt = "";
                        // Polls for up to 1.5 s or until 200 characters arrive, since ReadExisting
                        // returns at once with whatever is buffered; a "$GP" prefix marks a GPS
                        // sentence.
                        DateTime koniec = DateTime.Now.AddMilliseconds(1500);
                        while (DateTime.Now < koniec && odczyt.Length < 200)
                            odczyt += probny.ReadExisting();
                        if (odczyt.Contains("$GP"))
                        {
                            wynik_wyszukiwania = 1;
                            wyszukana_nazwa_portu = nazwa;
                            wyszukana_predkosc = predkosc;
                            // Returning inside try still runs finally, so the probe port is closed
                            // and disposed.
                            return;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (probny.IsOpen)
                            probny.Close();
                        probny.Dispose();
                    }
                }
            }
        }
    }
}
