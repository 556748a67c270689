/*
 * Checks that a fresh start shows four tabs and an About text naming a trial end about seven days
 * from now. The end is read from the fixed 19-character timestamp after the marker.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensFourTabsAndBeginsTheTrial()
		{
			using (var form = Ui.Open())
			{
				Assert.Equal(4, form.tabControl1.TabPages.Count);
				var about = Ui.Field<TextBox>(form, "txtAbout").Text;
				const string marker = "Unregistered - Trial ends: ";
				Assert.Contains(marker, about);
				var end = DateTime.ParseExact(about.Substring(about.IndexOf(marker) + marker.Length, 19), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				Assert.True(Math.Abs((end - DateTime.Now.AddDays(7)).TotalMinutes) < 10);
			}
		}
	}
}
