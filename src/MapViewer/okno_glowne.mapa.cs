/*
 * Map part of the main window. It holds the view state (zoom percent, pixel multiplier, and the
 * offset of the visible corner) and turns it into the shown picture: it cuts the visible rectangle
 * out of the current zoom level's bitmap, then draws waypoints and track points over it.
 * Geographic and pixel positions meet through dane_kalibracji. Positions there are fractions of
 * the image width with Y growing upwards, which the calibration converts to and from degrees.
 * Mouse drags and arrow keys move the offset, after which the centre coordinates, the map and the
 * scale bar are refreshed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MapViewer
{
    public partial class okno_glowne : Form
    {
        #region zmienne_mapy
        /// <summary>
        /// Procent powiększenia z drabiny 2, 5, 10, 40, 70, 100, 120, 140.
        /// </summary>
        public int powiekszenie;
        /// <summary>
        /// Ile pikseli mapy przypada na piksel okna; 1 do 100%, 0.8 przy 120% i 0.6 przy 140%.
        /// </summary>
        public float mnoznik;
        private float oldMnoznik = 1;
        /// <summary>
        /// Lewy górny róg widoku w pikselach bieżącego poziomu mapy.
        /// </summary>
        public int OffsetX = 0;
        public int OffsetY = 0;
        /// <summary>
        /// Range of kwadrat-sized squares covered by the last drawn view, written by rysowanie; -1
        /// means nothing has been drawn since the last map load.
        /// </summary>
        private int oldKolumnaPoczatek = -1;
        private int oldKolumnaKoniec = -1;
        private int oldWierszPoczatek = -1;
        private int oldWierszKoniec = -1;
        /// <summary>
        /// Gates mouse dragging and arrow-key panning; the zoom keys work regardless.
        /// </summary>
        public bool przesuwanie_dozwolone = false;
        public int wyswietlaj_sciezki;
        public int wyswietlaj_waypointy;
        public int wyswietlaj_skale;
        public bool rysuj_miejsca;
        public string nazwa_mapy = "";
        public string sciezka_dla_map = "";
        /// <summary>
        /// Created in Form1_Load with 100 slots; the waypoint list shows only the first
        /// liczba_waypointow of them.
        /// </summary>
        public waypoint[] waypointy;
        public kat_predkosc_srednie kat_predkosc_srednie;
        /// <summary>
        /// Set by wczytaj_legenda even when the file is missing; the legend button is shown only
        /// when the file exists.
        /// </summary>
        private string plik_legendy = "";
        #endregion

        public okno_glowne()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The helpers are created on Load. Methods below, such as centruj_mape, use
            // dane_kalibracji without a null check, so they must not run before this.
            dane_kalibracji = new gps.c_kalibracja();
            odczyt_gps = new gps.c_odczyt_gps();
            obsluga_gps = new gps.c_obsluga_gps(serialPort);
            kat_predkosc_srednie = new kat_predkosc_srednie();
            okno_rejestracji = new rejestracja.rejestr_automat();
            waypointy = new waypoint[100];

            powiekszenie = 100;
            mnoznik = 1;
            wyswietlaj_sciezki = 1;
            wyswietlaj_waypointy = 1;
            wyswietlaj_skale = 1;
            rysuj_miejsca = true;
            dlugosc_skali = 50;
            // Maps are looked for in a maps folder beside the executable, joined with a backslash.
            sciezka_dla_map = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\maps";
            // Czcionka zastępująca Verdanę pod Mono jest wyższa niż 14 pikseli z projektu okna.
            procent_powiekszenia.Height = procent_powiekszenia.Font.Height + 6;
            // The info and legend buttons stay hidden until a loaded map provides places data or a
            // legend image.
            pokaz_przyciski_informacji(false);
            pokaz_przyciski_legendy(false);

            // Reszta startu (mapy, ustawienia) wykonuje się w timer_load_Tick.
            timer_load.Enabled = true;
        }

        #region mapa
        /// <summary>
        /// Czyta plik kalibracji: w każdej linii "x y szerokość długość", x i y w pikselach pełnego obrazu.
        /// </summary>
        /// <returns>false gdy plik ma mniej niż dwa punkty</returns>
        public bool czytaj_punkty_kalibracji(string plik)
        {
            // en-US parsing accepts a decimal point whatever the system culture is.
            CultureInfo ci = new CultureInfo("en-US");
            // Pixel positions refer to level 0, the full-size image, so mapa must already be
            // loaded.
            double szer_obrazu = mapa.powiekszenia[0].szer_obraz;
            double wys_obrazu = mapa.powiekszenia[0].wys_obraz;
            System.Collections.Generic.List<double[]> punkty = new System.Collections.Generic.List<double[]>();
            foreach (string linia in File.ReadAllLines(plik))
            {
                string[] pola = linia.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Lines with fewer than four fields, such as blank lines, are skipped and extra
                // fields are ignored; a malformed number throws out of this method.
                if (pola.Length < 4)
                    continue;
                double x = Convert.ToDouble(pola[0], ci);
                // For a 2000x1000 image, x=500 and y=250 give X=0.25 and Y=(1000-250)/2000=0.375.
                // Both axes are divided by the width, so one unit is the same pixel distance
                // horizontally and vertically.
                double y = Convert.ToDouble(pola[1], ci);
                // X i Y jako ułamki szerokości obrazu, Y rośnie do góry.
                punkty.Add(new double[] { x / szer_obrazu, (wys_obrazu - y) / szer_obrazu, Convert.ToDouble(pola[2], ci), Convert.ToDouble(pola[3], ci) });
            }
            // licz_wsp_st czyta zawsze wiersz 0, więc tablica ma co najmniej jeden wiersz.
            dane_kalibracji.punkty_kalibracji = new double[Math.Max(punkty.Count, 1), 4];
            for (int i = 0; i < punkty.Count; i++)
                for (int j = 0; j < 4; j++)
                    dane_kalibracji.punkty_kalibracji[i, j] = punkty[i][j];
            // Stores the real count, which can be 0 while the array keeps its one placeholder row.
            dane_kalibracji.liczba_punktow = punkty.Count;
            // The array is filled before this check, so dane_kalibracji holds the short list even
            // when false is returned.
            if (punkty.Count < 2)
            {
                MessageBox.Show("Plik kalibracji mapy zawiera mniej niż dwa punkty.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Początkowe powiększenie po wczytaniu mapy: 100%, widok na środku obrazu.
        /// </summary>
        private void ustal_powiekszenie()
        {
            // Level 0 is the full-size bitmap, and mnoznik 1 maps one screen pixel to one map
            // pixel.
            nr_zoom = 0;
            oldZoom = 0;
            powiekszenie = 100;
            mnoznik = 1;
            oldMnoznik = 1;
            pictureBox_obrazek.SizeMode = PictureBoxSizeMode.Normal;
            pictureBox_plus.Enabled = true;
            pictureBox_minus.Enabled = true;
            procent_powiekszenia.Text = powiekszenie.ToString() + "%";
            // Centres the view: a 3000-pixel-wide map in a 1000-pixel box gives OffsetX 1000, and
            // a map smaller than the box gives a negative offset.
            OffsetX = (mapa.powiekszenia[0].szer_obraz - pictureBox_obrazek.Width) / 2;
            OffsetY = (mapa.powiekszenia[0].wys_obraz - pictureBox_obrazek.Height) / 2;
            // Reset to -1 so that no square range from the previous map carries over.
            oldKolumnaPoczatek = -1;
            oldKolumnaKoniec = -1;
            oldWierszPoczatek = -1;
            oldWierszKoniec = -1;
        }

        /// <summary>
        /// Rysuje wycinek bieżącego poziomu mapy od (x, y) o rozmiarze szer x wys pikseli mapy.
        /// </summary>
        private void rysowanie(int x, int y, int szer, int wys)
        {
            // Skips drawing before a map is loaded or when the box has zero size, as in a
            // minimised window, because Bitmap rejects zero dimensions.
            if (mapa == null || szer <= 0 || wys <= 0)
                return;
            Bitmap widok = new Bitmap(szer, wys);
            Graphics g = Graphics.FromImage(widok);
            // The white background shows wherever the source rectangle reaches past the map edges,
            // as it does with negative offsets.
            g.Clear(Color.White);
            g.DrawImage(mapa.powiekszenia[nr_zoom].obraz, new Rectangle(0, 0, szer, wys), new Rectangle(x, y, szer, wys), GraphicsUnit.Pixel);
            g.Dispose();
            // Zakres kwadratów mapy widocznych w oknie.
            oldKolumnaPoczatek = x / kwadrat;
            // If kwadrat were 256, x=600 with szer=800 would give columns 2 to 5.
            oldKolumnaKoniec = (x + szer) / kwadrat;
            oldWierszPoczatek = y / kwadrat;
            oldWierszKoniec = (y + wys) / kwadrat;
            // The previous image is disposed only after the new one is assigned, so the box never
            // holds a disposed bitmap.
            Image stary = pictureBox_obrazek.Image;
            pictureBox_obrazek.Image = widok;
            if (stary != null)
                stary.Dispose();
        }

        /// <summary>
        /// Rysuje ponownie mapę i wszystko, co jest na niej wyświetlane.
        /// </summary>
        public void odswiez_mape()
        {
            if (mapa == null || wybrana_mapa == null)
                return;
            // The source region is the box size times mnoznik: an 800x600 box at mnoznik 0.8
            // (120%) takes 640x480 map pixels.
            rysowanie(OffsetX, OffsetY, (int)(pictureBox_obrazek.Width * mnoznik), (int)(pictureBox_obrazek.Height * mnoznik));
            sprawdz_i_narysuj_waypointy();
            sprawdz_i_narysuj_punkty_sciezki();
        }

        /// <summary>
        /// Ustawia widok tak, by podany punkt był na środku.
        /// </summary>
        public void centruj_mape(double szerokosc, double dlugosc)
        {
            double X, Y;
            int x, y;
            // Degrees go through the calibration to width-relative map coordinates, then to pixels
            // of the current level. The offset is then chosen so that this pixel lands in the
            // middle of the view.
            dane_kalibracji.licz_polozenie_na_rysunku(out X, out Y, szerokosc, dlugosc);
            zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out x, out y);
            OffsetX = x - (int)(pictureBox_obrazek.Width * mnoznik / 2);
            OffsetY = y - (int)(pictureBox_obrazek.Height * mnoznik / 2);
            // The view centre is converted back to degrees only when GPS is off; with GPS on,
            // aktualna_szerokosc and aktualna_dlugosc are left as they are.
            if (!gps_wlaczony)
                wyznacz_wspolrzedne();
            odswiez_mape();
            rysuj_skale();
        }

        /// <summary>
        /// Współrzędna w formacie wybranym w rodzaj_stopni.
        /// </summary>
        public string wspolrzedna_tekst(double wsp)
        {
            // Values 1 and 2 delegate to licz_polozenie_s_m and licz_polozenie_s_m_s. Any other
            // value gives decimal degrees rounded to six places in the current culture, so the
            // separator may be a comma.
            if (rodzaj_stopni == 1)
                return dane_kalibracji.licz_polozenie_s_m(wsp);
            if (rodzaj_stopni == 2)
                return dane_kalibracji.licz_polozenie_s_m_s(wsp);
            return Math.Round(wsp, 6).ToString();
        }

        /// <summary>
        /// Współrzędne środka widoku do aktualna_szerokosc/dlugosc i na pasek stanu.
        /// </summary>
        public void wyznacz_wspolrzedne()
        {
            if (mapa == null)
                return;
            // The centre in pixels of the current level is divided by that level's width, with Y
            // flipped, to match the calibration convention. A 1000x500 level with OffsetX 300,
            // OffsetY 100 and a 400x300 box at mnoznik 1 gives centre (500, 250), so X is 0.5 and
            // Y is (500-250)/1000 = 0.25.
            double x = OffsetX + pictureBox_obrazek.Width * mnoznik / 2;
            double y = OffsetY + pictureBox_obrazek.Height * mnoznik / 2;
            double X = x / mapa.powiekszenia[nr_zoom].szer_obraz;
            double Y = (mapa.powiekszenia[nr_zoom].wys_obraz - y) / mapa.powiekszenia[nr_zoom].szer_obraz;
            dane_kalibracji.licz_polozenie_w_stopniach(X, Y, out aktualna_szerokosc, out aktualna_dlugosc);
            pokaz_wspolrzedne();
        }

        public void pokaz_wspolrzedne()
        {
            statusBar.Text = "Szerokość: " + wspolrzedna_tekst(aktualna_szerokosc) + "   Długość: " + wspolrzedna_tekst(aktualna_dlugosc);
        }

        /// <summary>
        /// Czy współrzędne leżą w zakresie mapy (z krawędziami włącznie).
        /// </summary>
        public bool sprawdz_wspolrzedne(double szerokosc, double dlugosc, mapa_info mapa_info)
        {
            // A null map info counts as out of range.
            if (mapa_info == null)
                return false;
            return szerokosc >= mapa_info.szerokosc_minimalna && szerokosc <= mapa_info.szerokosc_maksymalna
                && dlugosc >= mapa_info.dlugosc_minimalna && dlugosc <= mapa_info.dlugosc_maksymalna;
        }

        /// <summary>
        /// Punkt na okręgu o promieniu r wokół srodek; kat w stopniach, od północy zgodnie z ruchem wskazówek zegara.
        /// </summary>
        public Point punktNaOkregu(Point srodek, int r, double kat)
        {
            double k = kat * Math.PI / 180;
            // Sine gives the X offset, and cosine is subtracted from Y because screen Y grows
            // downwards; kat 90 with r 40 gives (srodek.X+40, srodek.Y).
            return new Point(srodek.X + (int)Math.Round(r * Math.Sin(k)), srodek.Y - (int)Math.Round(r * Math.Cos(k)));
        }

        /// <summary>
        /// Pasek skali w pictureBox_skala.
        /// </summary>
        private void rysuj_skale()
        {
            // Needs at least two calibration points; with fewer, the previous scale image stays.
            if (mapa == null || dane_kalibracji.liczba_punktow < 2)
                return;
            // Any failure while computing or drawing is swallowed and leaves the old scale image
            // in place.
            try
            {
                int szer_paska = pictureBox_skala.Width / 2;
                double szer_obraz = mapa.powiekszenia[nr_zoom].szer_obraz;
                double miejsce_skali, skala;
                // skaluj receives half the scale box width as a fraction of the current level's
                // width, adjusted by mnoznik. Its miejsce_skali output is converted back to screen
                // pixels the same way, so 0.05 of a 2000-pixel level at mnoznik 1 draws a
                // 100-pixel bar.
                dane_kalibracji.skaluj(szer_paska * mnoznik / szer_obraz, out miejsce_skali, out skala, aktualna_szerokosc, aktualna_dlugosc);
                int dlugosc = (int)(miejsce_skali * szer_obraz / mnoznik);
                Bitmap b = new Bitmap(pictureBox_skala.Width, pictureBox_skala.Height);
                Graphics g = Graphics.FromImage(b);
                g.Clear(Color.White);
                int h = pictureBox_skala.Height;
                g.DrawLine(Pens.Black, 2, h - 3, 2 + dlugosc, h - 3);
                g.DrawLine(Pens.Black, 2, h - 8, 2, h - 3);
                g.DrawLine(Pens.Black, 2 + dlugosc, h - 8, 2 + dlugosc, h - 3);
                // Distances of 1000 or more are shown in km, so 2500 appears as 2.5 km.
                string tekst = skala >= 1000 ? (skala / 1000).ToString() + " km" : skala.ToString() + " m";
                Font czcionka = new Font("Tahoma", 7);
                g.DrawString(tekst, czcionka, Brushes.Black, 4 + dlugosc, 0);
                czcionka.Dispose();
                g.Dispose();
                Image stary = pictureBox_skala.Image;
                pictureBox_skala.Image = b;
                if (stary != null)
                    stary.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Po wyszukaniu map: bez mapy podpowiada folder, jedną mapę otwiera, przy kilku czeka na wybór.
        /// </summary>
        private void sprawdz_liczbe_map()
        {
            // Counts the non-null entries of znalezione_mapy and keeps the last one's name, which
            // is the only name needed when exactly one map exists.
            int liczba = 0;
            string nazwa = "";
            if (znalezione_mapy != null)
            {
                foreach (mapa_info m in znalezione_mapy)
                {
                    if (m != null)
                    {
                        liczba++;
                        nazwa = m.nazwa_mapy;
                    }
                }
            }
            if (liczba == 0)
                MessageBox.Show("Nie znaleziono żadnej mapy. Mapy należy umieścić w folderze " + sciezka_dla_map + ".", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (liczba == 1)
                wczytaj_mape_automatycznie(nazwa);
            else
                statusBar.Text = "Proszę wybrać mapę (Mapa - Otwórz mapę).";
        }

        /// <summary>
        /// Folder mapy z końcowym separatorem (plik mapy jest zapisany jako folder\.\nazwa).
        /// </summary>
        private string folder_mapy(string plik_mapy)
        {
            // Keeps everything up to and including the last backslash: maps\.\abc.png becomes
            // maps\.\, and a path with no backslash gives an empty string.
            return plik_mapy.Remove(plik_mapy.LastIndexOf('\\') + 1);
        }

        private void pokaz_przyciski_informacji(bool widoczne)
        {
            toolStripSeparator_informacje.Visible = widoczne;
            toolStripLabel_informacje.Visible = widoczne;
            toolStripButton_informacje_lista.Visible = widoczne;
            toolStripButton_informacje_wylacz.Visible = widoczne;
        }

        private void pokaz_przyciski_legendy(bool widoczne)
        {
            toolStripSeparator_legenda.Visible = widoczne;
            toolStripLabel_legenda.Visible = widoczne;
            toolStripButton_legenda.Visible = widoczne;
        }

        private void wczytaj_miejsca(string plik_mapy)
        {
            miejsca = new JalleNor.c_miejsca(folder_mapy(plik_mapy), this);
            // The info buttons appear only when c_miejsca reports data available for this map's
            // folder.
            pokaz_przyciski_informacji(miejsca.dostepne);
        }

        private void wczytaj_legenda(string plik_mapy)
        {
            // The legend is a fixed file name, legenda.png, in the map's folder.
            plik_legendy = folder_mapy(plik_mapy) + "legenda.png";
            pokaz_przyciski_legendy(File.Exists(plik_legendy));
        }

        /// <summary>
        /// Znacznik od środka widoku w stronę wybranego punktu, z odległością.
        /// </summary>
        private void rysuj_idz_do()
        {
            // Draws onto the bitmap already in the picture box, so it must run after rysowanie,
            // and the next redraw erases it.
            if (wybrany_waypoint == null || mapa == null || pictureBox_obrazek.Image == null)
                return;
            double X, Y;
            int x, y;
            dane_kalibracji.licz_polozenie_na_rysunku(out X, out Y, wybrany_waypoint.szerokosc, wybrany_waypoint.dlugosc);
            zwroc_polozenie_w_pikselach_na_rysunku(X, Y, out x, out y);
            Graphics g = Graphics.FromImage(pictureBox_obrazek.Image);
            Point srodek = new Point(pictureBox_obrazek.Image.Width / 2, pictureBox_obrazek.Image.Height / 2);
            // Angle from the view centre to the waypoint, measured clockwise from up to match
            // punktNaOkregu; Y is negated because screen Y grows downwards. A waypoint straight to
            // the right gives atan2(dx, 0) = 90.
            double kat = Math.Atan2(x - OffsetX - srodek.X, -(y - OffsetY - srodek.Y)) * 180 / Math.PI;
            Pen pioro = new Pen(Color.Red, 3);
            // A 40-pixel shaft with two 10-pixel barbs, turned 150 degrees either way from the
            // heading, forms the arrowhead.
            Point koniec = punktNaOkregu(srodek, 40, kat);
            g.DrawLine(pioro, srodek, koniec);
            g.DrawLine(pioro, koniec, punktNaOkregu(koniec, 10, kat + 150));
            g.DrawLine(pioro, koniec, punktNaOkregu(koniec, 10, kat - 150));
            // Measured from aktualna_szerokosc and aktualna_dlugosc: 1234 m is shown as 1.23 km
            // and 850 m as 850 m.
            double odleglosc = dane_kalibracji.licz_odleglosc_metry(aktualna_szerokosc, aktualna_dlugosc, wybrany_waypoint.szerokosc, wybrany_waypoint.dlugosc);
            string tekst = wybrany_waypoint.nazwa + " " + (odleglosc >= 1000 ? (odleglosc / 1000).ToString("0.00") + " km" : odleglosc.ToString("0") + " m");
            Font czcionka = new Font("Tahoma", 10, FontStyle.Bold);
            g.DrawString(tekst, czcionka, Brushes.Red, koniec.X + 4, koniec.Y + 4);
            czcionka.Dispose();
            pioro.Dispose();
            g.Dispose();
            // Needed because drawing into the Image does not by itself make the PictureBox
            // repaint.
            pictureBox_obrazek.Invalidate();
        }

        /// <summary>
        /// Okno z listą do wyboru; zwraca indeks wybranej pozycji albo -1.
        /// </summary>
        private int wybierz_z_listy(string tytul, string[] pozycje)
        {
            Form okno = new Form();
            okno.Text = tytul;
            okno.StartPosition = FormStartPosition.CenterParent;
            okno.ClientSize = new Size(320, 260);
            okno.FormBorderStyle = FormBorderStyle.FixedDialog;
            okno.MaximizeBox = false;
            okno.MinimizeBox = false;
            okno.ShowInTaskbar = false;
            ListBox lista = new ListBox();
            lista.SetBounds(10, 10, 300, 200);
            lista.Items.AddRange(pozycje);
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(10, 222, 90, 26);
            ok.DialogResult = DialogResult.OK;
            Button anuluj = new Button();
            anuluj.Text = "Anuluj";
            anuluj.SetBounds(220, 222, 90, 26);
            anuluj.DialogResult = DialogResult.Cancel;
            // A double-click confirms like OK, because setting DialogResult on a modal form closes
            // it.
            lista.DoubleClick += delegate { okno.DialogResult = DialogResult.OK; };
            okno.Controls.Add(lista);
            okno.Controls.Add(ok);
            okno.Controls.Add(anuluj);
            okno.AcceptButton = ok;
            okno.CancelButton = anuluj;
            int wynik = -1;
            // Returns -1 on cancel, and also on OK with nothing selected, since SelectedIndex is
            // then -1.
            if (okno.ShowDialog(this) == DialogResult.OK)
                wynik = lista.SelectedIndex;
            okno.Dispose();
            return wynik;
        }
        #endregion

        #region zdarzenia_mapy
        private void menuItem_wczytaj_mape_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<string> nazwy = new System.Collections.Generic.List<string>();
            if (znalezione_mapy != null)
                foreach (mapa_info m in znalezione_mapy)
                    if (m != null)
                        nazwy.Add(m.nazwa_mapy);
            if (nazwy.Count == 0)
            {
                // Bez map sprawdz_liczbe_map podpowiada, gdzie je umieścić.
                sprawdz_liczbe_map();
                return;
            }
            int wybrana = wybierz_z_listy("Otwórz mapę", nazwy.ToArray());
            // An index into nazwy, whose order matches the list shown.
            if (wybrana >= 0)
                wczytaj_mape_automatycznie(nazwy[wybrana]);
        }

        private void toolStripButton_mapa_otworz_Click(object sender, EventArgs e)
        {
            menuItem_wczytaj_mape_Click(sender, e);
        }

        private void menuItem_skasuj_mape_Click(object sender, EventArgs e)
        {
            usun_mape okno = new usun_mape(this, sciezka_dla_map);
            okno.ShowDialog(this);
            mapa_info usuwana = okno.wybrana_mapa;
            okno.Dispose();
            if (usuwana == null)
                return;
            // File.Delete does not throw for a missing file, so only a locked or inaccessible file
            // leads to the error message; the first failure skips the remaining deletions.
            try
            {
                // Plik .kmd ma tę samą nazwę co obraz mapy (tak jak w zapisz_kod_aktywacyjny).
                File.Delete(usuwana.plik_mapy.Remove(usuwana.plik_mapy.Length - 4, 4) + ".kmd");
                File.Delete(usuwana.plik_mapy);
                File.Delete(usuwana.plik_kalibracji);
                MessageBox.Show("Mapa " + usuwana.nazwa_mapy + " została usunięta.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                MessageBox.Show("Usunięcie mapy nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Whether or not the deletion succeeded, the open map is cleared if it was the one
            // removed, and the map list is rebuilt.
            if (wybrana_mapa != null && wybrana_mapa.plik_mapy == usuwana.plik_mapy)
            {
                wyczysc_mape();
                wybrana_mapa = null;
            }
            wyszukaj_mapy();
        }

        private void menuItem_pobierz_mape_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.manual.example/zakup/mapy_pc.html");
        }

        private void toolStripButton_mapa_pobierz_Click(object sender, EventArgs e)
        {
            menuItem_pobierz_mape_Click(sender, e);
        }

        private void pictureBox_obrazek_MouseDown(object sender, MouseEventArgs e)
        {
            if (przesuwanie_dozwolone && mapa != null && e.Button == MouseButtons.Left)
            {
                // The press point and the offset at that moment are kept, so every move is
                // computed from the start of the drag rather than from the previous move, and
                // rounding does not add up.
                isDragging = true;
                startX = e.X;
                startY = e.Y;
                iOffsetX = OffsetX;
                iOffsetY = OffsetY;
            }
        }

        private void pictureBox_obrazek_MouseMove(object sender, MouseEventArgs e)
        {
            // oldX and oldY skip the redraw when the mouse reports the same position again.
            if (isDragging && (e.X != oldX || e.Y != oldY))
            {
                oldX = e.X;
                oldY = e.Y;
                // Screen movement is scaled by mnoznik into map pixels and subtracted, so dragging
                // right by 100 at 120% (mnoznik 0.8) lowers OffsetX by 80.
                OffsetX = iOffsetX - (int)((e.X - startX) * mnoznik);
                OffsetY = iOffsetY - (int)((e.Y - startY) * mnoznik);
                odswiez_mape();
            }
        }

        private void pictureBox_obrazek_MouseUp(object sender, MouseEventArgs e)
        {
            // The coordinates and the scale bar are updated only on release, so each move is just
            // a redraw.
            if (isDragging)
            {
                isDragging = false;
                wyznacz_wspolrzedne();
                odswiez_mape();
                rysuj_skale();
            }
            else if (edytuj_trase == 1 && mapa != null)
            {
                // A click without a drag adds a route point while route editing is on.
                dodaj_punkt_trasy(e.X, e.Y);
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (mapa == null)
                return;
            // The arrow keys pan by one square scaled to map pixels: kwadrat 256 at mnoznik 0.6
            // moves 153 pixels.
            int krok = (int)(kwadrat * mnoznik);
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
            {
                // The zoom keys work even when panning is disabled, but only while the matching
                // button is enabled.
                if (pictureBox_plus.Enabled)
                    pictureBox_plus_Click(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                if (pictureBox_minus.Enabled)
                    pomniejsz_mape();
                return;
            }
            if (!przesuwanie_dozwolone)
                return;
            if (e.KeyCode == Keys.Left)
                OffsetX -= krok;
            else if (e.KeyCode == Keys.Right)
                OffsetX += krok;
            else if (e.KeyCode == Keys.Up)
                OffsetY -= krok;
            else if (e.KeyCode == Keys.Down)
                OffsetY += krok;
            else
                return;
            // Only the arrow keys reach this point; marking the event handled stops further
            // processing of the key.
            e.Handled = true;
            wyznacz_wspolrzedne();
            odswiez_mape();
            rysuj_skale();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Skipped while minimised, when the box has no usable size.
            if (mapa == null || wybrana_mapa == null || WindowState == FormWindowState.Minimized)
                return;
            if (!gps_wlaczony)
                wyznacz_wspolrzedne();
            odswiez_mape();
            rysuj_skale();
        }

        private void toolStripButton_legenda_Click(object sender, EventArgs e)
        {
            Form okno = new Form();
            okno.Text = "Legenda";
            okno.AutoScroll = true;
            PictureBox obraz = new PictureBox();
            obraz.SizeMode = PictureBoxSizeMode.AutoSize;
            // Loading through a MemoryStream of the file bytes keeps the legend file from being
            // held open.
            obraz.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(plik_legendy)));
            okno.Controls.Add(obraz);
            // The window is at most 800x600, and AutoScroll adds scroll bars for a larger legend.
            okno.ClientSize = new Size(Math.Min(obraz.Width, 800), Math.Min(obraz.Height, 600));
            okno.Show(this);
        }

        private void toolStripButton_informacje_lista_Click(object sender, EventArgs e)
        {
            if (miejsca == null || !miejsca.dostepne)
                return;
            // Cleared before the dialog opens, so only a choice made in this session triggers
            // centring.
            miejsca.zamknij_i_pokaz = false;
            JalleNor.miejsca.Miejsca_lista okno = new JalleNor.miejsca.Miejsca_lista(this);
            okno.ShowDialog(this);
            okno.Dispose();
            if (miejsca.zamknij_i_pokaz && miejsca.wybrane_miejsce != null)
            {
                miejsca.zamknij_i_pokaz = false;
                // Wycieczka nie ma własnego położenia (0, 0); jej trasa jest już narysowana.
                if (miejsca.wybrane_miejsce.typ == 0)
                    centruj_mape(miejsca.wybrane_miejsce.szerokosc, miejsca.wybrane_miejsce.dlugosc);
            }
        }

        private void toolStripButton_informacje_wylacz_Click(object sender, EventArgs e)
        {
            rysuj_miejsca = !rysuj_miejsca;
            // Image 0 of the list stands for places shown and image 1 for places hidden.
            toolStripButton_informacje_wylacz.Image = imageList_informacje_widocznosc.Images[rysuj_miejsca ? 0 : 1];
            oblicz_polozenie_ponownie_miejsc();
            odswiez_mape();
        }
        #endregion
    }
}
