/*
 * Drives the licence form by showing it, looking up its buttons by control name, clicking them,
 * then reloading saved settings to read the eulaAccepted flag. The constructor saves that flag as
 * false, and xUnit builds a new instance for each test, so every test starts unaccepted. Only
 * Accept stores acceptance; Decline and the OK-only mode close the form with the flag still false.
 */
using System.Windows.Forms;
using RG_Password_Safe.GUI;
using RG_Password_Safe.Properties;
using Xunit;

namespace RG_Password_Safe.Tests
{
	public class frmEulaTests
	{
		public frmEulaTests()
		{
			Settings.Default.eulaAccepted = false;
			Settings.Default.Save();
		}

		private static frmEula ShowEula()
		{
			frmEula form = new frmEula();
			form.Show();
			return form;
		}

		private static Button ButtonOf(Form form, string name)
		{
			return (Button)form.Controls[name];
		}

		[Fact]
		public void AcceptSavesAcceptanceAndCloses()
		{
			frmEula form = ShowEula();
			Assert.Contains("This software is provided \"as is\"", form.Controls["rchEula"].Text);

			ButtonOf(form, "cmdAccept").PerformClick();

			Assert.False(form.Visible);
			// Reload reads the stored value back, so the check proves the flag was saved and not
			// just set in memory.
			Settings.Default.Reload();
			Assert.True(Settings.Default.eulaAccepted);
		}

		[Fact]
		public void OkButtonModeClosesWithoutAccepting()
		{
			frmEula form = ShowEula();
			form.showOkButton();
			Assert.False(ButtonOf(form, "cmdAccept").Visible);
			Assert.False(ButtonOf(form, "cmdDecline").Visible);
			Assert.True(ButtonOf(form, "cmdOk").Visible);

			ButtonOf(form, "cmdOk").PerformClick();

			Assert.False(form.Visible);
			Settings.Default.Reload();
			Assert.False(Settings.Default.eulaAccepted);
		}

		[Fact]
		public void DeclineExitsWithoutAccepting()
		{
			frmEula form = ShowEula();

			ButtonOf(form, "cmdDecline").PerformClick();

			Assert.False(form.Visible);
			Settings.Default.Reload();
			Assert.False(Settings.Default.eulaAccepted);
		}
	}
}
