/*
 * A dialog for route statistics that drives c_komputer over the parent's trasa_o. On Load,
 * okno_komputer_pokaz runs licz_dlugosc, chooses between the GPS average speed and the set speed,
 * and fills the distance and time labels. Changing the speed mode or the set speed only reruns
 * licz_pisz_czasy, which reuses the distances already computed. Toggling the reverse box replaces
 * the path with a rebuilt copy and repeats the full refresh. Both refresh methods swallow any
 * exception.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MapViewer
{
    public class okno_komputer : Form
    {
        #region zmienne
        public okno_glowne parent;
        /// <summary>
        /// Created only by the constructor that takes a parent; the parameterless constructor
        /// leaves it null.
        /// </summary>
        public c_komputer komputer;
        /// <summary>
        /// Self-reference, set in the parent constructor and again in ustaw_okno.
        /// </summary>
        public okno_komputer okno;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_predkosc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_dlugosc_trasy;
        private System.Windows.Forms.Label label_pozostala_odleglosc;
        private System.Windows.Forms.Label label_czas_trasy;
        private System.Windows.Forms.Label label_pozostaly_czas;
        private System.Windows.Forms.NumericUpDown numericUpDown_predkosc;
        private System.Windows.Forms.Panel panel_tlo;
        private System.Windows.Forms.Button button_zamknij;
        private System.Windows.Forms.CheckBox checkBox_odwroc_trase;
        private System.Windows.Forms.Label label_b1;
        private System.Windows.Forms.Label label_b2;
        private System.Windows.Forms.Label label_b3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton radioButton_zadan;
        private System.Windows.Forms.RadioButton radioButton_predkosc_srednia;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_predkosc_srednia;

        #region okno_komputer_pokaz
        /// <summary>
        /// licz_dlugosc must run before the labels are read, because the time methods use the
        /// fields it fills. Distances are shown in km with three decimals.
        /// </summary>
        private void okno_komputer_pokaz()
        {
            try
            {
                komputer.licz_dlugosc();
                double temp = komputer.cala_odleglosc;
                // The GPS state decides the mode on every refresh, overriding the designer
                // default. A change in Checked also raises
                // radioButton_predkosc_srednia_CheckedChanged, which rewrites the times.
                if (parent.gps_wlaczony)
                {
                    // przy wlączonym GPS staram się policzyć prędkość średnią
                    radioButton_predkosc_srednia.Checked = true;
                    radioButton_zadan.Checked = false;
                    label_predkosc.Text = "Prędkość średnia";
                    // Before any speed samples exist, the average shows 0.0 and the total time
                    // falls back to 0.
                    if (parent.kat_predkosc_srednie.liczba_sumy_predkosci > 0)
                    {
                        label_predkosc_srednia.Text = parent.kat_predkosc_srednie.srednia_predkosc().ToString("0.0");
                    }
                    else
                    {
                        label_predkosc_srednia.Text = "0.0";
                    }
                    label_predkosc_srednia.Visible = true;
                    numericUpDown_predkosc.Visible = false;
                }
                else
                {
                    radioButton_predkosc_srednia.Checked = false;
                    radioButton_zadan.Checked = true;
                    label_predkosc.Text = "Prędkość zadana";
                    label_predkosc_srednia.Visible = false;
                    numericUpDown_predkosc.Visible = true;
                }
                temp = temp / 1000;
                label_dlugosc_trasy.Text = temp.ToString("0.000");
                temp = komputer.pozostala_odleglosc;
                temp = temp / 1000;
                label_pozostala_odleglosc.Text = temp.ToString("0.000");
                double temp_czas;
                if (radioButton_predkosc_srednia.Checked)
                {
                    // prędkość jeżeli jest GPS
                    if (parent.kat_predkosc_srednie.liczba_sumy_predkosci > 0)
                    {
                        temp_czas = komputer.licz_czas_calosci(parent.kat_predkosc_srednie.srednia_predkosc());
                    }
                    else
                    {
                        temp_czas = 0;
                    }
                }
                else
                {
                    // prędkość gdy nie jest GPS
                    temp_czas = komputer.licz_czas_calosci((double)numericUpDown_predkosc.Value);
                }
                // Times are in hours. Anything above 3600 h shows "pow.zak." instead of h:mm.
                int czas_h = (int)Math.Floor(temp_czas);
                int czas_min;
                
                if (czas_h > 3600)
                {
                    label_czas_trasy.Text = "pow.zak.";
                }
                else
                {
                    // The fractional hour becomes truncated minutes: 2.75 h gives "2:45", and 0.5
                    // h gives "0:30".
                    czas_min = (int)(((temp_czas) - Math.Floor(temp_czas)) * 60);
                    label_czas_trasy.Text = czas_h.ToString() + ":" + (czas_min.ToString("00"));
                }
                
                if (radioButton_predkosc_srednia.Checked)
                {
                    // prędkość jeżeli jest GPS
                    temp_czas = komputer.licz_czas_pozostaly(parent.kat_predkosc_srednie.srednia_predkosc());
                }
                else
                {
                    // prędkość gdy nie jest GPS
                    temp_czas = komputer.licz_czas_pozostaly((double)numericUpDown_predkosc.Value);
                }
                czas_h = (int)Math.Floor(temp_czas);
                if (czas_h > 3600)
                {
                    label_pozostaly_czas.Text = "pow.zak.";
                }
                else
                {
                    czas_min = (int)(((temp_czas) - Math.Floor(temp_czas)) * 60);
                    label_pozostaly_czas.Text = czas_h.ToString() + ":" + (czas_min).ToString("00");
                }
            }
            catch { }
        }
        #endregion

        #region numericUpDown_predkosc_ValueChanged
        private void numericUpDown_predkosc_ValueChanged(object sender, EventArgs e)
        {
            licz_pisz_czasy();
        }
        #endregion

        #region menuItem_zamknij_Click
        private void menuItem_zamknij_Click(object sender, EventArgs e)
        {
          Close();
        }
        #endregion

        #region okno_komputer_Load
        private void okno_komputer_Load(object sender, EventArgs e)
        {
          okno_komputer_pokaz();
        }
        #endregion

        #region okno_komputer
        public okno_komputer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the calculator on the parent's current trasa_o, which may be null; the calculator
        /// then skips its calculations.
        /// </summary>
        public okno_komputer(okno_glowne parent)
        {
            InitializeComponent();
            this.parent = parent;
            okno = this;
            komputer = new c_komputer(parent, parent.trasa_o);
        }
        #endregion

        #region numericUpDown_predkosc_ValueChanged_1
        private void numericUpDown_predkosc_ValueChanged_1(object sender, EventArgs e)
        {
            licz_pisz_czasy();
        }
        #endregion
        #region licz_pisz_czasy
        /// <summary>
        /// Recomputes only the two times from the existing distances and the chosen speed. It shows
        /// the longer "powyżej zakresu" text when the hours exceed 3600.
        /// </summary>
        public void licz_pisz_czasy()
        {
            double temp;
            try
            {
                if (radioButton_predkosc_srednia.Checked)
                {
                    // prędkość jeżeli jest GPS
                    temp = komputer.licz_czas_calosci(parent.kat_predkosc_srednie.srednia_predkosc());
                }
                else
                {
                    // prędkość gdy nie jest GPS
                    temp = komputer.licz_czas_calosci((double)numericUpDown_predkosc.Value);
                }
                int czas_h = (int)Math.Floor(temp);
                int czas_min;
                if (czas_h > 3600)
                {
                    label_czas_trasy.Text = "powyżej zakresu";
                }
                else
                {
                    czas_min = (int)(((temp) - Math.Floor(temp)) * 60);
                    label_czas_trasy.Text = czas_h.ToString() + ":" + (czas_min.ToString("00"));
                }

                if (radioButton_predkosc_srednia.Checked)
                {
                    // prędkość jeżeli jest GPS
                    temp = komputer.licz_czas_pozostaly(parent.kat_predkosc_srednie.srednia_predkosc());
                }
                else
                {
                    // prędkość gdy nie jest GPS
                    temp = komputer.licz_czas_pozostaly((double)numericUpDown_predkosc.Value);
                }
                czas_h = (int)Math.Floor(temp); 
                if (czas_h > 3600)
                {
                    label_pozostaly_czas.Text = "powyżej zakresu";
                }
                else
                {
                    czas_min = (int)(((temp) - Math.Floor(temp)) * 60);
                    label_pozostaly_czas.Text = czas_h.ToString() + ":" + (czas_min).ToString("00");
                }
            }
            catch { }
        }
        #endregion

        #region button_zamknij_Click
        private void button_zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region ustaw_okno
        public void ustaw_okno()
        {
            // Centres the panel in the parent with 3 px kept at the top; with integer division a
            // 240x320 parent and the 237x257 panel give (1, 33).
            panel_tlo.Location = new System.Drawing.Point((parent.Width - panel_tlo.Width) / 2, 3 + (parent.Height - panel_tlo.Height - 3) / 2);
            panel_tlo.BackColor = Color.FromArgb(255, 255, 255);
            okno = this;
            this.BackColor = Color.FromArgb(255, 255, 255);
            numericUpDown_predkosc.BackColor = Color.FromArgb(255, 255, 255);
        }
        #endregion

        /// <summary>
        /// Does nothing without a path. Otherwise it rebuilds it and reruns the full refresh.
        /// </summary>
        private void checkBox_odwroc_trase_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (komputer.sciezka_o != null)
                {
                    if (checkBox_odwroc_trase.Checked == true)
                    {
                        komputer.odwroc = 0;
                    }
                    else
                    {
                        komputer.odwroc = 0;
                    }
                    // The new sciezka keeps the name and description and receives the same point
                    // objects through Push, one by one in enumeration order.
                    sciezka p = new sciezka(komputer.sciezka_o.nazwa_sciezki, komputer.sciezka_o.opis_sciezki);
                    foreach (punkt_sciezki t in komputer.sciezka_o.punkty)
                    {
                        p.punkty.Push(t);
                    }
                    // From here on the calculator no longer refers to parent.trasa_o, and later
                    // rebuilds start from this copy.
                    komputer.sciezka_o = p;
                    okno_komputer_pokaz();
                }
            }
            catch { }
        }

        /// <summary>
        /// Also fires when radioButton_zadan is picked, because that unchecks this button, and
        /// radioButton_zadan has no handler of its own.
        /// </summary>
        private void radioButton_predkosc_srednia_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_predkosc_srednia.Checked)
            {
                // przy wlączonym GPS staram się wyliczyć prędkość średnią
                numericUpDown_predkosc.Enabled = false;
                label_predkosc.Text = "Prędkość średnia";
                // Reads the average with no check on liczba_sumy_predkosci, unlike
                // okno_komputer_pokaz.
                label_predkosc_srednia.Text = parent.kat_predkosc_srednie.srednia_predkosc().ToString("0.0");
                label_predkosc_srednia.Visible = true;
                numericUpDown_predkosc.Visible = false;
            }
            else
            {
                // In set-speed mode the box holds 1 to 300 km/h (designer limits, starting at 4),
                // so licz_czas_calosci and licz_czas_pozostaly never get zero from it.
                numericUpDown_predkosc.Enabled = true;
                label_predkosc.Text = "Prędkość zadana";
                label_predkosc_srednia.Visible = false;
                numericUpDown_predkosc.Visible = true;
            }
            licz_pisz_czasy();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out every control on panel_tlo and wires Load, the speed box's ValueChanged to the
        /// _1 handler, the average button's CheckedChanged and the reverse box's CheckStateChanged.
        /// The speed box starts disabled with the average mode checked. With ControlBox off,
        /// button_zamknij closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_predkosc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_dlugosc_trasy = new System.Windows.Forms.Label();
            this.label_pozostala_odleglosc = new System.Windows.Forms.Label();
            this.label_czas_trasy = new System.Windows.Forms.Label();
            this.label_pozostaly_czas = new System.Windows.Forms.Label();
            this.numericUpDown_predkosc = new System.Windows.Forms.NumericUpDown();
            this.panel_tlo = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label_b1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_predkosc_srednia = new System.Windows.Forms.Label();
            this.radioButton_predkosc_srednia = new System.Windows.Forms.RadioButton();
            this.radioButton_zadan = new System.Windows.Forms.RadioButton();
            this.label_b2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label_b3 = new System.Windows.Forms.Label();
            this.checkBox_odwroc_trase = new System.Windows.Forms.CheckBox();
            this.button_zamknij = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_predkosc)).BeginInit();
            this.panel_tlo.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(118, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 19);
            this.label5.TabIndex = 56;
            this.label5.Text = "Pozostała odległość";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(114, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 19);
            this.label4.TabIndex = 54;
            this.label4.Text = "Pozostały czas trasy";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 19);
            this.label3.TabIndex = 52;
            this.label3.Text = "Czas całej trasy";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_predkosc
            // 
            this.label_predkosc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label_predkosc.Location = new System.Drawing.Point(122, 129);
            this.label_predkosc.Name = "label_predkosc";
            this.label_predkosc.Size = new System.Drawing.Size(105, 19);
            this.label_predkosc.TabIndex = 51;
            this.label_predkosc.Text = "Zadana prędkość";
            this.label_predkosc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 50;
            this.label1.Text = "Długość trasy";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_dlugosc_trasy
            // 
            this.label_dlugosc_trasy.Font = new System.Drawing.Font("Tahoma", 16F);
            this.label_dlugosc_trasy.Location = new System.Drawing.Point(3, 23);
            this.label_dlugosc_trasy.Name = "label_dlugosc_trasy";
            this.label_dlugosc_trasy.Size = new System.Drawing.Size(90, 33);
            this.label_dlugosc_trasy.TabIndex = 58;
            this.label_dlugosc_trasy.Text = "0";
            this.label_dlugosc_trasy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_pozostala_odleglosc
            // 
            this.label_pozostala_odleglosc.Font = new System.Drawing.Font("Tahoma", 16F);
            this.label_pozostala_odleglosc.Location = new System.Drawing.Point(122, 23);
            this.label_pozostala_odleglosc.Name = "label_pozostala_odleglosc";
            this.label_pozostala_odleglosc.Size = new System.Drawing.Size(80, 33);
            this.label_pozostala_odleglosc.TabIndex = 57;
            this.label_pozostala_odleglosc.Text = "0";
            this.label_pozostala_odleglosc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_czas_trasy
            // 
            this.label_czas_trasy.Font = new System.Drawing.Font("Tahoma", 16F);
            this.label_czas_trasy.Location = new System.Drawing.Point(3, 85);
            this.label_czas_trasy.Name = "label_czas_trasy";
            this.label_czas_trasy.Size = new System.Drawing.Size(79, 39);
            this.label_czas_trasy.TabIndex = 55;
            this.label_czas_trasy.Text = "0";
            this.label_czas_trasy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_pozostaly_czas
            // 
            this.label_pozostaly_czas.Font = new System.Drawing.Font("Tahoma", 16F);
            this.label_pozostaly_czas.Location = new System.Drawing.Point(122, 85);
            this.label_pozostaly_czas.Name = "label_pozostaly_czas";
            this.label_pozostaly_czas.Size = new System.Drawing.Size(80, 39);
            this.label_pozostaly_czas.TabIndex = 53;
            this.label_pozostaly_czas.Text = "0";
            this.label_pozostaly_czas.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numericUpDown_predkosc
            // 
            this.numericUpDown_predkosc.Enabled = false;
            this.numericUpDown_predkosc.Font = new System.Drawing.Font("Tahoma", 14F);
            this.numericUpDown_predkosc.Location = new System.Drawing.Point(139, 145);
            this.numericUpDown_predkosc.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_predkosc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_predkosc.Name = "numericUpDown_predkosc";
            this.numericUpDown_predkosc.Size = new System.Drawing.Size(49, 30);
            this.numericUpDown_predkosc.TabIndex = 14;
            this.numericUpDown_predkosc.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_predkosc.ValueChanged += new System.EventHandler(this.numericUpDown_predkosc_ValueChanged_1);
            // 
            // panel_tlo
            // 
            this.panel_tlo.BackColor = System.Drawing.SystemColors.Control;
            this.panel_tlo.Controls.Add(this.label9);
            this.panel_tlo.Controls.Add(this.label8);
            this.panel_tlo.Controls.Add(this.label_b1);
            this.panel_tlo.Controls.Add(this.label2);
            this.panel_tlo.Controls.Add(this.label_predkosc_srednia);
            this.panel_tlo.Controls.Add(this.radioButton_predkosc_srednia);
            this.panel_tlo.Controls.Add(this.radioButton_zadan);
            this.panel_tlo.Controls.Add(this.numericUpDown_predkosc);
            this.panel_tlo.Controls.Add(this.label_b2);
            this.panel_tlo.Controls.Add(this.label6);
            this.panel_tlo.Controls.Add(this.label7);
            this.panel_tlo.Controls.Add(this.label_b3);
            this.panel_tlo.Controls.Add(this.checkBox_odwroc_trase);
            this.panel_tlo.Controls.Add(this.button_zamknij);
            this.panel_tlo.Controls.Add(this.label1);
            this.panel_tlo.Controls.Add(this.label_predkosc);
            this.panel_tlo.Controls.Add(this.label3);
            this.panel_tlo.Controls.Add(this.label_pozostaly_czas);
            this.panel_tlo.Controls.Add(this.label4);
            this.panel_tlo.Controls.Add(this.label_czas_trasy);
            this.panel_tlo.Controls.Add(this.label5);
            this.panel_tlo.Controls.Add(this.label_pozostala_odleglosc);
            this.panel_tlo.Controls.Add(this.label_dlugosc_trasy);
            this.panel_tlo.Location = new System.Drawing.Point(12, 23);
            this.panel_tlo.Name = "panel_tlo";
            this.panel_tlo.Size = new System.Drawing.Size(237, 257);
            this.panel_tlo.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(193, 163);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 19);
            this.label9.TabIndex = 0;
            this.label9.Text = "km/h";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(190, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 19);
            this.label8.TabIndex = 1;
            this.label8.Text = "h:min";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_b1
            // 
            this.label_b1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label_b1.Location = new System.Drawing.Point(114, 0);
            this.label_b1.Name = "label_b1";
            this.label_b1.Size = new System.Drawing.Size(2, 176);
            this.label_b1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(71, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "h:min";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_predkosc_srednia
            // 
            this.label_predkosc_srednia.Font = new System.Drawing.Font("Tahoma", 16F);
            this.label_predkosc_srednia.Location = new System.Drawing.Point(118, 145);
            this.label_predkosc_srednia.Name = "label_predkosc_srednia";
            this.label_predkosc_srednia.Size = new System.Drawing.Size(80, 31);
            this.label_predkosc_srednia.TabIndex = 4;
            this.label_predkosc_srednia.Text = "0";
            this.label_predkosc_srednia.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // radioButton_predkosc_srednia
            // 
            this.radioButton_predkosc_srednia.Checked = true;
            this.radioButton_predkosc_srednia.Font = new System.Drawing.Font("Tahoma", 8F);
            this.radioButton_predkosc_srednia.Location = new System.Drawing.Point(3, 145);
            this.radioButton_predkosc_srednia.Name = "radioButton_predkosc_srednia";
            this.radioButton_predkosc_srednia.Size = new System.Drawing.Size(113, 19);
            this.radioButton_predkosc_srednia.TabIndex = 45;
            this.radioButton_predkosc_srednia.TabStop = true;
            this.radioButton_predkosc_srednia.Text = "prędkość średnia";
            this.radioButton_predkosc_srednia.CheckedChanged += new System.EventHandler(this.radioButton_predkosc_srednia_CheckedChanged);
            // 
            // radioButton_zadan
            // 
            this.radioButton_zadan.Font = new System.Drawing.Font("Tahoma", 8F);
            this.radioButton_zadan.Location = new System.Drawing.Point(3, 163);
            this.radioButton_zadan.Name = "radioButton_zadan";
            this.radioButton_zadan.Size = new System.Drawing.Size(113, 19);
            this.radioButton_zadan.TabIndex = 44;
            this.radioButton_zadan.Text = "prędkość zadana";
            // 
            // label_b2
            // 
            this.label_b2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label_b2.Location = new System.Drawing.Point(9, 56);
            this.label_b2.Name = "label_b2";
            this.label_b2.Size = new System.Drawing.Size(217, 2);
            this.label_b2.TabIndex = 46;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(197, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 19);
            this.label6.TabIndex = 47;
            this.label6.Text = "km";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(87, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 19);
            this.label7.TabIndex = 48;
            this.label7.Text = "km";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_b3
            // 
            this.label_b3.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label_b3.Location = new System.Drawing.Point(9, 124);
            this.label_b3.Name = "label_b3";
            this.label_b3.Size = new System.Drawing.Size(217, 2);
            this.label_b3.TabIndex = 49;
            // 
            // checkBox_odwroc_trase
            // 
            this.checkBox_odwroc_trase.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.checkBox_odwroc_trase.Location = new System.Drawing.Point(3, 128);
            this.checkBox_odwroc_trase.Name = "checkBox_odwroc_trase";
            this.checkBox_odwroc_trase.Size = new System.Drawing.Size(113, 20);
            this.checkBox_odwroc_trase.TabIndex = 34;
            this.checkBox_odwroc_trase.Text = "Odwróć trasę ";
            this.checkBox_odwroc_trase.CheckStateChanged += new System.EventHandler(this.checkBox_odwroc_trase_CheckStateChanged);
            // 
            // button_zamknij
            // 
            this.button_zamknij.Location = new System.Drawing.Point(74, 217);
            this.button_zamknij.Name = "button_zamknij";
            this.button_zamknij.Size = new System.Drawing.Size(72, 24);
            this.button_zamknij.TabIndex = 24;
            this.button_zamknij.Text = "Zamknij";
            this.button_zamknij.Click += new System.EventHandler(this.button_zamknij_Click);
            // 
            // okno_komputer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(269, 289);
            this.ControlBox = false;
            this.Controls.Add(this.panel_tlo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "okno_komputer";
            this.Text = "Komputer trasy";
            this.Load += new System.EventHandler(this.okno_komputer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_predkosc)).EndInit();
            this.panel_tlo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
