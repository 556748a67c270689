/*
 * Runs a local Python update server that reports a given version and routes the program's web
 * requests to it through the default proxy. It then checks the startup notice, the stored version
 * note and the manual check button against a newer server, an equal one and none at all.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Xunit;

namespace PhotoFileOrganizer.Tests
{
	public class UpdateTests
	{
		private static Process StartUpdateServer(int port, string version)
		{
			var server = Process.Start(new ProcessStartInfo("python3", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update_server.py") + " " + port + " " + version) { UseShellExecute = false });
			Ui.PumpUntil(() =>
			{
				try
				{
					// Retries until the server accepts a connection.
					new TcpClient("127.0.0.1", port).Close();
					return true;
				}
				catch (SocketException)
				{
					return false;
				}
			});
			return server;
		}

		[Fact]
		public void UpdateCheckAnswersFromTheUpdateServer()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Binding to port 0 lets the system choose a free port, which is then released for the
			// server to take.
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);

			var server = StartUpdateServer(port, "101");
			try
			{
				using (var boxes = new Boxes("No", "OK"))
				using (var form = Ui.Open())
				{
					Ui.PumpUntil(() => boxes.Captions.Count == 1);
					// Even with version 100 stored, a second form still reports 101 as new.
					using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer\\updatenotify"))
						key.SetValue("version", "100");
					using (Ui.Open())
						Ui.PumpUntil(() => boxes.Captions.Count == 2);
					form.tabControl1.SelectedIndex = 3;
					var button = Ui.Field<System.Windows.Forms.Button>(form, "button1");
					button.PerformClick();
					server.Kill();
					server.WaitForExit();

					server = StartUpdateServer(port, "100");
					button.PerformClick();
					server.Kill();
					server.WaitForExit();

					button.PerformClick();
					// Five answers in order: two startup notices, then the manual check against
					// 101, against 100, and with no server running.
					Assert.Equal(new[] { "New version available", "New version available", "New version available", "The latest version is already installed", "Failed to connect to update service" }, boxes.Captions);
				}
			}
			finally
			{
				if (!server.HasExited)
					server.Kill();
			}
		}
	}
}
