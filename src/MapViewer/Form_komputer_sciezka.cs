/*
 * Shows a small dialog with statistics for the main window's track sciezka_o: length, elevation
 * gain and top speed taken from a c_komputer built on that track, plus the recorded time span. The
 * constructor builds the controls in code and calls pokaz once. The figures are therefore a
 * snapshot taken when the dialog opens and are not updated while it stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Komputer śladu: długość, suma przewyższeń, prędkość maksymalna i czas rejestracji śladu sciezka_o.
    /// </summary>
    public class Form_komputer_sciezka : Form
    {
        public okno_glowne parent;
        public c_komputer komputer;
        private Label label_dane;

        public Form_komputer_sciezka(okno_glowne parent)
        {
            this.parent = parent;
            komputer = new c_komputer(parent, parent.sciezka_o);
            label_dane = new Label();
            label_dane.Name = "label_dane";
            label_dane.Font = new Font("Verdana", 9.75F);
            label_dane.SetBounds(12, 12, 300, 100);
            Button button_zamknij = new Button();
            button_zamknij.SetBounds(212, 120, 100, 26);
            button_zamknij.Text = "Zamknij";
            button_zamknij.Click += delegate { Close(); };
            ClientSize = new Size(324, 158);
            Controls.Add(label_dane);
            Controls.Add(button_zamknij);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Komputer śladu";
            pokaz();
        }

        private void pokaz()
        {
            komputer.licz_dlugosc();
            // The recording time is the span between the earliest and the latest czas_rejestracji
            // among the points, not first to last in list order, so points stored out of order
            // still give the right duration.
            double czas_min = 0, czas_max = 0;
            bool pierwszy = true;
            if (parent.sciezka_o != null)
            {
                foreach (punkt_sciezki p in parent.sciezka_o.punkty)
                {
                    if (pierwszy || p.czas_rejestracji < czas_min) czas_min = p.czas_rejestracji;
                    if (pierwszy || p.czas_rejestracji > czas_max) czas_max = p.czas_rejestracji;
                    pierwszy = false;
                }
            }
            // With a null track or no points both ends stay 0, which shows as 0:00:00. Times of
            // 100 s and 3825 s give 3725 s, shown as 1:02:05; the int cast of TotalHours lets
            // hours pass 24, as in 27:00:00.
            TimeSpan czas = TimeSpan.FromSeconds(czas_max - czas_min);
            // cala_odleglosc is divided by 1000 and labelled km, with three decimals.
            label_dane.Text = "Długość śladu: " + (komputer.cala_odleglosc / 1000).ToString("0.000") + " km"
                + "\nSuma przewyższeń: " + komputer.suma_przewyzszen.ToString("0") + " m"
                + "\nPrędkość maksymalna: " + komputer.predkosc_max.ToString("0.0") + " km/h"
                + "\nCzas rejestracji: " + ((int)czas.TotalHours).ToString() + ":" + czas.Minutes.ToString("00") + ":" + czas.Seconds.ToString("00");
        }
    }
}
