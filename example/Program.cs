using System;
using System.Windows.Forms;
using RG_Password_Safe.Data;
using RG_Password_Safe.GUI;
using RG_Password_Safe.Properties;
namespace Example
{
	/// <summary>
	/// A caller of the library: the licence first, then the rating of passwords
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (!Settings.Default.eulaAccepted)
			{
				Application.Run(new frmEula());
			}
			// Nothing runs past a licence that is not accepted.
			if (!Settings.Default.eulaAccepted)
			{
				return;
			}
			if (args.Length == 0)
			{
				args = new string[] { RGPasswordUtility.PasswordGenerator(12, true) };
			}
			foreach (string password in args)
			{
				Console.WriteLine(password + " " + RGPasswordUtility.RGCheckPasswordStrength(password));
			}
		}
	}
}
