/*
 * Shows a dialog describing the entry currently selected in a c_miejsca collection. The entry's
 * .kmo file is read, its byte pairs are swapped and decoded as UTF-16, and the text is wrapped in
 * an HTML page that is saved next to the file and shown in the embedded WebBrowser. The arrow
 * buttons move miejsca.wybrane_miejsce to the neighbouring entry of miejsca_lista_sortowana and
 * rebuild the view, so the form and its caller share that selection. The map and navigation
 * buttons set miejsca.zamknij_i_pokaz and close the form, and closing deletes the generated .html
 * files.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Net;
using MapViewer;
using System.Xml.Serialization;

namespace JalleNor.miejsca
{
    public partial class Miejsca_opis : Form
    {
        /// <summary>
        /// Shared collection; its wybrane_miejsce is read when a view is loaded and rewritten by
        /// the arrow buttons.
        /// </summary>
        c_miejsca miejsca;
        string katalog = "";
        string plik_zaladowany = "";
        /// <summary>
        /// Local copy of miejsca.wybrane_miejsce taken in zaladuj_widok_opisu; layout, navigation
        /// and button handlers read this copy.
        /// </summary>
        c_miejsce miejsce_wybrane;


        /// <summary>
        /// konstruktor klasy - okno opisu wybranego miejsca lub wycieczki
        /// </summary>
        public Miejsca_opis(c_miejsca miejsca)
            : base()
        {
            // Controls must exist before the view is loaded, and button visibility needs
            // miejsce_wybrane, so this order matters.
            InitializeComponent();
            this.miejsca = miejsca;
            zaladuj_widok_opisu();
            ustaw_widocznosc_guzikow();
        }

        private void Miejsca_opis_Shown(object sender, EventArgs e)
        {
            ustaw_pozycje();
        }

        private void ustaw_pozycje()
        {
            Browser.Location = new Point(0, 0);
            // Leaves a 100-pixel strip at the bottom for the buttons and a margin on the right.
            Browser.Size = new Size(this.Width-20, this.Height - 100);
            
           ustaw_miejsce_guzikow();
        }

        void zaladuj_widok_opisu()
        {
            miejsce_wybrane = miejsca.wybrane_miejsce;
            if (miejsce_wybrane == null)
            {
                Close();
            }

            katalog = miejsca.katalog;

            try
            {
                // An empty result makes LastIndexOf return -1, so the Substring below throws and
                // the catch skips navigation and the title change.
                plik_zaladowany = czytaj_plik_opisu(katalog);
                plik_zaladowany = plik_zaladowany.Replace("/", "\\");
                string katalog_opisu = plik_zaladowany.Substring(0, plik_zaladowany.LastIndexOf("\\"));
                string nazwa_pliku = plik_zaladowany.Substring(plik_zaladowany.LastIndexOf("\\")+1, plik_zaladowany.Length - plik_zaladowany.LastIndexOf("\\") - 1);
                Browser.Navigate(plik_zaladowany);
                this.Text = miejsce_wybrane.widok_nazwa;
            }
            catch
            {
            }

            
        }

        public string czytaj_plik_opisu(string katalog)
        {
            string plik_html = "";
            try
            {

                string tresc = "";
                // The file name from the entry is appended directly, so katalog is expected to end
                // with a path separator.
                string plik_opis_kmo = katalog + miejsce_wybrane.plik_opisu;
                System.IO.FileStream streamOdczyt = new System.IO.FileStream(plik_opis_kmo, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byte[] btr = new byte[streamOdczyt.Length];
                streamOdczyt.Read(btr, 0, btr.Length);
                streamOdczyt.Close();

                byte[] y = new byte[btr.Length];
                int i = 0;
                // Swaps each pair of bytes, e.g. 00 41 00 42 becomes 41 00 42 00, which
                // Encoding.Unicode (little-endian) reads as "AB". With an odd byte count the last
                // write goes past the array, and the catch returns an empty path.
                foreach (byte b in btr)
                {
                    if (i % 2 == 0)
                    {
                        y[i + 1] = b;
                    }
                    else
                    {
                        y[i - 1] = b;
                    }
                    i++;
                }
                System.Text.Encoding enc = System.Text.Encoding.Unicode;
                tresc = enc.GetString(y, 0, y.Length);

                tresc = to_html(tresc);
                
                // The HTML is written beside the .kmo file, so images referenced by bare file name
                // resolve relative to that folder when the page is opened.
                plik_html = plik_opis_kmo.Replace(".kmo", ".html");
                System.IO.File.WriteAllText(plik_html, tresc, System.Text.Encoding.Unicode);
            }
            catch
            {
                plik_html = "";
            }

            return plik_html;
        }

        /// <summary>
        /// funkcja konwertuje oopis z pliku txt na html 
        /// </summary>
        /// <param name="opis">opis w formacie txt</param>
        /// <returns>opis w formacie html</returns>
        public string to_html(string opis)
        {
            string ret = "";

            try
            {
                // The header declares utf-16LE to match the Encoding.Unicode used by WriteAllText.
                ret = "<!DOCTYPE html>\n" + "<html>\n" + "<head>\n" + "<meta charset=\"utf-16LE\">\n" + "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1\" />\n" + "</head>\n" + "<body bgcolor=\"#fffbf0\" >";

                //określenie rodzaj
                string rodzaj = "";
                // typ 0 is a place and any other value is treated as a trip, the same split used
                // for the buttons.
                if (miejsce_wybrane.typ == 0)
                {
                    rodzaj = "Miejsce: ";
                }
                else 
                {
                    rodzaj = "Wycieczka: ";
                }

                ret += "\n"+"<div style=\"margin-top: 8px;margin-bottom: 0px; padding: 5px; color: #efefef; background-color:#003f6f;font-family: Calibri ;overflow:auto; text-align: center; font-size: large; \" " + "><b>" + rodzaj + koduj_html(miejsce_wybrane.nazwa) + "</b></div>";

                //załadowanie obrazków
                string nazwa_obrazka = "";
                foreach (string tekst in miejsce_wybrane.obrazki)
                {
                    // Only the part after the last backslash is kept, e.g. "foto\\a.jpg" gives
                    // "a.jpg", so the image must sit next to the generated page.
                    nazwa_obrazka = tekst.Substring(tekst.LastIndexOf("\\") + 1, tekst.Length - tekst.LastIndexOf("\\") - 1);
                    ret += "\n" + "<div style=\"margin_top: 5px; background-color:#ededed;font-family: Calibri ; padding-left: 5px; padding-right: 5px; padding-top:3px; padding-bottom:3px\" >";
                    ret += "\n" + "<center><img src='" + koduj_html(nazwa_obrazka) + " 'style=\"width: auto;max-width: 100%; height: auto;\"  /></center></div>";
                }

                // Cleared here, so the "Opis " header below is followed by nothing.
                rodzaj = "";

                //informacje / dla miejsca

                string informacje="";
                informacje = informacje ?? "";
                if (miejsce_wybrane.typ == 0)
                {
                    // An index outside rodzaje throws, and the catch then returns an empty page.
                    informacje +=   "<b>Rodzaj:</b> " + koduj_html(miejsca.rodzaje[miejsce_wybrane.rodzaj]);
                    if (miejsce_wybrane.podrodzaj.Count > 0)
                    {
                        informacje += " (";
                        foreach (string s in miejsce_wybrane.podrodzaj)
                        {
                            informacje += koduj_html(s) + ", ";
                        }
                        // Drops the trailing ", ", e.g. "(a, b, " becomes "(a, b)".
                        informacje = informacje.Substring(0, informacje.Length - 2) + ")";
                    }
                }
                //informacje / dla trasy
                else 
                {
                    // For trips the Rodzaj line appears only with two or more subtypes, and it has
                    // no parentheses.
                    if (miejsce_wybrane.podrodzaj.Count > 1)
                    {
                        informacje += "<b>Rodzaj:</b> ";
                        foreach (string s in miejsce_wybrane.podrodzaj)
                        {
                            informacje += koduj_html(s) + ", ";
                        }
                        informacje = informacje.Substring(0, informacje.Length - 2);
                    }
                }

                //informacje o długości wycieczki
                if (miejsce_wybrane.typ == 1)
                {
                    informacje += "<br><b>Długość:</b> " + miejsce_wybrane.odleglosc_string(miejsce_wybrane.dlugosc_w_metrach);
                }

                //informacje o odległości od początku dotychczasowej wycieczki / miejsca do konkretnego miejsca
                informacje += "<br><b>Odległość:</b> " + miejsce_wybrane.odleglosc_string(miejsce_wybrane.odleglosc);
                ret += "\n" + "<div style=\"margin-top: 5px;margin-bottom: 5px; padding: 5px; color: #222222; background-color:#fefefe;font-family: Calibri;font-size: medium; overflow:auto; border-style:solid solid solid solid; border-width: thin; border-color:#aaaaaa;\" >" +
                    informacje + "</div>";

                ret += "\n" + "<div style=\"margin-top: 5px;margin-bottom: 0px; padding: 5px; color: #222222; background-color:#eeeeee;font-family: Calibri ;overflow:auto; border-style:solid; border-width: thin; border-color:#aaaaaa; text-align: center;\" " + "><b>Opis " + rodzaj + "</b></div>";
                // The description text goes in without koduj_html, so markup it contains is
                // rendered by the browser.
                ret += "\n" + "<div style=\"margin-top: 0px;margin-bottom: 0px; padding: 5px; color: #222222; background-color:#fefefe;font-family: Calibri ;overflow:auto; border-style:none solid solid solid; border-width: thin; border-color:#aaaaaa;\" " + ">" + opis + "</div>";
                ret += "\n" + "</body>\n" + "</html>";
            }
            catch 
            {
                return "";
            }
            return ret;
        }

        private static string koduj_html(string tekst)
        {
            if (tekst == null)
            {
                return "";
            }
            // HtmlEncode output is additionally passed through a Replace of apostrophes with
            // &#39;, which also keeps names safe inside the single-quoted img src attribute.
            return WebUtility.HtmlEncode(tekst).Replace("'", "&#39;");
        }

        /// <summary>
        /// Looks up the current entry by Equals and moves to the next one. If it is the last one or
        /// is not found, nothing changes.
        /// </summary>
        void zaladuj_nastepny_prawa()
        {

            int n = 0;
            bool znaleziony = false;
            //szukam miejsca w dotychczasową trasą/miejscą
            for (int i = 0; i < miejsca.miejsca_lista_sortowana.Count; i++)
            {
                if (miejsca.miejsca_lista_sortowana[n].Equals(miejsce_wybrane))
                {
                    znaleziony = true;
                    break;
            }
                n++;
            }
            if (znaleziony)
            {
                // Changes the shared selection first, because zaladuj_widok_opisu reads it back
                // from miejsca.
                if (n < (miejsca.miejsca_lista_sortowana.Count - 1))
                {
                    miejsca.wybrane_miejsce = miejsca.miejsca_lista_sortowana[n + 1];
                    zaladuj_widok_opisu();
                    ustaw_widocznosc_guzikow();
                }
            }
        }

        void zaladuj_nastepny_lewa()
        {

            int n = 0;
            bool znaleziony = false;
            //szukam miejsca w dotychczasową trasą/miejscą
            for (int i = 0; i < miejsca.miejsca_lista_sortowana.Count; i++)
            {
                if (miejsca.miejsca_lista_sortowana[n].Equals(miejsce_wybrane))
                {
                    znaleziony = true;
                    break;
                }
                n++;
            }
            if (znaleziony)
            {
                // At index 0 there is no previous entry and the call does nothing.
                if (n > 0)
                {
                    miejsca.wybrane_miejsce = miejsca.miejsca_lista_sortowana[n - 1];
                    zaladuj_widok_opisu();
                    ustaw_widocznosc_guzikow();
                }
            }
        }

        void ustaw_widocznosc_guzikow()
        {

            int n = 0;
            bool znaleziony = false;
            //szukam miejsca w dotychczasową trasą/miejscą
            for (int i = 0; i < miejsca.miejsca_lista_sortowana.Count; i++)
            {
                if (miejsca.miejsca_lista_sortowana[n].Equals(miejsce_wybrane))
                {
                    znaleziony = true;
                    break;
                }
                n++;
            }
            // If the entry is not in the list, both arrows stay visible.
            if (znaleziony && n == (miejsca.miejsca_lista_sortowana.Count - 1))
            {
                button_StrzalkaPrawa.Visible = false;
            }
            else 
            {
                button_StrzalkaPrawa.Visible = true;
            }

            if (znaleziony && n == 0)
            {
                button_StrzalkaLewa.Visible = false;
            }
            else
            {
                button_StrzalkaLewa.Visible = true;
            }

            
            {
                // Navigation along a route is offered only for trips, not for places (typ 0).
                if (miejsce_wybrane.typ == 0)
                {
                    buttonNawiguj.Visible = false;
                }
                else
                {
                    buttonNawiguj.Visible = true;
                }
            } 
            ustaw_miejsce_guzikow();
        }

        /// <summary>
        /// Horizontal layout of the bottom buttons; only X changes, Y comes from the designer.
        /// </summary>
        void ustaw_miejsce_guzikow()
        {
            int odstep = 41;
            int odstep2 = 0;
            if(miejsce_wybrane.typ == 1)
            {
                // Three equal gaps between 41-pixel margins. For Width 600: (600-82-160-160)/3 =
                // 66, so button_pokaz goes to 107 and buttonNawiguj to 41+132+160 = 333.
                odstep2 = ((this.Width -2*odstep - buttonNawiguj.Width -button_pokaz.Width)/3);
                button_pokaz.Location = new Point(odstep + odstep2, button_pokaz.Location.Y);
                buttonNawiguj.Location = new Point(odstep + 2*odstep2 + button_pokaz.Width, buttonNawiguj.Location.Y);
            }
            else 
            {
                // A single centred button, e.g. (600-160)/2 = 220.
                button_pokaz.Location = new Point((this.Width - button_pokaz.Width) / 2, button_pokaz.Location.Y);
            }
        }

        private void Miejsca_opis_Resize(object sender, EventArgs e)
        {
            // Pod Mono skalowanie czcionki zmienia rozmiar okna już w InitializeComponent, zanim
            // miejsce zostanie wybrane; położenie ustawia wtedy Miejsca_opis_Shown.
            if (miejsce_wybrane != null)
                ustaw_pozycje();
        }

        private void button_StrzalkaLewa_Click(object sender, EventArgs e)
        {
            zaladuj_nastepny_lewa();
        }

        private void button_StrzalkaPrawa_Click(object sender, EventArgs e)
        {
            zaladuj_nastepny_prawa();
        }

        private void button_pokaz_Click(object sender, EventArgs e)
        {
            // The flag tells the caller, after the form closes, to show the selection on the map.
            miejsca.zamknij_i_pokaz = true;
            // For typ values other than 0 and 1 the flag is set but the form stays open.
            if (miejsca.wybrane_miejsce.typ == 0)
            {
                this.Close();
            }
            else if (miejsca.wybrane_miejsce.typ == 1)
            {
                // A trip is marked and its route loaded into the parent before closing.
                miejsca.wybrane_miejsce.zaznaczenie = true;
                miejsca.wybrane_miejsce.zaladujTrase(miejsca.parent);
                this.Close();
            }
        }

        private void buttonNawiguj_Click(object sender, EventArgs e)
        {
            //nie ma trasy bez punktów
            if (miejsce_wybrane.l_szer.Count > 0)
            {
                // Yes turns the trip into the active route; No leaves everything unchanged and the
                // form stays open.
                DialogResult odpowiedz =  System.Windows.Forms.MessageBox.Show("Po zatwierdzeniu wycieczka stanie się trasą.\nBędzie możliwe korzystanie z opcji menu Trasy.", "Nawiguj po trasie", MessageBoxButtons.YesNo);
                if (odpowiedz == DialogResult.Yes)
                {
                    miejsca.wybrane_miejsce.zaznaczenie = false;
                    miejsca.zamknij_i_pokaz = true;
                    // The track is assigned only when zaladujTrase reports success, but the form
                    // closes either way.
                    if (miejsca.wybrane_miejsce.zaladujTrase(miejsca.parent))
                        przypisz_szlak_do_trasy();
                    this.Close();
                }
            }
        }


        /// <summary>
        /// metoda przypisuje sciezke wybranego miejsca do trasy - zwykle wycieczki, może to być podtrasa
        /// </summary>
        public void przypisz_szlak_do_trasy()
        {
            // Replaces parent.trasa_o with a new sciezka that takes the selected entry's route
            // points.
            miejsca.parent.trasa_o = new sciezka("", "");
            miejsca.parent.trasa_o.punkty = miejsca.wybrane_miejsce.trasa.punkty;
        }

        private void Miejsca_opis_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {

                // Skipped for short or empty katalog, e.g. when no entry was loaded. Any IO error
                // is swallowed so that closing cannot fail.
                if (katalog.Length > 5)
                {
                    // Deletes every .html file in katalog + "info", not only the file written by
                    // this form.
                    katalog += "info";
                    string[] tab= System.IO.Directory.GetFiles(katalog,"*.html");
                    foreach (string s in tab)
                    {
                        System.IO.File.Delete(s);
                    }
                }
            }
            catch { }
          }
    
    }
}
