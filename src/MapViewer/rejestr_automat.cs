/*
 * Shows a fixed dialog that asks for a map's activation code. The caller sets nazwa_mapy and
 * hash_mapy before showing it. Each time the form becomes visible, the fields are refreshed and
 * klucz is reset to "brak". After the dialog closes, klucz holds the typed text only if OK was
 * pressed; closing it any other way leaves "brak".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapViewer.rejestracja
{
    /// <summary>
    /// Okno wpisania kodu aktywacyjnego mapy. OK zostawia wpisany kod w klucz, Anuluj daje "brak".
    /// </summary>
    public class rejestr_automat : Form
    {
        public string nazwa_mapy = "";
        public string hash_mapy = "";
        public string plik_mapy = "";
        public string klucz = "brak";

        private Label label_mapa;
        private TextBox textBox_hash;
        private TextBox textBox_kod;
        private Button button_ok;
        private Button button_anuluj;

        public rejestr_automat()
        {
            InitializeComponent();
        }

        private void rejestr_automat_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                label_mapa.Text = "Mapa: " + nazwa_mapy;
                textBox_hash.Text = hash_mapy;
                textBox_kod.Text = "";
                klucz = "brak";
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The text is taken as typed, with no trimming or checks, so an empty box gives an
            // empty string rather than "brak".
            klucz = textBox_kod.Text;
            Close();
        }

        private void button_anuluj_Click(object sender, EventArgs e)
        {
            klucz = "brak";
            Close();
        }

        private void InitializeComponent()
        {
            Label label_hash = new Label();
            Label label_kod = new Label();
            label_mapa = new Label();
            textBox_hash = new TextBox();
            textBox_kod = new TextBox();
            button_ok = new Button();
            button_anuluj = new Button();
            SuspendLayout();
            label_mapa.SetBounds(12, 12, 400, 20);
            label_hash.SetBounds(12, 40, 400, 20);
            label_hash.Text = "Numer mapy (podaj go przy zamawianiu kodu):";
            textBox_hash.SetBounds(12, 62, 400, 22);
            textBox_hash.ReadOnly = true;
            label_kod.SetBounds(12, 94, 400, 20);
            label_kod.Text = "Kod aktywacyjny:";
            textBox_kod.Name = "textBox_kod";
            textBox_kod.SetBounds(12, 116, 400, 22);
            button_ok.Name = "button_ok";
            button_ok.SetBounds(12, 150, 100, 26);
            button_ok.Text = "OK";
            button_ok.Click += new EventHandler(button_ok_Click);
            button_anuluj.Name = "button_anuluj";
            button_anuluj.SetBounds(312, 150, 100, 26);
            button_anuluj.Text = "Anuluj";
            button_anuluj.Click += new EventHandler(button_anuluj_Click);
            ClientSize = new Size(424, 188);
            Controls.AddRange(new Control[] { label_mapa, label_hash, textBox_hash, label_kod, textBox_kod, button_ok, button_anuluj });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Aktywacja mapy";
            VisibleChanged += new EventHandler(rejestr_automat_VisibleChanged);
            ResumeLayout(false);
        }
    }
}
