namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// This class handles patching crc, and sizes into the local header
	/// </summary>
	internal class EntryPatchData
	{
		/// <summary>
		/// Positions where the sizes and CRC are written back into an entry's local header.
		/// </summary>
		private long sizePatchOffset_;
		private long crcPatchOffset_;
		
		public long SizePatchOffset {
			get { return sizePatchOffset_; }
			set { sizePatchOffset_ = value; }
		}
		
		public long CrcPatchOffset {
			get { return crcPatchOffset_; }
			set { crcPatchOffset_ = value; }
		}
	}
}
