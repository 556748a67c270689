/*
 * Runs the main PhotoFileOrganizer window in a single-threaded apartment message loop.
 */
using System;
using System.Windows.Forms;

namespace PhotoFileOrganizer
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new PhotoFileOrganizer());
		}
	}
}
