using System.Collections.Generic;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// WindowsPathUtils provides simple utilities for handling windows paths.
	/// </summary>
	public abstract class WindowsPathUtils
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WindowsPathUtils"></see> class.
		/// </summary>
		internal WindowsPathUtils()
		{
			// Do nothing
		}

		/// <summary>
		/// Remove any path root present in the path
		/// </summary>
		/// <param name="path">A <see cref="string"/> containing path information.</param>
		/// <returns>The path with the root removed if it was present.</returns>
		/// <example>
		/// The following code will show the message 'path = dir\file.dat'
		/// <code>
		/// string path = WindowsPathUtils.DropPathRoot(@"c:\dir\file.dat");
		/// ShowMessage("path = {0}", path);
		/// </code>
		/// </example>
		public static string DropPathRoot(string path)
		{
			string result = path;

			if (path != null && path.Length > 0) {
				// UNC form: the server and share elements are dropped, e.g. "\\srv\share\dir\f"
				// becomes "dir\f". A single leading separator is left unchanged.
				if (path[0] == '\\' || path[0] == '/') {
					if ( path.Length > 1 && (path[1] == '\\' || path[1] == '/')) {
						int index = 2;
						int elements = 2;
						// --elements runs only at a separator, so the loop stops at the second
						// separator after the prefix.
						while ( (index < path.Length) && ((path[index] != '\\' && path[index] != '/') || (--elements > 0)) ) {
							index += 1;
						}

						index += 1;
						if (index < path.Length) {
							result = path.Substring(index);
						}
						else {
							// A bare "\\srv\share" leaves nothing.
							result = "";
						}
					}
				}
				else if (path.Length > 1 && path[1] == ':') {
					// Drive form: "c:\dir" and "c:dir" both become "dir".
					int index = 2;
					if (path.Length > 2) {
						if (path[2] == '\\' || path[2] == '/') {
							index = 3;
						}
					}
					result = result.Remove(0, index);
				}
			}
			return result;
		}
	}
}
