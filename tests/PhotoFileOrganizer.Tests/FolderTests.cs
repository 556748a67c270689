/*
 * Checks that the source, destination and video folders and the subfolders option survive a
 * restart. It also checks that the same-as-image-folder option makes the video folder follow the
 * destination and disables its own controls.
 */
using System;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class FolderTests
	{
		[Fact]
		public void ChosenFoldersAreRememberedForTheNextStart()
		{
			string source = Ui.NewFolder(), dest = Ui.NewFolder(), video = Ui.NewFolder();
			using (var form = Ui.Open())
			using (var boxes = new Boxes("OK"))
			{
				form.txtSourceFolder.Text = source;
				form.btnSourceFolder.PerformClick();
				form.txtDestFolder.Text = dest;
				Ui.Raise(form.txtDestFolder, "OnClick", EventArgs.Empty);
				form.txtDestFolderVideo.Text = video;
				form.btnDestFolderVideo.PerformClick();
				form.chkSubfolders.Checked = false;
				// Each of the three folder choices raises one message box, answered OK.
				Assert.Equal(3, boxes.Captions.Count);
			}

			// A new form opened without Ui.Open keeps the same working folder, so it starts from
			// what the previous form left.
			using (var form = new PhotoFileOrganizer())
			{
				form.Show();
				Assert.Equal(new[] { source, dest, video }, new[] { form.txtSourceFolder.Text, form.txtDestFolder.Text, form.txtDestFolderVideo.Text });
				Assert.False(form.chkSubfolders.Checked);

				form.chkSameAsImageFolder.Checked = true;
				Assert.Equal(dest, form.txtDestFolderVideo.Text);
				Assert.False(form.btnDestFolderVideo.Enabled || form.txtDestFolderVideo.Enabled);
				form.txtDestFolder.Text = dest = Ui.NewFolder();
				using (new Boxes("OK"))
					form.btnDestFolder.PerformClick();
				Assert.Equal(dest, form.txtDestFolderVideo.Text);
				form.chkSubfolders.Checked = true;
			}

			using (var form = new PhotoFileOrganizer())
			{
				form.Show();
				// The video folder still follows the second destination after another restart, and
				// the option stays ticked.
				Assert.Equal(dest, form.txtDestFolderVideo.Text);
				Assert.True(form.chkSameAsImageFolder.Checked);
			}
		}
	}
}
