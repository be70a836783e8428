/*
 * Lets the user narrow the place list held in the shared c_miejsca object, either by category or
 * by a name fragment, and then order the result by distance or by name. The constructor builds the
 * category labels once and keeps them in wyszukane_rodzaje, so the list box index and the array
 * index point to the same entry. Each search button writes a fresh miejsca_lista_sortowana and
 * passes it to a c_miejsca sort method. Only when the result is non-empty does it ask the parent
 * Miejsca_lista to refill itself and close the form. The radio buttons and the list box only
 * record choices in fields that the searches read later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleNor.miejsca
{
    public class Miejsca_lista_sortuj : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning list window; its wypelnij_liste is called after a successful search so that it
        /// shows the new result.
        /// </summary>
        private Miejsca_lista parent;
        /// <summary>
        /// Shared data: miejsca_lista is the full source and is never changed here, while
        /// miejsca_lista_sortowana is the output that every search replaces.
        /// </summary>
        private c_miejsca miejsca;
        /// <summary>
        /// Current list box index; it starts at 0 because the constructor selects the first entry,
        /// which stands for all places.
        /// </summary>
        private int wybrany_numer;
        /// <summary>
        /// Same order as the list box items, so wybrany_numer indexes it directly in the subtype
        /// branch of wyszukaj_rodzaje.
        /// </summary>
        private string[] wyszukane_rodzaje;
        /// <summary>
        /// True means distance order and false means name order; it starts true to match the
        /// distance radio button, which is checked by default.
        /// </summary>
        private bool wyszukaj_odleglosc = true;

        #region Elementy wizualne

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox_sortowanie;
        private System.Windows.Forms.RadioButton radioButton_sort_nazwa;
        private System.Windows.Forms.RadioButton radioButton_sort_odl;
        private System.Windows.Forms.GroupBox groupBox_wyszukaj_rodzaj;
        private System.Windows.Forms.Button button_wyszukaj_rodzaj;
        private System.Windows.Forms.ListBox listBox_rodzaje;
        private System.Windows.Forms.GroupBox groupBox_wyszukaj_nazwa;
        private System.Windows.Forms.Button button_wyszukaj_nazwa;
        private System.Windows.Forms.TextBox textBoxNazwa;

        #endregion

        public Miejsca_lista_sortuj(Miejsca_lista parent, c_miejsca miejsca)
        {
            InitializeComponent();

            this.parent = parent;
            this.miejsca = miejsca;

            // dodaje rodzaje do listy
            wyszukane_rodzaje = this.wypelnij_rodzaje();

            foreach (string el in wyszukane_rodzaje)
            {
                listBox_rodzaje.Items.Add(el);
            }

            // Selecting the first item raises SelectedIndexChanged, so wybrany_numer is set before
            // any search; the list always holds the three fixed entries, so index 0 exists.
            listBox_rodzaje.SetSelected(0, true);
        }
        
        // ------------------------------------------------------------------------------------------- //
        
        private string[] wypelnij_rodzaje()
        {
            // Builds the labels in a fixed layout that wyszukaj_rodzaje relies on: index 0 is all
            // places, indices 1 and 2 are the two types, then come the main kinds, then the
            // subtypes.
            List<string> lista = new List<string>();

            lista.Add("Wszystkie");
            lista.Add("Miejsce");
            lista.Add("Wycieczka");

            // Starts at 1, so rodzaje[0] is not listed; with four rodzaje entries, rodzaje[1..3]
            // land at list indices 3, 4 and 5.
            for (int i = 1; i < miejsca.rodzaje.Length; i++)
            { lista.Add(miejsca.rodzaje[i]); }

            bool czy_caly;

            // Adds each subtype string found on any place once, in first-seen order; a subtype
            // equal to an earlier label, including a main kind, is skipped and can only be reached
            // through that earlier entry.
            foreach (c_miejsce el in miejsca.miejsca_lista)
            {
                foreach( string el_p in el.podrodzaj )
                {
                    czy_caly = false;

                    foreach (string el_2 in lista)
                    {
                        if (el_p.Equals(el_2)) { czy_caly = true; break; }
                    }

                    if (!czy_caly) { lista.Add(el_p); }
                }
            }
            
            // Copies the list into an array of exactly its size.
            string [] zwracana = new string[lista.Count];
            int nn = 0;
            foreach (string el in lista)
            {
                zwracana[nn] = el;
                nn++;
            }

            return zwracana;
        }

        // ------------------------------------------------------------------------------------------- //

        /// <summary>
        /// Wyszukaj rodzaje
        /// </summary>
        private void wyszukaj_rodzaje()
        {
            // A new list is created on every search, so results of an earlier search never carry
            // over.
            miejsca.miejsca_lista_sortowana = new List<c_miejsce>();
            bool czy_takie_miejsce;

            // wszystkie
            if (wybrany_numer == 0)
            {
                for (int i = 0; i < miejsca.miejsca_lista.Count; i++)
                {
                    miejsca.miejsca_lista_sortowana.Add(miejsca.miejsca_lista[i]);
                }
            }
            // typ miejsce i wycieczka
            else if (wybrany_numer <= 2)
            {
                // Index 1 keeps places with typ 0 and index 2 keeps places with typ 1.
                for (int i = 0; i < miejsca.miejsca_lista.Count; i++)
                {
                    if (miejsca.miejsca_lista[i].typ == wybrany_numer - 1)
                    {
                        miejsca.miejsca_lista_sortowana.Add(miejsca.miejsca_lista[i]);
                    }
                }
            }
            // glowne rodzaje
            else if (wybrany_numer - 1 < (miejsca.rodzaje.Length + 1))
            { 
                // List index n maps to rodzaj n-2, matching the labels built from rodzaje[1]
                // onward: index 3 keeps rodzaj 1. Only typ 0 entries qualify, and this branch
                // covers indices up to rodzaje.Length + 1.
                for (int i = 0; i < miejsca.miejsca_lista.Count; i++)
                {
                    if ( ( miejsca.miejsca_lista[i].rodzaj == wybrany_numer - 2) && ( miejsca.miejsca_lista[i].typ == 0 ))
                    {
                        miejsca.miejsca_lista_sortowana.Add(miejsca.miejsca_lista[i]);
                    }
                }
            }
            // podrodzaje
            else
            {
                // Any index past the main kinds is a subtype label, matched by exact string
                // equality against each place's podrodzaj entries.
                for (int i = 0; i < miejsca.miejsca_lista.Count; i++)
                {
                    czy_takie_miejsce = false;

                    foreach (string el in miejsca.miejsca_lista[i].podrodzaj)
                    {
                        if (el.Equals(wyszukane_rodzaje[wybrany_numer])) { czy_takie_miejsce = true; break; }
                    }

                    if (czy_takie_miejsce) { miejsca.miejsca_lista_sortowana.Add(miejsca.miejsca_lista[i]); }
                }
            }
        }

        private void wyszukaj_nazwe()
        {
            string szukany = "";
            try 
            {
                // Matching is a case-insensitive substring test, done with ToLower on both sides,
                // so an empty text box keeps every place.
                miejsca.miejsca_lista_sortowana = new List<c_miejsce>();
                szukany = textBoxNazwa.Text.ToLower();

                for (int i = 0; i < miejsca.miejsca_lista.Count; i++)
                {
                    if (miejsca.miejsca_lista[i].nazwa.ToLower().Contains(szukany))
                    {
                        miejsca.miejsca_lista_sortowana.Add(miejsca.miejsca_lista[i]);
                    }
                }
            }
            catch { }
        }

        private void wypelnij_liste_na_nowo()
        {
            // Called only after miejsca_lista_sortowana holds the sorted result, so the parent
            // refills from the finished list.
            parent.wypelnij_liste();
        }
        
        /// <summary>
        /// Sortuj użyte do wyszukiwania
        /// </summary>
        /// <param name="sort">Metoda sortowania</param>
        private void wysortuj_liste(int sort)
        {
            // The order comes from wyszukaj_odleglosc as set by the radio buttons, and both sort
            // calls receive the list produced by the last search.
            if (wyszukaj_odleglosc)
            {
                miejsca.sortuj_po_odleglosci(miejsca.miejsca_lista_sortowana);
            }
            else
            {
                miejsca.sortuj_po_nazwie(miejsca.miejsca_lista_sortowana);
            }
        }

        // ------------------------------------------------------------------------------------------- //

        private void radioButton_sort_odl_CheckedChanged(object sender, EventArgs e)
        {
            // Only the distance button has this handler; both buttons share one group box, so
            // checking name order unchecks distance and still raises this event.
            if (radioButton_sort_odl.Checked)
                { wyszukaj_odleglosc = true; }
            else
                { wyszukaj_odleglosc = false; }
        }

        private void listBox_rodzaje_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the index; nothing is searched until a button is pressed.
            wybrany_numer = listBox_rodzaje.SelectedIndex;
        }

        private void button_wyszukaj_rodzaj_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps run as filter, sort, parent refill, close. On an empty result the form
                // stays open and the parent is not refilled, so the user can pick another
                // category.
                this.wyszukaj_rodzaje();

                if(miejsca.miejsca_lista_sortowana.Count == 0)
                {
                    MessageBox.Show("Nie zostały znalezione żadne miejsca i wycieczki");
                    this.wysortuj_liste(0);
                    return;
                }
                
                if (wyszukaj_odleglosc)
                { this.wysortuj_liste(0); }
                else
                {   this.wysortuj_liste(1); }

                this.wypelnij_liste_na_nowo();
                this.Close();
            }
            catch { }
        }

        private void button_wyszukaj_nazwa_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the category search, but the filter is the text box.
                this.wyszukaj_nazwe();

                if (miejsca.miejsca_lista_sortowana.Count == 0)
                {
                    MessageBox.Show("Nie zostały znalezione żadne miejsca i wycieczki");
                    this.wysortuj_liste(0);
                    return;
                }

                if (wyszukaj_odleglosc)
                { this.wysortuj_liste(0); }
                else
                { this.wysortuj_liste(1); }

                this.wypelnij_liste_na_nowo();
                this.Close();


            }
            catch { }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only when disposing is true, and base.Dispose then
            // handles the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wymagana metoda dla obsługi projektanta
        /// nie należy modyfikować jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_sortowanie = new System.Windows.Forms.GroupBox();
            this.radioButton_sort_odl = new System.Windows.Forms.RadioButton();
            this.radioButton_sort_nazwa = new System.Windows.Forms.RadioButton();
            this.groupBox_wyszukaj_rodzaj = new System.Windows.Forms.GroupBox();
            this.listBox_rodzaje = new System.Windows.Forms.ListBox();
            this.button_wyszukaj_rodzaj = new System.Windows.Forms.Button();
            this.groupBox_wyszukaj_nazwa = new System.Windows.Forms.GroupBox();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.button_wyszukaj_nazwa = new System.Windows.Forms.Button();
            this.groupBox_sortowanie.SuspendLayout();
            this.groupBox_wyszukaj_rodzaj.SuspendLayout();
            this.groupBox_wyszukaj_nazwa.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_sortowanie
            // 
            this.groupBox_sortowanie.Controls.Add(this.radioButton_sort_nazwa);
            this.groupBox_sortowanie.Controls.Add(this.radioButton_sort_odl);
            this.groupBox_sortowanie.Location = new System.Drawing.Point(12, 12);
            this.groupBox_sortowanie.Name = "groupBox_sortowanie";
            this.groupBox_sortowanie.Size = new System.Drawing.Size(276, 89);
            this.groupBox_sortowanie.TabIndex = 0;
            this.groupBox_sortowanie.TabStop = false;
            this.groupBox_sortowanie.Text = "Sortuj wyniki według";
            // 
            // radioButton_sort_odl
            // 
            this.radioButton_sort_odl.AutoSize = true;
            this.radioButton_sort_odl.Checked = true;
            this.radioButton_sort_odl.Location = new System.Drawing.Point(17, 26);
            this.radioButton_sort_odl.Name = "radioButton_sort_odl";
            this.radioButton_sort_odl.Size = new System.Drawing.Size(193, 17);
            this.radioButton_sort_odl.TabIndex = 0;
            this.radioButton_sort_odl.TabStop = true;
            this.radioButton_sort_odl.Text = "odległość od aktualnego położenia";
            this.radioButton_sort_odl.UseVisualStyleBackColor = true;
            this.radioButton_sort_odl.CheckedChanged += new System.EventHandler(this.radioButton_sort_odl_CheckedChanged);
            // 
            // radioButton_sort_nazwa
            // 
            this.radioButton_sort_nazwa.AutoSize = true;
            this.radioButton_sort_nazwa.Location = new System.Drawing.Point(17, 52);
            this.radioButton_sort_nazwa.Name = "radioButton_sort_nazwa";
            this.radioButton_sort_nazwa.Size = new System.Drawing.Size(56, 17);
            this.radioButton_sort_nazwa.TabIndex = 1;
            this.radioButton_sort_nazwa.Text = "nazwa";
            this.radioButton_sort_nazwa.UseVisualStyleBackColor = true;
            // 
            // groupBox_wyszukaj_rodzaj
            // 
            this.groupBox_wyszukaj_rodzaj.Controls.Add(this.button_wyszukaj_rodzaj);
            this.groupBox_wyszukaj_rodzaj.Controls.Add(this.listBox_rodzaje);
            this.groupBox_wyszukaj_rodzaj.Location = new System.Drawing.Point(14, 107);
            this.groupBox_wyszukaj_rodzaj.Name = "groupBox_wyszukaj_rodzaj";
            this.groupBox_wyszukaj_rodzaj.Size = new System.Drawing.Size(276, 168);
            this.groupBox_wyszukaj_rodzaj.TabIndex = 1;
            this.groupBox_wyszukaj_rodzaj.TabStop = false;
            this.groupBox_wyszukaj_rodzaj.Text = "Wyszukaj po rodzaju";
            // 
            // listBox_rodzaje
            // 
            this.listBox_rodzaje.FormattingEnabled = true;
            this.listBox_rodzaje.Location = new System.Drawing.Point(15, 22);
            this.listBox_rodzaje.Name = "listBox_rodzaje";
            this.listBox_rodzaje.Size = new System.Drawing.Size(239, 95);
            this.listBox_rodzaje.TabIndex = 0;
            this.listBox_rodzaje.SelectedIndexChanged += new System.EventHandler(this.listBox_rodzaje_SelectedIndexChanged);
            // 
            // button_wyszukaj_rodzaj
            // 
            this.button_wyszukaj_rodzaj.Location = new System.Drawing.Point(15, 130);
            this.button_wyszukaj_rodzaj.Name = "button_wyszukaj_rodzaj";
            this.button_wyszukaj_rodzaj.Size = new System.Drawing.Size(239, 23);
            this.button_wyszukaj_rodzaj.TabIndex = 1;
            this.button_wyszukaj_rodzaj.Text = "Wyszukaj";
            this.button_wyszukaj_rodzaj.UseVisualStyleBackColor = true;
            this.button_wyszukaj_rodzaj.Click += new System.EventHandler(this.button_wyszukaj_rodzaj_Click);
            // 
            // groupBox_wyszukaj_nazwa
            // 
            this.groupBox_wyszukaj_nazwa.Controls.Add(this.button_wyszukaj_nazwa);
            this.groupBox_wyszukaj_nazwa.Controls.Add(this.textBoxNazwa);
            this.groupBox_wyszukaj_nazwa.Location = new System.Drawing.Point(12, 291);
            this.groupBox_wyszukaj_nazwa.Name = "groupBox_wyszukaj_nazwa";
            this.groupBox_wyszukaj_nazwa.Size = new System.Drawing.Size(276, 108);
            this.groupBox_wyszukaj_nazwa.TabIndex = 2;
            this.groupBox_wyszukaj_nazwa.TabStop = false;
            this.groupBox_wyszukaj_nazwa.Text = "Wyszukaj po nazwie";
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Location = new System.Drawing.Point(17, 29);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(239, 20);
            this.textBoxNazwa.TabIndex = 0;
            // 
            // button_wyszukaj_nazwa
            // 
            this.button_wyszukaj_nazwa.Location = new System.Drawing.Point(17, 65);
            this.button_wyszukaj_nazwa.Name = "button_wyszukaj_nazwa";
            this.button_wyszukaj_nazwa.Size = new System.Drawing.Size(239, 23);
            this.button_wyszukaj_nazwa.TabIndex = 1;
            this.button_wyszukaj_nazwa.Text = "Wyszukaj";
            this.button_wyszukaj_nazwa.UseVisualStyleBackColor = true;
            this.button_wyszukaj_nazwa.Click += new System.EventHandler(this.button_wyszukaj_nazwa_Click);
            // 
            // Miejsca_lista_sortuj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 426);
            this.Controls.Add(this.groupBox_wyszukaj_nazwa);
            this.Controls.Add(this.groupBox_wyszukaj_rodzaj);
            this.Controls.Add(this.groupBox_sortowanie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Miejsca_lista_sortuj";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wyszukaj / Sortuj";
            this.groupBox_sortowanie.ResumeLayout(false);
            this.groupBox_sortowanie.PerformLayout();
            this.groupBox_wyszukaj_rodzaj.ResumeLayout(false);
            this.groupBox_wyszukaj_nazwa.ResumeLayout(false);
            this.groupBox_wyszukaj_nazwa.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
