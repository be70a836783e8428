/*
 * Handles the main window's file work and its GPS loop: tracks load from and save to GPX, user
 * points load from and save to KML or GPX, and settings are kept in the current user's registry.
 * Loaded and recorded track points pass through zwroc_polozenie_0_1 and
 * zwroc_polozenie_w_pikselach_na_rysunku, which give map fractions and drawing pixels, before they
 * are pushed onto a sciezka stack. On each read-timer tick the position comes from a
 * GeoCoordinateWatcher in mode 0; otherwise it comes from odczyt_gps, which the serial port
 * handler feeds. The map may then be reloaded and recentred, and the track extended. Closing asks
 * about unsaved points, track and route in that order, calls gpsStart when GPS is on and writes
 * the settings. Menu and toolbar handlers mostly forward to these routines, and data exchange
 * copies .kml and .gpx files between the program folder and a chosen folder.
 */
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace MapViewer
{
    public partial class okno_glowne : Form
    {
        /// <summary>
        /// Default port name, read from and written to the registry under the same value name, so
        /// the default only lasts while the key lacks that value.
        /// </summary>
        public string nazwa_portu = "COM1";
        /// <summary>
        /// Default kept until wczytaj_ustawienia finds a stored value; it is saved alongside the
        /// port name.
        /// </summary>
        public int predkosc_odczytu = 4800;
        /// <summary>
        /// Read period in milliseconds: wczytaj_ustawienia copies it into timer_odczyt.Interval
        /// after loading, so a stored value takes effect only through that call.
        /// </summary>
        public int okres_odczytu = 1000;

        #region pliki_gpx
        /// <summary>
        /// Czyta ślad lub trasę z pliku GPX (trk/trkseg/trkpt); punkty w tej samej kolejności co z KML.
        /// </summary>
        public void czytaj_sciezke_gpx(string plik, ref sciezka sciezka_wczytana)
        {
            // Any failure ends in the warning box: a missing file, a bad number, a bad time or the
            // no-points exception below. In that case sciezka_wczytana stays as the caller passed
            // it, because it is assigned only after every point has parsed.
            try
            {
                XmlDocument gpx = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the document
                // loads.
                gpx.XmlResolver = null;
                // The whole text is read first and parsed from a string reader, so the file handle
                // is released before parsing starts.
                gpx.Load(new StringReader(File.ReadAllText(plik)));
                // Matches trkpt in any namespace and at any depth, so points from every trk and
                // trkseg are merged into one sequence in document order.
                XmlNodeList punkty = gpx.GetElementsByTagName("trkpt", "*");
                if (punkty.Count == 0)
                    throw new Exception("Plik nie zawiera punktów śladu.");
                // Takes the first name and desc found anywhere in the document, such as a metadata
                // or trk name, and falls back to the placeholder texts when none exists.
                string nazwa = tekst_wezla(gpx.DocumentElement, "name", "nazwa");
                string opis = tekst_wezla(gpx.DocumentElement, "desc", "opis");
                CultureInfo ci = CultureInfo.InvariantCulture;
                Stack<punkt_sciezki> punkty_wejsciowe = new Stack<punkt_sciezki>();
                Stack<punkt_sciezki> punkty_wyjsciowe = new Stack<punkt_sciezki>();
                foreach (XmlElement pkt in punkty)
                {
                    // Invariant culture makes "52.25" parse as 52.25 whatever the system decimal
                    // separator is. A missing lat or lon attribute gives an empty string, which
                    // fails conversion and aborts the whole load.
                    double szerokosc = Convert.ToDouble(pkt.GetAttribute("lat"), ci);
                    double dlugosc = Convert.ToDouble(pkt.GetAttribute("lon"), ci);
                    // Elevation defaults to "0" and time to empty when the child element is
                    // absent; tekst_wezla searches only inside this trkpt.
                    string ele = tekst_wezla(pkt, "ele", "0");
                    string czas = tekst_wezla(pkt, "time", "");
                    double X, Y;
                    int X_rysunek, Y_rysunek;
                    // The fraction coordinates and the on-map flag go into the point, and the
                    // pixel position goes into OffsetX/OffsetY, the same way timer_odczyt_Tick
                    // builds recorded points.
                    bool na_mapie = zwroc_polozenie_0_1(szerokosc, dlugosc, out X, out Y);
                    zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out X_rysunek, out Y_rysunek);
                    // Elevation is parsed as a double and truncated, so "123.7" becomes 123. A
                    // point without time gets 0; otherwise the time is read as UTC and turned into
                    // c_czas's double form.
                    punkt_sciezki punkt = new punkt_sciezki(szerokosc, dlugosc, X, Y, na_mapie, (int)Convert.ToDouble(ele, ci),
                        czas == "" ? 0 : c_czas.czas_to_double(XmlConvert.ToDateTime(czas, XmlDateTimeSerializationMode.Utc)));
                    punkt.OffsetX = X_rysunek;
                    punkt.OffsetY = Y_rysunek;
                    // Pushing reverses the order: for points A, B, C the top of this stack is C.
                    punkty_wejsciowe.Push(punkt);
                }
                // Enumerating a Stack runs from top to bottom (C, B, A), so pushing again leaves A
                // on top, and a later foreach over punkty yields A, B, C, which is the file order.
                foreach (punkt_sciezki punkt in punkty_wejsciowe)
                    punkty_wyjsciowe.Push(punkt);
                // The caller's track is replaced only here, after all points have parsed.
                sciezka_wczytana = new sciezka(nazwa, opis);
                sciezka_wczytana.punkty = punkty_wyjsciowe;
                MessageBox.Show("Plik został poprawnie wczytany.", "Otwarcie pliku", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch
            {
                MessageBox.Show("Otwarcie pliku nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Tekst pierwszego elementu o danej nazwie pod wezel albo wartość domyślna.
        /// </summary>
        private static string tekst_wezla(XmlElement wezel, string nazwa, string domyslny)
        {
            // GetElementsByTagName with "*" ignores namespaces and searches all descendants, so
            // called on the document element it can reach deeply nested elements; the first one in
            // document order wins.
            XmlNodeList lista = wezel.GetElementsByTagName(nazwa, "*");
            // An element that exists but is empty returns "" rather than the default.
            return lista.Count > 0 ? lista[0].InnerText : domyslny;
        }

        /// <summary>
        /// Zapisuje ślad lub trasę do GPX 1.1 w kolejności punktów, tak jak zapis KML.
        /// </summary>
        /// <returns>true gdy plik został zapisany</returns>
        public bool zapisz_sciezke_gpx(string plik, sciezka sciezka_zapisywana)
        {
            // Stays false unless every write and the close succeed, so callers can tell that a
            // save failed.
            bool zapisany = false;
            XmlTextWriter xml = null;
            try
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                // Creates or overwrites the file at once; an invalid path throws here and the
                // catch reports it.
                xml = new XmlTextWriter(plik, System.Text.Encoding.UTF8);
                xml.Formatting = Formatting.Indented;
                xml.WriteStartDocument();
                // The root declares GPX 1.1, and the whole track is written as one trk holding a
                // single trkseg.
                xml.WriteStartElement("gpx", "http://www.topografix.com/GPX/1/1");
                xml.WriteAttributeString("version", "1.1");
                xml.WriteAttributeString("creator", "MapViewer");
                xml.WriteStartElement("trk");
                xml.WriteElementString("name", sciezka_zapisywana.nazwa_sciezki);
                xml.WriteElementString("desc", sciezka_zapisywana.opis_sciezki);
                xml.WriteStartElement("trkseg");
                // Points are written in the stack's enumeration order, top first. A loaded track
                // comes out in its file order, while points pushed during recording come out
                // newest first.
                foreach (punkt_sciezki pkt in sciezka_zapisywana.punkty)
                {
                    xml.WriteStartElement("trkpt");
                    xml.WriteAttributeString("lat", pkt.szerokosc.ToString(ci));
                    xml.WriteAttributeString("lon", pkt.dlugosc.ToString(ci));
                    xml.WriteElementString("ele", pkt.wysokosc.ToString(ci));
                    // The stored double time is turned back into a date, moved to UTC and written
                    // to milliseconds with a literal T and Z.
                    xml.WriteElementString("time", c_czas.double_to_czas(pkt.czas_rejestracji).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", ci));
                    xml.WriteEndElement();
                }
                // These three closes end trkseg, then trk, then gpx.
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndDocument();
                xml.Close();
                MessageBox.Show("Plik został zapisany.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                zapisany = true;
            }
            catch
            {
                // Closing in the failure path releases the partly written file; a second failure
                // here is ignored so the warning still shows.
                try { if (xml != null) xml.Close(); } catch { }
                MessageBox.Show("Nie powiodło się zapisanie danych do pliku.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The map is redrawn whether or not the save worked.
            odswiez_mape();
            return zapisany;
        }
        #endregion

        #region trasa_slad
        private void menuItem_zakoncz_wyswietlanie_trasy_Click(object sender, EventArgs e)
        {
            // Setting the route reference to null stops it being drawn; nothing is saved here.
            trasa_o = null;
            odswiez_mape();
        }

        private void menuItem_zakoncz_wyswietlanie_sladu_Click(object sender, EventArgs e)
        {
            // While recording is on, the recording menu handler runs first, before the track that
            // recording pushes points onto is set to null.
            if (zapisuj_sciezke)
                menuItem_wlacz_zapis_Click(sender, e);
            sciezka_o = null;
            odswiez_mape();
        }

        private void toolStripButton_trasa_edytuj_Click(object sender, EventArgs e)
        {
            edytuj_sciezke();
        }

        private void toolStripButton_trasa_otworz_Click(object sender, EventArgs e)
        {
            trasa_otworz();
        }

        private void toolStripButton_zapisz_trase_Click(object sender, EventArgs e)
        {
            zapisz_trase();
        }

        private void toolStripButton_komputer_trasy_Click(object sender, EventArgs e)
        {
            komputer_trasy();
        }

        private void toolStripButton_otworz_slad_Click(object sender, EventArgs e)
        {
            otworz_usun_plik_sciezki();
        }

        private void toolStripButton_komputer_sladu_Click(object sender, EventArgs e)
        {
            komputer_sladu();
        }
        #endregion

        #region punkty_uzytkownika
        private void menuItem_nowy_waypoint_Click(object sender, EventArgs e)
        {
            // Turning the point layer on first means the new point is visible when the map redraws
            // after the dialog.
            wyswietlaj_waypointy = 1;
            // The dialog starts from the current map position. It is disposed right after
            // ShowDialog because a form shown modally is not disposed when it closes.
            nowy_waypoint okno = new nowy_waypoint(this, aktualna_szerokosc, aktualna_dlugosc);
            okno.ShowDialog(this);
            okno.Dispose();
            odswiez_mape();
        }

        private void menuItem_przegladaj_Click(object sender, EventArgs e)
        {
            lista_waypointow okno = new lista_waypointow(this);
            okno.ShowDialog(this);
            okno.Dispose();
        }

        private void menuItem_otworz_z_pliku_Click(object sender, EventArgs e)
        {
            // opcja_sciezka is set to 2 before the shared path dialog is created, as in the save
            // handler below.
            opcja_sciezka = 2;
            otwieranie_pliku_sciezki okno = new otwieranie_pliku_sciezki(this);
            okno.Text = "Otwórz/Usuń plik z punktami";
            okno.ShowDialog(this);
            // A wynik of 1 means a file was chosen; FileName and kml are read before Dispose.
            if (okno.wynik == 1)
                czytaj_punkty(okno.FileName, okno.kml == 1);
            okno.Dispose();
        }

        /// <summary>
        /// Wczytuje punkty z KML (Placemark/Point) lub GPX (wpt); punkt bez współrzędnych jest pomijany.
        /// </summary>
        public void czytaj_punkty(string plik, bool kml)
        {
            // Parse and conversion failures end in the warning box; the count and flags change
            // only after a full pass that accepted at least one point.
            try
            {
                XmlDocument dokument = new XmlDocument();
                dokument.XmlResolver = null;
                dokument.Load(new StringReader(File.ReadAllText(plik)));
                CultureInfo ci = CultureInfo.InvariantCulture;
                int liczba = 0;
                // Matches Placemark for KML or wpt for GPX, in any namespace.
                foreach (XmlElement punkt in dokument.GetElementsByTagName(kml ? "Placemark" : "wpt", "*"))
                {
                    // Fills waypointy from index 0; points beyond the array's length are dropped
                    // without a message.
                    if (liczba >= waypointy.Length)
                        break;
                    double szerokosc, dlugosc;
                    if (kml)
                    {
                        // KML coordinates are "lon,lat[,alt]", so the first value is longitude:
                        // "21.01,52.23,0" gives dlugosc 21.01 and szerokosc 52.23. A Placemark
                        // without coordinates splits into one empty part and is skipped.
                        string[] wsp = tekst_wezla(punkt, "coordinates", "").Trim().Split(',');
                        if (wsp.Length < 2)
                            continue;
                        dlugosc = Convert.ToDouble(wsp[0], ci);
                        szerokosc = Convert.ToDouble(wsp[1], ci);
                    }
                    else
                    {
                        // A wpt missing either attribute is skipped instead of failing the load.
                        if (punkt.GetAttribute("lat") == "" || punkt.GetAttribute("lon") == "")
                            continue;
                        szerokosc = Convert.ToDouble(punkt.GetAttribute("lat"), ci);
                        dlugosc = Convert.ToDouble(punkt.GetAttribute("lon"), ci);
                    }
                    // An unnamed point is named by its place among accepted points, so the third
                    // accepted point becomes "p3"; skipped entries do not advance the number.
                    waypointy[liczba] = new waypoint(tekst_wezla(punkt, "name", "p" + (liczba + 1)), tekst_wezla(punkt, kml ? "description" : "desc", ""), szerokosc, dlugosc);
                    liczba++;
                }
                // With no accepted point, the existing list, count and selection are left as they
                // were.
                if (liczba == 0)
                {
                    MessageBox.Show("Plik nie zawiera punktów.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A freshly loaded list counts as unchanged, so closing the program does not ask
                // to save it.
                liczba_waypointow = liczba;
                wybrany_waypoint = null;
                wyswietlaj_waypointy = 1;
                zmiana_punkty = false;
                odswiez_mape();
                MessageBox.Show("Plik został poprawnie wczytany.", "Otwarcie pliku", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show("Otwarcie pliku nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void menuItem_zapisz_do_pliku_Click(object sender, EventArgs e)
        {
            // Saving is refused when there is nothing to write, before any dialog opens.
            if (liczba_waypointow == 0)
            {
                MessageBox.Show("Brak punktów do zapisania.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            opcja_sciezka = 2;
            // Makes sure the waypoints folder beside the executable exists before the dialog
            // opens; CreateDirectory does nothing if the folder is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\waypoints");
            zapisywanie_sciezek okno = new zapisywanie_sciezek(this);
            okno.Text = "Zapisz plik z punktami";
            okno.ShowDialog(this);
            // Only a wynik of 1 saves; nazwa becomes the KML document name and is not used for
            // GPX.
            if (okno.wynik == 1)
                zapisz_punkty(okno.FileName, okno.kml == 1, okno.nazwa);
            okno.Dispose();
        }

        /// <summary>
        /// Zapisuje punkty użytkownika do KML (Placemark/Point) lub GPX (wpt).
        /// </summary>
        public void zapisz_punkty(string plik, bool kml, string nazwa)
        {
            // Any write error shows the failure box and leaves zmiana_punkty set, so closing still
            // asks about the points.
            try
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                XmlTextWriter xml = new XmlTextWriter(plik, System.Text.Encoding.UTF8);
                xml.Formatting = Formatting.Indented;
                xml.WriteStartDocument();
                if (kml)
                {
                    // KML wraps the points in a named Document; GPX puts each wpt directly under
                    // the root with version and creator.
                    xml.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
                    xml.WriteStartElement("Document");
                    xml.WriteElementString("name", nazwa);
                }
                else
                {
                    xml.WriteStartElement("gpx", "http://www.topografix.com/GPX/1/1");
                    xml.WriteAttributeString("version", "1.1");
                    xml.WriteAttributeString("creator", "MapViewer");
                }
                // Only the first liczba_waypointow entries are written, in array order.
                for (int i = 0; i < liczba_waypointow; i++)
                {
                    waypoint w = waypointy[i];
                    if (kml)
                    {
                        xml.WriteStartElement("Placemark");
                        xml.WriteElementString("name", w.nazwa);
                        xml.WriteElementString("description", w.opis);
                        xml.WriteStartElement("Point");
                        // Longitude comes first and altitude is fixed at 0: lat 52.5 with lon 21
                        // gives "21,52.5,0", which czytaj_punkty reads back.
                        xml.WriteElementString("coordinates", w.dlugosc.ToString(ci) + "," + w.szerokosc.ToString(ci) + ",0");
                        // This closes only Point; the shared close below ends the Placemark or the
                        // wpt.
                        xml.WriteEndElement();
                    }
                    else
                    {
                        xml.WriteStartElement("wpt");
                        xml.WriteAttributeString("lat", w.szerokosc.ToString(ci));
                        xml.WriteAttributeString("lon", w.dlugosc.ToString(ci));
                        xml.WriteElementString("name", w.nazwa);
                        xml.WriteElementString("desc", w.opis);
                    }
                    xml.WriteEndElement();
                }
                // WriteEndDocument closes the elements still open: Document and kml, or gpx.
                xml.WriteEndDocument();
                xml.Close();
                zmiana_punkty = false;
                MessageBox.Show("Punkty zostały zapisane.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                MessageBox.Show("Nie powiodło się zapisanie danych do pliku.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void menuItem_zakoncz_wyswietlanie_punktow_Click(object sender, EventArgs e)
        {
            // Hides the layer and clears the selection, but keeps the loaded points and their
            // count.
            wyswietlaj_waypointy = 0;
            wybrany_waypoint = null;
            odswiez_mape();
        }

        private void toolStripButton_nowy_punkt_Click(object sender, EventArgs e)
        {
            menuItem_nowy_waypoint_Click(sender, e);
        }

        private void toolStripButton_otworz_punkty_Click(object sender, EventArgs e)
        {
            menuItem_otworz_z_pliku_Click(sender, e);
        }

        private void toolStripButton_zapisz_punkty_Click(object sender, EventArgs e)
        {
            menuItem_zapisz_do_pliku_Click(sender, e);
        }

        private void toolStripButton_przegladaj_punkty_Click(object sender, EventArgs e)
        {
            menuItem_przegladaj_Click(sender, e);
        }
        #endregion

        #region gps
        /// <summary>
        /// SerialPort raises this event on a secondary thread. Whatever text has arrived is
        /// appended to odczyt_gps, and errors are swallowed so the handler does not throw.
        /// </summary>
        private void serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                odczyt_gps.dodaj_dane(serialPort.ReadExisting());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Odczyt pozycji: w trybie 0 z usługi lokalizacji, w trybie 1 z odbiornika; mapa idzie za pozycją.
        /// </summary>
        private void timer_odczyt_Tick(object sender, EventArgs e)
        {
            // Mode 0 reads the location service; any other mode uses odczyt_gps as the serial data
            // left it.
            if (gps_sposob_obslugi == 0)
            {
                // Without a watcher the tick ends early and skips even the info window refresh.
                if (watcher == null)
                    return;
                GeoCoordinate pozycja = watcher.Position.Location;
                // An unknown location has NaN coordinates, so this test decides the fix. Without a
                // fix, the previous values in odczyt_gps are kept.
                odczyt_gps.fix = !double.IsNaN(pozycja.Latitude) && !double.IsNaN(pozycja.Longitude);
                if (odczyt_gps.fix)
                {
                    odczyt_gps.szerokosc = pozycja.Latitude;
                    odczyt_gps.dlugosc = pozycja.Longitude;
                    odczyt_gps.kierunek = double.IsNaN(pozycja.Course) ? 0 : pozycja.Course;
                    // A missing course, speed or altitude becomes 0. Speed arrives in m/s and is
                    // multiplied by 3.6, so 10 m/s gives 36 km/h.
                    odczyt_gps.predkosc = double.IsNaN(pozycja.Speed) ? 0 : pozycja.Speed * 3.6;
                    odczyt_gps.wysokosc = double.IsNaN(pozycja.Altitude) ? 0 : pozycja.Altitude;
                    // The sample time is the tick's own UTC time, not the reading's timestamp.
                    odczyt_gps.czas = DateTime.UtcNow;
                }
            }
            // The info window is refreshed on every tick when it is open, whether or not there is
            // a fix.
            if (okno_info_gps != null && !okno_info_gps.IsDisposed)
                okno_info_gps.odswiez();
            if (!odczyt_gps.fix)
            {
                // The status text is written only on the first tick without a fix. The flag
                // suppresses repeats until a fix returns and clears it.
                if (!pierwszy_nieprawidlowy_odczyt)
                    statusBar.Text = "Brak pozycji GPS.";
                pierwszy_nieprawidlowy_odczyt = true;
                return;
            }
            pierwszy_nieprawidlowy_odczyt = false;
            aktualna_szerokosc = odczyt_gps.szerokosc;
            aktualna_dlugosc = odczyt_gps.dlugosc;
            // Speed feeds the averaging only on ticks that have a fix.
            kat_predkosc_srednie.dodaj_predkosc(odczyt_gps.predkosc);
            // If the position falls outside the selected map and a map list exists, another map is
            // loaded automatically, and a result of 1 then sets the zoom.
            if (!sprawdz_wspolrzedne(aktualna_szerokosc, aktualna_dlugosc, wybrana_mapa) && znalezione_mapy != null)
            {
                if (wczytaj_mape_automatycznie() == 1)
                    ustal_powiekszenie();
            }
            if (mapa != null && wybrana_mapa != null)
            {
                // Pozycję GPS wyznacza odbiornik, więc ręczne przesuwanie jest zablokowane.
                przesuwanie_dozwolone = false;
                // Recording adds one point per tick with a fix and pushes it on top, so the newest
                // point is the stack top; elevation is truncated to an int.
                if (zapisuj_sciezke && sciezka_o != null)
                {
                    double X, Y;
                    int x, y;
                    bool na_mapie = zwroc_polozenie_0_1(aktualna_szerokosc, aktualna_dlugosc, out X, out Y);
                    zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out x, out y);
                    punkt_sciezki punkt = new punkt_sciezki(aktualna_szerokosc, aktualna_dlugosc, X, Y, na_mapie, (int)odczyt_gps.wysokosc, c_czas.czas_to_double());
                    punkt.OffsetX = x;
                    punkt.OffsetY = y;
                    sciezka_o.punkty.Push(punkt);
                    zmiana_sciezka = true;
                }
                // On every tick with a fix and a loaded map, the map is centred on the fix and the
                // arrow is redrawn.
                centruj_mape(aktualna_szerokosc, aktualna_dlugosc);
                rysuj_strzalke_na_sciezce();
            }
            // Coordinates are shown on every tick with a fix, even when no map is loaded.
            pokaz_wspolrzedne();
        }

        private void pokaz_okno_gps_Click(object sender, EventArgs e)
        {
            // A closed modeless form is disposed, so a new window is created in that case; an open
            // window is reused and shown again.
            if (okno_info_gps == null || okno_info_gps.IsDisposed)
                okno_info_gps = new info_gps(this);
            okno_info_gps.Show(this);
            okno_info_gps.odswiez();
        }

        private void menuItem_ustawienia_Click(object sender, EventArgs e)
        {
            ustawienia_gps okno = new ustawienia_gps(this);
            okno.ShowDialog(this);
            okno.Dispose();
            // Settings are saved after the dialog, whatever it returned.
            zapisz_ustawienia();
        }

        private void toolStripButtonGPSStart_Click(object sender, EventArgs e)
        {
            gpsStart();
            // The image is picked after gpsStart has run: index 1 when gps_wlaczony is true, index
            // 0 otherwise.
            toolStripButtonGPSStart.Image = imageList_gps.Images[gps_wlaczony ? 1 : 0];
        }
        #endregion

        #region ustawienia_i_zamykanie
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER used by both load and save, so the value names in the two
        /// methods must match.
        /// </summary>
        private const string klucz_ustawien = "Software\\MapViewer";

        /// <summary>
        /// Czyta ustawienia z rejestru; brakujące wartości zostają domyślne.
        /// </summary>
        public void wczytaj_ustawienia()
        {
            // When the key does not exist yet, every field keeps its default and the timer
            // interval is not touched.
            RegistryKey klucz = Registry.CurrentUser.OpenSubKey(klucz_ustawien);
            if (klucz == null)
                return;
            // Each GetValue falls back to the field's current value, so this must run after the
            // defaults are set. A stored value Convert cannot handle throws, and nothing here
            // catches it.
            rodzaj_stopni = Convert.ToInt32(klucz.GetValue("rodzaj_stopni", rodzaj_stopni));
            kolor_wskaznika = Convert.ToInt32(klucz.GetValue("kolor_wskaznika", kolor_wskaznika));
            kolor_sciezki = Convert.ToInt32(klucz.GetValue("kolor_sciezki", kolor_sciezki));
            kolor_trasy = Convert.ToInt32(klucz.GetValue("kolor_trasy", kolor_trasy));
            wyswietlaj_skale = Convert.ToInt32(klucz.GetValue("wyswietlaj_skale", wyswietlaj_skale));
            dlugosc_skali = Convert.ToInt32(klucz.GetValue("dlugosc_skali", dlugosc_skali));
            gps_sposob_obslugi = Convert.ToInt32(klucz.GetValue("gps_sposob_obslugi", gps_sposob_obslugi));
            nazwa_portu = Convert.ToString(klucz.GetValue("nazwa_portu", nazwa_portu));
            predkosc_odczytu = Convert.ToInt32(klucz.GetValue("predkosc_odczytu", predkosc_odczytu));
            okres_odczytu = Convert.ToInt32(klucz.GetValue("okres_odczytu", okres_odczytu));
            klucz.Close();
            // The read period reaches the timer only here, after the key is closed.
            timer_odczyt.Interval = okres_odczytu;
        }

        public void zapisz_ustawienia()
        {
            // CreateSubKey opens the key, or creates it on the first save.
            RegistryKey klucz = Registry.CurrentUser.CreateSubKey(klucz_ustawien);
            // Int values are stored as DWORDs and the port name as a string, which matches the
            // conversions in wczytaj_ustawienia.
            klucz.SetValue("rodzaj_stopni", rodzaj_stopni);
            klucz.SetValue("kolor_wskaznika", kolor_wskaznika);
            klucz.SetValue("kolor_sciezki", kolor_sciezki);
            klucz.SetValue("kolor_trasy", kolor_trasy);
            klucz.SetValue("wyswietlaj_skale", wyswietlaj_skale);
            klucz.SetValue("dlugosc_skali", dlugosc_skali);
            klucz.SetValue("gps_sposob_obslugi", gps_sposob_obslugi);
            klucz.SetValue("nazwa_portu", nazwa_portu);
            klucz.SetValue("predkosc_odczytu", predkosc_odczytu);
            klucz.SetValue("okres_odczytu", okres_odczytu);
            klucz.Close();
        }

        private void menuItem_opcje_Click(object sender, EventArgs e)
        {
            ustawienia_programu okno = new ustawienia_programu(this);
            // Settings are saved and the map redrawn only on OK; coordinates are shown again only
            // when a map is loaded.
            if (okno.ShowDialog(this) == DialogResult.OK)
            {
                zapisz_ustawienia();
                odswiez_mape();
                if (mapa != null)
                    pokaz_wspolrzedne();
            }
            okno.Dispose();
        }

        private void menuItem_zakoncz_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pyta o zapis zmienionych punktów, śladu i trasy; Anuluj zostawia program otwarty.
        /// </summary>
        private void okno_glowne_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Questions and flags share indexes (0 points, 1 track, 2 route) and are asked in that
            // order.
            string[] pytania = { "Punkty użytkownika zostały zmienione.", "Ślad został zmieniony.", "Trasa została zmieniona." };
            bool[] zmiany = { zmiana_punkty, zmiana_sciezka, zmiana_trasa };
            for (int i = 0; i < pytania.Length; i++)
            {
                if (!zmiany[i])
                    continue;
                DialogResult odp = MessageBox.Show(pytania[i] + " Czy zapisać zmiany do pliku?", "Zamykanie programu", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel stops closing at once. Earlier answers have already taken effect and the
                // remaining flags stay set, so a later close asks again.
                if (odp == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // No just moves on. Yes saves through the same routine a user would start, which
                // may show its own dialog.
                if (odp == DialogResult.Yes)
                {
                    if (i == 0)
                        menuItem_zapisz_do_pliku_Click(sender, e);
                    else if (i == 1)
                        zapisz_sciezke();
                    else
                        zapisz_trase();
                }
            }
            // Odpowiedzi już padły: Application.Exit w Form1_Closed nie pyta drugi raz.
            zmiana_punkty = zmiana_sciezka = zmiana_trasa = false;
            // When GPS is on, gpsStart is called once more, as the toolbar button does, before the
            // settings are written.
            if (gps_wlaczony)
                gpsStart();
            zapisz_ustawienia();
        }

        private void Form1_Closed(object sender, EventArgs e)
        {
            // Application.Exit ends the message loop once the main window has closed.
            Application.Exit();
        }
        #endregion

        #region wymiana_danych
        /// <summary>
        /// Only these three subfolders take part in the exchange.
        /// </summary>
        private static readonly string[] foldery_danych = { "road", "paths", "waypoints" };

        /// <summary>
        /// Kopiuje pliki .kml i .gpx z folderów road, paths i waypoints do tak samo nazwanych folderów w docelowym.
        /// </summary>
        /// <returns>liczba skopiowanych plików</returns>
        public static int kopiuj_dane(string zrodlo, string cel)
        {
            // Counts every copied file, overwritten ones included: 2 .kml and 1 .gpx in road plus
            // 3 files in waypoints returns 6.
            int liczba = 0;
            foreach (string folder in foldery_danych)
            {
                string z = Path.Combine(zrodlo, folder);
                // A missing source folder is skipped, and its target folder is not created.
                if (!Directory.Exists(z))
                    continue;
                string d = Path.Combine(cel, folder);
                Directory.CreateDirectory(d);
                // Only files sitting directly in each folder are copied; subfolders are not
                // searched.
                foreach (string wzorzec in new string[] { "*.kml", "*.gpx" })
                {
                    foreach (string plik in Directory.GetFiles(z, wzorzec))
                    {
                        // A target file with the same name is overwritten. An error stops the
                        // copy, leaves the earlier files in place and propagates to the caller.
                        File.Copy(plik, Path.Combine(d, Path.GetFileName(plik)), true);
                        liczba++;
                    }
                }
            }
            return liczba;
        }

        private void wymiana_danych(bool wyslij)
        {
            FolderBrowserDialog okno = new FolderBrowserDialog();
            okno.Description = wyslij ? "Wybierz folder urządzenia, do którego wysłać dane." : "Wybierz folder urządzenia, z którego pobrać dane.";
            // Cancelling or closing the folder dialog ends the exchange with nothing copied.
            if (okno.ShowDialog(this) != DialogResult.OK)
                return;
            string program = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                // Sending copies from the program folder to the chosen one, and receiving copies
                // the other way; both use the folder of the running executable.
                int liczba = wyslij ? kopiuj_dane(program, okno.SelectedPath) : kopiuj_dane(okno.SelectedPath, program);
                MessageBox.Show("Skopiowano plików: " + liczba.ToString() + ".", "Wymiana danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                MessageBox.Show("Kopiowanie plików nie powiodło się.", "Wymiana danych", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void menuItem_wyslij_dane_Click(object sender, EventArgs e)
        {
            wymiana_danych(true);
        }

        private void menuItem_pobierz_dane_Click(object sender, EventArgs e)
        {
            wymiana_danych(false);
        }
        #endregion
    }
}
