/*
 * Dialog that edits the name, description and coordinates of a waypoint object it is given. On
 * Load it fills the text boxes, writing coordinates in the format chosen by the parent's
 * rodzaj_stopni: 0 is decimal degrees rounded to 6 places, 1 and 2 go through the calibration
 * helpers. Zastosuj parses the boxes back in the same format and, if they parse, writes the values
 * into the waypoint and closes; otherwise it shows a warning. Zamknij closes without writing
 * anything. Load reads both the waypoint and parent, so the parameterless constructor is only
 * usable by the designer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MapViewer
{
    public class edytuj_waypoint : System.Windows.Forms.Form
    {
        //----------------------------------------
        // dane
        //----------------------------------------
        public MapViewer.waypoint edytowany_waypoint;
        public MapViewer.okno_glowne parent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem_zamknij;
        private System.Windows.Forms.Button button_zastosuj;
        private System.Windows.Forms.TextBox textBox_dlugosc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_szerokosc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_opis;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_nazwa;
        private System.Windows.Forms.Label label1;

        //----------------------------------------
        // konstruktory
        //----------------------------------------
        public edytuj_waypoint()
        {
        
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public edytuj_waypoint(MapViewer.waypoint edytowany_waypoint, MapViewer.okno_glowne parent)
        {
            InitializeComponent();
            this.edytowany_waypoint = edytowany_waypoint;
            this.parent = parent;
        }

        private void menuItem_zamknij_Click(object sender, System.EventArgs e)
        {
            // Closes without touching the waypoint, so the edits in the boxes are dropped.
            this.Close();
        }

        private void button_zastosuj_Click(object sender, System.EventArgs e)
        {
            // An empty name is rejected before any coordinate is parsed.
            if(this.textBox_nazwa.Text != "")
            {
                double szer = 0;
                double dl = 0;

                int bl = 1;

                try
                {

                    // A rodzaj_stopni outside 0–2 parses nothing and leaves szer and dl at 0 with
                    // bl still 1.
                    if (parent.rodzaj_stopni == 0)
                    {
                        // Uses the current culture, matching the ToString used in Load.
                        szer = Convert.ToDouble(this.textBox_szerokosc.Text);
                        dl = Convert.ToDouble(this.textBox_dlugosc.Text);
                    }
                    else if (parent.rodzaj_stopni == 1)
                    {
                        szer = parent.dane_kalibracji.licz_s_m_na_s(this.textBox_szerokosc.Text);
                        dl = parent.dane_kalibracji.licz_s_m_na_s(this.textBox_dlugosc.Text);
                    }
                    else if (parent.rodzaj_stopni == 2)
                    {
                        szer = parent.dane_kalibracji.licz_s_m_s_na_s(this.textBox_szerokosc.Text);
                        dl = parent.dane_kalibracji.licz_s_m_s_na_s(this.textBox_dlugosc.Text);
                    }
                }
                catch
                {
                    bl = 0;
                }

                if(bl == 1)
                {
                    // Every field is written only after both coordinates parsed, so a failed apply
                    // leaves the waypoint unchanged.
                    edytowany_waypoint.nazwa = this.textBox_nazwa.Text;
                    edytowany_waypoint.opis = this.textBox_opis.Text;
                    edytowany_waypoint.szerokosc = szer;
                    edytowany_waypoint.dlugosc = dl;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Podano nieprawidłowe współrzędne.", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Proszę podać nazwę waypointa.", "Uwaga", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        private void edytuj_waypoint_Load(object sender, System.EventArgs e)
        {
            this.textBox_nazwa.Text = edytowany_waypoint.nazwa;
            this.textBox_opis.Text = edytowany_waypoint.opis;

            string szer = "";
            string dl = "";

            if (parent.rodzaj_stopni == 0)
            {
                // Example: 50.1234567 rounds to 50.123457 before it is shown.
                double szer_mod = Math.Round(edytowany_waypoint.szerokosc, 6);
                szer = szer_mod.ToString();
                dl = Math.Round(edytowany_waypoint.dlugosc, 6).ToString();
            }
            else if (parent.rodzaj_stopni == 1)
            {
                szer = parent.dane_kalibracji.licz_polozenie_s_m(edytowany_waypoint.szerokosc);
                dl = parent.dane_kalibracji.licz_polozenie_s_m(edytowany_waypoint.dlugosc);
            }
            else if (parent.rodzaj_stopni == 2)
            {
                szer = parent.dane_kalibracji.licz_polozenie_s_m_s(edytowany_waypoint.szerokosc);
                dl = parent.dane_kalibracji.licz_polozenie_s_m_s(edytowany_waypoint.dlugosc);
            }

            this.textBox_szerokosc.Text = szer;
            this.textBox_dlugosc.Text = dl;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer code: wires Zastosuj to button_zastosuj_Click, the Zamknij menu item to
        /// menuItem_zamknij_Click and the form's Load to edytuj_waypoint_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(edytuj_waypoint));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem_zamknij = new System.Windows.Forms.MenuItem();
            this.button_zastosuj = new System.Windows.Forms.Button();
            this.textBox_dlugosc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_szerokosc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_opis = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_nazwa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_zamknij});
            //
            // menuItem_zamknij
            //
            this.menuItem_zamknij.Index = 0;
            this.menuItem_zamknij.Text = "Zamknij";
            this.menuItem_zamknij.Click += new System.EventHandler(this.menuItem_zamknij_Click);
            //
            // button_zastosuj
            //
            this.button_zastosuj.Location = new System.Drawing.Point(131, 110);
            this.button_zastosuj.Name = "button_zastosuj";
            this.button_zastosuj.Size = new System.Drawing.Size(75, 23);
            this.button_zastosuj.TabIndex = 20;
            this.button_zastosuj.Text = "Zastosuj";
            this.button_zastosuj.Click += new System.EventHandler(this.button_zastosuj_Click);
            //
            // textBox_dlugosc
            //
            this.textBox_dlugosc.Location = new System.Drawing.Point(82, 84);
            this.textBox_dlugosc.Name = "textBox_dlugosc";
            this.textBox_dlugosc.Size = new System.Drawing.Size(135, 20);
            this.textBox_dlugosc.TabIndex = 19;
            //
            // label4
            //
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.Location = new System.Drawing.Point(3, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 20);
            this.label4.TabIndex = 21;
            this.label4.Text = "Długość:";
            //
            // textBox_szerokosc
            //
            this.textBox_szerokosc.Location = new System.Drawing.Point(82, 57);
            this.textBox_szerokosc.Name = "textBox_szerokosc";
            this.textBox_szerokosc.Size = new System.Drawing.Size(135, 20);
            this.textBox_szerokosc.TabIndex = 18;
            //
            // label3
            //
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label3.Location = new System.Drawing.Point(3, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 20);
            this.label3.TabIndex = 22;
            this.label3.Text = "Szerokość:";
            //
            // textBox_opis
            //
            this.textBox_opis.Location = new System.Drawing.Point(82, 30);
            this.textBox_opis.Name = "textBox_opis";
            this.textBox_opis.Size = new System.Drawing.Size(135, 20);
            this.textBox_opis.TabIndex = 17;
            //
            // label2
            //
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 20);
            this.label2.TabIndex = 23;
            this.label2.Text = "Opis:";
            //
            // textBox_nazwa
            //
            this.textBox_nazwa.Location = new System.Drawing.Point(82, 3);
            this.textBox_nazwa.Name = "textBox_nazwa";
            this.textBox_nazwa.Size = new System.Drawing.Size(135, 20);
            this.textBox_nazwa.TabIndex = 16;
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.TabIndex = 24;
            this.label1.Text = "Nazwa:";
            //
            // edytuj_waypoint
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(232, 149);
            this.Controls.Add(this.button_zastosuj);
            this.Controls.Add(this.textBox_dlugosc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_szerokosc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_opis);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_nazwa);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "edytuj_waypoint";
            this.ShowInTaskbar = false;
            this.Text = "Edytuj waypoint";
            this.Load += new System.EventHandler(this.edytuj_waypoint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
