/*
 * Stores a trial start eight days back, encrypted with the default passphrase. It then checks that
 * a copy run shows the register prompt, switches to test mode, still lists the photo and copies
 * nothing.
 */
using System;
using System.IO;
using Microsoft.Win32;
using VitalEncryption;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class TrialTests
	{
		[Fact]
		public void CopyAfterTheTrialSwitchesToTestMode()
		{
			using (var key = Registry.CurrentUser.CreateSubKey("Software\\vital\\vital"))
			{
				key.SetValue("vital", Encrypt.EncryptString($"{DateTime.Now.AddDays(-8):yyyy-MM-dd HH:mm:ss}", null));
			}

			using (var form = Ui.Open("chkJpg"))
			using (var boxes = new Boxes("OK"))
			{
				form.txtSourceFolder.Text = Ui.NewFolder();
				form.txtDestFolder.Text = Ui.NewFolder();
				Ui.CopyPhoto("canon.jpg", form.txtSourceFolder.Text);
				form.radCopy.Checked = true;
				Ui.Run(form);

				Assert.Equal(new[] { "Please register for full version" }, boxes.Captions);
				Assert.True(form.radTest.Checked);
				Assert.Single(form.lstResult.Items);
				Assert.Empty(Directory.GetFileSystemEntries(form.txtDestFolder.Text));
			}
		}
	}
}
