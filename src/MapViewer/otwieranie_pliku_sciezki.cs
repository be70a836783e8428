namespace MapViewer
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	
	/// <summary>
	/// Dialog that lists saved GPX or KML files from one folder next to the executable, and lets
	/// the user open or delete one. On open, the chosen full path is left in FileName for the
	/// caller.
	/// </summary>
	public class otwieranie_pliku_sciezki : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 1 lists *.kml, any other value lists *.gpx. The default 0 matches the GPX radio button
		/// being checked at start.
		/// </summary>
		public int kml;
		
		/// <summary>
		/// 0 selects the "paths" folder, 1 selects "road", and any other value selects "waypoints".
		/// </summary>
		public int opcja_sciezka;
		
		private System.Windows.Forms.MainMenu mainMenu1;
	    private System.Windows.Forms.ListBox listBox_pliki;
	    private System.Windows.Forms.Button otworz_plik;
	    private System.Windows.Forms.Button usun_plik;
	    private System.Windows.Forms.Button button_anuluj;
	    private System.Windows.Forms.RadioButton radioButton_kml;
	    private System.Windows.Forms.RadioButton radioButton_gpx;
		private System.Windows.Forms.GroupBox groupBox1;
		
		/// <summary>
		/// Stays -1 unless a file was picked with the open button. Then it becomes 1 and FileName
		/// is filled in before the form closes.
		/// </summary>
		public int wynik=-1;
		public string FileName="";
		public okno_glowne parent;
		/// <summary>
		/// Creates a new instance of otwieranie_pliku_sciezki.
		/// </summary>
		public otwieranie_pliku_sciezki(okno_glowne parent)
		{
			InitializeComponent();
			this.parent = parent;
			// Copied here so Load can choose the folder. The open and delete handlers read it from
			// the parent again.
			this.opcja_sciezka = this.parent.opcja_sciezka;
		}
		
		private void menuItem_zamknij_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void otwieranie_pliku_sciezki_Load(object sender, System.EventArgs e)
		{
			string katalog= parent.wybrana_mapa.katalog_mapy+"\\paths";
			if (opcja_sciezka == 0)
			{
				katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\paths";
			}
			else if (opcja_sciezka == 1)
			{
			   katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\road";
			} 
			else 
			{
				katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\waypoints";
			}
			
			string [] pliki=null;
			string wzorzec;
			if (kml==1)
			{
				wzorzec="*.kml";
			}
			else
			{
				wzorzec="*.gpx";
			}
			// A missing or unreadable folder leaves pliki null. The list then stays empty and the
			// buttons stay disabled.
			try
			{
				pliki=System.IO.Directory.GetFiles(katalog,wzorzec);
			}
			catch (Exception)
			{
				
			}
			if (pliki != null)
			{
				if (pliki.Length !=0)
				{
					int koniec_katalogu;
					string nazwa_pliku;
					foreach (string plik in pliki)
					{
						koniec_katalogu = plik.LastIndexOfAny(new char[] { '\\', '/' });
						nazwa_pliku = plik.Remove(0,koniec_katalogu+1);
						// Both extensions are four characters, so this strips ".gpx" or ".kml".
						// For example "...\paths\trip.gpx" becomes "trip". The handlers add the
						// extension back to rebuild the path.
						nazwa_pliku = nazwa_pliku.Remove(nazwa_pliku.Length-4,4);
						listBox_pliki.Items.Add(nazwa_pliku);
					}
				}
				
				if (listBox_pliki.Items.Count > 0)
				{
					otworz_plik.Enabled = true;
					usun_plik.Enabled = true;
				}
			}
		}
		
		private void otworz_plik_Click(object sender, System.EventArgs e)
		{
			opcja_sciezka = this.parent.opcja_sciezka;
			if (listBox_pliki.SelectedIndex!=-1)
			{
				string path;
				if (opcja_sciezka == 0)
				{
					path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\paths\\";
				}
				else if (opcja_sciezka == 1)
				{
				   path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\road\\";
				} 
				else 
				{
					path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\waypoints\\";
				}
				if (kml==1)
				{
					FileName = path+listBox_pliki.SelectedItem.ToString()+".kml";
				}
				else
				{
					FileName = path+listBox_pliki.SelectedItem.ToString()+".gpx";
				}
				wynik = 1;
				
				Close();
			}
			else
			{
				MessageBox.Show("Proszę wybrać plik z listy.","Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}
		
		private void usun_plik_Click(object sender, System.EventArgs e)
		{
			opcja_sciezka = this.parent.opcja_sciezka;
			if (listBox_pliki.SelectedIndex!=-1)
			{
				string path;
				if (opcja_sciezka == 0)
				{
					path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\paths\\";
				}
				else if (opcja_sciezka == 1)
				{
				   path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\road\\";
				} 
				else 
				{
					path= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\waypoints\\";
				}
				string rozszerzenie="";
				if (kml==1)
				{
					rozszerzenie=".kml";
				}
				else
				{
					rozszerzenie=".gpx";
				}
				string sciezka_do_pliku = path+listBox_pliki.SelectedItem.ToString()+rozszerzenie;
				if (MessageBox.Show("Czy na pewno chcesz usunąć plik?","Uwaga",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
				{
					try
					{
						System.IO.File.Delete(sciezka_do_pliku);
						MessageBox.Show("Plik został usunięty.","Informacja",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						// Refresh only after a successful delete. If that was the last file, the
						// list comes back empty and both buttons stay disabled.
						odswiez();
					}
					catch
					{
						MessageBox.Show("Usunięcie pliku nie powiodło się!","Błąd",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
					}
				}
				
			}
			else
			{
				MessageBox.Show("Proszę wybrać plik z listy.","Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// Rebuilds the list from disk with the current kml and opcja_sciezka values. The buttons
		/// are disabled first and enabled again only if files are found.
		/// </summary>
		private void odswiez()
		{
			listBox_pliki.Items.Clear();
			otworz_plik.Enabled = false;
			usun_plik.Enabled = false;
			string katalog="";
			
			if (opcja_sciezka == 0)
			{
				katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\paths";
			}
			else if (opcja_sciezka == 1)
			{
			   katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\road";
			} 
			else 
			{
				katalog= System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\waypoints";
			}
			
			string [] pliki=null;
			string wzorzec;
			if (kml==1)
			{
				wzorzec="*.kml";
			}
			else
			{
				wzorzec="*.gpx";
			}
			try
			{
				pliki=System.IO.Directory.GetFiles(katalog,wzorzec);
			}
			catch
			{
				
			}
			if (pliki != null)
			{
				if (pliki.Length !=0)
				{
					int koniec_katalogu;
					string nazwa_pliku;
					foreach (string plik in pliki)
					{
						koniec_katalogu = plik.LastIndexOfAny(new char[] { '\\', '/' });
						nazwa_pliku = plik.Remove(0,koniec_katalogu+1);
						nazwa_pliku = nazwa_pliku.Remove(nazwa_pliku.Length-4,4);
						listBox_pliki.Items.Add(nazwa_pliku);
					}
				}
				
				if (listBox_pliki.Items.Count > 0)
				{
					otworz_plik.Enabled = true;
					usun_plik.Enabled = true;
				}
			}
		}
		
		private void button_anuluj_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// This fires both when KML becomes checked and when it is unchecked. So it handles
		/// switching in either direction, and one refresh covers both radio buttons.
		/// </summary>
		private void radioButton_kml_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton_kml.Checked)
			{
				kml = 1;
			}
			else
			{
				kml = 0;
			}
			odswiez();	
		}
		
		private void radioButton_gpx_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Dispose za nas sprząta.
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
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(otwieranie_pliku_sciezki));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.listBox_pliki = new System.Windows.Forms.ListBox();
			this.otworz_plik = new System.Windows.Forms.Button();
			this.usun_plik = new System.Windows.Forms.Button();
			this.button_anuluj = new System.Windows.Forms.Button();
			this.radioButton_kml = new System.Windows.Forms.RadioButton();
			this.radioButton_gpx = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBox_pliki
			// 
			this.listBox_pliki.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listBox_pliki.ItemHeight = 18;
			this.listBox_pliki.Location = new System.Drawing.Point(12, 12);
			this.listBox_pliki.Name = "listBox_pliki";
			this.listBox_pliki.Size = new System.Drawing.Size(311, 202);
			this.listBox_pliki.TabIndex = 0;
			// 
			// otworz_plik
			// 
			this.otworz_plik.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.otworz_plik.AutoSize = true;
			this.otworz_plik.Enabled = false;
			this.otworz_plik.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.otworz_plik.Location = new System.Drawing.Point(12, 440);
			this.otworz_plik.Name = "otworz_plik";
			this.otworz_plik.Size = new System.Drawing.Size(200, 25);
			this.otworz_plik.TabIndex = 1;
			this.otworz_plik.Text = "Otwórz plik";
			this.otworz_plik.Click += new System.EventHandler(this.otworz_plik_Click);
			// 
			// usun_plik
			// 
			this.usun_plik.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.usun_plik.AutoSize = true;
			this.usun_plik.Enabled = false;
			this.usun_plik.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.usun_plik.Location = new System.Drawing.Point(240, 391);
			this.usun_plik.Name = "usun_plik";
			this.usun_plik.Size = new System.Drawing.Size(83, 25);
			this.usun_plik.TabIndex = 2;
			this.usun_plik.Text = "Usuń plik";
			this.usun_plik.Click += new System.EventHandler(this.usun_plik_Click);
			// 
			// button_anuluj
			// 
			this.button_anuluj.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.button_anuluj.Location = new System.Drawing.Point(240, 441);
			this.button_anuluj.Name = "button_anuluj";
			this.button_anuluj.Size = new System.Drawing.Size(83, 25);
			this.button_anuluj.TabIndex = 3;
			this.button_anuluj.Text = "Anuluj";
			this.button_anuluj.UseVisualStyleBackColor = true;
			this.button_anuluj.Click += new System.EventHandler(this.button_anuluj_Click);
			// 
			// radioButton_kml
			// 
			this.radioButton_kml.AutoSize = true;
			this.radioButton_kml.Location = new System.Drawing.Point(192, 14);
			this.radioButton_kml.Name = "radioButton_kml";
			this.radioButton_kml.Size = new System.Drawing.Size(47, 17);
			this.radioButton_kml.TabIndex = 5;
			this.radioButton_kml.Text = "KML";
			this.radioButton_kml.UseVisualStyleBackColor = true;
			this.radioButton_kml.CheckedChanged += new System.EventHandler(this.radioButton_kml_CheckedChanged);
			// 
			// radioButton_gpx
			// 
			this.radioButton_gpx.AutoSize = true;
			this.radioButton_gpx.Checked = true;
			this.radioButton_gpx.Location = new System.Drawing.Point(84, 14);
			this.radioButton_gpx.Name = "radioButton_gpx";
			this.radioButton_gpx.Size = new System.Drawing.Size(47, 17);
			this.radioButton_gpx.TabIndex = 6;
			this.radioButton_gpx.TabStop = true;
			this.radioButton_gpx.Text = "GPX";
			this.radioButton_gpx.UseVisualStyleBackColor = true;
			this.radioButton_gpx.CheckedChanged += new System.EventHandler(this.radioButton_gpx_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButton_kml);
			this.groupBox1.Controls.Add(this.radioButton_gpx);
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(12, 229);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(311, 37);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Typ plików";
			// 
			// otwieranie_pliku_sciezki
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(341, 487);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_anuluj);
			this.Controls.Add(this.usun_plik);
			this.Controls.Add(this.otworz_plik);
			this.Controls.Add(this.listBox_pliki);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "otwieranie_pliku_sciezki";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Otwórz/Usuń plik śladu";
			this.Load += new System.EventHandler(this.otwieranie_pliku_sciezki_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
