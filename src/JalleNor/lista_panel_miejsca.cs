/*
 * Shows a scrolling list of rows, each a c_pozycja panel with a bold title, two wrapping
 * description lines and an optional checkbox. Callers add rows with addItem, then call
 * ustaw_wysokosc to restack them by their real wrapped heights instead of the fixed 37-pixel step
 * used on insertion. A click on any part of a row goes through the row to pozycja_Click, which
 * keeps one gray highlight at a time. A double click passes the row's caller-supplied index to the
 * owning Miejsca_lista. clear disposes all rows and resets the counters and the selection
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace JalleNor
{
    class lista_panel_miejsca : Panel
    {
        /// <summary>
        /// Number of rows added since the last clear; it becomes each new row's numer, which is
        /// also that row's position in pozycje.
        /// </summary>
        private int liczba_pozycji;
        /// <summary>
        /// Rows in insertion order, so a row's numer can be used directly as its position here.
        /// </summary>
        public List<c_pozycja> pozycje = new List<c_pozycja>();
        /// <summary>
        /// Running pixel total of row heights: each row's constructor adds its own height, and
        /// ustaw_wysokosc resets it to 0 and sums it again while restacking.
        /// </summary>
        public int wysokosc_paneli = 5;
        /// <summary>
        /// Position in pozycje of the highlighted row; meaningful only while zostal_zaznaczony is
        /// true.
        /// </summary>
        public int zaznaczony = 0;

        public int zaznaczony_index = 0;
        public bool zostal_zaznaczony = false;
        private JalleNor.miejsca.Miejsca_lista parent;

        public lista_panel_miejsca(int px, int py, JalleNor.miejsca.Miejsca_lista parent)
        {
            this.parent = parent;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = Color.White;
            this.AutoScroll = true;
            this.Height = 390;
            this.Width = 435;
            this.Location = new Point(px, py);
            this.Visible = true;
            this.Enabled = true;
            liczba_pozycji = 0;
            this.MouseWheel += new MouseEventHandler(lista_panel_miejsca_MouseWheel);
        }

        private void lista_panel_miejsca_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        public void addItem(string nazwa, string opis, string opis2, bool box_widocznosc, bool box_zaznaczenie, int index)
        {
            int px = -1;
            // Provisional top edge at 37 pixels per row, e.g. the third row (liczba_pozycji 2)
            // starts at y=74; ustaw_wysokosc later replaces it with the sum of actual heights.
            int py = (liczba_pozycji) * 37;
            c_pozycja nowa = new c_pozycja(liczba_pozycji, index, nazwa, opis, opis2, box_widocznosc, box_zaznaczenie, px, py, this);
            this.Controls.Add(nowa);
            pozycje.Add(nowa);
            liczba_pozycji++;
        }

        public void pozycja_Click(int numer, int index)
        {
            // Un-highlight the previous row first; the Count check keeps a position left over from
            // a longer list from going out of range.
            if (zostal_zaznaczony && (zaznaczony < pozycje.Count))
                pozycje.ElementAt(zaznaczony).BackColor = Color.White;
            zaznaczony = numer;
            zaznaczony_index = index;
            zostal_zaznaczony = true;

            if (zaznaczony < pozycje.Count)
                pozycje.ElementAt(zaznaczony).BackColor = Color.LightGray;
        }

        public void double_klikniety(int numer, int index)
        {
            parent.pokaz_pozycje(index);
        }

        public void clear()
        {
            // Each row is disposed before the list is dropped, then the counters reset so
            // numbering restarts at 0 and no stale selection survives.
            foreach (c_pozycja pozycja in pozycje) pozycja.Dispose();
            this.Controls.Clear();
            pozycje = new List<c_pozycja>();
            liczba_pozycji = 0;
            this.zaznaczony = 0;
            this.zaznaczony_index = 0;
            this.zostal_zaznaczony = false;
        }

        public void ustaw_elementy()
        {
            foreach(c_pozycja item in pozycje) {
                // Puts the first description just below the title as currently wrapped, and the
                // second below that; a title 15 high and a description 13 high give y=22 and y=37.
                item.l_opis.Location = new Point(10, item.l_nazwa.Height + 7);
                item.l_opis2.Location = new Point(10, item.l_nazwa.Height + 5 + item.l_opis.Height + 4);
            }
            // Processes pending window messages so the moved labels are laid out before the caller
            // reads row heights.
            System.Windows.Forms.Application.DoEvents();
        }

        public void ustaw_wysokosc()
        {
            // Labels are repositioned first because each row auto-sizes to its children, so its
            // Height is only correct afterwards.
            ustaw_elementy();

            wysokosc_paneli = 0;
            int px = -1;
            foreach (c_pozycja pozycja in pozycje)
            {
                // Rows are stacked edge to edge; heights 40 and 55 put the rows at y=0 and y=40
                // and leave a total of 95.
                pozycja.Location = new Point(px, wysokosc_paneli);
                wysokosc_paneli += pozycja.Height;
            }
        }


        /// <summary>
        /// One list row; numer is its position in the owning list and index the caller's
        /// identifier, and both are sent back on click and double click.
        /// </summary>
        public class c_pozycja: Panel
        {
            public int numer;
            public int index;
            private lista_panel_miejsca parent;
            public Label l_nazwa;
            public Label l_opis;
            public Label l_opis2;
            public CheckBox checkBox_zaznacz;

            public c_pozycja(int num, int ind, string nazwa, string opis, string opis2, bool box_widocznosc, bool box_zaznaczenie, int px, int py, lista_panel_miejsca parent)
            {
                this.numer = num;
                this.index = ind;
                this.parent = parent;
                this.BorderStyle = BorderStyle.None;
                this.BackColor = Color.White;
                this.AutoScroll = false;
                this.Location = new Point(px, py);
                this.Visible = true;
                this.Enabled = true;
                this.Click += new System.EventHandler(this.c_pozycja_Click);
                this.DoubleClick += new EventHandler(c_pozycja_DoubleClick);
                // Width fills the owning panel minus a vertical scrollbar, so rows don't force
                // horizontal scrolling; height starts at 0 and AutoSize grows it to fit the
                // labels.
                this.Size = new Size(parent.Width - SystemInformation.VerticalScrollBarWidth-1, 0);
                this.AutoSize = true;


                l_nazwa = new Label();
                this.Controls.Add(l_nazwa);
                // A fixed 380-pixel width with a maximum height of 0 makes AutoSize wrap long text
                // onto more lines instead of widening the label.
                l_nazwa.Size = new Size(380, 0);
                l_nazwa.MaximumSize = new Size(380, 0);
                l_nazwa.AutoSize = true;
                l_nazwa.Text = nazwa;
                l_nazwa.Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
                l_nazwa.ForeColor = Color.Black;
                l_nazwa.Location = new Point(10, 5);
                l_nazwa.Visible = true;
                // The title, both descriptions and the checkbox all forward clicks to the row's
                // handler, so a click anywhere on the row selects it.
                l_nazwa.Click += new System.EventHandler(this.c_pozycja_Click);
                l_nazwa.MouseWheel += new MouseEventHandler(pozycja_MouseWheel);
                l_nazwa.DoubleClick += new EventHandler(c_pozycja_DoubleClick);
                l_nazwa.Margin = new Padding(0, 0, 0, 5);

                l_opis = new Label();
                this.Controls.Add(l_opis);
                l_opis.Text = opis;
                l_opis.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                l_opis.ForeColor = Color.Black;
                // Temporary position; ustaw_elementy moves it under the wrapped title.
                l_opis.Location = new Point(10, 18);
                l_opis.Visible = true;
                l_opis.Click += new System.EventHandler(this.c_pozycja_Click);
                l_opis.MouseWheel += new MouseEventHandler(pozycja_MouseWheel);
                l_opis.DoubleClick += new EventHandler(c_pozycja_DoubleClick);
                l_opis.Margin = new Padding(0, 0, 0, 10);
                l_opis.Size = new Size(380, 0);
                l_opis.MaximumSize = new Size(380, 0);
                l_opis.AutoSize = true;

                l_opis2 = new Label();
                this.Controls.Add(l_opis2);
                l_opis2.Text = opis2;
                l_opis2.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                l_opis2.ForeColor = Color.Blue;
                l_opis2.Location = new Point(10, 18);
                l_opis2.Visible = true;
                l_opis2.Click += new System.EventHandler(this.c_pozycja_Click);
                l_opis2.MouseWheel += new MouseEventHandler(pozycja_MouseWheel);
                l_opis2.DoubleClick += new EventHandler(c_pozycja_DoubleClick);
                l_opis2.Margin = new Padding(0, 0, 0, 10);
                l_opis2.Size = new Size(380, 0);
                l_opis2.MaximumSize = new Size(380, 0);
                l_opis2.AutoSize = true;

                checkBox_zaznacz = new CheckBox();
                this.Controls.Add(checkBox_zaznacz);
                checkBox_zaznacz.Text = "";
                checkBox_zaznacz.Size = new Size(15, 14);
                checkBox_zaznacz.Location = new Point(380, 18);
                // The checkbox's visibility and checked state come from the caller; clicking it
                // also selects the row.
                checkBox_zaznacz.Visible = box_widocznosc;
                checkBox_zaznacz.Checked = box_zaznaczenie;
                checkBox_zaznacz.Click += new System.EventHandler(this.c_pozycja_Click);

                this.ResumeLayout(true);
                // Layout is forced here so Height already reflects the auto-sized labels when it
                // is added to the owner's running total.
                this.PerformLayout();
                parent.wysokosc_paneli += this.Height;
                this.MouseWheel += new MouseEventHandler(pozycja_MouseWheel);
            }

            private void c_pozycja_Click(object sender, EventArgs e)
            {
                this.klikniety();
            }

            private void klikniety()
            {
                parent.pozycja_Click(this.numer, this.index);
            }

            private void c_pozycja_DoubleClick(object sender, EventArgs e)
            {
                parent.double_klikniety(this.numer, this.index);
            }

            private void pozycja_MouseWheel(object sender, MouseEventArgs e)
            {
            }



        }


    }
}
