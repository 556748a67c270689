using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoFileOrganizer.Tests
{
	internal static class Ui
	{
		public static string NewFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), "pfo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static PhotoFileOrganizer Open()
		{
			Environment.CurrentDirectory = NewFolder();
			var form = new PhotoFileOrganizer();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static void PumpUntil(Func<bool> done, int seconds = 30)
		{
			var watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
		}
	}
}
