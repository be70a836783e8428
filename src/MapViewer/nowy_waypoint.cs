/*
 * Dialog that creates one named waypoint and appends it to the parent okno_glowne's fixed-size
 * waypointy array. On load it fills the coordinate boxes from the position passed to the
 * constructor, in the notation chosen by parent.rodzaj_stopni, and proposes the first free name
 * made of p and a number. On confirm it parses the coordinates back in the same notation and
 * checks the name, the parse and the remaining space. It then stores the waypoint, sets the
 * parent's change flag and closes. The parent must be set, since both handlers read its fields.
 */
using System;
using System.Windows.Forms;

namespace MapViewer
{
    public class nowy_waypoint : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Window that owns the waypoint array, the counter and the coordinate notation read by
        /// this form.
        /// </summary>
        public okno_glowne parent = null;
		private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_nazwa;
        private System.Windows.Forms.TextBox textBox_szerokosc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_dlugosc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button_utworz;
        private System.Windows.Forms.Button button_anuluj;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Position used only to fill the coordinate boxes on load.
        /// </summary>
        public double aktualna_szerokosc = 0.0;
        public double aktualna_dlugosc = 0.0;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nowy_waypoint));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_nazwa = new System.Windows.Forms.TextBox();
            this.textBox_szerokosc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_dlugosc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button_utworz = new System.Windows.Forms.Button();
            this.button_anuluj = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "Nazwa:";
            // 
            // textBox_nazwa
            // 
            this.textBox_nazwa.Location = new System.Drawing.Point(85, 25);
            this.textBox_nazwa.Name = "textBox_nazwa";
            this.textBox_nazwa.Size = new System.Drawing.Size(100, 20);
            this.textBox_nazwa.TabIndex = 1;
            // 
            // textBox_szerokosc
            // 
            this.textBox_szerokosc.Location = new System.Drawing.Point(85, 19);
            this.textBox_szerokosc.Name = "textBox_szerokosc";
            this.textBox_szerokosc.Size = new System.Drawing.Size(100, 20);
            this.textBox_szerokosc.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "Szerokość:";
            // 
            // textBox_dlugosc
            // 
            this.textBox_dlugosc.Location = new System.Drawing.Point(85, 46);
            this.textBox_dlugosc.Name = "textBox_dlugosc";
            this.textBox_dlugosc.Size = new System.Drawing.Size(100, 20);
            this.textBox_dlugosc.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.Location = new System.Drawing.Point(6, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 20);
            this.label4.TabIndex = 12;
            this.label4.Text = "Długość:";
            // 
            // button_utworz
            // 
            this.button_utworz.Location = new System.Drawing.Point(12, 170);
            this.button_utworz.Name = "button_utworz";
            this.button_utworz.Size = new System.Drawing.Size(75, 23);
            this.button_utworz.TabIndex = 11;
            this.button_utworz.Text = "Utwórz";
            this.button_utworz.Click += new System.EventHandler(this.button_utworz_Click);
            // 
            // button_anuluj
            // 
            this.button_anuluj.Location = new System.Drawing.Point(137, 170);
            this.button_anuluj.Name = "button_anuluj";
            this.button_anuluj.Size = new System.Drawing.Size(75, 23);
            this.button_anuluj.TabIndex = 16;
            this.button_anuluj.Text = "Anuluj";
            this.button_anuluj.UseVisualStyleBackColor = true;
            this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_nazwa);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 61);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Opis";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox_szerokosc);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBox_dlugosc);
            this.groupBox2.Location = new System.Drawing.Point(12, 79);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 72);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Współrzędne geograficzne";
            // 
            // nowy_waypoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(228, 215);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_anuluj);
            this.Controls.Add(this.button_utworz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "nowy_waypoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Utwórz nowy punkt";
            this.Load += new System.EventHandler(this.nowy_waypoint_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}

		public nowy_waypoint()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Use this constructor so that parent and the starting position are set before Load runs.
        /// </summary>
        public nowy_waypoint(okno_glowne parent, double aktualna_szerokosc, double aktualna_dlugosc)
        {
            InitializeComponent();
            this.parent = parent;
            this.aktualna_szerokosc = aktualna_szerokosc;
            this.aktualna_dlugosc = aktualna_dlugosc;
        }

        // -------------------------------------------------------------------------------------------

        private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Close();
		}


        private void nowy_waypoint_Load(object sender, System.EventArgs e)
        {
            string bufor_1 = "";
            string bufor_2 = "";

            // Value 0 shows decimal degrees rounded to six places, so 52.2296756 becomes
            // 52.229676; values 1 and 2 use the calibration helpers; any other value leaves both
            // boxes empty.
            if (parent.rodzaj_stopni == 0)
            {
                bufor_1 = Math.Round(aktualna_szerokosc,6).ToString();
                bufor_2 = Math.Round(aktualna_dlugosc,6).ToString();
            }

            else if (parent.rodzaj_stopni == 1)
            {
                bufor_1 = parent.dane_kalibracji.licz_polozenie_s_m(aktualna_szerokosc);
                bufor_2 = parent.dane_kalibracji.licz_polozenie_s_m(aktualna_dlugosc);
            }

            else if (parent.rodzaj_stopni == 2)
            {
                bufor_1 = parent.dane_kalibracji.licz_polozenie_s_m_s(aktualna_szerokosc);
                bufor_2 = parent.dane_kalibracji.licz_polozenie_s_m_s(aktualna_dlugosc);
            }
            
            textBox_szerokosc.Text = bufor_1;
            textBox_dlugosc.Text = bufor_2;

            // znajduje wolny numer dla punktu
            string bufor = "p";
            string nazwa = "";
            bool znalazl;
            int szukaj_nazwy_buf = 1;
            // Starts at p1, and the loop repeats until a full pass over the existing waypoints
            // finds no match, so the result differs from every current name. With p1 and p2 taken,
            // the candidate moves to p2, then p3, and the fourth pass ends with p3.
            nazwa = bufor + szukaj_nazwy_buf;

            do
            {
                znalazl = false;
                // Only the first liczba_waypointow slots are filled, so later array entries are
                // not read.
                for (int i = 0; i < parent.liczba_waypointow; i++)
                {
                    if (nazwa.Equals(parent.waypointy[i].nazwa))
                    {
                        nazwa = bufor + szukaj_nazwy_buf;
                        znalazl = true;
                    }
                }

                szukaj_nazwy_buf++;

            } while (znalazl);
            
            textBox_nazwa.Text = nazwa;
        }


        private void button_utworz_Click(object sender, System.EventArgs e)
        {
            // The name is used as typed; only an empty string is rejected below.
            string nazwa = textBox_nazwa.Text;
            string opis = "";
            double szerokosc = 0;
            double dlugosc = 0;
            // Set to 0 when parsing throws; a rodzaj_stopni value outside 0 to 2 leaves both
            // coordinates at 0 and this flag at 1.
            int czy_bylo_b = 1;

            try
            {
                if (parent.rodzaj_stopni == 0)
                {
                    szerokosc = Convert.ToDouble(textBox_szerokosc.Text);
                    dlugosc = Convert.ToDouble(textBox_dlugosc.Text);
                }

                else if (parent.rodzaj_stopni == 1)
                {
                    szerokosc = parent.dane_kalibracji.licz_s_m_na_s(textBox_szerokosc.Text);
                    dlugosc = parent.dane_kalibracji.licz_s_m_na_s(textBox_dlugosc.Text);
                }

                else if (parent.rodzaj_stopni == 2)
                {
                    szerokosc = parent.dane_kalibracji.licz_s_m_s_na_s(textBox_szerokosc.Text);
                    dlugosc = parent.dane_kalibracji.licz_s_m_s_na_s(textBox_dlugosc.Text);
                }
            }
            catch
            {
                czy_bylo_b = 0;
            }


            // Checks run in order: name, then parse, then space. Each failure shows its own
            // message and keeps the dialog open for correction.
            if (nazwa != "")
            {
                if (czy_bylo_b == 1)
                {
                    // liczba_waypointow is both the count and the next free slot; when it equals
                    // the array length the array is full and nothing is written.
                    if (parent.liczba_waypointow < parent.waypointy.Length)
                    {
                        parent.waypointy[parent.liczba_waypointow] = new waypoint(nazwa, opis, szerokosc, dlugosc);

                        parent.liczba_waypointow++;
                        // Sets the parent's zmiana_punkty flag only after the new point is stored
                        // and counted.
                        parent.zmiana_punkty = true;

                        MessageBox.Show("Punkt " + nazwa + " został dodany do listy.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                    }

                    else
                    {
                        MessageBox.Show("Osiągnięto limit zapisanych punktów.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                else
                {
                    MessageBox.Show("Podano nieprawidłowe współrzędne.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            else
            {
                MessageBox.Show("Proszę podać nazwę punktu.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void button_anuluj_Click(object sender, System.EventArgs e)
        {
            Close();
        }


    }
}
