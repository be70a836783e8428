/*
 * Edits the GPS settings held on the main window: the source (mode 0 for the system location
 * manager, 1 for a COM port) and, for COM, the port name, baud rate and read period. On load each
 * combo is preselected from the main window's current values, and any value missing from the
 * preset list is appended. Zastosuj writes the selections back, converts the period from seconds
 * to milliseconds and resets the read timer's interval. The source choice is written to the main
 * window as soon as the radio buttons change. The dialog closes on apply, on cancel or when it
 * loses focus.
 */
using System;
using System.Windows.Forms;

namespace MapViewer
{
    public partial class ustawienia_gps : Form
    {
        /// <summary>
        /// Main window whose fields the dialog reads on load and writes on apply and on mode
        /// change.
        /// </summary>
        public okno_glowne parent = null;
        public ustawienia_gps()
        {
            InitializeComponent();
        }
        public ustawienia_gps(okno_glowne parent)
        {
            InitializeComponent();

            this.parent = parent;
            // Checking the COM button unchecks the location button, which is checked by default,
            // and so raises its CheckedChanged handler. In mode 0 nothing changes, so
            // UstawSposobObslugi is also called directly.
            if (parent.gps_sposob_obslugi == 0)
            {
                radioButton_Location.Checked = true;
            }
            else
            {
                radioButton_Com.Checked = true;
            }
            UstawSposobObslugi();
        }

        private RadioButton radioButton_Location;
        private RadioButton radioButton_Com;

        private void ustawienia_gps_Load(object sender, EventArgs e)
        {
            // Asks the GPS handler to refresh its port list before the names are copied into the
            // combo.
            parent.obsluga_gps.pobierz_nazwy_portow();

            string[] nazwy = parent.obsluga_gps.porty;
            for (int i = 0; i < nazwy.Length; i++)
                comboBox_porty.Items.Add(nazwy[i]);

            bool czy_jest_na_liscie = false;
            for (int i = 0; i < comboBox_porty.Items.Count; i++)
            {
                if (comboBox_porty.Items[i].ToString() == parent.nazwa_portu)
                {
                    czy_jest_na_liscie = true;
                    comboBox_porty.SelectedIndex = i;
                    break;
                }
            }
            // A saved port that isn't listed is still appended and selected, so applying without
            // changes keeps the stored name.
            if (!czy_jest_na_liscie)
            {
                comboBox_porty.Items.Add(parent.nazwa_portu);
                comboBox_porty.SelectedIndex = comboBox_porty.Items.Count - 1;
            }

            bool czy_znalazl_okres = false;
            for (int i = 0; i < comboBox_okres.Items.Count; i++)
            {
                // The period is stored in milliseconds but listed in seconds; 2000 ms becomes 2
                // and matches "2", while 3000 ms gives 3, which is appended as a new item.
                if ((Convert.ToInt32(comboBox_okres.Items[i].ToString())) == parent.okres_odczytu / 1000)
                {
                    czy_znalazl_okres = true;
                    comboBox_okres.SelectedIndex = i;
                    break;
                }
            }
            if (!czy_znalazl_okres)
            {
                comboBox_okres.Items.Add(parent.okres_odczytu / 1000);
                comboBox_okres.SelectedIndex = comboBox_okres.Items.Count - 1;
            }

            bool czy_znalazl_predkosc = false;
            for (int i = 0; i < comboBox_predkosc.Items.Count; i++)
            {
                if ((Convert.ToInt32(comboBox_predkosc.Items[i].ToString())) == parent.predkosc_odczytu)
                {
                    czy_znalazl_predkosc = true;
                    comboBox_predkosc.SelectedIndex = i;
                    break;
                }
            }
            if (!czy_znalazl_predkosc)
            {
                comboBox_predkosc.Items.Add(parent.predkosc_odczytu);
                comboBox_predkosc.SelectedIndex = comboBox_predkosc.Items.Count - 1;
            }

        }

        private void zastosuj_Click(object sender, EventArgs e)
        {
            try
            {
                // If nothing is selected or a value isn't a whole number, the exception skips the
                // remaining assignments and the dialog just closes; fields assigned before the
                // failure keep their new values.
                object o_nazwa = comboBox_porty.SelectedItem;
                parent.nazwa_portu = o_nazwa.ToString();

                int okres = Convert.ToInt32(comboBox_okres.SelectedItem.ToString());

                // Converted back to milliseconds, e.g. "5" gives 5000, which also becomes the
                // timer interval.
                parent.okres_odczytu = okres * 1000;

                int predkosc = Convert.ToInt32(comboBox_predkosc.SelectedItem.ToString());
                parent.predkosc_odczytu = predkosc;


                parent.timer_odczyt.Interval = parent.okres_odczytu;

                this.Close();
            }
            catch (Exception)
            {
                this.Close();
            }

        }

        /// <summary>
        /// Because the dialog closes when it loses focus, clicking another window discards combo
        /// changes that weren't applied.
        /// </summary>
        private void ustawienia_gps_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void wyszukaj_Click(object sender, EventArgs e)
        {
            statusBar.Text = "Trwa wyszukiwanie portów...";
            // Repaints now so the message shows while the search call runs; otherwise the form
            // would not repaint until this handler returns.
            statusBar.Update();

            parent.obsluga_gps.wyszukaj_port();

            // A result of 1 counts as success; the found speed and port are then selected, and
            // each is added to its list if absent.
            if (parent.obsluga_gps.wynik_wyszukiwania == 1)
            {
                statusBar.Text = "Konfiguracja automatyczna powiodła się.";

                bool czy_wystepuje_na_liscie = false;
                for (int i = 0; i < comboBox_predkosc.Items.Count; i++)
                {
                    if (Convert.ToInt32(comboBox_predkosc.Items[i].ToString()) == parent.obsluga_gps.wyszukana_predkosc)
                    {
                        czy_wystepuje_na_liscie = true;
                        comboBox_predkosc.SelectedIndex = i;
                        break;
                    }
                }
                if (!czy_wystepuje_na_liscie)
                {
                    comboBox_predkosc.Items.Add(parent.obsluga_gps.wyszukana_predkosc);
                    comboBox_predkosc.SelectedIndex = comboBox_predkosc.Items.Count - 1;
                }

                bool czy_wystepuje_na_liscie_1 = false;
                for (int i = 0; i < comboBox_porty.Items.Count; i++)
                {
                    if (comboBox_porty.Items[i].ToString() == parent.obsluga_gps.wyszukana_nazwa_portu)
                    {
                        czy_wystepuje_na_liscie_1 = true;
                        comboBox_porty.SelectedIndex = i;
                        break;
                    }
                }
                if (!czy_wystepuje_na_liscie_1)
                {
                    comboBox_porty.Items.Add(parent.obsluga_gps.wyszukana_nazwa_portu);
                    comboBox_porty.SelectedIndex = comboBox_porty.Items.Count - 1;
                }
            }
            else
            {
                statusBar.Text = "Konfiguracja automatyczna nie powiodła się.";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void radioButton_Location_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Location.Checked)
                parent.gps_sposob_obslugi = 0;
            else
                parent.gps_sposob_obslugi = 1;

            UstawSposobObslugi();
        }

        private void UstawSposobObslugi()
        {
            // The COM settings group is enabled only in COM mode.
            if (parent.gps_sposob_obslugi == 0)
            {
                groupBox_com.Enabled = false;
            }
            else
            {
                groupBox_com.Enabled = true;
            }

        }

    }
}
