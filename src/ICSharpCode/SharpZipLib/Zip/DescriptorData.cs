namespace ICSharpCode.SharpZipLib.Zip
{
	public class DescriptorData
	{
		private long size;
		private long compressedSize;
		private long crc;

		/// <summary>
		/// The compressed size of the data.
		/// </summary>
		public long CompressedSize {
			get { return compressedSize; }
			set { compressedSize = value; }
		}
		
		/// <summary>
		/// The uncompressed size of the data.
		/// </summary>
		public long Size {
			get { return size; }
			set { size = value; }
		}
		
		/// <summary>
		/// The crc value of the data.
		/// </summary>
		public long Crc {
			get { return crc; }
			// Keeps only the low 32 bits, so a sign-extended int CRC is stored unsigned: -1
			// becomes 4294967295.
			set { crc = (value & 0xffffffff); }
		}
	}
}
