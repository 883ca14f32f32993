using System.IO;

namespace JalreRa.DisposalTickets
{
	/// <summary>
	/// File names for attachments written to a folder.
	/// </summary>
	internal static class FileNameExtensions
	{
		/// <summary>
		/// The path itself when no file has it, else the first free "name (n).ext" beside it.
		/// </summary>
		public static string UniqueFileName(this string path)
		{
			if (!File.Exists(path))
				return path;
			string dir = Path.GetDirectoryName(path);
			string name = Path.GetFileNameWithoutExtension(path);
			string ext = Path.GetExtension(path);
			int n = 1;
			string candidate;
			do
			{
				candidate = Path.Combine(dir, name + " (" + n++ + ")" + ext);
			}
			while (File.Exists(candidate));
			return candidate;
		}
	}
}
