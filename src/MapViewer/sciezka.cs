/*
 * Loads a recorded track from a binary file and converts each point to map and pixel positions
 * through the main window. `sciezka` reads the file record by record and pushes a `punkt_sciezki`
 * for each one onto a stack. As a result, the last record in the file ends up on top. `waypoint`
 * holds a named point with a description. `c_czas` converts between `DateTime` and seconds since
 * the Unix epoch, stored as a double, which is the time format kept in each track record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MapViewer
{
	public class waypoint
	{
		public double szerokosc;
		public double dlugosc;
		public string nazwa = "";
		public string opis = "";
		
		public waypoint( string nazwa, string opis, double szerokosc, double dlugosc )
		{
			this.nazwa = nazwa;
			this.opis = opis;
			this.szerokosc = szerokosc;
			this.dlugosc = dlugosc;
		}
	}
		
	public class sciezka
	{
		public string nazwa_sciezki;
		public string opis_sciezki;

		/// <summary>
		/// Replaced with a new stack at the start of each load. When the file does not exist, the
		/// old contents stay and the method still returns true.
		/// </summary>
		public Stack<punkt_sciezki> punkty = new Stack<punkt_sciezki>();
		
		public sciezka() { }
		
		public sciezka( string nazwa_sciezki, string opis_sciezki )
		{
			this.nazwa_sciezki = nazwa_sciezki;
			this.opis_sciezki = opis_sciezki;
		}
		
		/// <summary>
		/// The file is a run of 24-byte records, each holding three doubles: latitude, longitude
		/// and recording time. A 72-byte file gives three points. If the length is not a multiple
		/// of 24, the last `ReadDouble` throws, the stream is closed and false is returned, with
		/// the points read so far left in `punkty`.
		/// </summary>
		public bool OtworzIstniejacyPlikSzlaku( string nazwa_pliku, okno_glowne parent )
		{
			FileStream fileStream;
			BinaryReader binaryReader;
			
			try
			{
				if( File.Exists( nazwa_pliku ) )
				{
					fileStream = new FileStream( nazwa_pliku, FileMode.Open, FileAccess.Read );
					binaryReader = new BinaryReader( fileStream );
					
					try
					{
						double dlugosc, szerokosc, czas_rejestracji;
						bool widoczny;
						double polozenieX, polozenieY;
						int xOffset, yOffset;
						
						int fileSize = (int)binaryReader.BaseStream.Length;
						int bytesRead = 0;
						
						punkty = new Stack<punkt_sciezki>();
						
						while( bytesRead < fileSize )
						{
							szerokosc = binaryReader.ReadDouble();
							dlugosc = binaryReader.ReadDouble();
							czas_rejestracji = binaryReader.ReadDouble();
														
							bytesRead += 3 * ( sizeof( double ) );
							
							// The return value becomes the point's visibility flag for the current
							// map. The 0_1 position is then converted to pixel offsets.
							widoczny = parent.zwroc_polozenie_0_1( szerokosc, dlugosc, out polozenieX, out polozenieY );
							
							parent.zwroc_polozenie_w_pikselach_na_rysunku( polozenieX, polozenieY, out xOffset, out yOffset );
							
							// Height is always stored as 0 by this loader.
							punkt_sciezki punkt = new punkt_sciezki( szerokosc, dlugosc, polozenieX, polozenieY, widoczny, 0, czas_rejestracji );
							
							punkt.OffsetX = xOffset;
							punkt.OffsetY = yOffset;
							
							punkty.Push( punkt );
						}
					}
					catch
					{
						fileStream.Close();
						return false;
					}
					
					if( fileStream != null ) fileStream.Close();
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}
	}
	

	public class punkt_sciezki
	{
		public double dlugosc;
		public double szerokosc;
		
		public double polozenie_X;
		public double polozenie_Y;

		/// <summary>
		/// Pixel position of the point on the map image, filled in by the loader after
		/// construction.
		/// </summary>
		public int OffsetX;
		public int OffsetY;
		
		public int wysokosc;
		
		public bool widoczny_na_danej_mapie;
		public double czas_rejestracji;
		
		public punkt_sciezki( double szerokosc, double dlugosc, double polozenie_X, double polozenie_Y, bool widoczny_na_danej_mapie, int wysokosc, double czas_rejestracji )
		{
			this.szerokosc = szerokosc;
			this.dlugosc = dlugosc;
			this.polozenie_X = polozenie_X;
			this.polozenie_Y = polozenie_Y;
			this.widoczny_na_danej_mapie = widoczny_na_danej_mapie;
			this.wysokosc = wysokosc;
			this.czas_rejestracji = czas_rejestracji;
		}
	}
	
	

	
	public class c_czas
	{
		public static double czas_to_double()
		{
			// The epoch has an unspecified kind, and its ticks are subtracted from the UTC ticks
			// of the current time. The result is seconds with a millisecond fraction: 1970-01-01
			// 00:00:01.5 UTC gives 1.5.
			DateTime epoch = new DateTime( 1970, 1, 1 );
  			DateTime now = DateTime.Now.ToUniversalTime();
  			TimeSpan span = new TimeSpan( now.Ticks - epoch.Ticks ) ;
  			return span.TotalMilliseconds / 1000.0;
		}
		
		public static double czas_to_double( DateTime czas_wejsciowy )
		{
			DateTime epoch = new DateTime( 1970, 1, 1 );
  			// `ToUniversalTime` treats an input of unspecified kind as local time before the epoch
  			// is subtracted.
  			DateTime now = czas_wejsciowy.ToUniversalTime();
  			TimeSpan span = new TimeSpan( now.Ticks - epoch.Ticks ) ;
  			return span.TotalMilliseconds / 1000.0;
		}
		
		public static DateTime double_to_czas( double czas )
		{
			// Reverses `czas_to_double`: the seconds are added to a UTC epoch and the result is
			// returned in local time, so 1.5 gives 00:00:01.5 UTC shown as local.
			DateTime epoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
			DateTime response = epoch.AddMilliseconds( czas * 1000.0 ).ToLocalTime();
			return response;
		}
	}
}
