using System.IO;
namespace RG_Password_Safe.Data
{
	/// <summary>
	/// Class for repetitive operations
	/// </summary>
	public static class RGUtility
	{
		/// <summary>
		/// Function to rename RGCrypt file with new name (without extension)
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="newFileName"></param>
		/// <returns></returns>
		public static string RenameRGCryptFile(string filePath, string newFileName)
		{
			try
			{
				string newfilePath = Path.GetDirectoryName(filePath);
				// The file stays in its directory and no extension is added, so newFileName must
				// carry any extension wanted.
				newfilePath = Path.Combine(newfilePath, newFileName);					

				// File.Move throws if a file with the new name already exists.
				File.Move(filePath, newfilePath);
				return newfilePath;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
	}
}
