/*
 * Finds map index files (*.kmd), picks and loads a map by position or name, and draws waypoints,
 * place icons and trip routes over the shown map image on the main form. wyszukaj_mapy fills
 * znalezione_mapy, and the two wczytaj_mape_automatycznie overloads pick one entry from it and set
 * up the map, calibration, places and menus. The drawing methods all project latitude and
 * longitude the same way: a normalized position times the current zoom level's image width, with Y
 * flipped against the image height, then shifted by OffsetX/OffsetY. The zoom buttons change
 * powiekszenie, nr_zoom and mnoznik, keep the view centre fixed and redraw every layer. The file
 * also toggles the GPS receiver and handles recording and saving the track as KML or GPX.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Device.Location;
using Microsoft.Win32;
using System.Globalization;
using JalleNor;

namespace MapViewer
{
	public partial class okno_glowne : System.Windows.Forms.Form
	{
        /// <summary>
		/// Procedura służy do wyszukiwania map w domyślnych folderach.
		/// </summary>
		private void wyszukaj_mapy()
		{
			// Any failure outside the per-file reads is swallowed, leaving znalezione_mapy as it
			// was at that point.
			try
			{
				// Each listing stays null if its folder can't be read, and later steps treat null
				// as "no files".
				string[] pliki_kat_domyslny = null;
				string[] pliki_kat_standard = null;

				string sciezka_dom=sciezka_dla_map;		
				// Folder under the path from usun_mape.ProgramFiles(), searched without
				// subfolders; sciezka_dla_map below is searched recursively.
				string kat_domyslny_mapy_bradevel = usun_mape.ProgramFiles()+"\\bradevel\\maps";

				try
				{
					// A missing or unreadable folder throws here and is ignored, so that folder
					// simply adds no maps.
					pliki_kat_domyslny = Directory.GetFiles(kat_domyslny_mapy_bradevel, "*.kmd");
				}
				catch(Exception  e)
				{

				}

				try
				{
					pliki_kat_standard = Directory.GetFiles(sciezka_dom, "*.kmd", SearchOption.AllDirectories);
				}
				catch(Exception  e)
				{

				}

				//okreslenie dlugosci tablicy z plikami w folderach domyslnym i standard									
				int l_plikow=0;

				// Total size of the combined list. With 3 files in the first folder and 5 in the
				// second, the list holds 8 paths.
				if(pliki_kat_domyslny!=null)
					l_plikow=l_plikow+pliki_kat_domyslny.Length;

				if(pliki_kat_standard!=null)
					l_plikow=l_plikow+pliki_kat_standard.Length;

				// The first folder's files come first, so on duplicate map names the name-based
				// loader finds those entries first.
				string[] pliki_tabl=new string[l_plikow];

				// z is the write position in the combined list and carries on into the second loop
				// so the second folder's files follow the first's.
				int z=0;
				if(pliki_kat_domyslny!=null)
				{
					//przenies pliki do tablicy wszystkich plikow				
					foreach(string plik_w_tabl in pliki_kat_domyslny)
					{
						pliki_tabl[z]=pliki_kat_domyslny[z];
						z++;
					}
				}

				// k indexes the second listing while z keeps counting from where the first loop
				// stopped.
				int k = 0;
				if(pliki_kat_standard!=null)
				{
					//przenies pliki do tablicy wszystkich plikow				
					foreach(string plik_w_tabl in pliki_kat_standard)
					{
						pliki_tabl[z]=pliki_kat_standard[k];										
						z=z+1;
						k=k+1;
					}
				}

				//przeszukiwanie kolejnych plikow w tablicy plikow
				if(pliki_tabl!=null)
				{				
					// Sized for every file found, but only accepted maps are stored, packed from
					// index 0. Skipped files leave null slots at the end, which is why the loaders
					// check each entry for null.
					this.znalezione_mapy=new mapa_info[pliki_tabl.Length];

					// i counts accepted maps and only advances after a successful store.
					int i=0;
					foreach(string pl in pliki_tabl)
					{
						try
						{
							// The stream is closed once the XML is loaded. FileShare.ReadWrite lets
							// other programs keep the file open for writing.
							FileStream plik = new FileStream(pl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

							XmlDocument indeks=new XmlDocument();
							using(plik) indeks.Load(plik);

							// Only the first "mapa" element is read, and its fields are taken by
							// child position rather than by tag name.
							XmlNodeList wezly = indeks.GetElementsByTagName("mapa");
									
							// Child order used here: 0 name, 1 image file, 2 calibration file, 3–6
							// min latitude, min longitude, max latitude, max longitude, 7 map
							// kind, 9 calibration text, 10 scale. Child 8 is not read.
							string m_nazwa=wezly[0].FirstChild.InnerText;
							// Image and calibration file names are relative to the folder holding
							// the .kmd file.
							string m_plik_mapy = System.IO.Path.GetDirectoryName(pl) + "\\" + wezly[0].ChildNodes[1].InnerText;
							string m_plik_kalibr = System.IO.Path.GetDirectoryName(pl) + "\\" + wezly[0].ChildNodes[2].InnerText;
							// Coordinates are parsed with en-US rules so a dot is always the
							// decimal separator, whatever the system culture. The two integers
							// below use the current culture.
							CultureInfo ci=new CultureInfo("en-US");								
							double m_szer_min=Convert.ToDouble(wezly[0].ChildNodes[3].InnerText, ci);
							double m_dl_min=Convert.ToDouble(wezly[0].ChildNodes[4].InnerText, ci);
							double m_szer_max=Convert.ToDouble(wezly[0].ChildNodes[5].InnerText, ci);
							double m_dl_max=Convert.ToDouble(wezly[0].ChildNodes[6].InnerText, ci);
							int m_rodzaj_mapy=Convert.ToInt32(wezly[0].ChildNodes[7].InnerText);						
							string m_kalibracja_htm=wezly[0].ChildNodes[9].InnerText;
							int m_skala=Convert.ToInt32(wezly[0].ChildNodes[10].InnerText);

							// The non-short-circuit & checks both files. A map is kept only when
							// its image and calibration files both exist.
							if(File.Exists(m_plik_mapy) & File.Exists(m_plik_kalibr))
							{
								if(m_rodzaj_mapy==0||m_rodzaj_mapy==1)//tylko obrazy
								{
									this.znalezione_mapy[i]=new mapa_info(m_nazwa, m_plik_mapy, m_plik_kalibr, 
										m_szer_min, m_dl_min, 
										m_szer_max, m_dl_max, m_kalibracja_htm, m_skala);
									i++;
								}
							}
							// Forces a collection after each file.
							System.GC.Collect();
						}
						catch
						{
							//nie trzeba obslugiwac bledu
						}
					}
				}
			}
			catch
			{
				//nie trzeba obslugiwac bledu
			}
		}

		/// <summary>
		/// Wczytanie mapy zgodnej z lokalizacją automatycznie.
		/// </summary>
		/// <returns>1 - wczytanie udane, -1 - wczytanie nieudane.</returns>
		private int wczytaj_mape_automatycznie()
		{
			// Stays -1 unless some map's range contains the current position.
			int r=-1;
			// The first non-null entry in discovery order whose bounds contain the position wins,
			// and the break stops the search there.
			foreach(mapa_info znaleziona_mapa in znalezione_mapy)
			{
				bool wsp_wlasciwe=false;
				if(znaleziona_mapa!=null)
					wsp_wlasciwe=sprawdz_wspolrzedne(this.aktualna_szerokosc, this.aktualna_dlugosc, znaleziona_mapa);
				if(wsp_wlasciwe)//wsp. mieszcza ssie w zakresie
				{
					wybrana_mapa=znaleziona_mapa;
					string w_plik_mapy=wybrana_mapa.plik_mapy;
					this.nazwa_mapy=wybrana_mapa.nazwa_mapy;
					//wyswietlenie mapy w picturebox
					mapa= new c_mapa();
					// A new c_mapa replaces any previous one before the image is read.
					mapa.wczytaj_mape(w_plik_mapy);
					pictureBox_minus.Enabled=true;
					pictureBox_plus.Enabled=true;

					procent_powiekszenia.Visible=true;
					procent_powiekszenia.Text=powiekszenie.ToString() + "%";

					// Calibration must be read before licz_wsp_st, which works from the points
					// just loaded. Places and the legend are then loaded for the same image file.
					czytaj_punkty_kalibracji(wybrana_mapa.plik_kalibracji);									
					this.dane_kalibracji.licz_wsp_st();
					wczytaj_miejsca(wybrana_mapa.plik_mapy);
					wczytaj_legenda(wybrana_mapa.plik_mapy);
							
					// With GPS on, the coordinates come from the receiver, so they are only
					// computed from the view when GPS is off.
					if(this.gps_wlaczony==false)
						this.wyznacz_wspolrzedne();
					rysuj_skale();

					//mozliwosc dostepu do wybranych pozycji w menu, wlaczenie przesuwania mapy
					menuItem_waypoint.Enabled=true;
					menuItem_sciezki.Enabled=true;
					menuItem_trasa.Enabled=true;
					przesuwanie_dozwolone=true;
					toolStrip1.Enabled=true;
					r=1;
					
					// Positions of both point sets are recomputed for the new map, because any
					// earlier values belong to the previous map's calibration.
					oblicz_wszystkie_polozenia_ponownie();
					oblicz_wszystkie_polozenia_ponownie_t();
					break;
				}
			}
			//Ograniczenia i sprawdzenie dostępnych ikon
			if(r==1)
			{
				// Runs only after a successful load, once all the map state above is in place.
				sprawdzenie(); ograniczenia();
			}
			return r;
		}

		/// <summary>
		/// Wczytanie mapy o podanej nazwie.
		/// </summary>
		/// <returns>1 - wczytanie udane, -1 - wczytanie nieudane.</returns>
		private int wczytaj_mape_automatycznie(string nazwa)
		{
			// Stays -1 when no non-null entry has exactly this name. The comparison is ordinal and
			// case-sensitive.
			int res=-1;
			foreach(mapa_info znaleziona_mapa in znalezione_mapy)
			{
				// The first map with a matching name is taken, so with duplicate names the earlier
				// entry in znalezione_mapy wins.
				if(znaleziona_mapa!=null && znaleziona_mapa.nazwa_mapy==nazwa)
				{
						wybrana_mapa=znaleziona_mapa;
						string w_plik_mapy=wybrana_mapa.plik_mapy;
						this.nazwa_mapy=wybrana_mapa.nazwa_mapy;
						
						//wczytanie mapy do programu
						mapa= new c_mapa();
						mapa.wczytaj_mape(w_plik_mapy);

						this.pictureBox_minus.Enabled=true;
						this.pictureBox_plus.Enabled=true;

						this.procent_powiekszenia.Visible=true;
						this.procent_powiekszenia.Text=powiekszenie.ToString() + "%";

						// Same order as the position-based loader: calibration points, then
						// licz_wsp_st, then places and legend.
						czytaj_punkty_kalibracji(wybrana_mapa.plik_kalibracji);									
						this.dane_kalibracji.licz_wsp_st();
						
						this.wczytaj_miejsca(wybrana_mapa.plik_mapy);
						this.wczytaj_legenda(wybrana_mapa.plik_mapy);

						//mozliwosc dostepu do wybranych pozycji w menu, wlaczenie przesuwania mapy						
						this.menuItem_waypoint.Enabled=true;
						this.menuItem_sciezki.Enabled=true;
						this.menuItem_trasa.Enabled=true;
						this.przesuwanie_dozwolone=true;
						toolStrip1.Enabled=true;
						
						// Unlike the position-based overload, this one sets the zoom and draws the
						// visible area at once, with a size of the picture box scaled by mnoznik.
						ustal_powiekszenie();						
						rysowanie(OffsetX, OffsetY, (int)(this.pictureBox_obrazek.Width*mnoznik), (int)(this.pictureBox_obrazek.Height*mnoznik));
						if(this.gps_wlaczony==false)
							this.wyznacz_wspolrzedne();
						rysuj_skale();	
						
						res=1;
						oblicz_wszystkie_polozenia_ponownie();
						oblicz_wszystkie_polozenia_ponownie_t();
						break;
				}
			}
			//Ograniczenia i sprawdzenie dostępnych ikon
			if(res==1)
			{
				sprawdzenie(); ograniczenia();
			}
			return res;
		}

		/// <summary>
		/// Procedura odpowiedzialna za rysowanie punktów na ścieżce.
		/// </summary>
		private void sprawdz_i_narysuj_waypointy()
		{
            try
            {
                // Draws straight onto the image held by the picture box. Invalidate then makes the
                // control repaint with the new marks.
                Graphics grwpt = Graphics.FromImage(this.pictureBox_obrazek.Image);
                sprawdz_i_narysuj_waypointy_podana_grafika(grwpt);
                this.pictureBox_obrazek.Invalidate();
                grwpt.Dispose();
                //odswiez rysowanie ikony pokazujacej zblizanie sie do ikony
                rysuj_idz_do();
            }
            catch
            {
            }
		}

		/// <summary>
		/// Procedura rysuje punktu drogi zgodnie z zakresem na danej mapie.
		/// </summary>
		private void sprawdz_i_narysuj_waypointy_podana_grafika(Graphics grwpt)
		{
			try
			{
				// Draws only when waypoint display is on (value 1) and a map and its description
				// are loaded. The & operators evaluate all three tests.
				if((this.wyswietlaj_waypointy==1) & (this.mapa!=null) & (this.wybrana_mapa!=null))
				{
					SolidBrush czerwony=new SolidBrush(Color.Red);
					Pen czerwony_pioro=new Pen(Color.Red, 2);
					Font czcionka_tekst=new Font("Tahoma", 11, FontStyle.Regular);

					for(int k=0; k<this.liczba_waypointow; k++)
					{
						double polozenie_X=0;
						double polozenie_Y=0;
						// licz_polozenie_na_rysunku returns a position normalized to the image.
						// Both axes are later multiplied by the image width of the current zoom
						// level.
						dane_kalibracji.licz_polozenie_na_rysunku(out polozenie_X, out polozenie_Y, waypointy[k].szerokosc, waypointy[k].dlugosc);										
						
						double BitmapPointX = polozenie_X * mapa.powiekszenia[nr_zoom].szer_obraz;
						// Y is flipped because the normalized value grows upward. Example: Y=0.25,
						// width 4000, height 3000 gives 3000 − 1000 = 2000 pixels from the top.
						double BitmapPointY = ((polozenie_Y * mapa.powiekszenia[nr_zoom].szer_obraz) - mapa.powiekszenia[nr_zoom].wys_obraz) * -1;					
						
						// Right and bottom edges of the visible window in bitmap pixels. The view
						// covers the picture box size times mnoznik.
						int OffsetX_k=this.OffsetX + (int)(pictureBox_obrazek.Width*mnoznik);
						int OffsetY_k=this.OffsetY + (int)(pictureBox_obrazek.Height*mnoznik);

						// Strict comparisons, so a point exactly on the window edge is not drawn.
						if(BitmapPointX>this.OffsetX & BitmapPointX<OffsetX_k & BitmapPointY>this.OffsetY & BitmapPointY<OffsetY_k)
						{
							try
							{
								// Converts bitmap pixels to coordinates on the shown image.
								// Example: BitmapPointX 2450 with OffsetX 2400 gives X=50.
								int X=((int)BitmapPointX)-this.OffsetX;
								int Y=((int)BitmapPointY)-this.OffsetY;

								double kat_start=0; //kat poczatkowy, od ktorego rysowana jest figura								

								//ustalenie polozenia wierzcholkow narysowaca ikony waypointu

								Point punkt=new Point(X, Y);
								// Four points at radius 8 and quarter turns. Joining opposite
								// pairs (1–3 and 2–4) gives a cross centred on the waypoint.
								Point wierzcholek1=punktNaOkregu(punkt, 8, kat_start);
								Point wierzcholek2=punktNaOkregu(punkt, 8, kat_start+90);
								Point wierzcholek3=punktNaOkregu(punkt, 8, kat_start+180);
								Point wierzcholek4=punktNaOkregu(punkt, 8, kat_start+270);

                                grwpt.DrawLine(czerwony_pioro, wierzcholek1.X, wierzcholek1.Y, wierzcholek3.X, wierzcholek3.Y);
                                grwpt.DrawLine(czerwony_pioro, wierzcholek2.X, wierzcholek2.Y, wierzcholek4.X, wierzcholek4.Y);

								string nazwa=waypointy[k].nazwa;
								// The label starts 8 pixels right of and below the centre, just
								// past the cross arm ends.
								grwpt.DrawString(nazwa, czcionka_tekst, czerwony, X+8, Y+8);								
							}
							catch
							{
							}
						}
					}												

					// Created once per call outside the loop and released here. An exception
					// before this point skips the release.
					czcionka_tekst.Dispose();
					czerwony.Dispose();
					czerwony_pioro.Dispose();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Procedura sprawdza i rysuje, które miejsca (ikony) są zgodne z danym rysunkiem.
		/// </summary>
		public void sprawdz_i_narysuj_miejsca()
		{
            try
            {
                Graphics grwpt = Graphics.FromImage(this.pictureBox_obrazek.Image);
                // Trip routes are drawn before place icons so the icons stay on top of the lines.
                sprawdz_i_narysuj_wycieczki_podana_grafika(grwpt);
                sprawdz_i_narysuj_miejsca_podana_grafika(grwpt);
                this.pictureBox_obrazek.Invalidate();
                grwpt.Dispose();
            }
            catch
            {
            }

		}

		/// <summary>
		/// Procedura rysuje ikony miejsc zgodnie z zakresem na danej mapie.
		/// </summary>
		private void sprawdz_i_narysuj_miejsca_podana_grafika(Graphics grwpt)
		{
			try
			{
				// Needs drawing enabled, a loaded places set and its dostepne flag; otherwise
				// nothing is drawn.
				if(this.rysuj_miejsca==true && miejsca!=null)
				{
					if(miejsca.dostepne==false)
						return;
					foreach(c_miejsce miejsce in miejsca.miejsca_lista)
					{
						bool wsp_wlasciwe=false;
						// Places outside the chosen map's bounds are skipped before any
						// projection.
						wsp_wlasciwe=sprawdz_wspolrzedne(miejsce.szerokosc, miejsce.dlugosc, wybrana_mapa);
						
						//teraz jesli wsp_wlasciwe jest true, to mozna przetworzyc wspolrzedne elementu
						if(wsp_wlasciwe==true && miejsce.typ==0)
						{
							//obliczenie polozenia punktu na rysunku
							double polozenie_X=0;
							double polozenie_Y=0;							
							dane_kalibracji.licz_polozenie_na_rysunku(out polozenie_X, out polozenie_Y, miejsce.szerokosc, miejsce.dlugosc);										
						
							double BitmapPointX = polozenie_X * mapa.powiekszenia[nr_zoom].szer_obraz;
							// Same projection and Y flip as the waypoints, against the current
							// zoom level's image.
							double BitmapPointY = ((polozenie_Y * mapa.powiekszenia[nr_zoom].szer_obraz) - mapa.powiekszenia[nr_zoom].wys_obraz) * -1;
						
							int OffsetX_k=this.OffsetX + (int)(this.pictureBox_obrazek.Width*mnoznik);
							int OffsetY_k=this.OffsetY + (int)(this.pictureBox_obrazek.Height*mnoznik);

							if(BitmapPointX>this.OffsetX & BitmapPointX<OffsetX_k & BitmapPointY>this.OffsetY & BitmapPointY<OffsetY_k)
							{
								try
								{
									int X=((int)BitmapPointX)-this.OffsetX;
									int Y=((int)BitmapPointY)-this.OffsetY;
									// Icon size follows the zoom percentage, see
									// oblicz_szerokosc_ikony_miejsca.
									int szerokosc_ikony=oblicz_szerokosc_ikony_miejsca();
									// rodzaj indexes imageList_miejsca. The icon's lower-left
									// corner sits on the point, hence Y minus the icon size. A bad
									// index throws and only that icon is skipped.
									grwpt.DrawImage(this.imageList_miejsca.Images[miejsce.rodzaj], X, Y-szerokosc_ikony, szerokosc_ikony, szerokosc_ikony);
								}
								catch
								{
								}
							}
						}				
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Procedura rysuje zaznaczone wycieczki.
		/// </summary>
		private void sprawdz_i_narysuj_wycieczki_podana_grafika(Graphics grln)
		{
			try
			{
				//Petla dla kazdej checkboxa
				foreach(c_miejsce miejsce in miejsca.miejsca_lista)
				{
					// Only typ 1 entries that are marked (zaznaczenie) are drawn. When miejsca is
					// null, the exception is caught and no trip is drawn.
					if(miejsce.typ==1)//jesli to wycieczka i jestli jest zanzaczony checkbox
					{
						if(miejsce.zaznaczenie==true)
						{
							sprawdz_i_narysuj_jedna_wycieczke_podana_grafika(miejsce, grln);							
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Procedura odpowiedzialna za rysowanie trasy jednej wycieczki.
		/// </summary>
		private void sprawdz_i_narysuj_jedna_wycieczke_podana_grafika(c_miejsce miejsce, Graphics grln)
		{
			try
			{
				if(this.rysuj_miejsca==true && mapa!=null && this.wybrana_mapa!=null && miejsce.typ==1)
				{
					// zaladujTrase is called on every draw, before the trip's points are read.
					miejsce.zaladujTrase(this);

					int tr_rod=miejsce.rodzaj;
					int kol_nr=0;
					int kol_obwodki=0;
					
					// rodzaj picks a pair: a line colour number (kol_nr) and a halo colour number
					// (kol_obwodki). Any unknown rodzaj falls back to red on light grey.
					if(tr_rod==0)
					{
						kol_nr=1; kol_obwodki=3;
					}
					else if(tr_rod==1)
					{
						kol_nr=6; kol_obwodki=4;
					}
					else if(tr_rod==2)
					{
						kol_nr=4; kol_obwodki=2;
					}
					else if(tr_rod==3)
					{
						kol_nr=2; kol_obwodki=4;
					}
					else if(tr_rod==4)
					{
						kol_nr=7; kol_obwodki=3;
					}
					else
					{
						kol_nr=1; kol_obwodki=4;
					}



					// Pen widths shrink as nr_zoom grows: 3/7 for levels 0–1, 2/5 for levels 2–3,
					// and 1/4 from level 4 on.
					float rozmiar_pioro_1=3;
					float rozmiar_pioro_2=7;
					if(nr_zoom>=4)
					{
						rozmiar_pioro_1=1;
						rozmiar_pioro_2=4;
					}
					else if(nr_zoom>=2)
					{
						rozmiar_pioro_1=2;
						rozmiar_pioro_2=5;
					}

					Color kolor_trasy;
					switch(kol_nr)
					{
						case 1:
						kolor_trasy=Color.Red;
						break;
						case 2:
						kolor_trasy=Color.Yellow;
						break;
						case 3:
						kolor_trasy=Color.Cyan;
						break;
						case 4:
						kolor_trasy=Color.Blue;
						break;
						case 5:
						kolor_trasy=Color.Orange;
						break;
						case 6:
						kolor_trasy=Color.Green;
						break;
						case 7:
						kolor_trasy=Color.Black;
						break;
						default:
						kolor_trasy=Color.Red;
						break;
					}

					//przezroczystosc ciagniecia
					byte trans=120;

					Color kolor_obwodki;
					switch(kol_obwodki)
					{
						case 1:
						kolor_obwodki=Color.FromArgb(trans, 0, 0, 0);
						break;
						case 2:
						kolor_obwodki=Color.FromArgb(trans, 250, 250, 250);
						break;
						case 3:
						kolor_obwodki=Color.FromArgb(trans, 120, 120, 120);
						break;
						case 4:
						kolor_obwodki=Color.FromArgb(trans, 200, 200, 200);
						break;
						case 5:
						kolor_obwodki=Color.FromArgb(trans, 250, 0, 0);
						break;
						case 6:
						kolor_obwodki=Color.FromArgb(trans, 0, 250, 0);
						break;
						case 7:
						kolor_obwodki=Color.FromArgb(trans, 0, 0, 250);
						break;
						default:
						kolor_obwodki=Color.FromArgb(trans, 0, 0, 0);
						break;
					}

					Pen pioro=new Pen(kolor_trasy, rozmiar_pioro_1);
					Pen pioro2=new Pen(kolor_obwodki, rozmiar_pioro_2);

					int k_x = 0;
                    int k_y = 0;


					// Only takes the first point as the starting anchor. With no points the anchor
					// stays 0,0 and the next loop draws nothing.
					foreach(punkt_sciezki pkt in miejsce.trasa.punkty)
					{
						// pkt.OffsetX/OffsetY hold bitmap pixels set by
						// oblicz_polozenie_ponownie_miejsc. Subtracting the view offset gives
						// image coordinates.
						k_x=pkt.OffsetX-OffsetX;
						k_y=pkt.OffsetY-OffsetY;
						break;
					}

					foreach(punkt_sciezki pkt in miejsce.trasa.punkty)
					{
						int x=pkt.OffsetX-OffsetX;
						int y=pkt.OffsetY-OffsetY;

						// A segment is drawn only when the point is more than 2 pixels from the
						// anchor on some axis. Nearer points are skipped and the anchor stays put,
						// so tiny steps add up until they pass the limit.
						if((Math.Abs(k_x-x)>2) || (Math.Abs(k_y-y)>2))
						{
							// The wide translucent halo is drawn first and the thin coloured line
							// over it, which gives each segment an outline.
							grln.DrawLine(pioro2, k_x, k_y, x, y);
							grln.DrawLine(pioro, k_x, k_y, x, y);
							k_x=x;
							k_y=y;
						}
					}

					pioro.Dispose();
					pioro2.Dispose();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Procedura odpowiedzialna za ponowne przeliczenie odpowiednich wartości X i Y dla tras wycieczek.
		/// </summary>
		public void oblicz_polozenie_ponownie_miejsc()
		{
			//obliczenie wartosci X i Y dla wszystkich wezlow
			if(!(miejsca.dostepne==true && rysuj_miejsca==true))
				return;

			int x=0;
			int y=0;

			//Petla dla kazdej checkboxa
			foreach(c_miejsce miejsce in miejsca.miejsca_lista)
			{
				//jesli to miejsce i jestli jest zanzaczony checkbox
				if(miejsce.typ==1 && miejsce.zaznaczenie==true && miejsce.trasa!=null && miejsce.trasa.punkty!=null)
				{
					foreach(punkt_sciezki pkt in miejsce.trasa.punkty)
					{
						// Converts each point's stored normalized position into bitmap pixels for
						// the current zoom level. This must run after every zoom change, before
						// the routes are drawn.
						zwroc_polozenie_w_pikselach_na_rysunku(pkt.polozenie_X, pkt.polozenie_Y, out x, out y);
						pkt.OffsetX=x;
						pkt.OffsetY=y;
					}
				}
			}
		}

		/// <summary>
		/// Procedura służy do obliczania szerokości ikony dla rodzaju mapy.
		/// </summary>
		public int oblicz_szerokosc_ikony_miejsca()
		{				
			// Factor per zoom percentage. Any value not listed keeps 1, giving the full 60 pixels.
			double mnoznik_zalt=1;
			if(powiekszenie==2)
				mnoznik_zalt=0.2;
			else if(powiekszenie==5)
				mnoznik_zalt=0.24;
			else if(powiekszenie==10)
				mnoznik_zalt=0.28;
			else if(powiekszenie==40)
				mnoznik_zalt=0.4;
			else if(powiekszenie==70)
				mnoznik_zalt=0.6;
			else if(powiekszenie==100)
				mnoznik_zalt=0.8;
			else if(powiekszenie==120)
				mnoznik_zalt=0.8;
			else if(powiekszenie==140)
				mnoznik_zalt=0.8;
						
			// Example: powiekszenie 40 gives 60 × 0.4 = 24 pixels. 100, 120 and 140 all give 48.
			int r=(int)(60*mnoznik_zalt);
			
			return r;
		}

		/// <summary>
		/// Procedura włącza lub wyłącza odbiornik GPS.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            // Toggles on gps_wlaczony: one click opens the port and the next closes it.
            if (!gps_wlaczony)
            {                
                //otwarcie urządzenia i połączenie z portem
                obsluga_gps.inicjuj(nazwa_portu, predkosc_odczytu);
                // Only a return value of 1 counts as success. Anything else leaves GPS off and
                // shows a warning.
                int wynik = obsluga_gps.otworz_port();
                if (wynik == 1)
                {
                    // The read timer runs only while the port is open. Settings are locked
                    // meanwhile so the port settings can't change under an open connection.
                    timer_odczyt.Enabled = true;
                    pokaz_okno_gps.Enabled = true;
                    menuItem_ustawienia.Enabled = false;
                    gps_wlaczony = true;
                }
                else
                {
                    menuItem_ustawienia.Enabled = true;
                    MessageBox.Show("Włączenie GPS nie powiodło się. Proszę sprawdzić konfigurację odbiornika w programie.", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                obsluga_gps.zamknij_port();
                timer_odczyt.Enabled = false;
                pokaz_okno_gps.Enabled = false;
                menuItem_ustawienia.Enabled = true;
                // Turning GPS off gives panning back to the user.
                this.przesuwanie_dozwolone = true; //odblokowanie możliwości przesuwania ręcznego
                this.gps_wlaczony = false;

                // Redraws and recomputes the view's coordinates only when a map is loaded. The
                // overlays are drawn in any case.
                if (!(mapa == null) & !(wybrana_mapa == null))
                {
                    rysowanie(this.OffsetX, this.OffsetY, (int)(this.pictureBox_obrazek.Width * this.mnoznik), (int)(pictureBox_obrazek.Height * this.mnoznik));
                    this.wyznacz_wspolrzedne();
                }
                sprawdz_i_narysuj_waypointy();
                sprawdz_i_narysuj_punkty_sciezki();
            }
		}

		/// <summary>
		/// Obsługa zdarzenia kliknięcia na item menu "O programie".
		/// </summary>
		private void menuItem_o_programie_Click(object sender, System.EventArgs e)
		{
			o_programie okno=new o_programie();
			okno.Show();
		}

		/// <summary>
		/// Zwiększenie powiększenie mapy.
		/// </summary>
		private void button_plus_Click(object sender, System.EventArgs e)
		{
			// Centre of the view in absolute bitmap pixels, used to keep the same map spot in the
			// middle across the zoom change.
			int OffsetX_sr, OffsetY_sr; //nowe wsp. srodka ekranu, w którym bezwzględne wsp ekranu!
			
			pictureBox_minus.Enabled=true;
			
			// The old level and multiplier are kept so the view centre can be converted from the
			// old image to the new one.
			oldZoom=nr_zoom;
			oldMnoznik=this.mnoznik; //reg. ost. stan mnoznika
			{
				// Up to 100%, each step moves to a lower nr_zoom (a larger image, judging by the
				// width-based projection) with no stretching. 120% and 140% keep the level and use
				// mnoznik 0.8 and 0.6, so a smaller area is stretched to fill the box (1/0.8 =
				// 1.25 times). At 140% the plus button is turned off.
				if(this.powiekszenie==2)
				{
					if(nr_zoom>0) nr_zoom--;							
					this.powiekszenie=5;
					this.mnoznik=1;							
				}
				else if(this.powiekszenie==5)
				{
					if(nr_zoom>0) nr_zoom--;							
					this.powiekszenie=10;
					this.mnoznik=1;							
				}
				else if(this.powiekszenie==10)
				{
					if(nr_zoom>0) nr_zoom--;							
					this.powiekszenie=40;
					this.mnoznik=1;							
				}
				else if(this.powiekszenie==40)
				{
					if(nr_zoom>0) nr_zoom--;							
					this.mnoznik=1;
					this.powiekszenie=70;
				}
				else if(this.powiekszenie==70)
				{
					if(nr_zoom>0) nr_zoom--;							
					this.powiekszenie=100;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==100)
				{							
					this.powiekszenie=120;
					this.mnoznik=0.8F;
				}
				else if(this.powiekszenie==120)
				{		
					this.powiekszenie=140;
					this.mnoznik=0.6F;
					pictureBox_plus.Enabled=false;
				}
			}					

			procent_powiekszenia.Text=this.powiekszenie.ToString() + "%";
			// Stretching is needed only when the view is smaller than the control, that is when
			// mnoznik is not 1.
			if(this.mnoznik != 1)
				this.pictureBox_obrazek.SizeMode=PictureBoxSizeMode.StretchImage;
			else
				this.pictureBox_obrazek.SizeMode=PictureBoxSizeMode.Normal;

			GC.Collect();
							
			//ustawienie nowych parametrów i rysowanie						

			//okreslenie nowego srodka ekranu
			int szer_m=(int)(this.pictureBox_obrazek.Width*oldMnoznik);
			int wys_m=(int)(this.pictureBox_obrazek.Height*oldMnoznik);
			OffsetX_sr = OffsetX + szer_m/2;
			OffsetY_sr = OffsetY + wys_m/2;
			
			//jaki punkt rzeczywisty odpowiada punktowi bezwzględnemu obrazu do którego należącego ekran
			double x_p=(double)OffsetX_sr / (double)this.mapa.powiekszenia[oldZoom].szer_obraz;
			double y_p=(double)OffsetY_sr / (double)this.mapa.powiekszenia[oldZoom].szer_obraz;
			
			//teraz obliczenie ile pikseli w nowym obrazie reprezentuje punkt obrazu bazowego		
			int nowyX=(int)(x_p * this.mapa.powiekszenia[nr_zoom].szer_obraz);
			int nowyY=(int)(y_p * this.mapa.powiekszenia[nr_zoom].szer_obraz);
							
			// i teraz obliczmy nowe wartości olddX i olddY		
			OffsetX=nowyX - (int)(this.pictureBox_obrazek.Width*mnoznik/2);
			OffsetY=nowyY - (int)(this.pictureBox_obrazek.Height*mnoznik/2);
							
			// The remembered column and row range is cleared to -1 before redrawing, since it
			// describes the view at the old zoom level.
			oldKolumnaPoczatek=-1;
			oldKolumnaKoniec=-1;
			oldWierszPoczatek=-1;
			oldWierszKoniec=-1;
			rysowanie(OffsetX, OffsetY, (int)(pictureBox_obrazek.Width*mnoznik), (int)(pictureBox_obrazek.Height*mnoznik));
			if(this.gps_wlaczony==false)
				this.wyznacz_wspolrzedne();
			rysuj_skale();	
			sprawdz_i_narysuj_waypointy();
			// All stored pixel positions are recomputed for the new level before
			// sprawdz_i_narysuj_punkty_sciezki draws the track.
			oblicz_polozenie_ponownie();
			oblicz_polozenie_ponownie_t();
			oblicz_polozenie_ponownie_miejsc();
			sprawdz_i_narysuj_punkty_sciezki();
		}

		/// <summary>
		/// Zmniejszenie powiększenie mapy.
		/// </summary>
		private void button_minus_Click(object sender, System.EventArgs e)
		{
			// Same centre-keeping logic as the plus button, in the other direction.
			int OffsetX_sr, OffsetY_sr; //nowe wsp. srodka ekranu, w którym bezwzględne wsp ekranu!
						
			this.pictureBox_plus.Enabled=true;

			oldZoom=nr_zoom;
			oldMnoznik=this.mnoznik; //reg. ost. stan mnoznika
			{
				// 140% and 120% only change mnoznik. From 100% down, nr_zoom rises one level per
				// step but never past mapa.l_przyblizen − 1. At 2% the minus button is turned off.
				if(this.powiekszenie==140)
				{						
					this.powiekszenie=120;
					this.mnoznik=0.8F;
				}
				else if(this.powiekszenie==120)
				{
					this.powiekszenie=100;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==100)
				{							
					// If the last level is already reached, the percentage still drops while the
					// image stays the same.
					if(nr_zoom<(mapa.l_przyblizen-1)) nr_zoom++;
					this.powiekszenie=70;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==70)
				{							
					if(nr_zoom<(mapa.l_przyblizen-1)) nr_zoom++;
					this.powiekszenie=40;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==40)
				{							
					if(nr_zoom<(mapa.l_przyblizen-1)) nr_zoom++;
					this.powiekszenie=10;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==10)
				{							
					if(nr_zoom<(mapa.l_przyblizen-1)) nr_zoom++;
					this.powiekszenie=5;
					this.mnoznik=1;
				}
				else if(this.powiekszenie==5)
				{		
					if(nr_zoom<(mapa.l_przyblizen-1)) nr_zoom++;
					this.powiekszenie=2;
					this.mnoznik=1;
					pictureBox_minus.Enabled=false;
				}						
			}
							

			procent_powiekszenia.Text=this.powiekszenie.ToString() + "%";
			if(this.mnoznik != 1)
				pictureBox_obrazek.SizeMode=PictureBoxSizeMode.StretchImage;
			else
				pictureBox_obrazek.SizeMode=PictureBoxSizeMode.Normal;

			GC.Collect();
							
			//ustawienie nowych parametrów i rysowanie			

			//okreslenie nowego srodka ekranu
			int szer_m=(int)(pictureBox_obrazek.Width*oldMnoznik);
			int wys_m=(int)(pictureBox_obrazek.Height*oldMnoznik);
			OffsetX_sr = OffsetX + szer_m/2;
			OffsetY_sr = OffsetY + wys_m/2;
			
			//jaki punkt rzeczywisty odpowiada punktowi bezwzględnemu obrazu do którego należącego ekran
			double x_p=(double)OffsetX_sr / (double)this.mapa.powiekszenia[oldZoom].szer_obraz;
			double y_p=(double)OffsetY_sr / (double)this.mapa.powiekszenia[oldZoom].szer_obraz;

			int nowyX=(int)(x_p * this.mapa.powiekszenia[nr_zoom].szer_obraz);
			int nowyY=(int)(y_p * this.mapa.powiekszenia[nr_zoom].szer_obraz);
							
			OffsetX=nowyX - (int)(pictureBox_obrazek.Width*mnoznik/2);
			OffsetY=nowyY - (int)(pictureBox_obrazek.Height*mnoznik/2);
							
			oldKolumnaPoczatek=-1;
			oldKolumnaKoniec=-1;
			oldWierszPoczatek=-1;
			oldWierszKoniec=-1;
			rysowanie(this.OffsetX, this.OffsetY, (int)(pictureBox_obrazek.Width*mnoznik), (int)(pictureBox_obrazek.Height*mnoznik));
			if(this.gps_wlaczony==false)
				this.wyznacz_wspolrzedne();
			rysuj_skale();
			sprawdz_i_narysuj_waypointy();
			oblicz_polozenie_ponownie();
			oblicz_polozenie_ponownie_t();
			oblicz_polozenie_ponownie_miejsc();
			sprawdz_i_narysuj_punkty_sciezki();
		}

		private void menuItem_pomoc_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.manual.example/zakup/instrukcja_pc.html");
		}

		/// <summary>
		/// Usuwanie ścieżki z pamięci.
		/// </summary>
		private void menuItem_nowa_sciezka_usun_Click(object sender, System.EventArgs e)
		{
			// czas_ustalony=0 and a new empty sciezka replace the current track. Points recorded
			// so far are dropped without being saved.
			czas_ustalony=0;
            opcja_sciezka = 0;
			sciezka_o=new sciezka("", "");

			// Redraws only when a map is loaded.
			if(mapa!=null)
				odswiez_mape();
			MessageBox.Show("Ślad został utworzony.", "Ślad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Włączenie/wyłączenie zapisu śladu.
		/// </summary>
		private void menuItem_wlacz_zapis_Click(object sender, System.EventArgs e)
		{
			// Turning off records the end time. Recording is only flagged off, and the track stays
			// in memory.
			if(zapisuj_sciezke==true)
			{					
				this.menuItem_wlacz_zapis.Text="Włącz zapis śladu";
                this.zapisuj_sciezke = false;// Wyłączenie zapisywania ścieżki

				czas_koniec_sciezki=System.DateTime.Now;
				return;
			}
			else
			{
                // When no track exists, one is created and named from the current date and time.
                // An existing track is kept and new points are added to it.
                if (sciezka_o == null)
                {
                    this.opcja_sciezka = 0;
                    //przy włączeniu zapisu bez istniejącego śladu tworzony jest nowy ślad
                    string nazwa, opis;
                    DateTime t = DateTime.Now;
                    nazwa = t.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
                    opis = "";
                    this.sciezka_o = new sciezka(nazwa, opis);
                }
				MessageBox.Show("Rejestrowanie śladu zostało włączone.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.menuItem_wlacz_zapis.Text="Wyłącz zapis śladu";
				zapisuj_sciezke=true;						
				// czas_ustalony set to 1 together with the start time marks recording as running.
				czas_ustalony=1;
					
				//okreslenie czasu poczatku rejestracji srodka						
				czas_poczatek_sciezki=System.DateTime.Now;					
			}
		}

		/// <summary>
		/// Zapis ścieżki spacerowej do pliku.
		/// </summary>
		private void menuItem_zapisz_sciezke_do_pliku_Click(object sender, System.EventArgs e)
		{
			zapisz_sciezke();
		}

		/// <summary>
		/// Zapis ścieżki spacerowej do pliku.
		/// </summary>
		private void zapisz_sciezke()
		{
            // Needs an existing track with at least one point. Otherwise a warning is shown and
            // nothing is written.
            this.opcja_sciezka = 0;
			if(this.sciezka_o!=null)
			{
				if(sciezka_o.punkty.Count>0)
				{
					// The paths folder is created next to the executable before the save dialog is
					// shown.
					string sciezka_o_folder=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+"\\paths";
			
					if(!System.IO.Directory.Exists(sciezka_o_folder))
						System.IO.Directory.CreateDirectory(sciezka_o_folder);
				
					zapisywanie_sciezek okno1=new zapisywanie_sciezek(this);
					// The dialog reports the outcome: wynik 1 means confirmed, kml 1 means KML and
					// kml 0 means GPX. Any other wynik saves nothing.
					okno1.ShowDialog();
					//Procedura zapisująca plik do kml lub gpx
					if(okno1.wynik==1 && okno1.kml==1)//zapis do pliku kml
					{						
						XmlTextWriter Xtr=null;
						try
						{
							punkt_sciezki[] wszystkie_pkt=this.sciezka_o.punkty.ToArray();
							
							CultureInfo ci=new CultureInfo("en-US");
							// A null encoding makes the writer use UTF-8 without a declared
							// encoding attribute.
							Xtr=new XmlTextWriter(okno1.FileName, null);
							Xtr.WriteStartDocument();								
							Xtr.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
							Xtr.WriteStartElement("Document");
							Xtr.WriteStartElement("name");																
							Xtr.WriteString(this.sciezka_o.nazwa_sciezki);
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("description");																
							Xtr.WriteString(this.sciezka_o.opis_sciezki);
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("LookAt");					
							Xtr.WriteStartElement("longitude");																				
							// LookAt points at the first recorded point from a range of 5000.
							// Point 0 always exists, since the track has at least one point.
							Xtr.WriteString(wszystkie_pkt[0].dlugosc.ToString(ci));//poczatek pomiaru
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("latitude");
							Xtr.WriteString(wszystkie_pkt[0].szerokosc.ToString(ci));//poczatek pomiaru
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("range");																
							Xtr.WriteString("5000");
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("altitudeMode");																
							Xtr.WriteString("relativeToGround");
							Xtr.WriteEndElement();
							Xtr.WriteEndElement();
							Xtr.WriteStartElement("Placemark");								
							Xtr.WriteStartElement("LineString");								
							Xtr.WriteStartElement("tessellate");																
							Xtr.WriteString("1");
							Xtr.WriteEndElement();						
							Xtr.WriteStartElement("coordinates");						
							// The whole track becomes one LineString, with coordinates given as
							// longitude,latitude pairs.
							Xtr.WriteString(this.zwroc_wspolrzedne_punktow_sciezki(this.sciezka_o));
							Xtr.WriteEndElement();
							Xtr.WriteEndElement();												
							Xtr.WriteEndElement();
							Xtr.WriteEndElement();							
							Xtr.WriteEndElement();
							Xtr.WriteEndDocument();
							Xtr.Close();
							MessageBox.Show("Ślad został zapisany.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							// zmiana_sciezka is cleared only after a write completes.
							zmiana_sciezka = false;
						}
						catch
						{
							// Zamyka plik także po błędzie zapisu.
							try { if(Xtr!=null) Xtr.Close(); } catch { }
							MessageBox.Show("Nie powiodło się zapisanie danych do pliku.", "Zapis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						// Overlays are redrawn after a KML save whether or not it succeeded.
						sprawdz_i_narysuj_waypointy();	
						sprawdz_i_narysuj_punkty_sciezki();	
					}
					if(okno1.wynik==1 && okno1.kml==0)
					{
						// GPX writing goes through zapisz_sciezke_gpx, and the change flag is
						// cleared only when it reports success.
						if(zapisz_sciezke_gpx(okno1.FileName, this.sciezka_o))
							zmiana_sciezka = false;
					}
					// Disposed only on the paths that reach this line, after both format branches
					// have read its results.
					okno1.Dispose();
				}
				else
					MessageBox.Show("Ślad nie zawiera jeszcze żadnych punktów.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
				MessageBox.Show("Ślad nie został jeszcze utworzona.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Procedura zwraca współrzędne wszystkich punktów ścieżki w formacie używanym w sciezkach
		/// </summary>
		private string zwroc_wspolrzedne_punktow_sciezki(MapViewer.sciezka sciezka_o)
		{
			// en-US keeps a dot as the decimal separator, so commas can separate the values.
			CultureInfo ci=new CultureInfo("en-US");
			string r="";
			if(sciezka_o!=null)
			{
				int l=sciezka_o.punkty.Count;
				int i=0;
				foreach(punkt_sciezki pkt in sciezka_o.punkty)
				{
					// Every point but the last gets ",0 " after it, giving the altitude and a
					// space separator. The last gets neither. Example: two points give
					// "19.9,50.06,0 20,50.1". An empty or null track gives "".
					if(i<l-1)
						r+=pkt.dlugosc.ToString(ci)+","+pkt.szerokosc.ToString(ci)+",0 ";
					else
						r+=pkt.dlugosc.ToString(ci)+","+pkt.szerokosc.ToString(ci);
					i++;
				}
			}
			return r;
		}
	}
}
