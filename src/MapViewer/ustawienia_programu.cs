/*
 * Edits display settings that are kept as public fields of the main window. The constructor copies
 * the window's current values into the controls, and only ok_Click writes them back, so cancelling
 * or closing the dialog leaves the window unchanged. Each combo choice is stored as the item's
 * position in its list, so reordering the items changes what the stored numbers mean.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Ustawienia programu: format współrzędnych, kolory wskaźnika, śladu i trasy, okręgi skali.
    /// </summary>
    public class ustawienia_programu : Form
    {
        public okno_glowne parent;
        private ComboBox comboBox_stopnie;
        private ComboBox comboBox_wskaznik;
        private ComboBox comboBox_sciezka;
        private ComboBox comboBox_trasa;
        private CheckBox checkBox_skala;
        private NumericUpDown numericUpDown_skala;

        public ustawienia_programu(okno_glowne parent)
        {
            this.parent = parent;
            InitializeComponent();
            // This runs after InitializeComponent because the combos are created there; an index
            // outside a combo's item count throws ArgumentOutOfRangeException.
            comboBox_stopnie.SelectedIndex = parent.rodzaj_stopni;
            comboBox_wskaznik.SelectedIndex = parent.kolor_wskaznika;
            comboBox_sciezka.SelectedIndex = parent.kolor_sciezki;
            comboBox_trasa.SelectedIndex = parent.kolor_trasy;
            checkBox_skala.Checked = parent.wyswietlaj_skale == 1;
            // The value is clamped to 10–500 because NumericUpDown throws when Value is set
            // outside Minimum..Maximum. For example, a stored 5 is shown as 10 and saved back as
            // 10 on OK.
            numericUpDown_skala.Value = Math.Max(numericUpDown_skala.Minimum, Math.Min(numericUpDown_skala.Maximum, parent.dlugosc_skali));
        }

        public void ok_Click(object sender, EventArgs e)
        {
            parent.rodzaj_stopni = comboBox_stopnie.SelectedIndex;
            parent.kolor_wskaznika = comboBox_wskaznik.SelectedIndex;
            parent.kolor_sciezki = comboBox_sciezka.SelectedIndex;
            parent.kolor_trasy = comboBox_trasa.SelectedIndex;
            parent.wyswietlaj_skale = checkBox_skala.Checked ? 1 : 0;
            parent.dlugosc_skali = (int)numericUpDown_skala.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private ComboBox dodaj_wybor(string opis, int y, string[] pozycje)
        {
            Label label = new Label();
            label.SetBounds(12, y + 3, 150, 20);
            label.Text = opis;
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SetBounds(170, y, 180, 22);
            combo.Items.AddRange(pozycje);
            Controls.Add(label);
            Controls.Add(combo);
            return combo;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            comboBox_stopnie = dodaj_wybor("Format współrzędnych:", 12, new string[] { "stopnie", "stopnie i minuty", "stopnie, minuty, sekundy" });
            comboBox_wskaznik = dodaj_wybor("Kolor wskaźnika:", 42, new string[] { "czerwony", "żółty", "niebieski" });
            comboBox_sciezka = dodaj_wybor("Kolor śladu:", 72, new string[] { "niebieski", "zielony", "czerwony" });
            comboBox_trasa = dodaj_wybor("Kolor trasy:", 102, new string[] { "niebiesko-czerwony", "niebiesko-żółty", "czerwony" });
            checkBox_skala = new CheckBox();
            checkBox_skala.SetBounds(12, 134, 200, 22);
            checkBox_skala.Text = "Okręgi skali, promień (px):";
            numericUpDown_skala = new NumericUpDown();
            numericUpDown_skala.SetBounds(230, 134, 120, 22);
            numericUpDown_skala.Minimum = 10;
            numericUpDown_skala.Maximum = 500;
            Button button_ok = new Button();
            button_ok.SetBounds(12, 170, 100, 26);
            button_ok.Text = "OK";
            button_ok.Click += new EventHandler(ok_Click);
            Button button_anuluj = new Button();
            button_anuluj.SetBounds(250, 170, 100, 26);
            button_anuluj.Text = "Anuluj";
            button_anuluj.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { checkBox_skala, numericUpDown_skala, button_ok, button_anuluj });
            CancelButton = button_anuluj;
            ClientSize = new Size(362, 208);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ustawienia";
            ResumeLayout(false);
        }
    }
}
