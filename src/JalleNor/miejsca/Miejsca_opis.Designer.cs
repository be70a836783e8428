namespace JalleNor.miejsca
{
    partial class Miejsca_opis
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Browser = new System.Windows.Forms.WebBrowser();
            this.button_pokaz = new System.Windows.Forms.Button();
            this.buttonNawiguj = new System.Windows.Forms.Button();
            this.button_StrzalkaLewa = new System.Windows.Forms.Button();
            this.button_StrzalkaPrawa = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Browser
            // 
            this.Browser.AllowWebBrowserDrop = false;
            this.Browser.IsWebBrowserContextMenuEnabled = false;
            this.Browser.Location = new System.Drawing.Point(1, 1);
            this.Browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.Browser.Name = "Browser";
            this.Browser.Size = new System.Drawing.Size(560, 532);
            this.Browser.TabIndex = 0;
            // 
            // button_pokaz
            // 
            this.button_pokaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_pokaz.Location = new System.Drawing.Point(78, 548);
            this.button_pokaz.Name = "button_pokaz";
            this.button_pokaz.Size = new System.Drawing.Size(160, 23);
            this.button_pokaz.TabIndex = 1;
            this.button_pokaz.Text = "Pokaż na mapie";
            this.button_pokaz.UseVisualStyleBackColor = true;
            this.button_pokaz.Click += new System.EventHandler(this.button_pokaz_Click);
            // 
            // buttonNawiguj
            // 
            this.buttonNawiguj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNawiguj.Location = new System.Drawing.Point(302, 548);
            this.buttonNawiguj.Name = "buttonNawiguj";
            this.buttonNawiguj.Size = new System.Drawing.Size(160, 23);
            this.buttonNawiguj.TabIndex = 5;
            this.buttonNawiguj.Text = "Nawiguj po trasie";
            this.buttonNawiguj.UseVisualStyleBackColor = true;
            this.buttonNawiguj.Click += new System.EventHandler(this.buttonNawiguj_Click);
            // 
            // button_StrzalkaLewa
            // 
            this.button_StrzalkaLewa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_StrzalkaLewa.Image = global::JalleNor.Properties.Resources.strzalka_lewa_guzik_v01;
            this.button_StrzalkaLewa.Location = new System.Drawing.Point(5, 540);
            this.button_StrzalkaLewa.Name = "button_StrzalkaLewa";
            this.button_StrzalkaLewa.Size = new System.Drawing.Size(36, 36);
            this.button_StrzalkaLewa.TabIndex = 4;
            this.button_StrzalkaLewa.UseVisualStyleBackColor = true;
            this.button_StrzalkaLewa.Click += new System.EventHandler(this.button_StrzalkaLewa_Click);
            // 
            // button_StrzalkaPrawa
            // 
            this.button_StrzalkaPrawa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_StrzalkaPrawa.Image = global::JalleNor.Properties.Resources.strzalka_prawa_guzik_v01;
            this.button_StrzalkaPrawa.Location = new System.Drawing.Point(521, 540);
            this.button_StrzalkaPrawa.Name = "button_StrzalkaPrawa";
            this.button_StrzalkaPrawa.Size = new System.Drawing.Size(36, 36);
            this.button_StrzalkaPrawa.TabIndex = 3;
            this.button_StrzalkaPrawa.UseVisualStyleBackColor = true;
            this.button_StrzalkaPrawa.Click += new System.EventHandler(this.button_StrzalkaPrawa_Click);
            // 
            // Miejsca_opis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 587);
            this.Controls.Add(this.button_StrzalkaLewa);
            this.Controls.Add(this.button_StrzalkaPrawa);
            this.Controls.Add(this.buttonNawiguj);
            this.Controls.Add(this.button_pokaz);
            this.Controls.Add(this.Browser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "Miejsca_opis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Opis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Miejsca_opis_FormClosed);
            this.Shown += new System.EventHandler(this.Miejsca_opis_Shown);
            this.Resize += new System.EventHandler(this.Miejsca_opis_Resize);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.WebBrowser Browser;
        private System.Windows.Forms.Button button_pokaz;
        private System.Windows.Forms.Button button_StrzalkaPrawa;
        private System.Windows.Forms.Button button_StrzalkaLewa;
        private System.Windows.Forms.Button buttonNawiguj;
    }
}
