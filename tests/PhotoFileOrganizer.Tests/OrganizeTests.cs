/*
 * Runs whole organizing passes on sample photos in fresh temp folders and checks the results in
 * test, copy and move modes. It also covers stopping a run and the checks Start makes before
 * running. Each test opens the form through OpenWithFolders, which writes a settings file with
 * year and month folders and the JPG, PNG, raw and MP4 types on. The form is then driven with
 * Ui.Run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class OrganizeTests
	{
		private static readonly string[] Settings = { "checkboxYear", "checkboxMonth", "chkJpg", "chkPng", "chkRaw", "chkMp4" };
		/// <summary>
		/// The name the program is expected to build for canon.jpg from its date taken and camera.
		/// </summary>
		private const string CanonName = "2021-05-03_10-11-12_Canon-EOS_80D";

		private static PhotoFileOrganizer OpenWithFolders(out string source, out string dest, out string video)
		{
			var form = Ui.Open(Settings);
			form.txtSourceFolder.Text = source = Ui.NewFolder();
			form.txtDestFolder.Text = dest = Ui.NewFolder();
			form.txtDestFolderVideo.Text = video = Ui.NewFolder();
			return form;
		}

		[Fact]
		public void TestModeListsNewNamesAndTouchesNothing()
		{
			using (var form = OpenWithFolders(out var source, out var dest, out _))
			{
				Ui.CopyPhoto("canon.jpg", source);
				Ui.Run(form);

				// Test mode lists the short form of source file name and new file name, while the
				// source keeps its file and the destination stays empty.
				Assert.Equal("canon.jpg -> " + CanonName + ".jpg", form.lstResult.Items[0].ToString());
				Assert.True(File.Exists(Path.Combine(source, "canon.jpg")));
				Assert.Empty(Directory.GetFileSystemEntries(dest));

				// A read-sharing handle held on the photo doesn't change the outcome. The list
				// still holds one entry, so a run replaces the list rather than adding to it.
				using (new FileStream(Path.Combine(source, "canon.jpg"), FileMode.Open, FileAccess.Read, FileShare.Read))
					Ui.Run(form);
				Assert.Single(form.lstResult.Items);

				// With subfolders off, only the top level of the user profile is scanned, and the
				// copied photo must be the only match found there. The finally block removes it
				// even if the run fails.
				form.txtSourceFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				form.chkSubfolders.Checked = false;
				var photo = Ui.CopyPhoto("canon.jpg", form.txtSourceFolder.Text);
				try
				{
					Ui.Run(form);
				}
				finally
				{
					File.Delete(photo);
				}
				Assert.Single(form.lstResult.Items);
			}
		}

		[Fact]
		public void CopyModeSortsByDateAndCamera()
		{
			using (var form = OpenWithFolders(out var source, out var dest, out var video))
			{
				form.radCopy.Checked = true;
				Ui.CopyPhoto("canon.jpg", source);
				// A sidecar with the photo's base name, expected to travel with it.
				File.WriteAllText(Path.Combine(source, "canon.aae"), "edit");
				// A second photo with the same date and camera, expected to get the _1 suffix.
				Ui.CopyPhoto("canon-other.jpg", source);
				Ui.CopyPhoto("raw.cr2", source);
				// The PNG is expected to be named and filed by this last write time.
				File.SetLastWriteTime(Ui.CopyPhoto("plain.png", source), new DateTime(2020, 2, 1, 8, 0, 0));
				var clip = Path.Combine(source, "clip.mp4");
				File.WriteAllText(clip, "video");
				File.SetLastWriteTime(clip, new DateTime(2018, 7, 1, 12, 0, 0));
				// An identical copy in a subfolder, expected to count as the one duplicate.
				Ui.CopyPhoto("canon.jpg", Directory.CreateDirectory(Path.Combine(source, "sub")).FullName);
				Ui.Run(form);

				var month = Path.Combine(dest, "2021", "05");
				Assert.True(File.Exists(Path.Combine(month, CanonName + ".jpg")));
				Assert.True(File.Exists(Path.Combine(month, CanonName + "_1.jpg")));
				// Only one sidecar arrives, although two photos share its base name.
				Assert.Single(Directory.GetFiles(month, "*.aae"));
				Assert.True(File.Exists(Path.Combine(dest, "2019", "12", "2019-12-24_18-30-00_Canon-EOS_5D.cr2")));
				Assert.True(File.Exists(Path.Combine(dest, "2020", "02", "2020-02-01_08-00-00.png")));
				Assert.True(File.Exists(Path.Combine(video, "2018", "07", "2018-07-01_12-00-00.mp4")));
				// Six files are counted (the sidecar is not), five are handled and one is a
				// duplicate; the error count stays blank rather than 0.
				Assert.Equal(new[] { "6", "5", "1", "" }, new[] { form.txtTotalPhotos.Text, form.txtPhotosHandled.Text, form.txtPhotosDuplicated.Text, form.txtPhotosError.Text });
				Assert.EndsWith(" -> " + CanonName + ".jpg", (string)form.lstDuplicate.Items[0]);
				Assert.Empty(form.lstError.Items);
				// The run writes a single log file under log in the working folder, tagged as a
				// copy.
				Assert.Contains("[COPY]", File.ReadAllText(Directory.GetFiles("log").Single()));
				Assert.True(File.Exists(Path.Combine(source, "canon.jpg")));

				form.txtDestFolder.Text = dest = Ui.NewFolder();
				form.chkMonthNameInMontFolder.Checked = true;
				Ui.Run(form);
				// With month names on, the month folder becomes number, dash and the current
				// culture's month name, as 05-May under English.
				Assert.True(File.Exists(Path.Combine(dest, "2021", "05-" + CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(5), CanonName + ".jpg")));

				form.txtDestFolder.Text = dest = Ui.NewFolder();
				Ui.Field<CheckBox>(form, "checkboxMonth").Checked = false;
				Ui.Run(form);
				// With month folders off, files land directly in the year folder.
				Assert.True(File.Exists(Path.Combine(dest, "2021", CanonName + ".jpg")));
			}
		}

		[Fact]
		public void MoveModeRemovesSourcesAndIdenticalDuplicates()
		{
			using (var form = OpenWithFolders(out var source, out var dest, out _))
			{
				form.radMove.Checked = true;
				Ui.CopyPhoto("canon.jpg", source);
				File.WriteAllText(Path.Combine(source, "canon.aae"), "edit");
				Ui.CopyPhoto("canon.jpg", Directory.CreateDirectory(Path.Combine(source, "sub")).FullName);
				Ui.Run(form);

				// Move mode carries the sidecar along under the new name and leaves the source
				// tree empty, the identical copy in sub included.
				Assert.True(File.Exists(Path.Combine(dest, "2021", "05", CanonName + ".jpg")));
				Assert.True(File.Exists(Path.Combine(dest, "2021", "05", CanonName + ".aae")));
				Assert.Equal("1", form.txtPhotosDuplicated.Text);
				Assert.Empty(Directory.GetFiles(source, "*", SearchOption.AllDirectories));
			}
		}

		[Fact]
		public void SecondStartStopsTheRun()
		{
			using (var form = OpenWithFolders(out var source, out _, out _))
			{
				// Five hundred files that are not images make the run long enough to stop part
				// way.
				for (var i = 0; i < 500; i++)
					File.WriteAllText(Path.Combine(source, i + ".jpg"), "no image");
				form.btnStart.PerformClick();
				Ui.PumpUntil(() => form.lstResult.Items.Count > 0);
				// The second click on the same button stops the run and gives the controls back.
				form.btnStart.PerformClick();

				Assert.Equal("Start", form.btnStart.Text);
				Assert.Equal("Stopped", form.txtStatus.Text);
				Assert.True(form.btnSourceFolder.Enabled && form.radCopy.Enabled && form.chkSubfolders.Enabled);
				for (var i = 0; i < 20; i++)
					Application.DoEvents();
				// After a few more pumped messages, the list holds at least one and fewer than all
				// 500 entries, so the stop took effect.
				Assert.InRange(form.lstResult.Items.Count, 1, 499);

				// Waits for the worker thread to end before starting again, then checks that
				// closing the form mid-run also ends it.
				Ui.PumpUntil(() => !Ui.Field<Thread>(form, "_threadRename").IsAlive);
				form.btnStart.PerformClick();
				Ui.PumpUntil(() => form.lstResult.Items.Count > 0);
				form.Close();
				Assert.False(Ui.Field<Thread>(form, "_threadRename").IsAlive);
			}
		}

		[Fact]
		public void StartRefusesWhatIsMissing()
		{
			using (var form = OpenWithFolders(out _, out _, out _))
			using (var boxes = new Boxes("OK"))
			{
				var chkRaw = Ui.Field<CheckBox>(form, "chkRaw");
				var comRawtypes = Ui.Field<ComboBox>(form, "comRawtypes");
				// With raw on and no camera type chosen, Start must refuse first.
				comRawtypes.SelectedIndex = -1;
				form.btnStart.PerformClick();
				chkRaw.Checked = false;

				var source = form.txtSourceFolder.Text;
				form.txtSourceFolder.Text = "";
				form.btnStart.PerformClick();
				form.txtSourceFolder.Text = source;

				form.txtDestFolder.Text = "";
				form.btnStart.PerformClick();
				// Refilling the destination with the source path only serves to make it non-empty.
				form.txtDestFolder.Text = source;

				form.txtDestFolderVideo.Text = "";
				form.btnStart.PerformClick();

				foreach (var name in new[] { "chkJpg", "chkPng", "chkMp4" })
					Ui.Field<CheckBox>(form, name).Checked = false;
				form.btnStart.PerformClick();

				// Each refusal shows its own box, in the order of the checks above, and nothing
				// starts.
				Assert.Equal(new[] { "Please select camera type", "Source folder is not selected", "Destination folder is not selected", "Destination video folder is not selected", "No file type is selected" }, boxes.Captions);
				Assert.Equal("Start", form.btnStart.Text);
				Assert.Equal("", form.txtStatus.Text);
			}
		}
	}
}
