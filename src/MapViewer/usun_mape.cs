/*
 * A dialog that gathers .kmd map description files from a kamap\maps folder under Program Files
 * and, recursively, from the folder passed to the constructor. It parses each file as XML and
 * lists the names of those that are usable. On Load it builds mapa_info entries and fills the list
 * box with them. The delete button asks for confirmation, stores the chosen entry in wybrana_mapa
 * and closes the form. Cancel clears wybrana_mapa. The form itself removes no files; wybrana_mapa
 * is the result left for whoever opened it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
namespace MapViewer
{
    public class usun_mape : Form
    {
        public string sciezka = "";
        /// <summary>
        /// Picks the 32-bit Program Files folder. A 64-bit process (IntPtr.Size 8), or a 32-bit
        /// process on 64-bit Windows where PROCESSOR_ARCHITEW6432 is set, reads ProgramFiles(x86);
        /// otherwise it reads ProgramFiles.
        /// </summary>
        internal static String ProgramFiles()
        {
            if ((8 == IntPtr.Size)
                || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
        /// <summary>
        /// Sized to the number of files found, but only accepted maps are stored, packed from index
        /// 0 in list order. Any trailing slots stay null.
        /// </summary>
        public mapa_info[] znalezione_mapy;
        /// <summary>
        /// Stays null unless the user confirms a deletion.
        /// </summary>
        public mapa_info wybrana_mapa;
        public okno_glowne parent;
        public usun_mape(okno_glowne parent, string sciezka)
        {
            InitializeComponent();
            this.parent = parent;
            this.sciezka = sciezka;
        }
        private void anuluj_Click(object sender, EventArgs e)
        {
            this.wybrana_mapa = null;
            this.Close();
        }
        private void usun_mape_Load(object sender, EventArgs e)
        {
            try
            {
                //ładowanie domyślnych map:
                string[] dpliki = null;
                string[] pliki = null;
                string path_program_maps = ProgramFiles() + "\\kamap\\maps";
                // A missing or unreadable default folder leaves dpliki null, and the method
                // carries on with the user folder alone.
                try
                {
                    dpliki = Directory.GetFiles(path_program_maps, "*.kmd");
                }
                catch (Exception)
                {
                }
                try
                {
                    pliki = Directory.GetFiles(this.sciezka, "*.kmd", SearchOption.AllDirectories);
                    // Only the user folder's files are sorted. Default-folder files keep GetFiles
                    // order and come first.
                    System.Array.Sort(pliki, StringComparer.InvariantCulture);
                }
                catch (Exception)
                {
                }
                int search_files = 0;
                if (dpliki != null)
                {
                    search_files += dpliki.Length;
                }
                if (pliki != null)
                {
                    search_files += pliki.Length;
                }
                // With no files in either place, the user is warned and the form closes before any
                // parsing.
                if (search_files == 0)
                {
                    MessageBox.Show("Nie odnaleziono żadnego pliku mapy.", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }
                // This local array shadows the field and holds default files, then user files. For
                // example, 2 default and 3 user files fill slots 0–1 and then 2–4.
                string[] znalezione_mapy = new string[search_files];
                int ff = 0;
                if (dpliki != null)
                {
                    foreach (string p in dpliki)
                    {
                        znalezione_mapy[ff] = dpliki[ff];
                        ff++;
                    }
                }
                int u = 0;
                if (pliki != null)
                {
                    foreach (string p in pliki)
                    {
                        znalezione_mapy[ff] = pliki[u];
                        ff++;
                        u++;
                    }
                }
                if (znalezione_mapy != null)
                {
                    this.znalezione_mapy = new mapa_info[znalezione_mapy.Length];
                    int l = 0;
                    foreach (string plik_kmd in znalezione_mapy)
                    {
                        try
                        {
                            // FileShare.ReadWrite lets a .kmd file be read even while another
                            // process has it open for writing.
                            FileStream reader = new FileStream(plik_kmd, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            XmlDocument dokument = new XmlDocument();
                            // With no resolver, external DTDs and entities referenced by the file
                            // are not fetched.
                            dokument.XmlResolver = null;
                            using (reader) dokument.Load(reader);
                            // Children are read by position: 0 name, 1 image, 2 calibration file, 3 to 6
                            // szer_min, dl_min, szer_max, dl_max, 7 type, 9 key, 10 scale;
                            // child 8 is not read. Image and calibration paths are relative to the .kmd
                            // folder.
                            XmlNodeList wezly = dokument.GetElementsByTagName("mapa");
                            string nazwa_mapy = wezly[0].FirstChild.InnerText;
                            string plik_mapy = Path.GetDirectoryName(plik_kmd) + "\\" + wezly[0].ChildNodes[1].InnerText;
                            string plik_kalibracji = Path.GetDirectoryName(plik_kmd) + "\\" + wezly[0].ChildNodes[2].InnerText;
                            // en-US parsing makes a value such as "52.25" read with a dot as the
                            // decimal separator, whatever the system locale.
                            CultureInfo MyCultureInfo = new CultureInfo("en-US");
                            double szer_min = Convert.ToDouble(wezly[0].ChildNodes[3].InnerText, MyCultureInfo);
                            double dl_min = Convert.ToDouble(wezly[0].ChildNodes[4].InnerText, MyCultureInfo);
                            double szer_max = Convert.ToDouble(wezly[0].ChildNodes[5].InnerText, MyCultureInfo);
                            double dl_max = Convert.ToDouble(wezly[0].ChildNodes[6].InnerText, MyCultureInfo);
                            int rodzaj_mapy = Convert.ToInt32(wezly[0].ChildNodes[7].InnerText);
                            string ktory_projekt = wezly[0].ChildNodes[9].InnerText;
                            int skala = Convert.ToInt32(wezly[0].ChildNodes[10].InnerText);
                            // Non-short-circuit operators evaluate both File.Exists calls every
                            // time. Only map types 0 and 1 are accepted. A missing child node or
                            // an unparsable number throws, and the empty catch silently skips that
                            // file.
                            if (File.Exists(plik_mapy) & File.Exists(plik_kalibracji) & (rodzaj_mapy == 0 | rodzaj_mapy == 1))
                            {
                                this.znalezione_mapy[l] = new mapa_info(nazwa_mapy, plik_mapy, plik_kalibracji, szer_min, dl_min, szer_max, dl_max, ktory_projekt, skala);
                                l++;
                            }
                            reader.Close();
                            GC.Collect();
                        }
                        catch
                        {
                        }
                    }
                    if (this.znalezione_mapy.Length != 0)
                    {
                        foreach (mapa_info mm in this.znalezione_mapy)
                        {
                            if (mm != null)
                            {
                                this.listBox_mapy.Items.Add(mm.nazwa_mapy);
                            }
                        }
                    }
                    // If every file was rejected, the form closes and then shows the same warning
                    // as when no files exist.
                    if (this.listBox_mapy.Items.Count > 0)
                    {
                        this.usuwanie.Enabled = true;
                    }
                    else
                    {
                        this.Close();
                        MessageBox.Show("Nie odnaleziono żadnego pliku mapy.", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// SelectedIndex can index znalezione_mapy directly, because accepted entries sit at the
        /// front in the same order they were added to the list box.
        /// </summary>
        private void usuwanie_Click(object sender, EventArgs e)
        {
            if (this.listBox_mapy.SelectedIndex != -1)
            {
                string message = "Czy napewno chcesz usunąć mapę " + this.znalezione_mapy[this.listBox_mapy.SelectedIndex].nazwa_mapy + "?";
                string title = "Uwaga";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                // Answering No leaves wybrana_mapa as it was, but the form still closes.
                if (result == DialogResult.Yes)
                {
                    this.wybrana_mapa = this.znalezione_mapy[this.listBox_mapy.SelectedIndex];
                }
                this.Close();
            }
            else
            {
                MessageBox.Show("Proszę wybrać mapę z listy.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ListBox listBox_mapy;
        private Button usuwanie;
        private Button anuluj;
        /// <summary>
        /// Builds the list box and the two buttons, wires their click handlers, and hooks Load so
        /// the map list is filled when the form first appears.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(usun_mape));
            this.listBox_mapy = new ListBox();
            this.usuwanie = new Button();
            this.anuluj = new Button();
            this.SuspendLayout();
            this.listBox_mapy.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.listBox_mapy.FormattingEnabled = true;
            this.listBox_mapy.ItemHeight = 16;
            this.listBox_mapy.Location = new Point(12, 12);
            this.listBox_mapy.Name = "listBox_mapy";
            this.listBox_mapy.Size = new Size(352, 212);
            this.listBox_mapy.TabIndex = 0;
            this.usuwanie.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.usuwanie.Location = new Point(12, 230);
            this.usuwanie.Name = "usuwanie";
            this.usuwanie.Size = new Size(108, 23);
            this.usuwanie.TabIndex = 1;
            this.usuwanie.Text = "Usuń mapę";
            this.usuwanie.UseVisualStyleBackColor = true;
            this.usuwanie.Click += usuwanie_Click;
            this.anuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.anuluj.Location = new Point(254, 230);
            this.anuluj.Name = "anuluj";
            this.anuluj.Size = new Size(110, 23);
            this.anuluj.TabIndex = 2;
            this.anuluj.Text = "Anuluj";
            this.anuluj.UseVisualStyleBackColor = true;
            this.anuluj.Click += anuluj_Click;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(376, 261);
            this.Controls.Add(this.anuluj);
            this.Controls.Add(this.usuwanie);
            this.Controls.Add(this.listBox_mapy);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "usun_mape";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Usuwanie mapy";
            this.Load += usun_mape_Load;
            this.ResumeLayout(false);
        }
    }
}
