/*
 * Checks the result list after a test run. Selecting an entry switches it to the full text with
 * camera and shows a thumbnail, and deselecting restores the short text. The context menu's last
 * entry copies every line.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class ResultsListTests
	{
		[Fact]
		public void SelectingShowsThumbnailAndFullTextAndTheMenuCopiesAllLines()
		{
			using (var form = Ui.Open("chkJpg", "chkPng", "checkboxYear", "checkboxMonth"))
			{
				form.txtSourceFolder.Text = Ui.NewFolder();
				form.txtDestFolder.Text = Ui.NewFolder();
				Ui.CopyPhoto("canon.jpg", form.txtSourceFolder.Text);
				Ui.CopyPhoto("plain.png", form.txtSourceFolder.Text);
				Ui.Run(form);
				var items = form.lstResult.Items.Cast<PhotoFile>().ToList();
				var canon = items.FindIndex(p => p.SourcePath.EndsWith("canon.jpg"));
				var shortText = items[canon].ToString();

				form.lstResult.SelectedIndex = canon;
				// Selection puts the item into its full form, which adds the camera name read from
				// the photo.
				Assert.Equal(items[canon].SourcePath + " -> " + items[canon].DestPath + " (Canon EOS 80D)", form.lstResult.Items[canon].ToString());
				Assert.Equal(new Size(12, 16), form.picThumb.Image.Size);
				form.lstResult.SelectedIndex = 1 - canon;
				// Selecting the other item turns the first back to its short form.
				Assert.Equal(shortText, form.lstResult.Items[canon].ToString());

				var location = form.lstResult.GetItemRectangle(canon).Location;
				// A right-click inside the item's area opens the context menu.
				Ui.Raise(form.lstResult, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, location.X + 2, location.Y + 2, 0));
				var menu = Ui.Field<ContextMenuStrip>(form, "contextMenuStrip1");
				var menuItems = menu.Items.OfType<ToolStripMenuItem>().ToList();
				Assert.Equal(new[] { "Open photo", "Open source folder", "Open destination folder", "Open log file", "Copy line to clipboard", "Copy all lines to clipboard" }, menuItems.Select(i => i.Text));
				menuItems.Last().PerformClick();
				menu.Close();
				// Each line on the clipboard is the full form of one item followed by a newline,
				// in list order.
				Assert.Equal(string.Concat(items.Select(p => p.ToStringFull() + Environment.NewLine)), Clipboard.GetText());

				form.radCopy.Checked = true;
				Ui.Run(form);
				form.lstResult.SelectedIndex = form.lstResult.Items.Cast<PhotoFile>().ToList().FindIndex(p => p.SourcePath.EndsWith("canon.jpg"));
				// After a copy run the thumbnail must still load; a missing image makes the
				// null-conditional yield null and fails the check.
				Assert.Equal(new Size(12, 16), form.picThumb.Image?.Size);
			}
		}
	}
}
