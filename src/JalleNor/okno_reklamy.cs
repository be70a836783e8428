/*
 * A fixed dialog telling the user that a map is not activated, showing the map name and its
 * number, with an extra prompt to order an activation code when reklamuj is true. The caller shows
 * it and reads czy_rejestrowac after it closes; each button sets that field and then closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalleNor
{
    /// <summary>
    /// Informacja, że mapa nie jest aktywowana: rejestracja (czy_rejestrowac = 1) albo dalsza praca (0).
    /// </summary>
    public class okno_reklamy : Form
    {
        /// <summary>
        /// Stays 0 when the dialog is closed from its title bar, so only the register button yields
        /// 1.
        /// </summary>
        public int czy_rejestrowac = 0;
        private Label label_info;
        private Button button_rejestruj;
        private Button button_dalej;

        public okno_reklamy(string nazwa_mapy, string hash, bool reklamuj)
        {
            InitializeComponent();
            string tekst = "Mapa " + nazwa_mapy + " nie jest aktywowana.\n\nNumer mapy: " + hash;
            if (reklamuj)
                tekst += "\n\nZamów kod aktywacyjny, a mapa będzie działać bez tego przypomnienia.";
            label_info.Text = tekst;
        }

        private void button_rejestruj_Click(object sender, EventArgs e)
        {
            czy_rejestrowac = 1;
            Close();
        }

        private void button_dalej_Click(object sender, EventArgs e)
        {
            czy_rejestrowac = 0;
            Close();
        }

        private void InitializeComponent()
        {
            label_info = new Label();
            button_rejestruj = new Button();
            button_dalej = new Button();
            SuspendLayout();
            label_info.SetBounds(12, 12, 400, 120);
            button_rejestruj.Name = "button_rejestruj";
            button_rejestruj.SetBounds(12, 140, 140, 26);
            button_rejestruj.Text = "Zarejestruj mapę";
            button_rejestruj.Click += new EventHandler(button_rejestruj_Click);
            button_dalej.Name = "button_dalej";
            button_dalej.SetBounds(272, 140, 140, 26);
            button_dalej.Text = "Kontynuuj";
            button_dalej.Click += new EventHandler(button_dalej_Click);
            ClientSize = new Size(424, 178);
            Controls.AddRange(new Control[] { label_info, button_rejestruj, button_dalej });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mapa nieaktywowana";
            ResumeLayout(false);
        }
    }
}
