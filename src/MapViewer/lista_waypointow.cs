/*
 * A dialog listing the names of the first liczba_waypointow entries of the main window's waypointy
 * array. The list is filled in array order, so list index i is array index i. Edit opens
 * edytuj_waypoint on that entry and rebuilds the list afterwards. Show makes the entry the
 * selected waypoint, centres the map on it and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Lista punktów użytkownika: edycja wybranego punktu i pokazanie go na mapie.
    /// </summary>
    public class lista_waypointow : Form
    {
        public okno_glowne parent;
        private ListBox listBox_punkty;

        public lista_waypointow(okno_glowne parent)
        {
            this.parent = parent;
            InitializeComponent();
            wypelnij_liste();
        }

        private void wypelnij_liste()
        {
            listBox_punkty.Items.Clear();
            for (int i = 0; i < parent.liczba_waypointow; i++)
                listBox_punkty.Items.Add(parent.waypointy[i].nazwa);
        }

        public void edytuj_Click(object sender, EventArgs e)
        {
            int i = listBox_punkty.SelectedIndex;
            if (i == -1)
            {
                MessageBox.Show("Proszę wybrać punkt z listy.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            edytuj_waypoint okno = new edytuj_waypoint(parent.waypointy[i], parent);
            okno.ShowDialog(this);
            okno.Dispose();
            // Rebuilt so that a changed name appears; reselecting index i keeps the user's place,
            // and odswiez_mape redraws the map with the edited point.
            wypelnij_liste();
            listBox_punkty.SelectedIndex = i;
            parent.odswiez_mape();
        }

        public void pokaz_Click(object sender, EventArgs e)
        {
            int i = listBox_punkty.SelectedIndex;
            if (i == -1)
            {
                MessageBox.Show("Proszę wybrać punkt z listy.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // rysuj_idz_do in the main window reads wybrany_waypoint to draw its pointer arrow and
            // the distance.
            parent.wybrany_waypoint = parent.waypointy[i];
            parent.centruj_mape(parent.wybrany_waypoint.szerokosc, parent.wybrany_waypoint.dlugosc);
            Close();
        }

        private void InitializeComponent()
        {
            listBox_punkty = new ListBox();
            Button button_edytuj = new Button();
            Button button_pokaz = new Button();
            Button button_zamknij = new Button();
            SuspendLayout();
            listBox_punkty.Name = "listBox_punkty";
            listBox_punkty.Font = new Font("Tahoma", 11F);
            listBox_punkty.SetBounds(12, 12, 300, 220);
            button_edytuj.SetBounds(12, 240, 90, 26);
            button_edytuj.Text = "Edytuj";
            button_edytuj.Click += new EventHandler(edytuj_Click);
            button_pokaz.SetBounds(117, 240, 90, 26);
            button_pokaz.Text = "Pokaż";
            button_pokaz.Click += new EventHandler(pokaz_Click);
            button_zamknij.SetBounds(222, 240, 90, 26);
            button_zamknij.Text = "Zamknij";
            button_zamknij.Click += delegate { Close(); };
            ClientSize = new Size(324, 278);
            Controls.AddRange(new Control[] { listBox_punkty, button_edytuj, button_pokaz, button_zamknij });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Punkty użytkownika";
            ResumeLayout(false);
        }
    }
}
