/*
 * Holds the state of a Windows Forms main window: its menu, toolbar, picture box, label and status
 * bar controls, a serial port, several timers, a location watcher, bitmaps, and integer and
 * boolean fields for mouse dragging and view offsets. Many fields are public, so other code can
 * read and change them directly. The only behaviour here is the disposal override, which releases
 * the designer's component container and then lets the base form release the window and its child
 * controls.
 */
using System;
using System.ComponentModel;
using System.Device.Location;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

namespace MapViewer
{
    public partial class okno_glowne : Form
    {
        /// <summary>
        /// A compile-time constant, so the value 80 is copied into every use in this assembly
        /// rather than read from the field at run time.
        /// </summary>
        private const int kwadrat = 80;
        /// <summary>
        /// Container for designer-created components such as timers and image lists; the Dispose
        /// override below releases it and everything it holds.
        /// </summary>
        private IContainer components;
        private MainMenu mainMenu1;
        private PictureBox pictureBox_obrazek;

        private MenuItem menuItem_mapa;
        private MenuItem menuItem_wczytaj_mape;
        public mapa_info wybrana_mapa;
        private Label procent_powiekszenia;
        private MenuItem menuItem_gps;
        private MenuItem pokaz_okno_gps;
        private MenuItem menuItem_ustawienia;
        private SerialPort serialPort;
        private StatusBar statusBar;
        private MenuItem menuItem_opcje;
        private MenuItem menuItem_zakoncz;
        /// <summary>
        /// With System.Windows.Forms imported and no other timer namespace, this Timer resolves to
        /// the Windows Forms timer. Like the two fully qualified timers below, its Tick runs on the
        /// UI thread, so its handlers may touch controls directly.
        /// </summary>
        public Timer timer_odczyt;
        private MenuItem menuItem_waypoint;
        private MenuItem menuItem_nowy_waypoint;
        private MenuItem menuItem_przegladaj;
        private MenuItem menuItem_otworz_z_pliku;
        private MenuItem menuItem_zapisz_do_pliku;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private MenuItem menuItem_o_programie;
        private MenuItem menuItem_pomoc;
        private MenuItem menuItem_sciezki;
        private MenuItem menuItem_wlacz_zapis;
        private MenuItem menuItem_otworz_usun_plik_sciezki;
        private MenuItem menuItem_zapisz_sciezke_do_pliku;
        private MenuItem menuItem_nowa_sciezka_usun;
        private MenuItem menuItem_trasa;
        private MenuItem menuItem_trasa_nowa;
        private MenuItem menuItem_trasa_edytuj;
        private MenuItem menuItem_trasa_zapisz;
        private MenuItem menuItem_trasa_otworz;
        private PictureBox pictureBox_trasa_koniec;
        private PictureBox pictureBox_trasa_gumoj;
        private PictureBox pictureBox_trasa_rysuj;
        private ImageList imageList_trasa;
        private MenuItem menuItem_GPS_Start;
        private PictureBox pictureBox_minus;
        private PictureBox pictureBox_plus;
        private ImageList imageList_pl_min;
        private MenuItem menuItem_Wymiana_danych;
        private MenuItem menuItem_Import;
        private MenuItem menuItem_Eksport;
        private MenuItem menuItem_komputer_trasy;
        private MenuItem menuItem_komputer_sladu;
        private System.Windows.Forms.Timer timer_brak_aktywacji;
        private System.Windows.Forms.Timer timer_load;
        private MenuItem menuItem_pobierz_mape;
        private MenuItem menuItem7;
        private MenuItem menuItem_menu_pomoc;
        private MenuItem menuItem_skasuj_mape;
        private MenuItem menuItem8;
        private MenuItem menuItem_zakoncz_wyswietlanie_trasy;
        private MenuItem menuItem_zakoncz_wyswietlanie_sladu;
        private MenuItem menuItem_zakoncz_wyswietlanie_punktow;
        private MenuItem menuItem_wyslij_dane;
        private MenuItem menuItem_pobierz_dane;

