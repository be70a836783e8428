/*
 * Shows a modal list of places and trips taken from the parent window's `miejsca`, sorted by
 * distance from the parent's current position. The constructor builds the controls, stores the
 * parent and calls `zaladuj_dane`, which sorts and hands off to `wypelnij_liste`. `wypelnij_liste`
 * adds one row per entry of `miejsca_lista_sortowana` in list order. The button handlers and
 * `pokaz_pozycje` rely on that order, because they map a row index straight back to the same index
 * in the sorted list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using JalleNor.miejsca;

namespace JalleNor.miejsca
{
	public class Miejsca_lista : Form
	{
	
		/// <summary>
		/// Main window that supplies the place collection, the current latitude and longitude, and
		/// the map refresh methods.
		/// </summary>
		public MapViewer.okno_glowne parent;
		/// <summary>
		/// Created on the first `zaladuj_dane` call and placed inside `panel_kotwica_listy`. Later
		/// calls only clear it.
		/// </summary>
		private lista_panel_miejsca lista_panel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel_lista_1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel_kotwica_listy;
		private System.Windows.Forms.CheckBox checkBox_zaznaczenie;
		private System.Windows.Forms.Button button_pokaz_wycieczki;
		private System.Windows.Forms.Button button_wyszukaj;
		private System.Windows.Forms.Button button_pokaz;
		

		public Miejsca_lista( MapViewer.okno_glowne parent )
		{
			InitializeComponent();
			
			this.parent = parent;
			
			// The parent must be set before this call, because loading reads `parent.miejsca` and
			// the current coordinates.
			zaladuj_dane();
		}

		private void zaladuj_dane()
		{
			if( lista_panel == null )
			{
				lista_panel = new lista_panel_miejsca( 0, 0, this );
				panel_kotwica_listy.Controls.Add( lista_panel );
			}
			else
			{
				lista_panel.clear();
			}

			// The list is sorted here, and the rows are then read from `miejsca_lista_sortowana`.
			parent.miejsca.sortuj_po_odleglosci( parent.miejsca.miejsca_lista );

			wypelnij_liste();
		}
		
		
		public void wypelnij_liste()
		{
			lista_panel.clear();

			// !!! odświeżenie pozycji !!!!
			foreach( c_miejsce miejsce in parent.miejsca.miejsca_lista_sortowana ) miejsce.licz_odleglosc( parent.aktualna_szerokosc, parent.aktualna_dlugosc );

			string opis, nazwa;
			int a = 0;

			// The row index `a` equals the position in `miejsca_lista_sortowana`, which the
			// checkbox and "show" handlers use to map back.
			foreach( c_miejsce miejsce in parent.miejsca.miejsca_lista_sortowana )
			{
				bool pokazuj_zaznaczenie;
				
				// Type 0 is a place, with no checkbox. Any other type is a trip, which gets a
				// checkbox and an extra length line.
				if( miejsce.typ == 0 ) { nazwa = "Miejsce: "; pokazuj_zaznaczenie = false; }
				else { nazwa = "Wycieczka: "; pokazuj_zaznaczenie = true; }
				
				nazwa = nazwa + miejsce.nazwa;
				
				if( miejsce.typ == 0 )
				{
					opis = "Rodzaj: " + parent.miejsca.rodzaje[ miejsce.rodzaj ];
					// Subtypes are joined with ", " and the last two characters are cut off. For
					// example, ["a","b"] gives " (a, b, ", which becomes " (a, b)".
					if( miejsce.podrodzaj.Count > 1 )
					{
						opis += " (";
						foreach( string p in miejsce.podrodzaj )
						{
							opis = opis + p + ", " ;
						}
						opis = opis.Substring( 0, opis.Length - 2 ) + ")";
					}
				}
				else
				{
					opis = "Rodzaj: ";
					if( miejsce.podrodzaj.Count > 1 )
					{
						foreach( string p in miejsce.podrodzaj )
						{
							opis = opis + p + ", " ;
						}
						opis = opis.Substring( 0, opis.Length - 2 );
					}
				}
				
				
				opis = opis + "\nOdległość: " + miejsce.odleglosc_string( miejsce.odleglosc );
				
				if( miejsce.typ == 1 ) opis = opis + "\nDługość: " + miejsce.odleglosc_string( miejsce.dlugosc_w_metrach );
				
				miejsce.widok_nazwa = nazwa;
				miejsce.widok_opis_krotki = opis;
				// Clears the click flag on every refill, while the `zaznaczenie` checkbox state is
				// passed to the row unchanged.
				miejsce.zaznaczenie_klikniete = false;

				lista_panel.addItem( miejsce.widok_nazwa, miejsce.widok_opis_krotki, miejsce.opis_krotki, pokazuj_zaznaczenie, miejsce.zaznaczenie, a );

				a++;
			}
			
			lista_panel.pozycja_Click(0,0 );

			// Exceptions from sizing are ignored at this point. The height is set again in the
			// `Shown` handler once the form is displayed.
			try
			{
				lista_panel.ustaw_wysokosc();
			}
			catch {}
		}

		
		private void Miejsca_lista_Shown( object sender, EventArgs e )
		{
			lista_panel.ustaw_wysokosc();
		}

		private void button_pokaz_wycieczki_Click( object sender, EventArgs e )
		{
			int i = 0;
			try
			{
				// Reads each row's checkbox by position. A checked trip is marked and its route is
				// loaded through the parent, and an unchecked one is unmarked. Any exception stops
				// the loop silently, and the map is still recomputed and redrawn before the form
				// closes.
				foreach( lista_panel_miejsca.c_pozycja pozycja in lista_panel.pozycje )
				{
					if( pozycja.checkBox_zaznacz.Checked == true )
					{
						parent.miejsca.miejsca_lista_sortowana[ i ].zaznaczenie = true;
						parent.miejsca.miejsca_lista_sortowana[ i ].zaladujTrase( parent );
					}
					else
					{
						parent.miejsca.miejsca_lista_sortowana[ i ].zaznaczenie = false;
					}
					i++;
				}
			}
			catch {}
			
			parent.oblicz_polozenie_ponownie_miejsc();
			parent.odswiez_mape();
			
			Close();
		}

		private void button_wyszukaj_Click( object sender, EventArgs e )
		{
			Miejsca_lista_sortuj formularz = new Miejsca_lista_sortuj( this, parent.miejsca );
			formularz.ShowDialog();
			formularz.Dispose();
		}

		private void button_pokaz_Click( object sender, EventArgs e )
		{
			try
			{
				// Any exception here, for example a selected index outside the sorted list, is
				// swallowed.
				int numer_pozycji = lista_panel.zaznaczony_index;
				pokaz_pozycje( numer_pozycji );
			}
			catch {}
		}

		/// <summary>
		/// Makes the chosen entry the selected place, then shows its description modally. This form
		/// closes afterwards only if a place is still selected and the description set
		/// `zamknij_i_pokaz`.
		/// </summary>
		public void pokaz_pozycje( int numer_pozycji )
		{
			parent.miejsca.wybrane_miejsce = parent.miejsca.miejsca_lista_sortowana[ numer_pozycji ];

			Miejsca_opis formularz = new Miejsca_opis( parent.miejsca );
			formularz.ShowDialog();
			formularz.Dispose();
						
			if( parent.miejsca.wybrane_miejsce != null && parent.miejsca.zamknij_i_pokaz ) this.Close();
		}


		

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
			this.panel_lista_1 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel_kotwica_listy = new System.Windows.Forms.Panel();
			this.checkBox_zaznaczenie = new System.Windows.Forms.CheckBox();
			this.button_pokaz_wycieczki = new System.Windows.Forms.Button();
			this.button_wyszukaj = new System.Windows.Forms.Button();
			this.button_pokaz = new System.Windows.Forms.Button();
			this.panel_lista_1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel_kotwica_listy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_lista_1
			// 
			this.panel_lista_1.BackColor = System.Drawing.Color.White;
			this.panel_lista_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_lista_1.Controls.Add(this.panel1);
			this.panel_lista_1.Location = new System.Drawing.Point(3, 3);
			this.panel_lista_1.Margin = new System.Windows.Forms.Padding(0);
			this.panel_lista_1.Name = "panel_lista_1";
			this.panel_lista_1.Size = new System.Drawing.Size(435, 390);
			this.panel_lista_1.TabIndex = 6;
			this.panel_lista_1.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.checkBox_zaznaczenie);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(-1, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 38);
			this.panel1.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 18);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "label3";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label2.Location = new System.Drawing.Point(10, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Góry mazowieckie i sztyckie na polu widzenia doktora";
			// 
			// panel_kotwica_listy
			// 
			this.panel_kotwica_listy.Controls.Add(this.panel_lista_1);
			this.panel_kotwica_listy.Location = new System.Drawing.Point(31, 55);
			this.panel_kotwica_listy.Name = "panel_kotwica_listy";
			this.panel_kotwica_listy.Size = new System.Drawing.Size(442, 395);
			this.panel_kotwica_listy.TabIndex = 8;
			// 
			// checkBox_zaznaczenie
			// 
			this.checkBox_zaznaczenie.AutoSize = true;
			this.checkBox_zaznaczenie.Location = new System.Drawing.Point(380, 17);
			this.checkBox_zaznaczenie.Name = "checkBox_zaznaczenie";
			this.checkBox_zaznaczenie.Size = new System.Drawing.Size(15, 14);
			this.checkBox_zaznaczenie.TabIndex = 2;
			this.checkBox_zaznaczenie.UseVisualStyleBackColor = true;
			// 
			// button_pokaz_wycieczki
			// 
			this.button_pokaz_wycieczki.Location = new System.Drawing.Point(31, 16);
			this.button_pokaz_wycieczki.Name = "button_pokaz_wycieczki";
			this.button_pokaz_wycieczki.Size = new System.Drawing.Size(214, 23);
			this.button_pokaz_wycieczki.TabIndex = 9;
			this.button_pokaz_wycieczki.Text = "Pokaż zaznaczone wycieczki na mapie";
			this.button_pokaz_wycieczki.UseVisualStyleBackColor = true;
			this.button_pokaz_wycieczki.Click += new System.EventHandler(this.button_pokaz_wycieczki_Click);
			// 
			// button_wyszukaj
			// 
			this.button_wyszukaj.Location = new System.Drawing.Point(255, 16);
			this.button_wyszukaj.Name = "button_wyszukaj";
			this.button_wyszukaj.Size = new System.Drawing.Size(214, 23);
			this.button_wyszukaj.TabIndex = 10;
			this.button_wyszukaj.Text = "Wyszukaj / Sortuj";
			this.button_wyszukaj.UseVisualStyleBackColor = true;
			this.button_wyszukaj.Click += new System.EventHandler(this.button_wyszukaj_Click);
			// 
			// button_pokaz
			// 
			this.button_pokaz.Location = new System.Drawing.Point(291, 467);
			this.button_pokaz.Name = "button_pokaz";
			this.button_pokaz.Size = new System.Drawing.Size(178, 23);
			this.button_pokaz.TabIndex = 11;
			this.button_pokaz.Text = "Pokaż pozycje";
			this.button_pokaz.UseVisualStyleBackColor = true;
			this.button_pokaz.Click += new System.EventHandler(this.button_pokaz_Click);
			// 
			// Miejsca_lista
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(501, 506);
			this.Controls.Add(this.button_pokaz);
			this.Controls.Add(this.button_wyszukaj);
			this.Controls.Add(this.button_pokaz_wycieczki);
			this.Controls.Add(this.panel_kotwica_listy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Miejsca_lista";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Informacje o regionie";
			this.Shown += new System.EventHandler(this.Miejsca_lista_Shown);
			this.panel_lista_1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel_kotwica_listy.ResumeLayout(false);
			this.ResumeLayout(false);

		}


	}
}
