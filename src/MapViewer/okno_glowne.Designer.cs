using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Media;

namespace MapViewer
{
	#region okno_glowne

	public partial class okno_glowne : Form
	{
		#region InitializeComponent
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(okno_glowne));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem_mapa = new System.Windows.Forms.MenuItem();
            this.menuItem_wczytaj_mape = new System.Windows.Forms.MenuItem();
            this.menuItem_pobierz_mape = new System.Windows.Forms.MenuItem();
            this.menuItem_skasuj_mape = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem_opcje = new System.Windows.Forms.MenuItem();
            this.menuItem_zakoncz = new System.Windows.Forms.MenuItem();
            this.menuItem_trasa = new System.Windows.Forms.MenuItem();
            this.menuItem_trasa_nowa = new System.Windows.Forms.MenuItem();
            this.menuItem_trasa_edytuj = new System.Windows.Forms.MenuItem();
            this.menuItem_komputer_trasy = new System.Windows.Forms.MenuItem();
            this.menuItem_trasa_otworz = new System.Windows.Forms.MenuItem();
            this.menuItem_trasa_zapisz = new System.Windows.Forms.MenuItem();
            this.menuItem_zakoncz_wyswietlanie_trasy = new System.Windows.Forms.MenuItem();
            this.menuItem_sciezki = new System.Windows.Forms.MenuItem();
            this.menuItem_wlacz_zapis = new System.Windows.Forms.MenuItem();
            this.menuItem_nowa_sciezka_usun = new System.Windows.Forms.MenuItem();
            this.menuItem_komputer_sladu = new System.Windows.Forms.MenuItem();
            this.menuItem_otworz_usun_plik_sciezki = new System.Windows.Forms.MenuItem();
            this.menuItem_zapisz_sciezke_do_pliku = new System.Windows.Forms.MenuItem();
            this.menuItem_zakoncz_wyswietlanie_sladu = new System.Windows.Forms.MenuItem();
            this.menuItem_waypoint = new System.Windows.Forms.MenuItem();
            this.menuItem_nowy_waypoint = new System.Windows.Forms.MenuItem();
            this.menuItem_przegladaj = new System.Windows.Forms.MenuItem();
            this.menuItem_otworz_z_pliku = new System.Windows.Forms.MenuItem();
            this.menuItem_zapisz_do_pliku = new System.Windows.Forms.MenuItem();
            this.menuItem_zakoncz_wyswietlanie_punktow = new System.Windows.Forms.MenuItem();
            this.menuItem_gps = new System.Windows.Forms.MenuItem();
            this.menuItem_GPS_Start = new System.Windows.Forms.MenuItem();
            this.pokaz_okno_gps = new System.Windows.Forms.MenuItem();
            this.menuItem_ustawienia = new System.Windows.Forms.MenuItem();
            this.menuItem_Wymiana_danych = new System.Windows.Forms.MenuItem();
            this.menuItem_Import = new System.Windows.Forms.MenuItem();
            this.menuItem_Eksport = new System.Windows.Forms.MenuItem();
            this.menuItem_wyslij_dane = new System.Windows.Forms.MenuItem();
            this.menuItem_pobierz_dane = new System.Windows.Forms.MenuItem();
            this.menuItem_menu_pomoc = new System.Windows.Forms.MenuItem();
            this.menuItem_pomoc = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem_o_programie = new System.Windows.Forms.MenuItem();
            this.procent_powiekszenia = new System.Windows.Forms.Label();
            this.timer_odczyt = new System.Windows.Forms.Timer(this.components);
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.imageList_trasa = new System.Windows.Forms.ImageList(this.components);
            this.imageList_pl_min = new System.Windows.Forms.ImageList(this.components);
            this.timer_brak_aktywacji = new System.Windows.Forms.Timer(this.components);
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_mapa_otworz = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_mapa_pobierz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_trasa_edytuj = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_trasa_otworz = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_zapisz_trase = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_komputer_trasy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_otworz_slad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_komputer_sladu = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_nowy_punkt = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_otworz_punkty = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_zapisz_punkty = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_przegladaj_punkty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_legenda = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_legenda = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_legenda = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_informacje = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_informacje = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_informacje_lista = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_informacje_wylacz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelGPS = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonGPSStart = new System.Windows.Forms.ToolStripButton();
            this.imageList_miejsca = new System.Windows.Forms.ImageList(this.components);
            this.imageList_informacje_widocznosc = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox_plus = new System.Windows.Forms.PictureBox();
            this.pictureBox_minus = new System.Windows.Forms.PictureBox();
            this.pictureBox_trasa_rysuj = new System.Windows.Forms.PictureBox();
            this.pictureBox_trasa_gumoj = new System.Windows.Forms.PictureBox();
            this.pictureBox_trasa_koniec = new System.Windows.Forms.PictureBox();
            this.pictureBox_skala = new System.Windows.Forms.PictureBox();
            this.pictureBox_obrazek = new System.Windows.Forms.PictureBox();
            this.imageList_gps = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_plus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_minus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_rysuj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_gumoj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_koniec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_skala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_obrazek)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_mapa,
            this.menuItem_trasa,
            this.menuItem_sciezki,
            this.menuItem_waypoint,
            this.menuItem_gps,
            this.menuItem_Wymiana_danych,
            this.menuItem_menu_pomoc});
            // 
            // menuItem_mapa
            // 
            this.menuItem_mapa.Index = 0;
            this.menuItem_mapa.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_wczytaj_mape,
            this.menuItem_pobierz_mape,
            this.menuItem_skasuj_mape,
            this.menuItem7,
            this.menuItem_opcje,
            this.menuItem_zakoncz});
            this.menuItem_mapa.Text = "Mapa";
            // 
            // menuItem_wczytaj_mape
            // 
            this.menuItem_wczytaj_mape.Index = 0;
            this.menuItem_wczytaj_mape.Text = "Otwórz mapę";
            this.menuItem_wczytaj_mape.Click += new System.EventHandler(this.menuItem_wczytaj_mape_Click);
            // 
            // menuItem_pobierz_mape
            // 
            this.menuItem_pobierz_mape.Index = 1;
            this.menuItem_pobierz_mape.Text = "Pobierz mapę";
            this.menuItem_pobierz_mape.Click += new System.EventHandler(this.menuItem_pobierz_mape_Click);
            // 
            // menuItem_skasuj_mape
            // 
            this.menuItem_skasuj_mape.Index = 2;
            this.menuItem_skasuj_mape.Text = "Skasuj mapę";
            this.menuItem_skasuj_mape.Click += new System.EventHandler(this.menuItem_skasuj_mape_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 3;
            this.menuItem7.Text = "-";
            // 
            // menuItem_opcje
            // 
            this.menuItem_opcje.Index = 4;
            this.menuItem_opcje.Text = "Ustawienia";
            this.menuItem_opcje.Click += new System.EventHandler(this.menuItem_opcje_Click);
            // 
            // menuItem_zakoncz
            // 
            this.menuItem_zakoncz.Index = 5;
            this.menuItem_zakoncz.Text = "Zakończ program";
            this.menuItem_zakoncz.Click += new System.EventHandler(this.menuItem_zakoncz_Click);
            // 
            // menuItem_trasa
            // 
            this.menuItem_trasa.Enabled = false;
            this.menuItem_trasa.Index = 1;
            this.menuItem_trasa.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_trasa_nowa,
            this.menuItem_trasa_edytuj,
            this.menuItem_komputer_trasy,
            this.menuItem_trasa_otworz,
            this.menuItem_trasa_zapisz,
            this.menuItem_zakoncz_wyswietlanie_trasy});
            this.menuItem_trasa.Text = "Planuj trasę";
            // 
            // menuItem_trasa_nowa
            // 
            this.menuItem_trasa_nowa.Index = 0;
            this.menuItem_trasa_nowa.Text = "Nowa trasa";
            this.menuItem_trasa_nowa.Click += new System.EventHandler(this.menuItem_trasa_nowa_Click);
            // 
            // menuItem_trasa_edytuj
            // 
            this.menuItem_trasa_edytuj.Index = 1;
            this.menuItem_trasa_edytuj.Text = "Edytuj";
            this.menuItem_trasa_edytuj.Click += new System.EventHandler(this.menuItem_trasa_edytuj_Click);
            // 
            // menuItem_komputer_trasy
            // 
            this.menuItem_komputer_trasy.Index = 2;
            this.menuItem_komputer_trasy.Text = "Komputer";
            this.menuItem_komputer_trasy.Click += new System.EventHandler(this.menuItem_komputer_trasy_Click);
            // 
            // menuItem_trasa_otworz
            // 
            this.menuItem_trasa_otworz.Index = 3;
            this.menuItem_trasa_otworz.Text = "Otwórz plik trasy / usuń plik";
            this.menuItem_trasa_otworz.Click += new System.EventHandler(this.menuItem_trasa_otworz_Click);
            // 
            // menuItem_trasa_zapisz
            // 
            this.menuItem_trasa_zapisz.Index = 4;
            this.menuItem_trasa_zapisz.Text = "Zapisz do pliku";
            this.menuItem_trasa_zapisz.Click += new System.EventHandler(this.menuItem_trasa_zapisz_Click);
            // 
            // menuItem_zakoncz_wyswietlanie_trasy
            // 
            this.menuItem_zakoncz_wyswietlanie_trasy.Index = 5;
            this.menuItem_zakoncz_wyswietlanie_trasy.Text = "Zakończ wyświetlanie trasy";
            this.menuItem_zakoncz_wyswietlanie_trasy.Click += new System.EventHandler(this.menuItem_zakoncz_wyswietlanie_trasy_Click);
            // 
            // menuItem_sciezki
            // 
            this.menuItem_sciezki.Enabled = false;
            this.menuItem_sciezki.Index = 2;
            this.menuItem_sciezki.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_wlacz_zapis,
            this.menuItem_nowa_sciezka_usun,
            this.menuItem_komputer_sladu,
            this.menuItem_otworz_usun_plik_sciezki,
            this.menuItem_zapisz_sciezke_do_pliku,
            this.menuItem_zakoncz_wyswietlanie_sladu});
            this.menuItem_sciezki.Text = "Ślad";
            // 
            // menuItem_wlacz_zapis
            // 
            this.menuItem_wlacz_zapis.Index = 0;
            this.menuItem_wlacz_zapis.Text = "Włącz zapis śladu";
            this.menuItem_wlacz_zapis.Click += new System.EventHandler(this.menuItem_wlacz_zapis_Click);
            // 
            // menuItem_nowa_sciezka_usun
            // 
            this.menuItem_nowa_sciezka_usun.Index = 1;
            this.menuItem_nowa_sciezka_usun.Text = "Nowy ślad";
            this.menuItem_nowa_sciezka_usun.Click += new System.EventHandler(this.menuItem_nowa_sciezka_usun_Click);
            // 
            // menuItem_komputer_sladu
            // 
            this.menuItem_komputer_sladu.Index = 2;
            this.menuItem_komputer_sladu.Text = "Komputer";
            this.menuItem_komputer_sladu.Click += new System.EventHandler(this.menuItem_komputer_sladu_Click);
            // 
            // menuItem_otworz_usun_plik_sciezki
            // 
            this.menuItem_otworz_usun_plik_sciezki.Index = 3;
            this.menuItem_otworz_usun_plik_sciezki.Text = "Otwórz plik śladu / usuń plik";
            this.menuItem_otworz_usun_plik_sciezki.Click += new System.EventHandler(this.menuItem_otworz_usun_plik_sciezki_Click);
            // 
            // menuItem_zapisz_sciezke_do_pliku
            // 
            this.menuItem_zapisz_sciezke_do_pliku.Index = 4;
            this.menuItem_zapisz_sciezke_do_pliku.Text = "Zapisz do pliku";
            this.menuItem_zapisz_sciezke_do_pliku.Click += new System.EventHandler(this.menuItem_zapisz_sciezke_do_pliku_Click);
            // 
            // menuItem_zakoncz_wyswietlanie_sladu
            // 
            this.menuItem_zakoncz_wyswietlanie_sladu.Index = 5;
            this.menuItem_zakoncz_wyswietlanie_sladu.Text = "Zakończ wyświetlanie śladu";
            this.menuItem_zakoncz_wyswietlanie_sladu.Click += new System.EventHandler(this.menuItem_zakoncz_wyswietlanie_sladu_Click);
            // 
            // menuItem_waypoint
            // 
            this.menuItem_waypoint.Enabled = false;
            this.menuItem_waypoint.Index = 3;
            this.menuItem_waypoint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_nowy_waypoint,
            this.menuItem_przegladaj,
            this.menuItem_otworz_z_pliku,
            this.menuItem_zapisz_do_pliku,
            this.menuItem_zakoncz_wyswietlanie_punktow});
            this.menuItem_waypoint.Text = "Punkty użytkownika";
            // 
            // menuItem_nowy_waypoint
            // 
            this.menuItem_nowy_waypoint.Index = 0;
            this.menuItem_nowy_waypoint.Text = "Nowy punkt";
            this.menuItem_nowy_waypoint.Click += new System.EventHandler(this.menuItem_nowy_waypoint_Click);
            // 
            // menuItem_przegladaj
            // 
            this.menuItem_przegladaj.Index = 1;
            this.menuItem_przegladaj.Text = "Przeglądaj listę";
            this.menuItem_przegladaj.Click += new System.EventHandler(this.menuItem_przegladaj_Click);
            // 
            // menuItem_otworz_z_pliku
            // 
            this.menuItem_otworz_z_pliku.Index = 2;
            this.menuItem_otworz_z_pliku.Text = "Otwórz plik z punktami / usuń plik";
            this.menuItem_otworz_z_pliku.Click += new System.EventHandler(this.menuItem_otworz_z_pliku_Click);
            // 
            // menuItem_zapisz_do_pliku
            // 
            this.menuItem_zapisz_do_pliku.Index = 3;
            this.menuItem_zapisz_do_pliku.Text = "Zapisz do pliku";
            this.menuItem_zapisz_do_pliku.Click += new System.EventHandler(this.menuItem_zapisz_do_pliku_Click);
            // 
            // menuItem_zakoncz_wyswietlanie_punktow
            // 
            this.menuItem_zakoncz_wyswietlanie_punktow.Index = 4;
            this.menuItem_zakoncz_wyswietlanie_punktow.Text = "Zakończ wyświetlanie punktów";
            this.menuItem_zakoncz_wyswietlanie_punktow.Click += new System.EventHandler(this.menuItem_zakoncz_wyswietlanie_punktow_Click);
            // 
            // menuItem_gps
            // 
            this.menuItem_gps.Index = 4;
            this.menuItem_gps.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_GPS_Start,
            this.pokaz_okno_gps,
            this.menuItem_ustawienia});
            this.menuItem_gps.Text = "GPS";
            // 
            // menuItem_GPS_Start
            // 
            this.menuItem_GPS_Start.Index = 0;
            this.menuItem_GPS_Start.Text = "GPS start";
            this.menuItem_GPS_Start.Click += new System.EventHandler(this.menuItem_GPS_Start_Click);
            // 
            // pokaz_okno_gps
            // 
            this.pokaz_okno_gps.Enabled = false;
            this.pokaz_okno_gps.Index = 1;
            this.pokaz_okno_gps.Text = "Dane GPS";
            this.pokaz_okno_gps.Click += new System.EventHandler(this.pokaz_okno_gps_Click);
            // 
            // menuItem_ustawienia
            // 
            this.menuItem_ustawienia.Index = 2;
            this.menuItem_ustawienia.Text = "Ustawienia";
            this.menuItem_ustawienia.Click += new System.EventHandler(this.menuItem_ustawienia_Click);
            // 
            // menuItem_Wymiana_danych
            // 
            this.menuItem_Wymiana_danych.Index = 5;
            this.menuItem_Wymiana_danych.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Import,
            this.menuItem_Eksport,
            this.menuItem_wyslij_dane,
            this.menuItem_pobierz_dane});
            this.menuItem_Wymiana_danych.Text = "Wymiana danych";
            // 
            // menuItem_Import
            // 
            this.menuItem_Import.Index = 0;
            this.menuItem_Import.Text = "Importuj dane";
            this.menuItem_Import.Visible = false;
            this.menuItem_Import.Click += new System.EventHandler(this.menuItem_Import_Click);
            // 
            // menuItem_Eksport
            // 
            this.menuItem_Eksport.Index = 1;
            this.menuItem_Eksport.Text = "Eksportuj dane";
            this.menuItem_Eksport.Visible = false;
            this.menuItem_Eksport.Click += new System.EventHandler(this.menuItem_Eksport_Click);
            // 
            // menuItem_wyslij_dane
            // 
            this.menuItem_wyslij_dane.Index = 2;
            this.menuItem_wyslij_dane.Text = "Wyślij trasy, ślady lub punkty";
            this.menuItem_wyslij_dane.Click += new System.EventHandler(this.menuItem_wyslij_dane_Click);
            // 
            // menuItem_pobierz_dane
            // 
            this.menuItem_pobierz_dane.Index = 3;
            this.menuItem_pobierz_dane.Text = "Pobierz trasy, ślady lub punkty";
            this.menuItem_pobierz_dane.Click += new System.EventHandler(this.menuItem_pobierz_dane_Click);
            // 
            // menuItem_menu_pomoc
            // 
            this.menuItem_menu_pomoc.Index = 6;
            this.menuItem_menu_pomoc.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_pomoc,
            this.menuItem8,
            this.menuItem_o_programie});
            this.menuItem_menu_pomoc.Text = "Pomoc";
            // 
            // menuItem_pomoc
            // 
            this.menuItem_pomoc.Index = 0;
            this.menuItem_pomoc.Text = "Pomoc";
            this.menuItem_pomoc.Click += new System.EventHandler(this.menuItem_pomoc_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // menuItem_o_programie
            // 
            this.menuItem_o_programie.Index = 2;
            this.menuItem_o_programie.Text = "O programie";
            this.menuItem_o_programie.Click += new System.EventHandler(this.menuItem_o_programie_Click);
            // 
            // procent_powiekszenia
            // 
            this.procent_powiekszenia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.procent_powiekszenia.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.procent_powiekszenia.Location = new System.Drawing.Point(12, 39);
            this.procent_powiekszenia.Name = "procent_powiekszenia";
            this.procent_powiekszenia.Size = new System.Drawing.Size(52, 14);
            this.procent_powiekszenia.TabIndex = 5;
            this.procent_powiekszenia.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.procent_powiekszenia.Visible = false;
            // 
            // timer_odczyt
            // 
            this.timer_odczyt.Interval = 1000;
            this.timer_odczyt.Tick += new System.EventHandler(this.timer_odczyt_Tick);
            // 
            // serialPort
            // 
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.statusBar.Location = new System.Drawing.Point(0, 175);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(790, 18);
            this.statusBar.TabIndex = 3;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Pliki kml (*.kml)|*.kml";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Pliki kml (*.kml)|*.kml";
            // 
            // imageList_trasa
            // 
            this.imageList_trasa.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_trasa.ImageStream")));
            this.imageList_trasa.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_trasa.Images.SetKeyName(0, "olowek_g.png");
            this.imageList_trasa.Images.SetKeyName(1, "olowek_d.png");
            this.imageList_trasa.Images.SetKeyName(2, "olowek_d.png");
            this.imageList_trasa.Images.SetKeyName(3, "gumka_g.png");
            this.imageList_trasa.Images.SetKeyName(4, "gumka_d.png");
            this.imageList_trasa.Images.SetKeyName(5, "krzyz_g3.png");
            this.imageList_trasa.Images.SetKeyName(6, "krzyz_d3.png");
            // 
            // imageList_pl_min
            // 
            this.imageList_pl_min.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_pl_min.ImageStream")));
            this.imageList_pl_min.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_pl_min.Images.SetKeyName(0, "plus_gora2.png");
            this.imageList_pl_min.Images.SetKeyName(1, "plus_dol2.png");
            this.imageList_pl_min.Images.SetKeyName(2, "minus_gora2.png");
            this.imageList_pl_min.Images.SetKeyName(3, "minus_dol2.png");
            // 
            // timer_brak_aktywacji
            // 
            this.timer_brak_aktywacji.Interval = 17000;
            this.timer_brak_aktywacji.Tick += new System.EventHandler(this.timer_brak_aktywacji_Tick);
            // 
            // timer_load
            // 
            this.timer_load.Interval = 1000;
            this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStrip1.Enabled = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButton_mapa_otworz,
            this.toolStripButton_mapa_pobierz,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.toolStripButton_trasa_edytuj,
            this.toolStripButton_trasa_otworz,
            this.toolStripButton_zapisz_trase,
            this.toolStripButton_komputer_trasy,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.toolStripButton_otworz_slad,
            this.toolStripButton_komputer_sladu,
            this.toolStripSeparator3,
            this.toolStripLabel4,
            this.toolStripButton_nowy_punkt,
            this.toolStripButton_otworz_punkty,
            this.toolStripButton_zapisz_punkty,
            this.toolStripButton_przegladaj_punkty,
            this.toolStripSeparator_legenda,
            this.toolStripLabel_legenda,
            this.toolStripButton_legenda,
            this.toolStripSeparator_informacje,
            this.toolStripLabel_informacje,
            this.toolStripButton_informacje_lista,
            this.toolStripButton_informacje_wylacz,
            this.toolStripSeparator4,
            this.toolStripLabelGPS,
            this.toolStripButtonGPSStart});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(790, 29);
            this.toolStrip1.TabIndex = 15;
            this.toolStrip1.Text = "Komputer trasy";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 26);
            this.toolStripLabel1.Text = "Mapa";
            // 
            // toolStripButton_mapa_otworz
            // 
            this.toolStripButton_mapa_otworz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_mapa_otworz.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_mapa_otworz.Image")));
            this.toolStripButton_mapa_otworz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_mapa_otworz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_mapa_otworz.Name = "toolStripButton_mapa_otworz";
            this.toolStripButton_mapa_otworz.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_mapa_otworz.Text = "Otwórz mapę";
            this.toolStripButton_mapa_otworz.Click += new System.EventHandler(this.toolStripButton_mapa_otworz_Click);
            // 
            // toolStripButton_mapa_pobierz
            // 
            this.toolStripButton_mapa_pobierz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_mapa_pobierz.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_mapa_pobierz.Image")));
            this.toolStripButton_mapa_pobierz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_mapa_pobierz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_mapa_pobierz.Name = "toolStripButton_mapa_pobierz";
            this.toolStripButton_mapa_pobierz.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_mapa_pobierz.Text = "Pobierz mapę z Internetu";
            this.toolStripButton_mapa_pobierz.Click += new System.EventHandler(this.toolStripButton_mapa_pobierz_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(34, 26);
            this.toolStripLabel2.Text = "Trasa";
            // 
            // toolStripButton_trasa_edytuj
            // 
            this.toolStripButton_trasa_edytuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_trasa_edytuj.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_trasa_edytuj.Image")));
            this.toolStripButton_trasa_edytuj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_trasa_edytuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_trasa_edytuj.Name = "toolStripButton_trasa_edytuj";
            this.toolStripButton_trasa_edytuj.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_trasa_edytuj.Text = "Edytyj trasę";
            this.toolStripButton_trasa_edytuj.Click += new System.EventHandler(this.toolStripButton_trasa_edytuj_Click);
            // 
            // toolStripButton_trasa_otworz
            // 
            this.toolStripButton_trasa_otworz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_trasa_otworz.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_trasa_otworz.Image")));
            this.toolStripButton_trasa_otworz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_trasa_otworz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_trasa_otworz.Name = "toolStripButton_trasa_otworz";
            this.toolStripButton_trasa_otworz.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_trasa_otworz.Text = "Otwórz trasę";
            this.toolStripButton_trasa_otworz.Click += new System.EventHandler(this.toolStripButton_trasa_otworz_Click);
            // 
            // toolStripButton_zapisz_trase
            // 
            this.toolStripButton_zapisz_trase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_zapisz_trase.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_zapisz_trase.Image")));
            this.toolStripButton_zapisz_trase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_zapisz_trase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_zapisz_trase.Name = "toolStripButton_zapisz_trase";
            this.toolStripButton_zapisz_trase.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_zapisz_trase.Text = "Zapisz trasę";
            this.toolStripButton_zapisz_trase.Click += new System.EventHandler(this.toolStripButton_zapisz_trase_Click);
            // 
            // toolStripButton_komputer_trasy
            // 
            this.toolStripButton_komputer_trasy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_komputer_trasy.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_komputer_trasy.Image")));
            this.toolStripButton_komputer_trasy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_komputer_trasy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_komputer_trasy.Name = "toolStripButton_komputer_trasy";
            this.toolStripButton_komputer_trasy.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_komputer_trasy.Text = "Komputer trasy";
            this.toolStripButton_komputer_trasy.Click += new System.EventHandler(this.toolStripButton_komputer_trasy_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(29, 26);
            this.toolStripLabel3.Text = "Ślad";
            // 
            // toolStripButton_otworz_slad
            // 
            this.toolStripButton_otworz_slad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_otworz_slad.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_otworz_slad.Image")));
            this.toolStripButton_otworz_slad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_otworz_slad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_otworz_slad.Name = "toolStripButton_otworz_slad";
            this.toolStripButton_otworz_slad.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_otworz_slad.Text = "Otwórz ślad";
            this.toolStripButton_otworz_slad.Click += new System.EventHandler(this.toolStripButton_otworz_slad_Click);
            // 
            // toolStripButton_komputer_sladu
            // 
            this.toolStripButton_komputer_sladu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_komputer_sladu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_komputer_sladu.Image")));
            this.toolStripButton_komputer_sladu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_komputer_sladu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_komputer_sladu.Name = "toolStripButton_komputer_sladu";
            this.toolStripButton_komputer_sladu.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_komputer_sladu.Text = "Komputer śladu";
            this.toolStripButton_komputer_sladu.Click += new System.EventHandler(this.toolStripButton_komputer_sladu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(44, 26);
            this.toolStripLabel4.Text = "Punkty";
            // 
            // toolStripButton_nowy_punkt
            // 
            this.toolStripButton_nowy_punkt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_nowy_punkt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_nowy_punkt.Image")));
            this.toolStripButton_nowy_punkt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_nowy_punkt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_nowy_punkt.Name = "toolStripButton_nowy_punkt";
            this.toolStripButton_nowy_punkt.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_nowy_punkt.Text = "Nowy punkt";
            this.toolStripButton_nowy_punkt.Click += new System.EventHandler(this.toolStripButton_nowy_punkt_Click);
            // 
            // toolStripButton_otworz_punkty
            // 
            this.toolStripButton_otworz_punkty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_otworz_punkty.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_otworz_punkty.Image")));
            this.toolStripButton_otworz_punkty.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_otworz_punkty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_otworz_punkty.Name = "toolStripButton_otworz_punkty";
            this.toolStripButton_otworz_punkty.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_otworz_punkty.Text = "Otwórz punkty";
            this.toolStripButton_otworz_punkty.Click += new System.EventHandler(this.toolStripButton_otworz_punkty_Click);
            // 
            // toolStripButton_zapisz_punkty
            // 
            this.toolStripButton_zapisz_punkty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_zapisz_punkty.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_zapisz_punkty.Image")));
            this.toolStripButton_zapisz_punkty.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_zapisz_punkty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_zapisz_punkty.Name = "toolStripButton_zapisz_punkty";
            this.toolStripButton_zapisz_punkty.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_zapisz_punkty.Text = "Zapisz punkty";
            this.toolStripButton_zapisz_punkty.Click += new System.EventHandler(this.toolStripButton_zapisz_punkty_Click);
            // 
            // toolStripButton_przegladaj_punkty
            // 
            this.toolStripButton_przegladaj_punkty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_przegladaj_punkty.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_przegladaj_punkty.Image")));
            this.toolStripButton_przegladaj_punkty.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_przegladaj_punkty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_przegladaj_punkty.Name = "toolStripButton_przegladaj_punkty";
            this.toolStripButton_przegladaj_punkty.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_przegladaj_punkty.Text = "Przegladaj punkty";
            this.toolStripButton_przegladaj_punkty.Click += new System.EventHandler(this.toolStripButton_przegladaj_punkty_Click);
            // 
            // toolStripSeparator_legenda
            // 
            this.toolStripSeparator_legenda.Name = "toolStripSeparator_legenda";
            this.toolStripSeparator_legenda.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel_legenda
            // 
            this.toolStripLabel_legenda.Name = "toolStripLabel_legenda";
            this.toolStripLabel_legenda.Size = new System.Drawing.Size(52, 26);
            this.toolStripLabel_legenda.Text = "Legenda";
            // 
            // toolStripButton_legenda
            // 
            this.toolStripButton_legenda.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_legenda.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_legenda.Image")));
            this.toolStripButton_legenda.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_legenda.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_legenda.Name = "toolStripButton_legenda";
            this.toolStripButton_legenda.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_legenda.Text = "Wyświetl legendę";
            this.toolStripButton_legenda.Click += new System.EventHandler(this.toolStripButton_legenda_Click);
            // 
            // toolStripSeparator_informacje
            // 
            this.toolStripSeparator_informacje.Name = "toolStripSeparator_informacje";
            this.toolStripSeparator_informacje.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel_informacje
            // 
            this.toolStripLabel_informacje.Name = "toolStripLabel_informacje";
            this.toolStripLabel_informacje.Size = new System.Drawing.Size(64, 26);
            this.toolStripLabel_informacje.Text = "Informacje";
            // 
            // toolStripButton_informacje_lista
            // 
            this.toolStripButton_informacje_lista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_informacje_lista.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_informacje_lista.Image")));
            this.toolStripButton_informacje_lista.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_informacje_lista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_informacje_lista.Name = "toolStripButton_informacje_lista";
            this.toolStripButton_informacje_lista.Size = new System.Drawing.Size(27, 26);
            this.toolStripButton_informacje_lista.Text = "Informacje o regionie";
            this.toolStripButton_informacje_lista.Click += new System.EventHandler(this.toolStripButton_informacje_lista_Click);
            // 
            // toolStripButton_informacje_wylacz
            // 
            this.toolStripButton_informacje_wylacz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_informacje_wylacz.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_informacje_wylacz.Image")));
            this.toolStripButton_informacje_wylacz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_informacje_wylacz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_informacje_wylacz.Name = "toolStripButton_informacje_wylacz";
            this.toolStripButton_informacje_wylacz.Size = new System.Drawing.Size(25, 26);
            this.toolStripButton_informacje_wylacz.Text = "Wyłącz / Włącz informacje";
            this.toolStripButton_informacje_wylacz.Click += new System.EventHandler(this.toolStripButton_informacje_wylacz_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabelGPS
            // 
            this.toolStripLabelGPS.Name = "toolStripLabelGPS";
            this.toolStripLabelGPS.Size = new System.Drawing.Size(28, 26);
            this.toolStripLabelGPS.Text = "GPS";
            // 
            // toolStripButtonGPSStart
            // 
            this.toolStripButtonGPSStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGPSStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGPSStart.Image")));
            this.toolStripButtonGPSStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonGPSStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGPSStart.Name = "toolStripButtonGPSStart";
            this.toolStripButtonGPSStart.Size = new System.Drawing.Size(27, 26);
            this.toolStripButtonGPSStart.Text = "Uruchom/zatrzymaj lokalizacje GPS";
            this.toolStripButtonGPSStart.Click += new System.EventHandler(this.toolStripButtonGPSStart_Click);
            // 
            // imageList_miejsca
            // 
            this.imageList_miejsca.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_miejsca.ImageStream")));
            this.imageList_miejsca.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_miejsca.Images.SetKeyName(0, "i_01_inny.png");
            this.imageList_miejsca.Images.SetKeyName(1, "i_02_zabytek.png");
            this.imageList_miejsca.Images.SetKeyName(2, "i_03_rozrywka.png");
            this.imageList_miejsca.Images.SetKeyName(3, "i_04_nocleg.png");
            this.imageList_miejsca.Images.SetKeyName(4, "i_05_gastronomia.png");
            this.imageList_miejsca.Images.SetKeyName(5, "i_06_punkt_widokowy.png");
            this.imageList_miejsca.Images.SetKeyName(6, "i_07_przyroda.png");
            this.imageList_miejsca.Images.SetKeyName(7, "i_08_woda.png");
            this.imageList_miejsca.Images.SetKeyName(8, "i_09_kopalnia.png");
            // 
            // imageList_informacje_widocznosc
            // 
            this.imageList_informacje_widocznosc.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_informacje_widocznosc.ImageStream")));
            this.imageList_informacje_widocznosc.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_informacje_widocznosc.Images.SetKeyName(0, "informacje_wylacz.png");
            this.imageList_informacje_widocznosc.Images.SetKeyName(1, "informacje_wylacz_r.png");
            // 
            // pictureBox_plus
            // 
            this.pictureBox_plus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_plus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_plus.Image")));
            this.pictureBox_plus.Location = new System.Drawing.Point(87, 129);
            this.pictureBox_plus.Name = "pictureBox_plus";
            this.pictureBox_plus.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_plus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_plus.TabIndex = 14;
            this.pictureBox_plus.TabStop = false;
            this.pictureBox_plus.Click += new System.EventHandler(this.pictureBox_plus_Click);
            this.pictureBox_plus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_plus_MouseDown);
            this.pictureBox_plus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_plus_MouseUp);
            // 
            // pictureBox_minus
            // 
            this.pictureBox_minus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_minus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_minus.Image")));
            this.pictureBox_minus.Location = new System.Drawing.Point(34, 129);
            this.pictureBox_minus.Name = "pictureBox_minus";
            this.pictureBox_minus.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_minus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_minus.TabIndex = 13;
            this.pictureBox_minus.TabStop = false;
            this.pictureBox_minus.Click += new System.EventHandler(this.pictureBox_minus_Click);
            this.pictureBox_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_minus_MouseDown);
            this.pictureBox_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_minus_MouseUp);
            // 
            // pictureBox_trasa_rysuj
            // 
            this.pictureBox_trasa_rysuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_trasa_rysuj.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_trasa_rysuj.Image")));
            this.pictureBox_trasa_rysuj.Location = new System.Drawing.Point(297, 128);
            this.pictureBox_trasa_rysuj.Name = "pictureBox_trasa_rysuj";
            this.pictureBox_trasa_rysuj.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_trasa_rysuj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_trasa_rysuj.TabIndex = 12;
            this.pictureBox_trasa_rysuj.TabStop = false;
            this.pictureBox_trasa_rysuj.Visible = false;
            this.pictureBox_trasa_rysuj.Click += new System.EventHandler(this.pictureBox_trasa_rysuj_Click);
            this.pictureBox_trasa_rysuj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_rysuj_MouseDown);
            // 
            // pictureBox_trasa_gumoj
            // 
            this.pictureBox_trasa_gumoj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_trasa_gumoj.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_trasa_gumoj.Image")));
            this.pictureBox_trasa_gumoj.Location = new System.Drawing.Point(250, 129);
            this.pictureBox_trasa_gumoj.Name = "pictureBox_trasa_gumoj";
            this.pictureBox_trasa_gumoj.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_trasa_gumoj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_trasa_gumoj.TabIndex = 11;
            this.pictureBox_trasa_gumoj.TabStop = false;
            this.pictureBox_trasa_gumoj.Visible = false;
            this.pictureBox_trasa_gumoj.Click += new System.EventHandler(this.pictureBox_trasa_gumoj_Click);
            this.pictureBox_trasa_gumoj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_gumoj_MouseClick);
            this.pictureBox_trasa_gumoj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_gumoj_MouseDown);
            this.pictureBox_trasa_gumoj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_gumoj_MouseUp);
            // 
            // pictureBox_trasa_koniec
            // 
            this.pictureBox_trasa_koniec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox_trasa_koniec.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_trasa_koniec.Image")));
            this.pictureBox_trasa_koniec.Location = new System.Drawing.Point(188, 129);
            this.pictureBox_trasa_koniec.Name = "pictureBox_trasa_koniec";
            this.pictureBox_trasa_koniec.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_trasa_koniec.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_trasa_koniec.TabIndex = 10;
            this.pictureBox_trasa_koniec.TabStop = false;
            this.pictureBox_trasa_koniec.Visible = false;
            this.pictureBox_trasa_koniec.Click += new System.EventHandler(this.pictureBox_trasa_koniec_Click);
            this.pictureBox_trasa_koniec.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_koniec_MouseClick);
            this.pictureBox_trasa_koniec.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_koniec_MouseDown);
            this.pictureBox_trasa_koniec.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_trasa_koniec_MouseUp);
            // 
            // pictureBox_skala
            // 
            this.pictureBox_skala.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox_skala.Location = new System.Drawing.Point(348, 39);
            this.pictureBox_skala.Name = "pictureBox_skala";
            this.pictureBox_skala.Size = new System.Drawing.Size(86, 14);
            this.pictureBox_skala.TabIndex = 4;
            this.pictureBox_skala.TabStop = false;
            // 
            // pictureBox_obrazek
            // 
            this.pictureBox_obrazek.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_obrazek.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_obrazek.Location = new System.Drawing.Point(0, 26);
            this.pictureBox_obrazek.Name = "pictureBox_obrazek";
            this.pictureBox_obrazek.Size = new System.Drawing.Size(790, 167);
            this.pictureBox_obrazek.TabIndex = 6;
            this.pictureBox_obrazek.TabStop = false;
            this.pictureBox_obrazek.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_obrazek_MouseDown);
            this.pictureBox_obrazek.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_obrazek_MouseMove);
            this.pictureBox_obrazek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_obrazek_MouseUp);
            // 
            // imageList_gps
            // 
            this.imageList_gps.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_gps.ImageStream")));
            this.imageList_gps.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_gps.Images.SetKeyName(0, "gps_start.png");
            this.imageList_gps.Images.SetKeyName(1, "gps_start_d.png");
            // 
            // okno_glowne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(790, 193);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pictureBox_plus);
            this.Controls.Add(this.pictureBox_minus);
            this.Controls.Add(this.pictureBox_trasa_rysuj);
            this.Controls.Add(this.pictureBox_trasa_gumoj);
            this.Controls.Add(this.pictureBox_trasa_koniec);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.pictureBox_skala);
            this.Controls.Add(this.procent_powiekszenia);
            this.Controls.Add(this.pictureBox_obrazek);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "okno_glowne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KaMap PC";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.okno_glowne_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.okno_glowne_MouseWheel);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_plus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_minus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_rysuj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_gumoj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_trasa_koniec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_skala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_obrazek)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
}
		#endregion
    }

	#endregion
}
