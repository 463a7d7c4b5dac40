/*
 * Static file-system helpers: writing strings or streams to files, reading files into strings or
 * streams, building and clearing directory trees, resolving relative paths, and converting between
 * long and short Windows path names through kernel32. Also holds settable static paths for the
 * application data folder and CSS output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	/// <summary>
	/// Responds to the input and output extension methodto serialize and dump
	/// objects into files or output streams.
	/// </summary>
	public static class IOUtils
	{
		/// <summary>
		/// Name of a directory used for added files.
		/// </summary>
		public const string AddedFilesDirectoryName = "addedfiles";

		#region Properties
		public static string TempDirectory
		{
            // The machine's temp folder.
            get { return Path.GetTempPath(); }
		}

		/// <summary>
		/// Backing field for CSSOutput; it stays null until it is set.
		/// </summary>
		private static string cssOutput;
		public static string CSSOutput
		{
			get { return cssOutput; }
			set { cssOutput = value; }
		}

        /// <summary>
        /// The aggiorno application data folder.
        /// </summary>
        private static string aggiornoApplicationDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aggiorno");
        /// <summary>
        /// Defaults to an "Aggiorno" folder under the user's roaming application data folder; the
        /// setter replaces it process-wide.
        /// </summary>
        public static string AggiornoApplicationDataFolder
        {
            get { return aggiornoApplicationDataFolder; }
            set { aggiornoApplicationDataFolder = value; }
        }
		#endregion

		#region Methods
		#region Static Methods

		#region Serialization utilities
		/// <summary>
		/// Writes a string to path; an existing file is deleted first when overwrite is true, and
		/// otherwise the call returns without writing.
		/// </summary>
		public static void SerializeToFile(string contents, string path, bool overwrite)
		{
			if (contents == null)
				throw new ArgumentNullException("contents");

			if (path == null)
				throw new ArgumentNullException("path");

			// A case-insensitive comparison with the empty string only matches the empty string,
			// so this rejects "" but not whitespace.
			if (String.Compare(path, String.Empty, true, CultureInfo.CurrentCulture) == 0)
				throw new ArgumentException("Invalid target path");

			// If file exists do not overwrite
			if (File.Exists(path))
			{
				if (overwrite)
					File.Delete(path);
				else
					return;
			}

			// StreamWriter with a path writes UTF-8 text and replaces any file content.
			using (StreamWriter sw = new StreamWriter(path))
			{
				sw.Write(contents);
				sw.Flush();
			}
		}

		public static TextReader StringToReader(string input)
		{
			return new StringReader(input);
		}

		/// <summary>
		/// ASCIIEncoding.UTF8 is the inherited Encoding.UTF8, so the bytes are UTF-8 rather than
		/// ASCII.
		/// </summary>
		public static Stream StringToUTF8Stream(string input)
		{
			return new MemoryStream(ASCIIEncoding.UTF8.GetBytes(input));
		}

        /// <summary>
        /// Copies a whole stream into a file in 1024-byte chunks. Unlike the string overload, an
        /// existing file with overwrite false makes FileMode.CreateNew throw an IOException instead
        /// of returning quietly.
        /// </summary>
        public static void SerializeToFile(Stream contents, string path, bool overwrite)
        {
            if (contents == null)
                throw new ArgumentNullException("contents");

            if (path == null)
                throw new ArgumentNullException("path");

            if (String.Compare(path, String.Empty, true, CultureInfo.CurrentCulture) == 0)
                throw new ArgumentException("Invalid target path");

            // Make sure we are at the beginning of the contents stream
            contents.Seek(0, SeekOrigin.Begin);
            // The seek to the start requires a seekable stream, and the copy always begins at
            // position 0 whatever the caller's position was.
            byte[] buffer = new byte[1024];
            int bytesRead = 0;
            using (FileStream fs = new FileStream(path, overwrite?FileMode.Create:FileMode.CreateNew))
            {
                while ((bytesRead = contents.Read(buffer, 0, 1024)) > 0)
                {
                    fs.Write(buffer, 0, bytesRead);
                }
            }
        }
		#endregion

		#region File utilities
		/// <summary>
		/// Reads the whole file as text after checking for null, empty and missing paths.
		/// </summary>
		public static string ReadFile(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			if (String.Compare(path, String.Empty, true, CultureInfo.CurrentCulture) == 0)
				throw new ArgumentException("Invalid file path");

			if (!File.Exists(path))
				throw new FileNotFoundException("Invalid file path", path);

			string result = string.Empty;
			using (StreamReader reader = new StreamReader(path))
			{
				reader.BaseStream.Position = 0;
				result = reader.ReadToEnd();
			}
			return result;
		}

        /// <summary>
        /// Copies the file's text into the caller's stream through a StreamWriter and rewinds the
        /// stream to position 0. The writer is flushed but not closed, so the caller's stream stays
        /// open; ref is never reassigned.
        /// </summary>
        public static void ReadFile(string path, ref Stream stream)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			if (String.Compare(path, String.Empty, true, CultureInfo.CurrentCulture) == 0)
				throw new ArgumentException("Invalid file path");

			if (!File.Exists(path))
				throw new FileNotFoundException("Invalid file path", path);

			if (stream == null)
				throw new ArgumentNullException("stream");

			// Read and convert the contents
			StreamReader reader = new StreamReader(path);
			StreamWriter writer = new StreamWriter(stream);

			writer.Write(reader.ReadToEnd());
			writer.Flush();
			reader.Close();

			// Places the begining of the stream at the beginning.
			stream.Seek(0, SeekOrigin.Begin);
		}

		/// <summary>
		/// Creates each listed directory, with any missing parents. When forceCreation is true, an
		/// existing directory's contents are deleted first and the directory is then created again
		/// empty.
		/// </summary>
		public static void CreateDirs(bool forceCreation, params string[] dirList)
		{
			if (dirList == null)
				throw new ArgumentNullException("dirList");

			if (dirList.Length == 0)
				throw new ArgumentException("Invalid directories list");

			foreach (string directoryPath in dirList)
			{
				// Check to see if we need to clean the directory
				if (forceCreation && Directory.Exists(directoryPath))
				{
					// Deletes the directory itself only once it is empty, so the existence check
					// below decides whether it is created again.
					RecursiveDirectoryDelete(directoryPath);
				}

				// Check for existence
				if (!Directory.Exists(directoryPath))
					CreateDirs(directoryPath);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Recurses up the parent chain first, so ancestors are created from the top down.
		/// </summary>
		private static void CreateDirs(string name)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(name);

			if (!dirInfo.Parent.Exists)
				CreateDirs(dirInfo.Parent.FullName);

			dirInfo.Create();
		}

		/// <summary>
		/// Deletes files and subdirectories depth-first, then removes the directory only if it is
		/// empty after a Refresh.
		/// </summary>
		private static void RecursiveDirectoryDelete(string directory)
		{
            DirectoryInfo di = new DirectoryInfo(directory);
			foreach (FileSystemInfo child in di.GetFileSystemInfos())
			{
				if (child is DirectoryInfo)
				{
					RecursiveDirectoryDelete(child.FullName);
				}
				else
				{
					File.Delete(child.FullName);
				}
			}
			di.Refresh();
			if (di.GetFileSystemInfos().Length == 0)
				di.Delete();
		}
		#endregion
		#region File system utilities
		/// <summary>
		/// Resolves relativeFileName against the directory of absoulteFileName. Example:
		/// "C:\site\pages\a.aspx" with "..\css\x.css" gives "C:\site\css\x.css".
		/// </summary>
		public static string GetAbsolutePathRelativeToFile(string absoulteFileName, string relativeFileName)
		{
			FileInfo fiChild = new FileInfo(absoulteFileName);
			FileInfo fiRelative = new FileInfo(Path.Combine(fiChild.Directory.FullName, relativeFileName));
			return fiRelative.FullName;
		}

		/// <summary>
		/// Returns a relative path of ".." segments, one per separator ('\' or the system's)
		/// after the root prefix, climbing from innerPath back to rootPath. Example: root "C:\a",
		/// inner "C:\a\b\c.aspx" gives "..".
		/// </summary>
		public static string GetRelativePathFromRoot(string rootPath, string innerPath)
		{
			// The prefix test ignores case; an empty root or a path outside the root returns an
			// empty string.
			if (rootPath.Length > 0
				&& String.Compare(innerPath, 0, rootPath, 0, rootPath.Length, true, CultureInfo.InvariantCulture) == 0)
			{
				// The +1 skips the separator after the root, so rootPath is expected without a
				// trailing separator.
				string relativeToRoot = innerPath.Substring(rootPath.Length + 1);
				StringBuilder backwardsToRoot = new StringBuilder();
				bool startup = true;
				// Example: root "C:\a" and inner "C:\a\b\d\c.aspx" give "b\d\c.aspx", which has
				// two separators and yields "../..".
				foreach (char c in relativeToRoot)
				{
					if (c == '\\' || c == Path.DirectorySeparatorChar)
					{
						if (!startup)
							backwardsToRoot.Append('/');
						else
							startup = false;
						backwardsToRoot.Append("..");
					}
				}
				return backwardsToRoot.ToString();
			}
			return string.Empty;
		}

        /// <summary>
        /// Expands short 8.3 segments to their long names; the result is whatever the Win32 call
        /// writes into the 255-character buffer.
        /// </summary>
        public static string ConvertToLongPathName(string path)
        {
            StringBuilder result = new StringBuilder(255);
            GetLongPathName(path, result, result.Capacity);
            return result.ToString();
        }
        /// <summary>
        /// Shortens only the directory part and appends the file name unchanged. Example:
        /// "C:\Program Files\x.txt" becomes the 8.3 form of "C:\Program Files" plus "\x.txt".
        /// </summary>
        public static string ConvertToShortPathName(string path)
        {
            FileInfo fi = new FileInfo(path);
            StringBuilder result = new StringBuilder(255);
            GetShortPathName(fi.DirectoryName, result, result.Capacity);
            return Path.Combine(result.ToString(), fi.Name);
        }

        /// <summary>
        /// CharSet.Auto selects the Unicode version of the function on NT-based Windows.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetLongPathName(
          [MarshalAs(UnmanagedType.LPTStr)]
             string path,
          [MarshalAs(UnmanagedType.LPTStr)]
             StringBuilder longPath,
          int longPathLength
        );
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(
           [MarshalAs(UnmanagedType.LPTStr)]
              string path,
           [MarshalAs(UnmanagedType.LPTStr)]
              StringBuilder shortPath,
           int shortPathLength
        );
		#endregion
        #endregion
        #endregion
    } // class
} // namespace
