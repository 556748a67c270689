/*
 * Checks the settings round trip through settings.xml in the working folder. Saved choices must
 * come back in a new form, Reset must restore defaults, and closing with unsaved changes must ask
 * whether to save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void SavedSettingsComeBackAndResetRestoresDefaults()
		{
			using (var form = Ui.Open())
			{
				form.tabControl1.SelectedIndex = 1;
				// Clicking All videos is expected to tick WebM among others, and clicking Raw to
				// show the camera type list.
				Ui.Raise(Ui.Field<CheckBox>(form, "chkAllVideos"), "OnClick", EventArgs.Empty);
				Ui.Raise(Ui.Field<CheckBox>(form, "chkRaw"), "OnClick", EventArgs.Empty);
				var comRawtypes = Ui.Field<ComboBox>(form, "comRawtypes");
				// The camera type entries carry a leading space, so the exact match must include
				// it.
				comRawtypes.SelectedIndex = comRawtypes.FindStringExact(" Sony");
				form.chkExcludeProgramFiles.Checked = false;
				form.chkMonthNameInMontFolder.Checked = true;
				Ui.Field<Button>(form, "btnSaveSettings").PerformClick();
			}

			using (var form = new PhotoFileOrganizer())
			{
				form.Show();
				form.tabControl1.SelectedIndex = 1;
				var comRawtypes = Ui.Field<ComboBox>(form, "comRawtypes");
				Assert.True(Ui.Field<CheckBox>(form, "chkAllVideos").Checked && Ui.Field<CheckBox>(form, "chkWebm").Checked);
				Assert.True(Ui.Field<CheckBox>(form, "chkRaw").Checked && comRawtypes.Visible);
				Assert.Equal(" Sony", comRawtypes.SelectedItem.ToString());
				Assert.False(form.chkExcludeProgramFiles.Checked);
				Assert.True(form.chkMonthNameInMontFolder.Checked);

				Ui.Field<Button>(form, "btnResetSettings").PerformClick();
				// Reset turns raw and MP4 off and hides the camera list, while PNG and the Program
				// Files exclusion come back on.
				Assert.False(Ui.Field<CheckBox>(form, "chkRaw").Checked || comRawtypes.Visible || Ui.Field<CheckBox>(form, "chkMp4").Checked);
				Assert.True(Ui.Field<CheckBox>(form, "chkPng").Checked && form.chkExcludeProgramFiles.Checked);
				Assert.False(form.chkMonthNameInMontFolder.Checked);
			}
		}

		[Fact]
		public void ClosingWithChangedSettingsAsksToSave()
		{
			var form = Ui.Open();
			form.chkExcludeProgramFiles.Checked = false;
			using (var boxes = new Boxes("Cancel"))
			{
				// Cancel on the save prompt keeps the form open.
				form.Close();
				Assert.Equal(new[] { "Settings have been changed" }, boxes.Captions);
			}
			Assert.False(form.IsDisposed);

			using (new Boxes("No"))
				form.Close();
			Assert.True(form.IsDisposed);
			// No closes the form without writing settings.xml; Yes below writes it with the
			// changed value.
			Assert.False(File.Exists("settings.xml"));

			form = new PhotoFileOrganizer();
			form.Show();
			form.chkExcludeProgramFiles.Checked = false;
			using (new Boxes("Yes"))
				form.Close();
			Assert.True(form.IsDisposed);
			Assert.Contains("<chkExcludeProgramFiles value=\"False\"", File.ReadAllText("settings.xml"));
		}
	}
}
