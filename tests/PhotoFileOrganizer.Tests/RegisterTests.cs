/*
 * Checks the Register button in three cases: no name, then no code, then a code that doesn't fit
 * the name. Each case must show one box, write no registration key to the registry and leave the
 * button visible.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class RegisterTests
	{
		[Fact]
		public void RegisterRefusesMissingOrWrongEntriesAndStoresNothing()
		{
			using (var form = Ui.Open())
			using (var boxes = new Boxes("OK"))
			{
				form.tabControl1.SelectedIndex = 3;
				var register = Ui.Field<Button>(form, "btnRegister");
				register.PerformClick();
				Ui.Field<TextBox>(form, "txtRegName").Text = "Jane Doe";
				register.PerformClick();
				Ui.Field<TextBox>(form, "txtRegCode").Text = "not a code";
				register.PerformClick();

				Assert.Equal(new[] { "Registration name not set", "Registration code not set", "Registration code and name does not match" }, boxes.Captions);
				Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\PhotoFileOrganizer\\reg"));
				Assert.True(register.Visible);
			}
		}
	}
}
