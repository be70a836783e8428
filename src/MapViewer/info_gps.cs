/*
 * A tool window that lists the current GPS reading from the main window's odczyt_gps: position,
 * speed, course, altitude, satellites, and UTC time converted to local time. Nothing is shown
 * until odswiez is called. Each call replaces the text with a fresh snapshot, or with a
 * no-position message when fix is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Okno "Dane GPS": pozycja, prędkość, kierunek, wysokość, satelity i czas z odczyt_gps.
    /// </summary>
    public class info_gps : Form
    {
        public okno_glowne parent;
        private Label label_dane;

        public info_gps(okno_glowne parent)
        {
            this.parent = parent;
            label_dane = new Label();
            label_dane.Name = "label_dane";
            label_dane.Font = new Font("Verdana", 9F);
            label_dane.SetBounds(12, 12, 300, 150);
            ClientSize = new Size(324, 174);
            Controls.Add(label_dane);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dane GPS";
        }

        public void odswiez()
        {
            gps.c_odczyt_gps d = parent.odczyt_gps;
            if (!d.fix)
            {
                label_dane.Text = "Brak pozycji GPS.";
                return;
            }
            // Coordinates go through the main window's wspolrzedna_tekst, so they follow the
            // degree format chosen there.
            label_dane.Text = "Szerokość: " + parent.wspolrzedna_tekst(d.szerokosc)
                + "\nDługość: " + parent.wspolrzedna_tekst(d.dlugosc)
                + "\nPrędkość: " + d.predkosc.ToString("0.0") + " km/h"
                + "\nKierunek: " + d.kierunek.ToString("0") + "°"
                + "\nWysokość: " + d.wysokosc.ToString("0") + " m"
                + "\nSatelity: " + d.liczba_satelitow.ToString()
                + "\nCzas: " + d.czas.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
