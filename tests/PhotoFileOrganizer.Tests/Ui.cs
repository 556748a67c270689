/*
 * Helps the tests drive the form. Ui opens it in a fresh working folder with chosen settings,
 * pumps Windows Forms messages while waiting for a run, and reaches private members by reflection.
 * Boxes answers any message box that appears. Tests run one at a time, with classes ordered by
 * name, since they share the registry, clipboard, current directory and the open-forms list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("PhotoFileOrganizer.Tests.ByNameOrderer", "PhotoFileOrganizer.Tests")]

namespace PhotoFileOrganizer.Tests
{
	public class ByNameOrderer : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
		{
			// Ordinal order makes the sequence of test classes the same on every run.
			return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
		}
	}

	internal static class Ui
	{
		public const string Finished = "Photo handling finished";

		public static string NewFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), "pfo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static PhotoFileOrganizer Open(params string[] checkedSettings)
		{
			// Each form gets a new working folder, so settings.xml and the log start empty.
			Environment.CurrentDirectory = NewFolder();
			if (checkedSettings.Length > 0)
			{
				var names = new[] { "chkExcludeProgramFiles", "chkMonthNameInMontFolder", "checkboxMonth", "checkboxYear", "chkJpg", "chkPng", "chkGif", "chkRaw", "chkMov", "chkMp4", "chk3gp", "chkAvi", "chkWebm", "chkBmp", "chkHeic" };
				// Every known checkbox is written, True if named and False otherwise, and the raw
				// entry also gets the Canon camera type. With no names, no file is written and the
				// program's defaults apply.
				var elements = names.Select(n => "<" + n + " value=\"" + checkedSettings.Contains(n) + "\"" + (n == "chkRaw" ? " name=\" Canon\"" : "") + " />");
				File.WriteAllText("settings.xml", "<settings>" + string.Concat(elements) + "</settings>");
			}
			var form = new PhotoFileOrganizer();
			form.Show();
			// Lets the form's load and first paint messages run before the test touches it.
			Application.DoEvents();
			return form;
		}

		public static void PumpUntil(Func<bool> done, int seconds = 30)
		{
			var watch = Stopwatch.StartNew();
			// Pumping messages lets the worker thread's calls onto the form run; waiting fails
			// after the given seconds, 30 by default.
			while (!done())
			{
				Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static void Run(PhotoFileOrganizer form)
		{
			form.btnStart.PerformClick();
			// Waits both for the finished status and for the worker thread to end, so the next
			// step never races a live run.
			PumpUntil(() => form.txtStatus.Text == Finished && !Field<Thread>(form, "_threadRename").IsAlive);
		}

		public static T Field<T>(Form form, string name)
		{
			// Reads a private instance field declared on the form's class; a wrong name makes
			// GetField return null and the call throw.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static void Raise(Control control, string onEvent, EventArgs e)
		{
			// Calls a protected OnXxx method so the event fires as if from the user.
			control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static string CopyPhoto(string name, string folder)
		{
			var path = Path.Combine(folder, name);
			// Samples come from the photos folder beside the test assembly; File.Copy throws if
			// the target already exists.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "photos", name), path);
			return path;
		}
	}

	internal sealed class Boxes : IDisposable
	{
		/// <summary>
		/// A Windows Forms timer ticks only while the UI thread pumps messages, which a modal box's
		/// own loop does.
		/// </summary>
		private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
		private readonly string[] _answers;
		private readonly HashSet<Form> _answered = new HashSet<Form>();

		public Boxes(params string[] answers)
		{
			_answers = answers;
			_timer.Tick += (sender, e) => AnswerOpenBoxes();
			_timer.Start();
		}

		public List<string> Captions { get; } = new List<string>();

		private void AnswerOpenBoxes()
		{
			foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is PhotoFileOrganizer) && f.Visible).ToList())
			{
				// A box still visible on the next tick is skipped, so each box is answered once.
				if (!_answered.Add(box))
					continue;
				Action answer = () =>
				{
					Captions.Add(box.Text);
					// Records the caption, then clicks the first button whose text, minus the &
					// mnemonic marker, is any of the answers.
					Buttons(box).First(b => _answers.Contains(b.Text.Replace("&", ""))).PerformClick();
				};
				// Boxes opened from another thread are answered on their own thread.
				if (box.InvokeRequired)
					box.Invoke(answer);
				else
					answer();
			}
		}

		private static IEnumerable<Button> Buttons(Control parent)
		{
			// Searches nested containers too.
			return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
		}

		public void Dispose()
		{
			_timer.Dispose();
		}
	}
}
