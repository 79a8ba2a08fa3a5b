using System.IO;

namespace TelreRo.Common
{
	public static class FileManager
	{
		/// <summary>
		/// Writes the bytes to the file at filePath, replacing any file there.
		/// </summary>
		public static void CreateFile(byte[] fileData, string filePath)
		{
			File.WriteAllBytes(filePath, fileData);
		}
	}
}
