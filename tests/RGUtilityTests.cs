/*
 * Runs RGUtility.RenameRGCryptFile inside a fresh temporary folder. It checks the returned path,
 * the moved contents and the removal of the old file, that a taken target name throws IOException
 * and leaves both files unchanged, and that a bare name resolves against the current folder.
 */
using System.IO;
using RG_Password_Safe.Data;
using Xunit;

namespace RG_Password_Safe.Tests
{
	public class RGUtilityTests
	{
		[Fact]
		public void RenamesFileInItsFolder()
		{
			// A random folder name keeps separate runs from clashing over the same files.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string cwd = Directory.GetCurrentDirectory();
			try
			{
				string oldPath = Path.Combine(dir, "safe.rgcrypt");
				File.WriteAllText(oldPath, "secret");

				string newPath = RGUtility.RenameRGCryptFile(oldPath, "renamed.rgcrypt");

				Assert.Equal(Path.Combine(dir, "renamed.rgcrypt"), newPath);
				Assert.Equal("secret", File.ReadAllText(newPath));
				Assert.False(File.Exists(oldPath));

				// The new name is taken: the move fails and both files stay.
				File.WriteAllText(oldPath, "other");
				Assert.Throws<IOException>(() => RGUtility.RenameRGCryptFile(oldPath, "renamed.rgcrypt"));
				Assert.Equal("other", File.ReadAllText(oldPath));
				Assert.Equal("secret", File.ReadAllText(newPath));

				// A bare file name stays in the current folder.
				Directory.SetCurrentDirectory(dir);
				// A bare input gives a bare result, not a path made absolute.
				Assert.Equal("bare.rgcrypt", RGUtility.RenameRGCryptFile("safe.rgcrypt", "bare.rgcrypt"));
				Assert.Equal("other", File.ReadAllText(Path.Combine(dir, "bare.rgcrypt")));
			}
			finally
			{
				// The working folder is set back first, so the temporary folder is no longer in
				// use when it is deleted.
				Directory.SetCurrentDirectory(cwd);
				Directory.Delete(dir, true);
			}
		}
	}
}
