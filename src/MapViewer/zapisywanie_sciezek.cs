/*
 * Collects a file name, a KML or GPX choice, and a name and description for saving the track,
 * route or waypoints chosen by parent.opcja_sciezka. The constructor pre-fills the name and
 * description from the matching sciezka. zapisz_Click builds the full path, stores the choices in
 * public fields and writes the name and description back onto that object. Callers check wynik,
 * which stays -1 unless saving went ahead, and then read FileName and kml.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Okno zapisu śladu (opcja_sciezka 0), trasy (1) lub punktów (2): nazwa pliku, KML albo GPX,
    /// nazwa i opis. Plik trafia do folderu paths, road albo waypoints obok programu.
    /// </summary>
    public class zapisywanie_sciezek : Form
    {
        public okno_glowne parent;
        public int wynik = -1;
        public int kml = 1;
        public string FileName = "";
        public string nazwa = "";
        public string opis = "";
        private TextBox textBox_plik;
        private TextBox textBox_nazwa;
        private TextBox textBox_opis;
        private RadioButton radioButton_kml;
        private RadioButton radioButton_gpx;

        public zapisywanie_sciezek(okno_glowne parent)
        {
            this.parent = parent;
            InitializeComponent();
            sciezka s = zapisywana_sciezka();
            if (s != null)
            {
                textBox_nazwa.Text = s.nazwa_sciezki;
                textBox_opis.Text = s.opis_sciezki;
            }
        }

        /// <summary>
        /// Ślad albo trasa, której nazwę i opis edytuje okno; przy punktach nie ma takiej.
        /// </summary>
        private sciezka zapisywana_sciezka()
        {
            return parent.opcja_sciezka == 0 ? parent.sciezka_o : parent.opcja_sciezka == 1 ? parent.trasa_o : null;
        }

        /// <summary>
        /// Zapis: pusta nazwa pliku jest odrzucana.
        /// </summary>
        public void zapisz_Click(object sender, EventArgs e)
        {
            string plik = textBox_plik.Text.Trim();
            // The input is trimmed before the check, so a name made only of spaces is also
            // rejected and the window stays open.
            if (plik == "")
            {
                MessageBox.Show("Proszę podać nazwę pliku.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string[] foldery = { "paths", "road", "waypoints" };
            kml = radioButton_kml.Checked ? 1 : 0;
            // opcja_sciezka is used as an index into foldery, so it must be 0, 1 or 2. For
            // example, program folder C:\app, opcja_sciezka 1 and file "x" with GPX chosen give
            // C:\app\road\x.gpx.
            FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + foldery[parent.opcja_sciezka] + "\\" + plik + (kml == 1 ? ".kml" : ".gpx");
            nazwa = textBox_nazwa.Text;
            opis = textBox_opis.Text;
            sciezka s = zapisywana_sciezka();
            if (s != null)
            {
                s.nazwa_sciezki = nazwa;
                s.opis_sciezki = opis;
            }
            wynik = 1;
            Close();
        }

        private void InitializeComponent()
        {
            Label label_plik = new Label();
            Label label_nazwa = new Label();
            Label label_opis = new Label();
            GroupBox groupBox_typ = new GroupBox();
            Button button_zapisz = new Button();
            Button button_anuluj = new Button();
            textBox_plik = new TextBox();
            textBox_nazwa = new TextBox();
            textBox_opis = new TextBox();
            radioButton_kml = new RadioButton();
            radioButton_gpx = new RadioButton();
            SuspendLayout();
            label_plik.SetBounds(12, 12, 120, 20);
            label_plik.Text = "Nazwa pliku:";
            textBox_plik.Name = "textBox_plik";
            textBox_plik.SetBounds(132, 10, 220, 22);
            label_nazwa.SetBounds(12, 42, 120, 20);
            label_nazwa.Text = "Nazwa:";
            textBox_nazwa.Name = "textBox_nazwa";
            textBox_nazwa.SetBounds(132, 40, 220, 22);
            label_opis.SetBounds(12, 72, 120, 20);
            label_opis.Text = "Opis:";
            textBox_opis.Name = "textBox_opis";
            textBox_opis.SetBounds(132, 70, 220, 22);
            groupBox_typ.SetBounds(12, 100, 340, 48);
            groupBox_typ.Text = "Typ pliku";
            radioButton_kml.Name = "radioButton_kml";
            radioButton_kml.SetBounds(10, 18, 80, 22);
            radioButton_kml.Text = "KML";
            radioButton_kml.Checked = true;
            radioButton_gpx.Name = "radioButton_gpx";
            radioButton_gpx.SetBounds(110, 18, 80, 22);
            radioButton_gpx.Text = "GPX";
            groupBox_typ.Controls.Add(radioButton_kml);
            groupBox_typ.Controls.Add(radioButton_gpx);
            button_zapisz.Name = "button_zapisz";
            button_zapisz.SetBounds(12, 158, 100, 26);
            button_zapisz.Text = "Zapisz";
            button_zapisz.Click += new EventHandler(zapisz_Click);
            button_anuluj.SetBounds(252, 158, 100, 26);
            button_anuluj.Text = "Anuluj";
            button_anuluj.Click += delegate { Close(); };
            ClientSize = new Size(364, 196);
            Controls.AddRange(new Control[] { label_plik, textBox_plik, label_nazwa, textBox_nazwa, label_opis, textBox_opis, groupBox_typ, button_zapisz, button_anuluj });
            AcceptButton = button_zapisz;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zapisz plik śladu";
            ResumeLayout(false);
        }
    }
}
