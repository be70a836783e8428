namespace MapViewer
{
    partial class ustawienia_gps
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">true, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ustawienia_gps));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_porty = new System.Windows.Forms.ComboBox();
            this.comboBox_okres = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.zastosuj = new System.Windows.Forms.Button();
            this.comboBox_predkosc = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.wyszukaj = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox_com = new System.Windows.Forms.GroupBox();
            this.radioButton_Location = new System.Windows.Forms.RadioButton();
            this.radioButton_Com = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox_com.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(15, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 17;
            this.label1.Text = "Port:";
            // 
            // comboBox_porty
            // 
            this.comboBox_porty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBox_porty.Location = new System.Drawing.Point(135, 99);
            this.comboBox_porty.Name = "comboBox_porty";
            this.comboBox_porty.Size = new System.Drawing.Size(90, 21);
            this.comboBox_porty.TabIndex = 1;
            // 
            // comboBox_okres
            // 
            this.comboBox_okres.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBox_okres.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "30"});
            this.comboBox_okres.Location = new System.Drawing.Point(135, 174);
            this.comboBox_okres.Name = "comboBox_okres";
            this.comboBox_okres.Size = new System.Drawing.Size(90, 21);
            this.comboBox_okres.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(15, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 16;
            this.label2.Text = "Okres odczytu:";
            // 
            // zastosuj
            // 
            this.zastosuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.zastosuj.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.zastosuj.Location = new System.Drawing.Point(23, 329);
            this.zastosuj.Name = "zastosuj";
            this.zastosuj.Size = new System.Drawing.Size(75, 23);
            this.zastosuj.TabIndex = 5;
            this.zastosuj.Text = "Zastosuj";
            this.zastosuj.Click += new System.EventHandler(this.zastosuj_Click);
            // 
            // comboBox_predkosc
            // 
            this.comboBox_predkosc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBox_predkosc.Items.AddRange(new object[] {
            "4800",
            "9600",
            "14400",
            "19200",
            "28800",
            "38400",
            "57600",
            "76800",
            "115200"});
            this.comboBox_predkosc.Location = new System.Drawing.Point(135, 137);
            this.comboBox_predkosc.Name = "comboBox_predkosc";
            this.comboBox_predkosc.Size = new System.Drawing.Size(90, 21);
            this.comboBox_predkosc.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(15, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 37);
            this.label3.TabIndex = 15;
            this.label3.Text = "Liczba bitów na sekundę:";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(6, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 32);
            this.label4.TabIndex = 14;
            this.label4.Text = "Wyszukaj odbiornik GPS automatycznie";
            // 
            // wyszukaj
            // 
            this.wyszukaj.Location = new System.Drawing.Point(141, 26);
            this.wyszukaj.Name = "wyszukaj";
            this.wyszukaj.Size = new System.Drawing.Size(75, 23);
            this.wyszukaj.TabIndex = 13;
            this.wyszukaj.Text = "Wyszukaj";
            this.wyszukaj.Click += new System.EventHandler(this.wyszukaj_Click);
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.statusBar.Location = new System.Drawing.Point(0, 369);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(265, 20);
            this.statusBar.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(164, 329);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "Anuluj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.wyszukaj);
            this.groupBox1.Location = new System.Drawing.Point(9, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 64);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Konfiguracja automatyczna";
            // 
            // groupBox_com
            // 
            this.groupBox_com.Controls.Add(this.comboBox_porty);
            this.groupBox_com.Controls.Add(this.groupBox1);
            this.groupBox_com.Controls.Add(this.label1);
            this.groupBox_com.Controls.Add(this.label2);
            this.groupBox_com.Controls.Add(this.comboBox_okres);
            this.groupBox_com.Controls.Add(this.comboBox_predkosc);
            this.groupBox_com.Controls.Add(this.label3);
            this.groupBox_com.Location = new System.Drawing.Point(14, 90);
            this.groupBox_com.Name = "groupBox_com";
            this.groupBox_com.Size = new System.Drawing.Size(238, 201);
            this.groupBox_com.TabIndex = 20;
            this.groupBox_com.TabStop = false;
            this.groupBox_com.Text = "Ustawienia portu Com";
            // 
            // radioButton_Location
            // 
            this.radioButton_Location.AutoSize = true;
            this.radioButton_Location.Checked = true;
            this.radioButton_Location.Location = new System.Drawing.Point(23, 12);
            this.radioButton_Location.Name = "radioButton_Location";
            this.radioButton_Location.Size = new System.Drawing.Size(177, 30);
            this.radioButton_Location.TabIndex = 21;
            this.radioButton_Location.TabStop = true;
            this.radioButton_Location.Text = "Menadżer lokalizacji w systemie \r\nWindows (8 i 10)";
            this.radioButton_Location.UseVisualStyleBackColor = true;
            this.radioButton_Location.CheckedChanged += new System.EventHandler(this.radioButton_Location_CheckedChanged);
            // 
            // radioButton_Com
            // 
            this.radioButton_Com.AutoSize = true;
            this.radioButton_Com.Location = new System.Drawing.Point(23, 48);
            this.radioButton_Com.Name = "radioButton_Com";
            this.radioButton_Com.Size = new System.Drawing.Size(149, 30);
            this.radioButton_Com.TabIndex = 22;
            this.radioButton_Com.Text = "GPS podłączony poprzez \r\nport Com";
            this.radioButton_Com.UseVisualStyleBackColor = true;
            // 
            // ustawienia_gps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(265, 389);
            this.Controls.Add(this.radioButton_Com);
            this.Controls.Add(this.radioButton_Location);
            this.Controls.Add(this.groupBox_com);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.zastosuj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ustawienia_gps";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia GPS";
            this.Deactivate += new System.EventHandler(this.ustawienia_gps_Deactivate);
            this.Load += new System.EventHandler(this.ustawienia_gps_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox_com.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_porty;
        private System.Windows.Forms.ComboBox comboBox_okres;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button zastosuj;
        private System.Windows.Forms.ComboBox comboBox_predkosc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button wyszukaj;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_com;
    }
}