        public gps.c_kalibracja dane_kalibracji;
        /// <summary>
        /// The explicit false and 0 initializers here and on the next line only restate the
        /// defaults. Field initializers run before any constructor body, so a constructor may still
        /// overwrite them.
        /// </summary>
        public bool gps_wlaczony = false;
        public int gps_sposob_obslugi = 0;
        public gps.c_odczyt_gps odczyt_gps;
        public gps.c_obsluga_gps obsluga_gps;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton_mapa_otworz;
        private ToolStripButton toolStripButton_mapa_pobierz;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton toolStripButton_trasa_edytuj;
        private ToolStripButton toolStripButton_zapisz_trase;
        private ToolStripButton toolStripButton_komputer_trasy;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButton_otworz_slad;
        private ToolStripButton toolStripButton_komputer_sladu;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel4;
        private ToolStripButton toolStripButton_nowy_punkt;
        private ToolStripButton toolStripButton_otworz_punkty;
        private ToolStripButton toolStripButton_zapisz_punkty;
        private ToolStripButton toolStripButton_przegladaj_punkty;
        private ToolStripButton toolStripButton_trasa_otworz;
        private ImageList imageList_miejsca;
        private ToolStripSeparator toolStripSeparator_informacje;
        private ToolStripLabel toolStripLabel_informacje;
        private ToolStripButton toolStripButton_informacje_lista;
        private ToolStripButton toolStripButton_informacje_wylacz;
        private ImageList imageList_informacje_widocznosc;
        private ToolStripSeparator toolStripSeparator_legenda;
        private ToolStripLabel toolStripLabel_legenda;
        private ToolStripButton toolStripButton_legenda;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabelGPS;
        private ToolStripButton toolStripButtonGPSStart;
        private ImageList imageList_gps;
        private PictureBox pictureBox_skala;
        public Bitmap srodek_40x40;
        /// <summary>
        /// Both coordinates start at 0.0 until something assigns them, so code reading them before
        /// any update sees zero rather than a missing value.
        /// </summary>
        public double aktualna_szerokosc = 0.0;
        public double aktualna_dlugosc = 0.0;
        public int liczba_waypointow = 0;
        public waypoint wybrany_waypoint;
        public mapa_info[] znalezione_mapy;
        private c_mapa mapa;
        private int nr_zoom;
        private Bitmap bmap;
        private Bitmap srodek;
        private bool check;
        private int oldZoom;
        /// <summary>
        /// The drag and offset integers from here down have no initializer, so they start at 0, and
        /// isDragging starts false.
        /// </summary>
        private int sX;
        private int sY;
        private bool isDragging;
        private int iOffsetY;
        private int iOffsetX;
        private int oldX;
        private int oldY;
        private int startX;
        private int startY;
        public bool pierwszy_nieprawidlowy_odczyt = false;
        public int rodzaj_stopni = 0;
        public info_gps okno_info_gps;
        public bool zapisuj_sciezke = false;
        public sciezka sciezka_o;
        public int czas_ustalony = 0;
        /// <summary>
        /// Without an initializer these hold the DateTime default value until they are assigned.
        /// </summary>
        public DateTime czas_poczatek_sciezki;
        public DateTime czas_koniec_sciezki;
        public int opcja_sciezka;
        public sciezka trasa_o;
        public int planuj_sciezke;
        public int edytuj_trase;
        public int pelny_ekran = 0;
        public int kolor_wskaznika;
        public int kolor_sciezki;
        public int kolor_trasy;
        public int dlugosc_skali;
        private rejestracja.rejestr_automat okno_rejestracji;
        public bool zmiana_punkty = false;
        public bool zmiana_sciezka = false;
        public bool zmiana_trasa = false;
        /// <summary>
        /// Static, so one value is shared by every instance of this form and kept while the
        /// application domain lives, unlike the per-window fields around it.
        /// </summary>
        public static int identyfikator = 0;
        public int licznik_atywacji = 0;
        public JalleNor.c_miejsca miejsca;

        /// <summary>
        /// Written with its full namespace even though System.Device.Location is imported; both
        /// forms name the same type.
        /// </summary>
        private System.Device.Location.GeoCoordinateWatcher watcher;

        /// <summary>
        /// Standard Windows Forms disposal pattern. disposing is true when called through Dispose
        /// or Close and false from the finalizer, and managed objects are released only in the true
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can stay null when the designer never created a container, so the null
            // check keeps Dispose from throwing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both the true and false paths and comes last, so the base Form releases its
            // window handle and child controls after the container is gone.
            base.Dispose(disposing);
        }
    }
}
