/*
 * Scans a chosen source folder for image and video files whose extensions match the ticked type
 * boxes. For each file it reads a date taken, and where possible a camera make and model, then
 * copies, moves or only lists it under a destination folder with a name built from that date and
 * camera, optionally inside year and month subfolders. The Start button checks the input and
 * starts RenameAction on a worker thread, which collects paths with GetFiles and sends every UI
 * change back through Invoke and the one-line Set* helpers. btnStart_Click and the Closing handler
 * stop that thread by clearing the shared _runRename flag. Options are kept in settings.xml and
 * folder choices in the current user's registry, where a trial start date and a registration name
 * and code also decide whether a run may really copy or move.
 */
using com.drew.imaging.tiff;
using com.drew.metadata;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Xml;
using VitalEncryption;

namespace PhotoFileOrganizer
{
	/// <summary>
	/// All state lives in instance fields that are shared between the UI thread and the single
	/// RENAME worker thread. Any field that the worker reads or writes while the form is in use has
	/// to keep meaning the same thing on both sides.
	/// </summary>
	public class PhotoFileOrganizer : Form
	{
		/// <summary>
		/// Each delegate type matches one Set* or Get* helper, so the worker thread can pass that
		/// helper to Control.Invoke. Windows Forms controls may only be changed on the thread that
		/// created them. Any new control that the worker changes needs its own helper and a
		/// delegate to carry it.
		/// </summary>
		private delegate void SetBarProgressCallback(int value);
		private delegate void SetBtnFillTextCallback(string text);
		private delegate void SetBtnDestFolderCallback(bool enabled);
		private delegate void SetBtnDestFolderVideoCallback(bool enabled);
		private delegate void SetBtnStartCallback(bool enabled);
		private delegate void SetBtnRegisterCallback(bool enabled);
		private delegate void SetBtnSaveSettingsCallback(bool enabled);
		private delegate void SetBtnResetSettingsCallback(bool enabled);
		private delegate void SetBtnSourceFolderCallback(bool enabled);
		private delegate void SetCamerasListTextCallback(string text);
		private delegate void SetCheckboxYearCallback(bool enabled);
		private delegate void SetCheckboxMonthCallback(bool enabled);
		private delegate void SetChkExcludeProgramFilesCallback(bool enabled);
		private delegate void SetChkFileDateCallback(bool enabled);
		private delegate void SetChkIncludeSubPrefsCallback(bool enabled);
		private delegate void SetChkMonthNameInMontFolderCallback(bool enabled);
		private delegate void SetChkJpgCallback(bool enabled);
		private delegate void SetChkGifCallback(bool enabled);
		private delegate void SetChkPngCallback(bool enabled);
		private delegate void SetChkMp4Callback(bool enabled);
		private delegate void SetChkRawCallback(bool enabled);
		private delegate void SetChkBmpCallback(bool enabled);
		private delegate void SetChkHeicCallback(bool enabled);
		private delegate void SetChkMovCallback(bool enabled);
		private delegate void SetChk3gpCallback(bool enabled);
		private delegate void SetChkAviCallback(bool enabled);
		private delegate void SetChkWebmCallback(bool enabled);
		private delegate void SetChkAllImagesCallback(bool enabled);
		private delegate void SetChkAllVideosCallback(bool enabled);
		private delegate void SetChkSubfoldersCallback(bool enabled);
		private delegate void SetChkSameAsImageFolderCallback(bool enabled);
		private delegate void SetComRawtypesCallback(bool enabled);
		private delegate void SetDuplicateListTextCallback(string text);
		private delegate void SetErrorListTextCallback(string text);
		private delegate void SetProgressPrefsRefreshCallback();
		private delegate void SetProgressPrefsVisibleCallback(bool visible);
		private delegate void SetProgressRefreshCallback();
		private delegate void SetProgressVisibleCallback(bool visible);
		private delegate void SetRadCopyCallback(bool enabled);
		private delegate void SetRadMoveCallback(bool enabled);
		private delegate void SetRadTestCallback(bool enabled);
		private delegate void SetRadTestCheckedCallback(bool radChecked);
		private delegate void SetResultListTextCallback(PhotoFile photoFile);
		private delegate void SetStartButtonTextCallback(string text);
		private delegate void SetStatusRefreshCallback();
		private delegate void SetStatusTextCallback(string text);
		private delegate void SetFormEnabledCallback(bool enabled);
		private delegate void SetNoDateListTextCallback(string text);
		private delegate void SetNoMetaDataRefreshCallback();
		private delegate void SetNoMetaDataTextCallback(string text);
		private delegate void SetPhotosDuplicatedRefreshCallback();
		private delegate void SetPhotosDuplicatedTextCallback(string text);
		private delegate void SetPhotosErrorRefreshCallback();
		private delegate void SetPhotosErrorTextCallback(string text);
		private delegate void SetPhotosHandledRefreshCallback();
		private delegate void SetPhotosHandledTextCallback(string text);
		private delegate void SetTotalPhotosRefreshCallback();
		private delegate void SetTotalPhotosTextCallback(string text);
		private delegate void SetTxtDestFolderCallback(bool enabled);
		private delegate void SetTxtDestFolderVideoCallback(bool enabled);
		private delegate void SetTxtFolderPrefsCallback(bool enabled);
		private delegate void SetTxtSourceFolderCallback(bool enabled);
		private delegate void SetTxtTimeRemainingCallback(string text);
		/// <summary>
		/// Lets the worker read comRawtypes.SelectedItem on the UI thread and get the value back as
		/// the return value of Invoke.
		/// </summary>
		private delegate RawType GetComRawTypeCallback();
		/// <summary>
		/// Signature of a Windows hook callback as passed to SetWindowsHookEx. DialogHookProc has
		/// this shape.
		/// </summary>
		private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);


		/// <summary>
		/// CBT hook constants and the standard Win32 dialog button control IDs (IDOK = 1, IDCANCEL
		/// = 2 and so on). DialogHookProc uses them to find each button in an activated dialog.
		/// </summary>
		private const long HCBT_ACTIVATE = 5L;
		private const int ID_BUT_ABORT = 3;
		private const int ID_BUT_CANCEL = 2;
		private const int ID_BUT_IGNORE = 5;
		private const int ID_BUT_NO = 7;
		private const int ID_BUT_OK = 1;
		private const int ID_BUT_RETRY = 4;
		private const int ID_BUT_YES = 6;
		private const long WH_CBT = 5L;
		/// <summary>
		/// Value names under HKCU\Software\PhotoFileOrganizer. Folder choices and the subfolder
		/// option are written here as soon as they change, not to settings.xml. The Load handler
		/// reads them back.
		/// </summary>
		private const string RegKeyDefaultDestFolder = "standardDestFolder";
		private const string RegKeyDefaultDestFolderVideo = "standardDestFolderVideo";
		private const string RegKeyDefaultSourceFolder = "standardSourceFolder";
		private const string RegKeyIncludeSubFolders = "includeSubFolders";
		/// <summary>
		/// Prefixes that AppendToLogBuilder puts at the start of each log line, so the log shows
		/// whether a file was copied or moved.
		/// </summary>
		private const string COPY = "[COPY]";
		private const string MOVE = "[MOVE]";
		/// <summary>
		/// Hook handle passed to CallNextHookEx and UnhookWindowsHookEx. It is static because
		/// DialogHookProc is static.
		/// </summary>
		private static int _hook = 0;

		/// <summary>
		/// Replacement captions that DialogHookProc writes onto the matching standard buttons of a
		/// dialog as it activates.
		/// </summary>
		private static string BUT_ABORT = "Stop1";
		private static string BUT_CANCEL = "Cancel1";
		private static string BUT_IGNORE = "Ignore1";
		private static string BUT_NO = "Never1";
		private static string BUT_OK = "Save1";
		private static string BUT_RETRY = "Continue1";
		private static string BUT_YES = "Yeeh1";
		/// <summary>
		/// Set by lstResult_MouseDown from the row that was last right-clicked. MenuOpenDestClick
		/// and MenuOpenSourceClick read them later, so the menu always opens the folders of that
		/// row.
		/// </summary>
		private string _destExplorerFolder;
		/// <summary>
		/// Copied from chkExcludeProgramFiles in btnStart_Click before the worker starts. GetFiles
		/// then tests this field instead of the checkbox.
		/// </summary>
		private bool _excludeProgramFilesFolder;
		/// <summary>
		/// Stays false until the very end of the Load handler. CheckedChanged handlers test it so
		/// that restoring options from the registry and settings.xml does not count as a user
		/// change.
		/// </summary>
		private bool _isLoaded;
		/// <summary>
		/// Index and item of the one result row currently shown in its Full form. The selection
		/// handler uses them to turn that row back when another row is chosen.
		/// </summary>
		private int _lastSelectedIndex;
		private PhotoFile _lastSelectedPhotoFile;
		/// <summary>
		/// Relative path of the log written by the last run. It is set to null at the start of each
		/// run and stays null when nothing was copied or moved. While null, the context menu's
		/// open-log item is disabled.
		/// </summary>
		private string _lastLogFile;
		/// <summary>
		/// True once a stored or newly entered registration name and code match. While false, a run
		/// that is not in test mode goes through the trial-date check in RenameAction.
		/// </summary>
		private bool _registered;
		/// <summary>
		/// Shared run and stop flag. RenameAction sets it to true first. GetFiles returns and the
		/// per-file loop breaks as soon as it is false. The Stop button and the Closing handler
		/// clear it to end the worker.
		/// </summary>
		private bool _runRename;
		/// <summary>
		/// Makes the Closing handler offer to save. The option handlers set it after load, and a
		/// successful SaveSettings clears it.
		/// </summary>
		private bool _settingsChanged;
		private string _sourceExplorerFolder;
		private Thread _threadRename;
		/// <summary>
		/// The title text from the Load handler. It holds the registration name when registered,
		/// otherwise the trial-end text. CheckValidReg sends it as a query value.
		/// </summary>
		private string _userName;
		/// <summary>
		/// Special folders that GetFiles compares against every visited directory, ignoring case,
		/// so it can skip application data, caches and system folders. _windowsFolder comes from
		/// the machine-level windir variable and may be null, hence the null-conditional in
		/// GetFiles.
		/// </summary>
		private readonly string _internetCacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
		private readonly string _localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
		private readonly string _commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		private readonly string _programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
		private readonly string _programFilesx86Folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
		private readonly string _userProfileFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		private readonly string _windowsFolder = Environment.GetEnvironmentVariable("windir", EnvironmentVariableTarget.Machine);
		/// <summary>
		/// Gathers one line per copy or move during a run. WriteLogFile writes it to disk and
		/// empties it. RenameAction also empties it before the loop, so a log holds one run only.
		/// </summary>
		private readonly StringBuilder _logBuilder = new StringBuilder();
		public Button btnSourceFolder;
		public TextBox txtSourceFolder;
		public ListBox lstResult;
		public ProgressBar barProgress;
		public TextBox txtDestFolder;
		public Button btnDestFolder;
		public RadioButton radMove;
		public RadioButton radCopy;
		public RadioButton radTest;
		public Button btnStart;
		public CheckBox chkSubfolders;
		public PictureBox picThumb;
		public PictureBox picProgress;
		public TabControl tabControl1;
		public TabPage tabPage1;
		public TabPage tabPage2;
		public PictureBox pictureBox1;
		public Label label2;
		public Label label1;
		public TextBox txtPhotosHandled;
		public GroupBox boxGlobalSettings;
		public CheckBox chkExcludeProgramFiles;
		public Label label15;
		public TextBox txtPhotosDuplicated;
		public Label label14;
		public TextBox txtPhotosError;
		public Label label17;
		public TextBox txtTotalPhotos;
		public TabPage tabPage3;
		public ListBox lstDuplicate;
		public ListBox lstError;
		public Label label20;
		public Label label18;
		public TextBox txtStatus;
		private IContainer components;
		private TabPage tabPage4;
		private PictureBox pictureBox2;
		private TextBox txtAbout;
		private Label lblRegCode;
		private Label lblRegName;
		private TextBox txtRegCode;
		private TextBox txtRegName;
		private Button btnRegister;
		private LinkLabel lnkBuyNow;
		private LinkLabel lnkHelp;
		private LinkLabel lnkWebsite;
		private Button button1;
		private ContextMenuStrip contextMenuStrip1;
		private GroupBox groupBox2;
		private Button btnSaveSettings;
		private Button btnResetSettings;
		public CheckBox chkMonthNameInMontFolder;
		private ComboBox comRawtypes;
		private CheckBox checkboxMonth;
		private CheckBox checkboxYear;
		private CheckBox chkJpg;
		private CheckBox chkRaw;
		private CheckBox chkPng;
		private CheckBox chkGif;
		private CheckBox chkMov;
		private CheckBox chkMp4;
		private CheckBox chk3gp;
		private CheckBox chkAvi;
		private CheckBox chkBmp;
		private CheckBox chkWebm;
		private CheckBox chkAllImages;
		private CheckBox chkAllVideos;
		private CheckBox chkHeic;
		public CheckBox chkSameAsImageFolder;
		public Button btnDestFolderVideo;
		public TextBox txtDestFolderVideo;
		public TextBox txtTimeRemaining;
		public Label lblTimeRemaining;

		/// <summary>
		/// Win32 imports used by DialogHookProc and by the Closing handler to chain, remove and
		/// work with a CBT hook.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool UnhookWindowsHookEx(int idHook);

		[DllImport("user32.dll", EntryPoint = "SetDlgItemText")]
		private static extern bool SetDlgItemText(IntPtr hWnd, int nIDDlgItem, string lpString);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

		[DllImport("kernel32.dll")]
		private static extern uint GetCurrentThreadId();

		/// <summary>
		/// CBT hook callback. On HCBT_ACTIVATE, wParam is the handle of the window being activated.
		/// SetDlgItemText then relabels whichever of the seven standard button IDs that dialog has;
		/// a missing ID just makes that one call return false. Every path passes the event on to
		/// the next hook.
		/// </summary>
		private static int DialogHookProc(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// The hook contract says negative codes must be handed to CallNextHookEx without any
			// processing.
			if (nCode < 0)
				return CallNextHookEx(_hook, nCode, wParam, lParam);

			if (nCode == HCBT_ACTIVATE)
			{
				SetDlgItemText(wParam, ID_BUT_OK, BUT_OK);
				SetDlgItemText(wParam, ID_BUT_CANCEL, BUT_CANCEL);
				SetDlgItemText(wParam, ID_BUT_ABORT, BUT_ABORT);
				SetDlgItemText(wParam, ID_BUT_RETRY, BUT_RETRY);
				SetDlgItemText(wParam, ID_BUT_IGNORE, BUT_IGNORE);
				SetDlgItemText(wParam, ID_BUT_YES, BUT_YES);
				SetDlgItemText(wParam, ID_BUT_NO, BUT_NO);
			}

			return CallNextHookEx(_hook, nCode, wParam, lParam);
		}

		/// <summary>
		/// InitializeComponent has to run first because FillRawTypes adds items to comRawtypes,
		/// which it creates.
		/// </summary>
		public PhotoFileOrganizer()
		{
			InitializeComponent();
			FillRawTypes();
		}

		/// <summary>
		/// Order matters here: shrink for small screens, bind the links, set up the trial date,
		/// check registration, fill the about text, start the update and registration threads,
		/// restore folders, then load settings. _isLoaded is set last, so none of these steps marks
		/// the settings as changed.
		/// </summary>
		private void PhotoFileOrganizer_Load(object sender, EventArgs e)
		{
			// set height to fit on lower resolution
			try
			{
				if (Screen.PrimaryScreen.Bounds.Height <= 800)
				{
					// Example with a 768-pixel screen: heightNew = 769 - (768 - 40) = 41. The form
					// becomes 728 high, and the result list, thumbnail, tab control and duplicate
					// list each lose 41 pixels. Screens taller than 800 keep the designer size.
					var heightNew = 769 - (Screen.PrimaryScreen.Bounds.Height - 40);
					Height = 769 - heightNew;
					lstResult.Height = lstResult.Height - heightNew;
					picThumb.Height = picThumb.Height - heightNew;
					tabControl1.Height = tabControl1.Height - heightNew;
					lstDuplicate.Height = lstDuplicate.Height - heightNew;
				}
			}
			catch (Exception)
			{
				// just leave it as it is
			}


			// open a few links with code
			try
			{
				// Start 0 with length 10000 covers the whole label text, so a click anywhere on a
				// label carries this link data. The LinkClicked handlers open that data.
				lnkBuyNow.Links.Add(0, 10000, "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
				lnkHelp.Links.Add(0, 10000, "http://www.vendor.example/help.html");
				lnkWebsite.Links.Add(0, 10000, "http://www.vendor.example");
			}
			catch (Exception)
			{
				// do nothing
			}

			// First run, or a missing or empty value: the current time is encrypted and stored as
			// the trial start. The rest of the code only ever reads this value back through
			// Encrypt.DecryptString.
			var vitalKey = Registry.CurrentUser.OpenSubKey("Software\\vital\\vital");
			if (vitalKey == null || vitalKey.GetValue("vital") == null || vitalKey.GetValue("vital").Equals(""))
			{
				var dts = DateTime.Now;
				var dateText = $"{dts:yyyy-MM-dd HH:mm:ss}";
				var newKey = Registry.CurrentUser.CreateSubKey("Software\\vital\\vital");
				dateText = Encrypt.EncryptString(dateText, null);
				if (newKey != null)
				{
					newKey.SetValue("vital", dateText);
					newKey.Close();
				}
			}

			var title = "";
			// Reads the stored start back and shows its end, which is the start plus 7 days. If
			// the value does not decrypt to a parsable date, the catch stores the current time as
			// a new start and shows now plus 7 days.
			vitalKey = Registry.CurrentUser.OpenSubKey("Software\\vital\\vital");
			if (vitalKey != null)
			{
				var str1 = Convert.ToString(vitalKey.GetValue("vital"));
				str1 = Encrypt.DecryptString(str1, null);
				try
				{
					var datetime = Convert.ToDateTime(str1);
					datetime = datetime.AddDays(7.0);
					var text2 = $"{datetime:yyyy-MM-dd HH:mm:ss}";
					title = AllResources.Unregistered + " - " + AllResources.Trialends + ": " + text2;
				}
				catch (Exception)
				{
					var dateTime2 = DateTime.Now;
					var text2 = $"{dateTime2:yyyy-MM-dd HH:mm:ss}";
					var newKey = Registry.CurrentUser.CreateSubKey("Software\\vital\\vital");
					text2 = Encrypt.EncryptString(text2, null);
					if (newKey != null)
					{
						newKey.SetValue("vital", text2);
						newKey.Close();
					}

					var dateTime3 = DateTime.Now;
					dateTime3 = dateTime3.AddDays(7.0);
					var text3 = $"{dateTime3:yyyy-MM-dd HH:mm:ss}";
					title = AllResources.Unregistered + " - " + AllResources.Trialends + ": " + text3;
				}
			}

			// A registration counts as valid only when the stored code equals EncryptString of the
			// stored name, which is the same rule btnRegister_Click uses. Tab page index 3 is
			// tabPage4, which holds the registration controls.
			using (var key = Registry.CurrentUser.OpenSubKey("Software\\PhotoFileOrganizer\\reg"))
			{
				if (key != null && key.GetValue("regname") != null && key.GetValue("regcode") != null && !key.GetValue("regname").Equals("") && !key.GetValue("regcode").Equals(""))
				{
					var text = Encrypt.EncryptString(Convert.ToString(key.GetValue("regname")), null);
					if (text.Equals(key.GetValue("regcode")))
					{
						title = Convert.ToString(key.GetValue("regname"));
						_registered = true;
						txtRegName.Visible = false;
						txtRegCode.Visible = false;
						lblRegName.Visible = false;
						lblRegCode.Visible = false;
						lnkBuyNow.Visible = false;
						btnRegister.Visible = false;
						tabControl1.TabPages[3].Text = AllResources.About;
					}
				}
			}

			txtAbout.Text = "Photo File Organizer" + Environment.NewLine + AllResources.Version + ": " + Application.ProductVersion.Substring(0, 5) + Environment.NewLine + AllResources.Registeredto + ": " + title + Environment.NewLine;

			// check for new update
			var threadUpdate = new Thread(CheckUpdate)
			{
				Name = "CHECKUPDATE"
			};
			// The update check runs on its own thread so the network request does not hold up the
			// window while it opens.
			threadUpdate.Start();

			// _userName has to be set before CHECKVALIDREG starts, because that thread reads it to
			// build its request.
			_userName = title;
			var threadValidReg = new Thread(CheckValidReg)
			{
				Name = "CHECKVALIDREG"
			};
			threadValidReg.Start();

			try
			{
				// Folder choices and the subfolder flag come from the registry as strings. The
				// flag is stored as "True" or "False" and parsed with TryParse, so an unreadable
				// value keeps the designer default. Ticking chkSameAsImageFolder here raises its
				// CheckedChanged handler, which locks the video folder controls.
				using (var key2 = Registry.CurrentUser.OpenSubKey("Software\\PhotoFileOrganizer"))
				{
					if (key2 != null && key2.GetValue(RegKeyIncludeSubFolders) != null && bool.TryParse((String)key2.GetValue(RegKeyIncludeSubFolders), out bool chkSubFoldersValue))
					{
						this.chkSubfolders.Checked = chkSubFoldersValue;
					}
					if (key2 != null && key2.GetValue(RegKeyDefaultSourceFolder) != null)
					{
						this.txtSourceFolder.Text = (String)key2.GetValue(RegKeyDefaultSourceFolder);
					}
					if (key2 != null && key2.GetValue(RegKeyDefaultDestFolder) != null)
					{
						this.txtDestFolder.Text = (String)key2.GetValue(RegKeyDefaultDestFolder);
					}
					if (key2 != null && key2.GetValue(RegKeyDefaultDestFolderVideo) != null)
					{
						this.txtDestFolderVideo.Text = (String)key2.GetValue(RegKeyDefaultDestFolderVideo);
						if (this.txtDestFolderVideo.Text == this.txtDestFolder.Text)
							this.chkSameAsImageFolder.Checked = true;
					}
				}
			}
			catch (Exception)
			{

			}

			// Loaded after the registry values so that its own defaults and messages apply on top
			// of them. It must come before _isLoaded becomes true.
			LoadSettings();
			_isLoaded = true;
		}

		/// <summary>
		/// Also wired to a click on txtDestFolder. If the dialog is cancelled, SelectedPath keeps
		/// the preset text, so the field stays as it was. When the video folder mirrors the image
		/// folder, both are copied and both are written to the registry at once.
		/// </summary>
		private void BtnDestFolderClick(object sender, EventArgs e)
		{
			var folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = txtDestFolder.Text;
			folderDialog.ShowDialog();
			txtDestFolder.Text = folderDialog.SelectedPath;
			if (chkSameAsImageFolder.Checked)
				txtDestFolderVideo.Text = txtDestFolder.Text;

			try
			{
				using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer"))
				{
					key?.SetValue(RegKeyDefaultDestFolder, txtDestFolder.Text);
					if (chkSameAsImageFolder.Checked)
						key?.SetValue(RegKeyDefaultDestFolderVideo, txtDestFolderVideo.Text);
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// The name and code must both be non-empty. After trimming, the code must equal
		/// EncryptString of the name. On success the pair is stored under the reg key that the Load
		/// handler checks on the next start, and the registration controls are hidden.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			if (txtRegName.Text.Equals(""))
			{
				MessageBox.Show(AllResources.Pleaseenterregistrationname, AllResources.Registrationnamenotset, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (txtRegCode.Text.Equals(""))
			{
				MessageBox.Show(AllResources.Pleaseenterregistrationcode, AllResources.Registrationcodenotset, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Trim removes whitespace at either end. Replace then removes any line feed left
			// inside, for example from a code pasted across two lines.
			var strRegCode = txtRegCode.Text.Trim();
			strRegCode = strRegCode.Replace("\n", "");

			var strRegName = txtRegName.Text.Trim();
			strRegName = strRegName.Replace("\n", "");

			var text1 = Encrypt.EncryptString(strRegName, null);
			if (text1.Equals(strRegCode))
			{
				CheckValidReg();
				_registered = true;

				// Storing both values here lets the next start recognise the registration without
				// asking again.
				var registryKey = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer\\reg");
				registryKey.SetValue("regcode", strRegCode);
				registryKey.SetValue("regname", strRegName);
				registryKey.Close();

				txtRegName.Visible = false;
				txtRegCode.Visible = false;
				lblRegName.Visible = false;
				lblRegCode.Visible = false;
				lnkBuyNow.Visible = false;
				btnRegister.Visible = false;

				txtAbout.Text = "Photo File Organizer" + Environment.NewLine + AllResources.Version + ": " + Application.ProductVersion.Substring(0, 5) + Environment.NewLine + AllResources.Registeredto + ": " + strRegName + Environment.NewLine;
				tabControl1.TabPages[3].Text = AllResources.About;

				MessageBox.Show(AllResources.Registrationok + ". " + AllResources.Thankyou + "!", AllResources.Registrationok, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			MessageBox.Show(AllResources.Registrationcodeandnamedoesnotmatch, AllResources.Registrationcodeandnamedoesnotmatch, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void btnResetSettings_Click(object sender, EventArgs e)
		{
			ResetSettings();
		}

		private void btnSaveSettings_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}

		private void btnSourceFolder_Click(object sender, EventArgs e)
		{
			var folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = txtSourceFolder.Text;
			folderDialog.ShowDialog();
			txtSourceFolder.Text = folderDialog.SelectedPath;

			try
			{
				using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer"))
				{
					key?.SetValue(RegKeyDefaultSourceFolder, txtSourceFolder.Text);
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// The same button starts and stops a run. If the worker is running or waiting, the flag is
		/// cleared and the handler spins until the thread leaves the Running state. It then turns
		/// back on every control the worker turned off. This is needed because RenameAction returns
		/// early when stopped and skips its own re-enable steps.
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			if (_threadRename != null)
			{
				if (_threadRename.ThreadState == System.Threading.ThreadState.WaitSleepJoin ||
					_threadRename.ThreadState == System.Threading.ThreadState.Running)
				{
					_runRename = false;
					txtStatus.Text = AllResources.Stopping;
					do
					{
					} while (_threadRename.ThreadState == System.Threading.ThreadState.Running);
					txtStatus.Text = AllResources.Stopped;
					picProgress.Visible = false;
					txtStatus.Refresh();
					btnStart.Text = AllResources.Start;
					txtTimeRemaining.Text = string.Empty;
					txtTimeRemaining.Refresh();
					// Invoke from the UI thread runs the helper straight away on this thread.
					Invoke(new SetTxtTimeRemainingCallback(SetTxtRemainingTimeText), new object[] { "" });
					btnSourceFolder.Enabled = true;
					btnDestFolder.Enabled = true;
					if (!this.chkSameAsImageFolder.Checked)
					{
						this.btnDestFolderVideo.Enabled = true;
						this.txtDestFolderVideo.Enabled = true;
					}
					radCopy.Enabled = true;
					radMove.Enabled = true;
					radTest.Enabled = true;
					chkSubfolders.Enabled = true;
					chkSameAsImageFolder.Enabled = true;
					chkExcludeProgramFiles.Enabled = true;
					btnRegister.Enabled = true;

					checkboxYear.Enabled = true;
					checkboxMonth.Enabled = true;
					chkMonthNameInMontFolder.Enabled = true;
					chkJpg.Enabled = true;
					chkPng.Enabled = true;
					chkGif.Enabled = true;
					chkRaw.Enabled = true;
					chkMov.Enabled = true;
					chkMp4.Enabled = true;
					chk3gp.Enabled = true;
					chkAvi.Enabled = true;
					chkWebm.Enabled = true;
					chkBmp.Enabled = true;
					chkHeic.Enabled = true;
					comRawtypes.Enabled = true;
					chkAllImages.Enabled = true;
					chkAllVideos.Enabled = true;

					btnSaveSettings.Enabled = true;
					btnResetSettings.Enabled = true;

					txtDestFolder.Enabled = true;
					txtSourceFolder.Enabled = true;

					return;
				}
			}

			// Raw files need a camera type, because that type's extension list drives both the
			// file search and the choice of the TIFF metadata reader.
			if (chkRaw.Checked && comRawtypes.SelectedIndex == -1)
			{
				MessageBox.Show(AllResources.Rawfiletypeselected + ". " + AllResources.Pleaseselectcameratype, AllResources.Pleaseselectcameratype, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The display is cleared before the other checks, so a failed check still leaves empty
			// counters and lists.
			txtStatus.Text = "";
			txtStatus.Refresh();
			txtTimeRemaining.Text = "";
			txtTimeRemaining.Refresh();

			picThumb.Image = null;
			txtTotalPhotos.Text = "";
			txtPhotosHandled.Text = "";
			txtPhotosError.Text = "";
			txtPhotosDuplicated.Text = "";

			txtTotalPhotos.Refresh();
			txtPhotosHandled.Refresh();
			txtPhotosError.Refresh();
			txtPhotosDuplicated.Refresh();

			barProgress.Value = 0;
			lstResult.Items.Clear();
			lstError.Items.Clear();
			lstDuplicate.Items.Clear();
			_lastSelectedPhotoFile = null;

			if (txtSourceFolder.Text.Equals(""))
			{
				MessageBox.Show(AllResources.Sourcefolderisnotselected + ". " + AllResources.Pleaseselect + "!", AllResources.Sourcefolderisnotselected, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Each destination is required only for the kinds of file being processed. The image
			// folder is needed if any image type is ticked, and the video folder if any video type
			// is ticked.
			if (string.IsNullOrEmpty(txtDestFolder.Text) && ImageFileSelected())
			{
				MessageBox.Show(AllResources.Destinationfolderisnotselected + ". " + AllResources.Pleaseselect + "!", AllResources.Destinationfolderisnotselected, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (string.IsNullOrEmpty(txtDestFolderVideo.Text) && VideoFileSelected())
			{
				MessageBox.Show(AllResources.DestinationVideofolderisnotselected + ". " + AllResources.Pleaseselect + "!", AllResources.DestinationVideofolderisnotselected, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// At least one type must be ticked, otherwise GetFiles would match nothing.
			if (!VideoFileSelected() && !ImageFileSelected())
			{
				MessageBox.Show(AllResources.NoFileTypesIsSelected + ". " + AllResources.Pleaseselect + "!", AllResources.NoFileTypesIsSelected, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}


			// Captured here on the UI thread so GetFiles can test a field instead of the control.
			if (chkExcludeProgramFiles.Checked)
				_excludeProgramFilesFolder = true;
			else
				_excludeProgramFilesFolder = false;

			picProgress.Visible = true;
			picProgress.Refresh();

			txtStatus.Text = AllResources.Searchingforphotos + "...";
			txtStatus.Refresh();
			// The button caption switches to Stop, and _threadRename now exists, so the next click
			// takes the stop branch above.
			_threadRename = new Thread(RenameAction)
			{
				Name = "RENAME"
			};

			_threadRename.Start();
			btnStart.Text = AllResources.Stop;
		}

		/// <summary>
		/// HEIC counts as an image here, and so it requires the image destination folder.
		/// </summary>
		private bool ImageFileSelected()
		{
			return chkBmp.Checked || chkGif.Checked || chkJpg.Checked || chkPng.Checked || chkRaw.Checked || chkHeic.Checked;
		}
		private bool VideoFileSelected()
		{
			return chkAvi.Checked || chkMp4.Checked || chk3gp.Checked || chkMov.Checked || chkWebm.Checked;
		}
		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				var webClient = new WebClient();
				var version = webClient.DownloadString("http://www.vendor.example/version.txt");

				// format: v3.1.1 => 313
				var thisVersion = Application.ProductVersion.Replace(".", "").Substring(0, 3);

				if (Convert.ToInt16(version) > Convert.ToInt16(thisVersion))
				{
					// new version available
					if (MessageBox.Show(AllResources.Newversionavailable + ", " + AllResources.Version + ": " + version.Substring(0, 1) + "." + version.Substring(1, 1) + "." + version.Substring(2, 1) + ". " + AllResources.Download + "?", AllResources.Newversionavailable, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
					{
						var url = version.Substring(0, 1) + "." + version.Substring(1, 1) + "." + version.Substring(2, 1);
						Process.Start(new ProcessStartInfo("http://www.vendor.example/download/PhotoFileOrganizer-" + url + ".exe"));
					}
				}
				else
				{
					MessageBox.Show(AllResources.Thelatestversionisalreadyinstalled + ". " + AllResources.Thereisnoneedtoupdate + ".", AllResources.Thelatestversionisalreadyinstalled, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(AllResources.Failedtoconnecttoupdateservice + " (" + ex.Message + "). " + AllResources.Pleasetryagainlater + ".", AllResources.Failedtoconnecttoupdateservice, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// These handlers only mark a change after load, so restoring values at start-up does not
		/// trigger the save prompt.
		/// </summary>
		private void chkExcludeProgramFiles_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoaded)
				_settingsChanged = true;
		}

		private void chkMonthNameInMontFolder_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoaded)
				_settingsChanged = true;
		}

		private void comRawtypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoaded)
				this._settingsChanged = true;
		}

		/// <summary>
		/// Asks to save only when something changed, and Cancel keeps the window open. A running
		/// worker is then stopped by clearing the flag and pumping messages with DoEvents until it
		/// ends. A blocking wait would stall, because the worker's Invoke calls need this thread to
		/// process them.
		/// </summary>
		private void PhotoFileOrganizer_Closing(object sender, CancelEventArgs e)
		{
			if (_settingsChanged)
			{
				var dialogResult = MessageBox.Show(AllResources.Settingshasbeenchanged + ". " + AllResources.Save + "?", AllResources.Settingshasbeenchanged, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				if (dialogResult.Equals(DialogResult.Yes))
				{
					SaveSettings();
					UnhookWindowsHookEx(_hook);
				}
				else if (dialogResult.Equals(DialogResult.Cancel))
				{
					e.Cancel = true;
				}
				else
				{
					UnhookWindowsHookEx(_hook);
				}
			}

			if (!e.Cancel && _threadRename != null && _threadRename.IsAlive)
			{
				_runRename = false;
				while (_threadRename.IsAlive)
					Application.DoEvents();
			}
		}

		private void lnkBuyNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()));
			}
			catch (Exception)
			{

			}
		}

		private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()));
			}
			catch (Exception)
			{

			}
		}

		private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo(e.Link.LinkData.ToString()));
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// A right-click selects the row under the pointer and rebuilds the context menu from that
		/// row. IndexFromPoint gives -1 over empty space, which clears the selection and leaves
		/// without a menu. Each item is built in its own try, so one failure drops only that entry.
		/// </summary>
		private void lstResult_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				lstResult.SelectedIndex = lstResult.IndexFromPoint(e.X, e.Y);
				if (lstResult.SelectedItem == null || lstResult.SelectedIndex == -1)
					return;

				contextMenuStrip1.Items.Clear();
				var photoFile = (PhotoFile)lstResult.SelectedItem;

				try
				{
					// Open Photo
					var menuItemOpenPhoto = new ToolStripMenuItem(AllResources.Openphoto, null, MenuOpenPhotoClick)
					{
						Image = SystemIcons.Application.ToBitmap()
					};

					menuItemOpenPhoto.Font = new Font(menuItemOpenPhoto.Font, FontStyle.Bold);
					contextMenuStrip1.Items.Add(menuItemOpenPhoto);
				}
				catch (Exception)
				{

				}

				try
				{
					// Cuts the path at its last separator, for example "D:\\Pics\\a.jpg" becomes
					// "D:\\Pics". The menu handler opens that folder later.
					_sourceExplorerFolder = photoFile.SourcePath.Substring(0, photoFile.SourcePath.LastIndexOf(Path.DirectorySeparatorChar));
					var menuItemOpenSource = new ToolStripMenuItem(AllResources.Opensourcefolder, null, MenuOpenSourceClick)
					{
						Image = SystemIcons.WinLogo.ToBitmap()
					};

					contextMenuStrip1.Items.Add(menuItemOpenSource);
				}
				catch (Exception)
				{

				}

				try
				{
					// Rows from a test run have nothing at the destination, so their
					// open-destination item is disabled.
					_destExplorerFolder = photoFile.DestPath.Substring(0, photoFile.DestPath.LastIndexOf("\\"));
					var menuItemOpenDest = new ToolStripMenuItem(AllResources.Opendestinationfolder, null, MenuOpenDestClick)
					{
						Image = SystemIcons.WinLogo.ToBitmap()
					};

					if (photoFile.IsTest)
						menuItemOpenDest.Enabled = false;

					contextMenuStrip1.Items.Add(menuItemOpenDest);
				}
				catch (Exception)
				{

				}

				contextMenuStrip1.Items.Add(new ToolStripSeparator());

				try
				{
					// Open Log.
					var menuItemOpenLog = new ToolStripMenuItem(AllResources.Openlogfile, null, MenuOpenLog)
					{
						Image = SystemIcons.Information.ToBitmap()
					};
					// The log item is enabled only after a run has written a log file.
					if (_lastLogFile == null)
						menuItemOpenLog.Enabled = false;

					contextMenuStrip1.Items.Add(menuItemOpenLog);
				}
				catch (Exception)
				{

				}

				try
				{
					var menuItemCopyItemToClipboard = new ToolStripMenuItem(AllResources.Copylinetoclipboard, null, CopyItemToClipboardClick)
					{
						Image = SystemIcons.Information.ToBitmap()
					};
					contextMenuStrip1.Items.Add(menuItemCopyItemToClipboard);
				}
				catch (Exception)
				{

				}

				try
				{
					var menuItemCopyListToClipboard = new ToolStripMenuItem(AllResources.Copyalllinestoclipboard, null, CopyListToClipboardClick)
					{
						Image = SystemIcons.Information.ToBitmap()
					};
					contextMenuStrip1.Items.Add(menuItemCopyListToClipboard);
				}
				catch (Exception)
				{

				}

				contextMenuStrip1.Show(lstResult, e.Location);
			}
		}

		/// <summary>
		/// Swaps the selected row for a copy with Full set and turns the previous Full row back, so
		/// only one row at a time is in that form. The early return for a row that is already Full
		/// also stops re-entry if replacing the item raises this event again. The thumbnail is then
		/// rebuilt from the file.
		/// </summary>
		private void lstResult_SelectedIndexChanged(object sender, EventArgs e)
		{
			Image fullsizeImage = null;
			try
			{
				var photoFile = (PhotoFile)lstResult.SelectedItem;
				if (photoFile.Full)
					return;

				if (_lastSelectedPhotoFile != null)
				{
					_lastSelectedPhotoFile.Full = false;
					lstResult.Items[_lastSelectedIndex] = _lastSelectedPhotoFile;
				}

				var newPhotoFile = new PhotoFile(photoFile.SourcePath, photoFile.DestPath, photoFile.Camera, photoFile.IsTest) { Full = true };
				lstResult.Items[lstResult.SelectedIndex] = newPhotoFile;
				_lastSelectedPhotoFile = newPhotoFile;
				_lastSelectedIndex = lstResult.SelectedIndex;
				picThumb.Image?.Dispose();
				picThumb.Image = null;

				// Test rows preview the source, because nothing was written to the destination.
				// Only extensions that IsImage accepts are loaded, so raw, HEIC and video rows
				// show no thumbnail.
				var file = photoFile.IsTest ? photoFile.SourcePath : photoFile.DestPath;
				var ext = Path.GetExtension(file);
				if (IsImage(ext) && File.Exists(file))
				{
					fullsizeImage = Image.FromFile(Path.GetFullPath(file));
					RotateImageByExifOrientationData(fullsizeImage, false);
					// Images wider than 235 pixels are scaled. If the box is under 177 high, the
					// image is fitted to the box height: 4000x3000 in a 150-high box gives a scale
					// of 0.05 and a 200x150 thumbnail. Otherwise it is fitted to a width of 235:
					// 4000x3000 gives 235x176, since 176.25 rounds down.
					if (fullsizeImage.Width > 235)
					{
						if (picThumb.Height < 177)
						{
							var percent = picThumb.Height / Convert.ToDouble(fullsizeImage.Height);
							var nextWidth = Convert.ToInt16(Convert.ToDouble(fullsizeImage.Width) * percent);
							picThumb.Image = new Bitmap(fullsizeImage, nextWidth, picThumb.Height);
						}
						else
						{
							var percent = 235 / Convert.ToDouble(fullsizeImage.Width);
							var nextHeight = Convert.ToInt16(Convert.ToDouble(fullsizeImage.Height) * percent);
							picThumb.Image = new Bitmap(fullsizeImage, 235, nextHeight);
						}
					}
					else
					{
						picThumb.Image = new Bitmap(fullsizeImage, fullsizeImage.Width, fullsizeImage.Height);
					}
				}
				else
				{
					picThumb.Image = null;
				}
			}
			catch (Exception)
			{

			}
			finally
			{
				// The thumbnail is a separate Bitmap, so the full image can always be disposed
				// here. Image.FromFile keeps the file locked until it is disposed.
				fullsizeImage?.Dispose();
			}
		}

		/// <summary>
		/// Reads EXIF tag 0x0112 (orientation) and applies the matching rotate or flip to the image
		/// in memory. It returns the transform it used, and returns no change when the tag is
		/// absent. With updateExifData the tag is removed after rotating, so a later reader does
		/// not rotate the image again. The preview passes false because it throws the image away
		/// afterwards.
		/// </summary>
		public static RotateFlipType RotateImageByExifOrientationData(Image img, bool updateExifData = true)
		{
			const int OrientationId = 0x0112;

			if (!img.PropertyIdList.Contains(OrientationId))
			{
				return RotateFlipType.RotateNoneFlipNone;
			}

			var prop = img.GetPropertyItem(OrientationId);
			// Only the first byte of the tag value is read, which holds the value 1 to 8 when that
			// byte is the low-order byte.
			var val = prop.Value[0];
			var rot = GetRotateFlipTypeByExifOrientationData(val);

			if (rot != RotateFlipType.RotateNoneFlipNone)
			{
				img.RotateFlip(rot);
				if (updateExifData)
					img.RemovePropertyItem(OrientationId);
			}
			return rot;
		}

		/// <summary>
		/// Maps the eight EXIF orientation values to GDI+ transforms. For example, 6 (stored
		/// rotated a quarter turn) maps to Rotate90FlipNone. Any other value gives no transform.
		/// </summary>
		public static RotateFlipType GetRotateFlipTypeByExifOrientationData(int orientation)
		{
			switch (orientation)
			{
				case 1: return RotateFlipType.RotateNoneFlipNone;
				case 2: return RotateFlipType.RotateNoneFlipX;
				case 3: return RotateFlipType.Rotate180FlipNone;
				case 4: return RotateFlipType.Rotate180FlipX;
				case 5: return RotateFlipType.Rotate90FlipX;
				case 6: return RotateFlipType.Rotate90FlipNone;
				case 7: return RotateFlipType.Rotate270FlipX;
				case 8: return RotateFlipType.Rotate270FlipNone;
				default: return RotateFlipType.RotateNoneFlipNone;
			}
		}

		/// <summary>
		/// Decides which files the preview tries to load. Comparison ignores case, so ".JPG" counts
		/// as an image, and a null extension counts as not an image.
		/// </summary>
		private bool IsImage(string ext)
		{
			if (ext == null)
				return false;

			ext = ext.ToLower();

			if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif" || ext == ".bmp")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Also wired to a double-click on the result list. It opens the file with its default
		/// shell program. Test rows open the source file, and a file that no longer exists is
		/// ignored.
		/// </summary>
		private void MenuOpenPhotoClick(object sender, EventArgs e)
		{
			try
			{
				var photoFile = (PhotoFile)lstResult.SelectedItem;

				var file = photoFile.IsTest ? photoFile.SourcePath : photoFile.DestPath;

				if (File.Exists(file))
				{
					Process.Start(file);
				}
			}
			catch (Exception)
			{

			}
		}

		private void MenuOpenLog(object sender, EventArgs e)
		{
			try
			{
				if (_lastLogFile != null && File.Exists(_lastLogFile))
				{
					// Open the last created logfile.
					Process.Start(_lastLogFile);
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Returns true only when both files open, have the same length and match byte for byte.
		/// Two empty files count as equal, because both first reads return -1. Any open or read
		/// failure returns false, so an unreadable file is treated as different. RenameAction then
		/// gives it a numbered name instead of deleting anything.
		/// </summary>
		public bool FileEqual(string orgFile, string newFile)
		{
			try
			{
				using (var f1 = File.Open(orgFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (var f2 = File.Open(newFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						if (f2.Length == f1.Length)
						{
							try
							{
								int b1, b2;
								// Both lengths are equal, so both streams reach -1 on the same
								// read and the loop ends there after every byte matched.
								do
								{
									b2 = f2.ReadByte();
									b1 = f1.ReadByte();
									if (b1 != b2)
									{
										f1.Close();
										f2.Close();
										return false;
									}
								}
								while (b1 != -1 && b2 != -1);
							}
							catch (IOException)
							{
								return false;
							}

							f1.Close();
							f2.Close();
							return true;
						}
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Recursive file search that appends full paths to myFiles. A file is kept only if it
		/// lacks the System attribute and its lowercased extension appears in searchPattern, so
		/// that list must hold lowercase entries with a leading dot. It returns at once when the
		/// run has been stopped. Errors in a directory are swallowed, so an unreadable folder just
		/// adds nothing.
		/// </summary>
		public void GetFiles(string dir, IList<string> searchPattern, ref List<string> myFiles, bool subFolder)
		{
			if (!_runRename)
				return;

			// Program Files folders are skipped only when the exclude option is on. The app-data,
			// cache, recycle-bin and Windows folders below are always skipped.
			if (_excludeProgramFilesFolder)
				if (dir.ToLower().Equals(_programFilesFolder.ToLower()) || dir.ToLower().Equals(_programFilesx86Folder.ToLower()))
					return;

			if (dir.ToLower().Equals(_localAppDataFolder.ToLower()))
				return;

			if (dir.ToLower().Equals(_commonAppDataFolder.ToLower()))
				return;

			// The profile folder is skipped only when it turns up as a subfolder of the source.
			// Scanning "C:\\Users" skips the profile, but choosing the profile itself as source
			// still scans it. The comparison with the source text is case-sensitive.
			if (dir.ToLower().Equals(_userProfileFolder.ToLower()) && !dir.Equals(txtSourceFolder.Text))
				return;

			if (dir.ToLower().Equals(_internetCacheFolder.ToLower()))
				return;

			if (dir.ToLower().IndexOf("$recycle.bin") != -1)
				return;

			if (dir.ToLower().Equals(_windowsFolder?.ToLower()))
				return;

			try
			{
				var directoryInfo = new DirectoryInfo(dir);
				var temporaryList = new List<FileInfo>();
				temporaryList.AddRange(directoryInfo.GetFiles().Where(f => !f.Attributes.HasFlag(FileAttributes.System)));
				foreach (var fileInfo in temporaryList.FindAll(f => searchPattern.Contains(f.Extension.ToLower())))
				{
					myFiles.Add(fileInfo.FullName);
					// Refreshes the animated progress picture once per matching file, so it keeps
					// moving during a long search.
					Invoke(new SetProgressRefreshCallback(SetProgressRefresh));
				}
			}
			catch (Exception)
			{

			}

			try
			{
				if (subFolder)
				{
					// Each child directory is searched in its own try, so one failing subtree does
					// not stop its siblings from being searched.
					foreach (var d in Directory.GetDirectories(dir))
					{
						try
						{
							GetFiles(d, searchPattern, ref myFiles, subFolder);

							Invoke(new SetProgressRefreshCallback(SetProgressRefresh));
						}
						catch (Exception)
						{

						}
					}
				}
			}
			catch (Exception)
			{

			}
		}

		private void AppendToLogBuilder(string copyMove, string files)
		{
			try
			{
				// Line format: "[COPY] - yyyy-MM-dd HH:mm:ss   source -> destination", ending with
				// a line feed.
				_logBuilder.Append(copyMove + " - " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "   " + files + "\n");
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Automatic check at start-up that asks about a given server version only once. The last
		/// version announced is kept under updatenotify, and the prompt shows again only when the
		/// server number is higher than it. For example, stored 312 and server 313 stores 313 and
		/// asks; the next start with 313 stays quiet. All errors are ignored silently, unlike the
		/// manual check.
		/// </summary>
		private void CheckUpdate()
		{
			try
			{
				var webClient = new WebClient();
				var version = webClient.DownloadString("http://www.vendor.example/version.txt");

				// Format: v3.1.1 => 313
				var thisVersion = Application.ProductVersion.Replace(".", "").Substring(0, 3);

				if (Convert.ToInt16(version) > Convert.ToInt16(thisVersion))
				{
					// we're good, new version exist..then do this
					var showUpdateText = true;

					// Opened writable, because the stored version is updated in place.
					var key = Registry.CurrentUser.OpenSubKey("Software\\PhotoFileOrganizer\\updatenotify", true);
					if (key == null)
					{
						// first time run...create key and write the version to the registry;
						key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer\\updatenotify");
						if (key != null)
						{
							key.SetValue("version", version);
							key.Close();
						}
					}
					else if (key.GetValue("version") == null || key.GetValue("version").Equals(""))
					{
						// first time run...create key and write the version to the registry;
						key.SetValue("version", version);
						key.Close();
					}
					else
					{
						// key and value exist in registry, do we show update question in this version?
						var registryVersion = Convert.ToInt16(key.GetValue("version"));
						if (Convert.ToInt16(version) > registryVersion)
						{
							// new version was downloaded, let's ask user again.
							key.SetValue("version", version);
							key.Close();
						}
						else
						{
							// we have already asked user, no need to ask about update again. We want to let
							// user work in peace with the program.
							showUpdateText = false;
						}
					}

					if (showUpdateText)
					{
						if (MessageBox.Show(AllResources.Newversionavailable + ", " + AllResources.Version + ": " + version.Substring(0, 1) + "." + version.Substring(1, 1) + "." + version.Substring(2, 1) + ". Download?", AllResources.Newversionavailable, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
						{
							var url = version.Substring(0, 1) + "." + version.Substring(1, 1) + "." + version.Substring(2, 1);
							Process.Start(new ProcessStartInfo("http://www.vendor.example/download/PhotoFileOrganizer-" + url + ".exe"));
						}
					}
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Runs only when registered. It sends _userName to the server, and a reply containing "NOT
		/// OK" disables the form, shows a message and exits the application. Network errors are
		/// ignored, so the program keeps working offline.
		/// </summary>
		private void CheckValidReg()
		{
			try
			{
				if (_registered)
				{
					var url = "http://www.vendor.example/pfo.php?email=" + _userName;
					var webClient = new WebClient();
					var receive = webClient.DownloadString(url);
					if (receive.Contains("NOT OK"))
					{
						Invoke(new SetFormEnabledCallback(SetFormEnabled), new object[] { false });
						MessageBox.Show(AllResources.Piracydetected + ". " + AllResources.Incidenthasbeenlogged + ". " + AllResources.Closingprogram + "!", AllResources.Piracydetected, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Enabled = false;
						Application.Exit();
					}
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Copies the selected row's ToStringFull text to the clipboard. This runs from the context
		/// menu on the UI thread.
		/// </summary>
		private void CopyItemToClipboardClick(object sender, EventArgs e)
		{
			try
			{
				Clipboard.SetText(((PhotoFile)lstResult.SelectedItem).ToStringFull());
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// The finally block puts whatever has been collected on the clipboard, even if a cast
		/// fails part way through the list.
		/// </summary>
		private void CopyListToClipboardClick(object sender, EventArgs e)
		{
			var stringBuilder = new StringBuilder();
			try
			{
				foreach (var item in lstResult.Items)
				{
					var photoFile = (PhotoFile)item;
					stringBuilder.AppendLine(photoFile.ToStringFull());
				}
			}
			catch (Exception)
			{

			}
			finally
			{
				Clipboard.SetText(stringBuilder.ToString());
			}
		}

		/// <summary>
		/// Fills the camera-type list. The first entry joins every extension used by the entries
		/// below it. comRawtypes is sorted, so index 0, which LoadSettings and the raw handlers
		/// pick as the default, is the alphabetically first entry. Extensions must stay lowercase
		/// with a leading dot to match the lowercased comparisons in GetFiles and RenameAction.
		/// </summary>
		private void FillRawTypes()
		{
			comRawtypes.Items.Add(new RawType(AllResources.Allrawtypes, new List<String> { ".3fr", ".arw", ".bay", ".cap", ".cr2", ".crw", ".dcr", ".dcs", ".dng", ".drf", ".eip", ".erf", ".fff", ".iiq", ".k25", ".kdc", ".mef", ".mos", ".mrw", ".nef", ".nrw", ".orf", ".pef", ".ppm", ".ptx", ".pxn", ".r3d", ".raf", ".raw", ".rwl", ".rw2", ".raw", ".rwz", ".sr2", ".srf", ".tif", ".tiff", ".x3f" }));
			comRawtypes.Items.Add(new RawType(" Canon", new List<String> { ".cr2", ".crw", ".tif" }));
			comRawtypes.Items.Add(new RawType(" Casio", new List<String> { ".bay" }));
			comRawtypes.Items.Add(new RawType(" Creo", new List<String> { ".mos" }));
			comRawtypes.Items.Add(new RawType(" Epson", new List<String> { ".erf" }));
			comRawtypes.Items.Add(new RawType(" Fuji", new List<String> { ".raf" }));
			comRawtypes.Items.Add(new RawType(" Hasselblad", new List<String> { ".3fr", ".ppm" }));
			comRawtypes.Items.Add(new RawType(" Imacon", new List<String> { ".fff" }));
			comRawtypes.Items.Add(new RawType(" Kodak", new List<String> { ".drf", ".dcr", ".dcs", ".k25", ".kdc", ".raw", ".tif" }));
			comRawtypes.Items.Add(new RawType(" Konica Minolta", new List<String> { ".mrw" }));
			comRawtypes.Items.Add(new RawType(" Leaf", new List<String> { ".mos" }));
			comRawtypes.Items.Add(new RawType(" Leica", new List<String> { ".dng", ".raw", ".rw2" }));
			comRawtypes.Items.Add(new RawType(" Logitech", new List<String> { ".pxn" }));
			comRawtypes.Items.Add(new RawType(" Mamiya", new List<String> { ".mef", ".mos" }));
			comRawtypes.Items.Add(new RawType(" Nikon", new List<String> { ".nef", ".nrw" }));
			comRawtypes.Items.Add(new RawType(" Olympus", new List<String> { ".orf" }));
			comRawtypes.Items.Add(new RawType(" Panasonic", new List<String> { ".raw", ".rw2" }));
			comRawtypes.Items.Add(new RawType(" Pentax", new List<String> { ".dng", ".pef", ".ptx", ".raw" }));
			comRawtypes.Items.Add(new RawType(" PhaseOne", new List<String> { ".cap", ".eip", ".iiq", ".tif" }));
			comRawtypes.Items.Add(new RawType(" Polaroid", new List<String> { ".x3f" }));
			comRawtypes.Items.Add(new RawType(" Rawzor", new List<String> { ".rwz" }));
			comRawtypes.Items.Add(new RawType(" Red", new List<String> { ".r3d" }));
			comRawtypes.Items.Add(new RawType(" Ricoh", new List<String> { ".dng" }));
			comRawtypes.Items.Add(new RawType(" Sigma", new List<String> { ".x3f" }));
			comRawtypes.Items.Add(new RawType(" Sony", new List<String> { ".arw", ".sr2", ".srf" }));
			comRawtypes.Items.Add(new RawType(" Samsung", new List<String> { ".pef", ".tif", ".tiff" }));
		}

		/// <summary>
		/// Returns null when nothing is selected. btnStart_Click refuses to start a raw run in that
		/// state.
		/// </summary>
		private RawType GetComRawType()
		{
			return (RawType)this.comRawtypes.SelectedItem;
		}

		/// <summary>
		/// Reads settings.xml from the working directory. Each known element's first attribute is
		/// parsed as a bool, matching the "True" or "False" that SaveSettings writes. Unknown
		/// elements are skipped, and a missing file keeps the designer defaults. Any error resets
		/// the defaults and offers to overwrite the file with them.
		/// </summary>
		private void LoadSettings()
		{
			try
			{
				if (File.Exists("settings.xml"))
				{
					using (var xmlTextReader = new XmlTextReader("settings.xml") { XmlResolver = null })
					{
						while (xmlTextReader.Read())
						{
							if (!xmlTextReader.NodeType.Equals(XmlNodeType.Element))
								continue;
							// Setting Checked here raises CheckedChanged, but _isLoaded is still
							// false, so nothing is marked as changed.
							if (xmlTextReader.Name.Equals("chkExcludeProgramFiles"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkExcludeProgramFiles.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkMonthNameInMontFolder"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkMonthNameInMontFolder.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("checkboxMonth"))
							{
								xmlTextReader.MoveToFirstAttribute();
								checkboxMonth.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("checkboxYear"))
							{
								xmlTextReader.MoveToFirstAttribute();
								checkboxYear.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkJpg"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkJpg.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkPng"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkPng.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkGif"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkGif.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkRaw"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkRaw.Checked = Convert.ToBoolean(xmlTextReader.Value);
								comRawtypes.Visible = chkRaw.Checked;

								// The second attribute holds the saved camera type, matched by its
								// display text. SaveSettings writes value first and name second,
								// and this order must hold.
								if (xmlTextReader.MoveToNextAttribute())
								{
									var item = xmlTextReader.Value;
									for (var i = 0; i < comRawtypes.Items.Count; i++)
									{
										if (comRawtypes.Items[i].ToString().Equals(item))
										{
											comRawtypes.SelectedIndex = i;
											break;
										}
									}
								}
							}
							else if (xmlTextReader.Name.Equals("chkMov"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkMov.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkMp4"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkMp4.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chk3gp"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chk3gp.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkAvi"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkAvi.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkWebm"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkWebm.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkBmp"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkBmp.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
							else if (xmlTextReader.Name.Equals("chkHeic"))
							{
								xmlTextReader.MoveToFirstAttribute();
								chkHeic.Checked = Convert.ToBoolean(xmlTextReader.Value);
							}
						}
					}

					// Raw is ticked but the saved name was not found, so the first entry is
					// selected so that a run has a type.
					if (comRawtypes.Visible && comRawtypes.SelectedIndex == -1)
						comRawtypes.SelectedIndex = 0;

					// The type boxes use AutoCheck off with Click handlers, and setting Checked
					// does not run those handlers. That is why the All boxes are worked out again
					// here.
					UpdateAllImagesCheckbox();
					UpdateAllVideosCheckbox();
				}
			}
			catch (Exception exception)
			{
				ResetSettings();
				if (MessageBox.Show(AllResources.Readingconfigurationfilefailed + ". " + AllResources.Reason + ": " + exception.Message + ". " + AllResources.Resetconfigurationfiletodefault + "?", AllResources.Readingconfigurationfilefailed, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
				{
					SaveSettings();
				}
			}
		}

		/// <summary>
		/// Opens Explorer on the destination folder captured at the last right-click.
		/// </summary>
		private void MenuOpenDestClick(object sender, EventArgs e)
		{
			try
			{
				Process.Start("explorer.exe", _destExplorerFolder);
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Opens Explorer on the source folder captured at the last right-click.
		/// </summary>
		private void MenuOpenSourceClick(object sender, EventArgs e)
		{
			try
			{
				Process.Start("explorer.exe", _sourceExplorerFolder);
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Body of the RENAME worker. It turns off inputs, collects matching files, applies the
		/// trial check, then handles each file: read the date and camera, build the name and
		/// folder, resolve name clashes, and copy, move or only list it. Afterwards it writes the
		/// log and turns the inputs back on. When stopped, it returns before the re-enable steps
		/// and leaves them to btnStart_Click.
		/// </summary>
		private void RenameAction()
		{
			_runRename = true;
			Invoke(new SetBtnSourceFolderCallback(SetBtnSourceFolder), new object[] { false });
			Invoke(new SetBtnDestFolderCallback(SetBtnDestFolder), new object[] { false });
			Invoke(new SetBtnDestFolderVideoCallback(SetBtnDestFolderVideo), new object[] { false });
			Invoke(new SetRadCopyCallback(SetRadCopy), new object[] { false });
			Invoke(new SetRadMoveCallback(SetRadMove), new object[] { false });
			Invoke(new SetRadTestCallback(SetRadTest), new object[] { false });
			Invoke(new SetChkSubfoldersCallback(SetChkSubfolders), new object[] { false });
			Invoke(new SetChkSameAsImageFolderCallback(SetChkSameAsImageFolder), new object[] { false });
			Invoke(new SetChkExcludeProgramFilesCallback(SetChkExcludeProgramFiles), new object[] { false });
			Invoke(new SetBtnRegisterCallback(SetBtnRegister), new object[] { false });
			Invoke(new SetChkMonthNameInMontFolderCallback(SetChkMonthNameInMontFolder), new object[] { false });
			Invoke(new SetCheckboxMonthCallback(SetCheckboxMonth), new object[] { false });
			Invoke(new SetCheckboxYearCallback(SetCheckboxYear), new object[] { false });
			Invoke(new SetChkJpgCallback(SetChkJpg), new object[] { false });
			Invoke(new SetChkPngCallback(SetChkPng), new object[] { false });
			Invoke(new SetChkGifCallback(SetChkGif), new object[] { false });
			Invoke(new SetChkRawCallback(SetChkRaw), new object[] { false });
			Invoke(new SetChkMp4Callback(SetChkMp4), new object[] { false });
			Invoke(new SetChkMovCallback(SetChkMov), new object[] { false });
			Invoke(new SetChk3gpCallback(SetChk3gp), new object[] { false });
			Invoke(new SetChkAviCallback(SetChkAvi), new object[] { false });
			Invoke(new SetChkWebmCallback(SetChkWebm), new object[] { false });
			Invoke(new SetChkBmpCallback(SetChkBmp), new object[] { false });
			Invoke(new SetChkHeicCallback(SetChkHeic), new object[] { false });
			Invoke(new SetChkAllImagesCallback(SetChkAllImages), new object[] { false });
			Invoke(new SetChkAllVideosCallback(SetChkAllVideos), new object[] { false });
			Invoke(new SetComRawtypesCallback(this.SetComRawtypes), new object[] { false });
			Invoke(new SetBtnSaveSettingsCallback(SetBtnSaveSettings), new object[] { false });
			Invoke(new SetBtnResetSettingsCallback(SetBtnResetSettings), new object[] { false });
			Invoke(new SetTxtDestFolderCallback(SetTxtDestFolder), new object[] { false });
			Invoke(new SetTxtDestFolderVideoCallback(SetTxtDestFolderVideo), new object[] { false });
			Invoke(new SetTxtSourceFolderCallback(SetTxtSourceFolder), new object[] { false });
			var sourcePath = txtSourceFolder.Text;
			var result = new List<string>();
			var checkSubfolders = chkSubfolders.Checked;
			// Read through Invoke, so the combo box is accessed on the UI thread and the value
			// comes back as the return value.
			var rawType = (RawType)Invoke(new GetComRawTypeCallback(GetComRawType));
			// Raw extensions are used only when raw is ticked, and btnStart_Click has already made
			// sure a type is selected in that case.
			var fileTypeList = GetFileTypeList(rawType);
			GetFiles(sourcePath, fileTypeList, ref result, checkSubfolders);
			// A stop during the search ends the run before any file is touched.
			if (!_runRename)
				return;
			var total = result.Count;
			// Trial check for unregistered, non-test runs. The trial is over when start plus 7
			// days is already past. It is also over when start plus 7 lies beyond now plus 7, that
			// is, when the stored start is in the future; then now minus 7 days is stored so later
			// checks also find it over. A missing value counts as over, and an unparsable one
			// counts as starting now.
			if (!_registered && !radTest.Checked)
			{
				var checkRegistered = false;
				var key = Registry.CurrentUser.OpenSubKey("Software\\vital\\vital");
				if (key == null || key.GetValue("vital") == null || key.GetValue("vital").Equals(""))
				{
					checkRegistered = true;
				}
				else
				{
					var dateText = Convert.ToString(key.GetValue("vital"));
					dateText = Encrypt.DecryptString(dateText, null);
					DateTime dateTime1;
					try
					{
						dateTime1 = Convert.ToDateTime(dateText);
					}
					catch (Exception)
					{
						dateTime1 = DateTime.Now;
					}

					dateTime1 = dateTime1.AddDays(7.0);
					var dateTime2 = DateTime.Now;
					var dateTime3 = DateTime.Now;
					dateTime3 = dateTime3.AddDays(7.0);
					if (DateTime.Compare(dateTime1, dateTime2) < 0)
					{
						checkRegistered = true;
					}
					else if (DateTime.Compare(dateTime3, dateTime1) < 0)
					{
						checkRegistered = true;
						var dateTime4 = DateTime.Now;
						dateTime4 = dateTime4.AddDays(-7.0);
						var text2 = $"{dateTime4:yyyy-MM-dd HH:mm:ss}";
						var newKey = Registry.CurrentUser.CreateSubKey("Software\\vital\\vital");
						text2 = Encrypt.EncryptString(text2, null);
						newKey.SetValue("vital", text2);
						newKey.Close();
					}
				}

				if (checkRegistered)
				{
					MessageBox.Show(AllResources.Trialperiodisover + ". " + AllResources.SwitchingtoTestmode + ". " + AllResources.Pleaseregisterforfullversion + "!", AllResources.Pleaseregisterforfullversion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// Switches the radio buttons to test mode. The loop reads radTest, radCopy and
					// radMove for every file, so this run becomes a listing only.
					Invoke(new SetRadTestCheckedCallback(SetRadTestChecked), new object[] { true });
				}
			}

			// Share of the progress bar per file, for example 0.25 for 400 files. With zero files
			// the loop never runs, so this value is never used.
			var percentPerPhoto = 100.0 / total;
			double photosDone = 0;
			double percentDone = 0;
			var photosHandled = 0;
			Invoke(new SetStatusTextCallback(SetStatusText), new object[] { AllResources.Handlingphotos + "..." });
			Invoke(new SetStatusRefreshCallback(SetStatusRefresh));
			// The log and the last log path are reset, so a log and its menu entry always describe
			// this run.
			if (_logBuilder != null)
				_logBuilder.Length = 0;
			_lastLogFile = null;
			var photosError = 0;
			var photosDuplicateIntCounter = 0;
			Invoke(new SetTotalPhotosTextCallback(SetTotalPhotosText), new object[] { Convert.ToString(result.Count) });
			Invoke(new SetTotalPhotosRefreshCallback(SetTotalPhotosRefresh));
			var stopWatch = new Stopwatch();
			stopWatch.Start();
			// The stop flag is checked at the top of each pass, so a stop lets the current file
			// finish first.
			foreach (var sourceFileFullCurrentPath in result)
			{
				if (!_runRename)
					break;
				Invoke(new SetProgressRefreshCallback(SetProgressRefresh));
				try
				{
					// default(DateTime) marks "no date found" in the raw path, which then falls
					// back to the file's last write time.
					var dateTaken = default(DateTime);
					var cameraModel = "";
					var resultCameraModelForUnderscore = "";
					var resultCameraModelForListViewResult = "";
					var resultCameraModelSpaceFix = "";
					var extensionFromCurrentFile = Path.GetExtension(sourceFileFullCurrentPath).ToLower();
					if (chkRaw.Checked && rawType != null && rawType.Extensions.Contains(extensionFromCurrentFile))
					{
						try
						{
							// Walks every TIFF directory and uses the standard EXIF tags 36867
							// (DateTimeOriginal), 272 (Model) and 271 (Make). A later directory
							// overwrites values from an earlier one.
							var directories = TiffMetadataReader.ReadMetadata(new FileInfo(sourceFileFullCurrentPath)).GetDirectoryIterator();
							while (directories.MoveNext())
							{
								var directory = (AbstractDirectory)directories.Current;
								if (directory.ContainsTag(36867))
									dateTaken = directory.GetDate(36867);
								try
								{
									if (directory.GetString(272) != null && !directory.GetString(272).Equals(""))
									{
										// Builds two forms of the camera text. Make "M" and model
										// "X Y" give the list text "M X Y" and the name suffix
										// "_M-X Y". The suffix later becomes "_M-X_Y".
										cameraModel = " " + directory.GetString(272);
										resultCameraModelForUnderscore = "-" + directory.GetString(272).Trim();
									}
								}
								catch (Exception)
								{
									// Do nothing.
								}

								try
								{
									if (directory.GetString(271) != null && !directory.GetString(271).Equals(""))
									{
										resultCameraModelSpaceFix = directory.GetString(271) + cameraModel;
										resultCameraModelForListViewResult = "_" + directory.GetString(271).Trim() + resultCameraModelForUnderscore;
									}
								}
								catch (Exception)
								{
									// If reading the make throws, the model alone is used: list
									// text "X Y" and suffix "_X Y".
									if (!cameraModel.Equals(""))
									{
										resultCameraModelSpaceFix = cameraModel.Substring(1);
										resultCameraModelForListViewResult = "_" + resultCameraModelForUnderscore.Substring(1);
									}
								}
							}

							if (dateTaken == default(DateTime))
								dateTaken = GetEarliesFileDatetime(sourceFileFullCurrentPath);
						}
						catch (Exception)
						{
							dateTaken = GetEarliesFileDatetime(sourceFileFullCurrentPath);
						}
					}
					else
					{
						// The file is opened for shared read, so a file held open elsewhere can
						// still be handled. Only JPEG files are read for metadata here. PNG, GIF,
						// BMP, HEIC, video, and raw files outside the chosen type all take the
						// last write time with no camera.
						using (var fileStream = File.Open(sourceFileFullCurrentPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
						{
							if (extensionFromCurrentFile == ".jpeg" || extensionFromCurrentFile == ".jpg")
							{
								try
								{
									var bitmapMetadata = (BitmapMetadata)BitmapFrame.Create(fileStream).Metadata;
									if (bitmapMetadata == null || bitmapMetadata.DateTaken == null)
										throw new Exception("Date not found, lets throw, catch, and use filedate.");
									// DateTaken is a string, and Convert.ToDateTime parses it with
									// the current culture. A failure goes to the catch below and
									// falls back to the file date.
									dateTaken = Convert.ToDateTime(bitmapMetadata.DateTaken);
									try
									{
										if (bitmapMetadata.CameraModel != null)
										{
											cameraModel = " " + bitmapMetadata.CameraModel;
											resultCameraModelForUnderscore = "-" + bitmapMetadata.CameraModel.Trim();
										}
									}
									catch (Exception)
									{
										// do nothing
									}

									try
									{
										if (bitmapMetadata.CameraManufacturer != null)
										{
											resultCameraModelSpaceFix = bitmapMetadata.CameraManufacturer + cameraModel;
											resultCameraModelForListViewResult = "_" + bitmapMetadata.CameraManufacturer.Trim() + resultCameraModelForUnderscore;
										}
									}
									catch (Exception)
									{
										if (!cameraModel.Equals(""))
										{
											resultCameraModelSpaceFix = cameraModel.Substring(1);
											resultCameraModelForListViewResult = "_" + resultCameraModelForUnderscore.Substring(1);
										}
									}
								}
								catch (Exception)
								{
									dateTaken = GetEarliesFileDatetime(sourceFileFullCurrentPath);
								}
							}
							else
							{
								dateTaken = GetEarliesFileDatetime(sourceFileFullCurrentPath);
							}
						}
					}

					// Removes characters that are invalid in file names, shrinks runs of spaces to
					// one space, then turns spaces into underscores, so the suffix is safe to use
					// in a file name.
					foreach (var invalidFileNameChar in Path.GetInvalidFileNameChars())
					{
						resultCameraModelForListViewResult = resultCameraModelForListViewResult.Replace(invalidFileNameChar.ToString(), "");
					}

					while (resultCameraModelForListViewResult.Contains("  "))
						resultCameraModelForListViewResult = resultCameraModelForListViewResult.Replace("  ", " ");
					resultCameraModelForListViewResult = resultCameraModelForListViewResult.Replace(" ", "_");
					// Takes the extension from the original path, so its case is kept. The
					// lowercased extensionFromCurrentFile is used only for comparisons.
					var extensionFromOriginalToNewFile = sourceFileFullCurrentPath.Substring(sourceFileFullCurrentPath.LastIndexOf("."));
					// New name = date as yyyy-MM-dd_HH-mm-ss, then the camera suffix, then the
					// extension. A file with no camera data gets the date and extension only.
					var resultNewName = dateTaken.ToString("yyyy-MM-dd_HH-mm-ss") + resultCameraModelForListViewResult + extensionFromOriginalToNewFile;
					var resultDestFolderLongPath = txtDestFolder.Text;
					// Video extensions that IsVideoFile accepts go to the video folder, and
					// everything else goes to the image folder.
					if (IsVideoFile(extensionFromOriginalToNewFile))
						resultDestFolderLongPath = txtDestFolderVideo.Text;
					var lastLetterInDestImageLongPath = "";
					if (!resultDestFolderLongPath.EndsWith("\\"))
						lastLetterInDestImageLongPath = "\\";
					var resultYearAndMonthFolderToSaveTo = "";
					// With both year and month ticked, the subfolder is "yyyy\\MM\\", or
					// "yyyy\\MM-MonthName\\" using the current culture's month name. With year
					// only it is "yyyy\\". With year off, files land directly in the destination.
					// Folders are created only for real runs; test runs only compute the path.
					if (checkboxYear.Checked && checkboxMonth.Checked)
					{
						resultYearAndMonthFolderToSaveTo = dateTaken.ToString("yyyy") + "\\" + dateTaken.ToString("MM");
						if (chkMonthNameInMontFolder.Checked)
							resultYearAndMonthFolderToSaveTo = resultYearAndMonthFolderToSaveTo + "-" + CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dateTaken.Month) + "\\";
						else
							resultYearAndMonthFolderToSaveTo += "\\";

						if (!radTest.Checked)
						{
							if (!Directory.Exists(resultDestFolderLongPath + lastLetterInDestImageLongPath + dateTaken.ToString("yyyy")))
								Directory.CreateDirectory(resultDestFolderLongPath + lastLetterInDestImageLongPath + dateTaken.ToString("yyyy"));
							if (!Directory.Exists(resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo))
								Directory.CreateDirectory(resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo);
						}
					}

					if (checkboxYear.Checked && !checkboxMonth.Checked)
					{
						resultYearAndMonthFolderToSaveTo = dateTaken.ToString("yyyy") + "\\";
						if (!radTest.Checked)
						{
							if (!Directory.Exists(resultDestFolderLongPath + lastLetterInDestImageLongPath + dateTaken.ToString("yyyy")))
								Directory.CreateDirectory(resultDestFolderLongPath + lastLetterInDestImageLongPath + dateTaken.ToString("yyyy"));
						}
					}

					// A file with the target name already exists. If its bytes are identical, it
					// is a duplicate. Otherwise the new file needs a free numbered name.
					var destImageLongPath = resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo + resultNewName;
					if (File.Exists(destImageLongPath))
					{
						if (FileEqual(sourceFileFullCurrentPath, destImageLongPath))
						{
							if (radMove.Checked)
							{
								// Source and destination are the same path when the run covers an
								// already organised folder. The file is then kept rather than
								// deleted.
								if (!sourceFileFullCurrentPath.Equals(destImageLongPath))
								{
									// Pictures are equal, delete file.
									File.Delete(sourceFileFullCurrentPath);
									MoveAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
								}
							}
							// Duplicates are counted and listed in copy, move and test mode alike.
							// Only move mode deletes the source.
							photosDuplicateIntCounter += 1;
							Invoke(new SetPhotosDuplicatedTextCallback(SetPhotosDuplicatedText), new object[] { Convert.ToString(photosDuplicateIntCounter) });
							Invoke(new SetPhotosDuplicatedRefreshCallback(SetPhotosDuplicatedRefresh));
							Invoke(new SetDuplicateListTextCallback(SetDuplicateListText), new object[] { sourceFileFullCurrentPath + " -> " + resultNewName });
						}
						else
						{
							// The picture already exist in destination dir, but do not have the same info. Rename
							// it to prevent overwrite of different picture.
							var destFolderFullPath = resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo;
							// This branch is reached only when the target file exists, so the
							// folder is known to exist even in test mode.
							var destDirInfo = new DirectoryInfo(destFolderFullPath);
							// Search for only pictures already coppied/moved with same name as source picture.
							var searchForFileTempName = dateTaken.ToString("yyyy-MM-dd_HH-mm-ss") + resultCameraModelForListViewResult + "_*" + extensionFromOriginalToNewFile;
							var files = destDirInfo.GetFiles(searchForFileTempName);
							var picNrFromImageTemp = 0;
							var highestPicnumFromFiles = 0;
							var foundSamePicInLongFile = false;
							foreach (var file in files)
							{
								var picNrFromFullNameShort = file.Name;
								var startPos = (dateTaken.ToString("yyyy-MM-dd_HH-mm-ss") + resultCameraModelForListViewResult + "_").Length;
								var endPos = picNrFromFullNameShort.LastIndexOf(".");
								try
								{
									// Fails if we end up here due to other camera model.
									picNrFromImageTemp = Convert.ToInt16(picNrFromFullNameShort.Substring(startPos, endPos - startPos));
								}
								catch (Exception)
								{
									continue;
								}

								if (picNrFromImageTemp > highestPicnumFromFiles)
									highestPicnumFromFiles = picNrFromImageTemp;
								if (FileEqual(sourceFileFullCurrentPath, file.FullName))
								{
									// Found picture with same data...
									foundSamePicInLongFile = true;
									break;
								}
							}

							// An identical numbered variant was found, and picNrFromImageTemp
							// still holds its number because of the break. The file is treated as
							// a duplicate of that variant.
							if (foundSamePicInLongFile)
							{
								resultNewName = dateTaken.ToString("yyyy-MM-dd_HH-mm-ss") + resultCameraModelForListViewResult + "_" + picNrFromImageTemp + extensionFromOriginalToNewFile;
								destImageLongPath = resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo + resultNewName;
								if (radMove.Checked)
								{
									if (!sourceFileFullCurrentPath.Equals(destImageLongPath))
									{
										// Pictures are equal, delete file.
										File.Delete(sourceFileFullCurrentPath);
										MoveAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
									}
								}
								photosDuplicateIntCounter += 1;
								Invoke(new SetPhotosDuplicatedTextCallback(SetPhotosDuplicatedText), new object[] { Convert.ToString(photosDuplicateIntCounter) });
								Invoke(new SetPhotosDuplicatedRefreshCallback(SetPhotosDuplicatedRefresh));
								Invoke(new SetDuplicateListTextCallback(SetDuplicateListText), new object[] { sourceFileFullCurrentPath + " -> " + resultNewName });
							}
							else
							{
								// Otherwise the next free number is used. If base.jpg, base_1.jpg
								// and base_2.jpg exist and all differ, the file becomes
								// base_3.jpg.
								resultNewName = dateTaken.ToString("yyyy-MM-dd_HH-mm-ss") + resultCameraModelForListViewResult + "_" + (highestPicnumFromFiles + 1) + extensionFromOriginalToNewFile;
								destImageLongPath = resultDestFolderLongPath + lastLetterInDestImageLongPath + resultYearAndMonthFolderToSaveTo + resultNewName;
								// In test mode neither branch runs, but the row is still listed
								// with IsTest set, so the preview and menus use the source path.
								if (radCopy.Checked)
								{
									File.Copy(sourceFileFullCurrentPath, destImageLongPath);
									AppendToLogBuilder(COPY, sourceFileFullCurrentPath + " -> " + destImageLongPath);
									CopyAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
								}
								else if (radMove.Checked)
								{
									File.Move(sourceFileFullCurrentPath, destImageLongPath);
									AppendToLogBuilder(MOVE, sourceFileFullCurrentPath + " -> " + destImageLongPath);
									MoveAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
								}

								var photoFile = new PhotoFile(sourceFileFullCurrentPath, destImageLongPath, resultCameraModelSpaceFix, radTest.Checked);
								Invoke(new SetResultListTextCallback(SetResultListText), new object[] { photoFile });
								photosHandled += 1;
								Invoke(new SetPhotosHandledTextCallback(SetPhotosHandledText), new object[] { Convert.ToString(photosHandled) });
								Invoke(new SetPhotosHandledRefreshCallback(SetPhotosHandledRefresh));
							}
						}
					}
					else
					{
						// No clash: the file is copied or moved straight to the computed path, and
						// test mode only lists it.
						if (radCopy.Checked)
						{
							File.Copy(sourceFileFullCurrentPath, destImageLongPath);
							AppendToLogBuilder(COPY, sourceFileFullCurrentPath + " -> " + destImageLongPath);
							CopyAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
						}
						else if (radMove.Checked)
						{
							File.Move(sourceFileFullCurrentPath, destImageLongPath);
							AppendToLogBuilder(MOVE, sourceFileFullCurrentPath + " -> " + destImageLongPath);
							MoveAaeIfExists(sourceFileFullCurrentPath, destImageLongPath, extensionFromCurrentFile);
						}

						var photoFile = new PhotoFile(sourceFileFullCurrentPath, destImageLongPath, resultCameraModelSpaceFix, radTest.Checked);
						Invoke(new SetResultListTextCallback(SetResultListText), new object[] { photoFile });
						photosHandled += 1;
						Invoke(new SetPhotosHandledTextCallback(SetPhotosHandledText), new object[] { Convert.ToString(photosHandled) });
						Invoke(new SetPhotosHandledRefreshCallback(SetPhotosHandledRefresh));
					}
				}
				catch (ThreadAbortException)
				{
				}
				catch (Exception ex)
				{
					var errorText = ex.Message;
					if (ex is NotSupportedException)
					{
						errorText = AllResources.Fileisnotavalidimage;
					}

					photosError += 1;
					try
					{
						Invoke(new SetPhotosErrorTextCallback(SetPhotosErrorText), new object[] { Convert.ToString(photosError) });
						Invoke(new SetPhotosErrorRefreshCallback(SetPhotosErrorRefresh));
						Invoke(new SetErrorListTextCallback(SetErrorListText), new object[] { sourceFileFullCurrentPath + " (" + AllResources.Error + ": " + errorText + ": " + ex.StackTrace + ")" });
					}
					catch (Exception)
					{

					}
				}

				// Remaining time = average milliseconds per file so far times the files left. 40
				// seconds after 20 of 100 files gives 2000 ms × 80 = 160 s, shown as "2m:40s".
				// Under a minute it shows whole seconds only.
				percentDone += percentPerPhoto;
				photosDone++;

				var photosLeft = total - photosDone;
				var timespan = TimeSpan.FromMilliseconds(stopWatch.ElapsedMilliseconds / photosDone * photosLeft);
				string remainingTime = string.Format("{0:D1}h:{1:D1}m:{2:D1}s", timespan.Hours, timespan.Minutes, timespan.Seconds);
				if (Math.Abs(timespan.TotalMinutes) < 1)
				{
					remainingTime = string.Format("{0:D1} seconds", timespan.Seconds);
				}
				else if (Math.Abs(timespan.TotalHours) < 1)
				{
					remainingTime = string.Format("{0:D1}m:{1:D1}s", timespan.Minutes, timespan.Seconds);
				}
				Invoke(new SetTxtTimeRemainingCallback(SetTxtRemainingTimeText), new object[] { remainingTime });
				// The bar value is the rounded running percentage. The final call below forces it
				// to 100.
				Invoke(new SetBarProgressCallback(SetBarProgressValue), new object[] { (int)Math.Round(percentDone) });
			}

			// The log is written even after a stop, so a partial run's copies and moves are still
			// recorded.
			WriteLogFile();
			if (!_runRename)
				return;
			_runRename = false;
			Invoke(new SetProgressVisibleCallback(SetProgressVisible), new object[] { false });
			Invoke(new SetStatusTextCallback(SetStatusText), new object[] { AllResources.Photohandlingfinished });
			Invoke(new SetTxtTimeRemainingCallback(SetTxtRemainingTimeText), new object[] { "" });
			Invoke(new SetBarProgressCallback(SetBarProgressValue), new object[] { 100 });
			Invoke(new SetStatusRefreshCallback(SetStatusRefresh));
			Invoke(new SetBtnSourceFolderCallback(SetBtnSourceFolder), new object[] { true });
			Invoke(new SetBtnDestFolderCallback(SetBtnDestFolder), new object[] { true });
			if (!this.chkSameAsImageFolder.Checked)
			{
				Invoke(new SetBtnDestFolderVideoCallback(SetBtnDestFolderVideo), new object[] { true });
				Invoke(new SetTxtDestFolderVideoCallback(SetTxtDestFolderVideo), new object[] { true });
			}
			Invoke(new SetRadCopyCallback(SetRadCopy), new object[] { true });
			Invoke(new SetRadMoveCallback(SetRadMove), new object[] { true });
			Invoke(new SetRadTestCallback(SetRadTest), new object[] { true });
			Invoke(new SetChkSubfoldersCallback(SetChkSubfolders), new object[] { true });
			Invoke(new SetChkSameAsImageFolderCallback(SetChkSameAsImageFolder), new object[] { true });
			Invoke(new SetChkExcludeProgramFilesCallback(SetChkExcludeProgramFiles), new object[] { true });
			Invoke(new SetBtnRegisterCallback(SetBtnRegister), new object[] { true });
			Invoke(new SetChkMonthNameInMontFolderCallback(SetChkMonthNameInMontFolder), new object[] { true });
			Invoke(new SetCheckboxMonthCallback(SetCheckboxMonth), new object[] { true });
			Invoke(new SetCheckboxYearCallback(SetCheckboxYear), new object[] { true });
			Invoke(new SetChkJpgCallback(SetChkJpg), new object[] { true });
			Invoke(new SetChkPngCallback(SetChkPng), new object[] { true });
			Invoke(new SetChkGifCallback(SetChkGif), new object[] { true });
			Invoke(new SetChkRawCallback(SetChkRaw), new object[] { true });
			Invoke(new SetChkMp4Callback(SetChkMp4), new object[] { true });
			Invoke(new SetChkMovCallback(SetChkMov), new object[] { true });
			Invoke(new SetChk3gpCallback(SetChk3gp), new object[] { true });
			Invoke(new SetChkAviCallback(SetChkAvi), new object[] { true });
			Invoke(new SetChkWebmCallback(SetChkWebm), new object[] { true });
			Invoke(new SetChkBmpCallback(SetChkBmp), new object[] { true });
			Invoke(new SetChkHeicCallback(SetChkHeic), new object[] { true });
			Invoke(new SetChkAllImagesCallback(SetChkAllImages), new object[] { true });
			Invoke(new SetChkAllVideosCallback(SetChkAllVideos), new object[] { true });
			Invoke(new SetComRawtypesCallback(this.SetComRawtypes), new object[] { true });
			Invoke(new SetBtnSaveSettingsCallback(SetBtnSaveSettings), new object[] { true });
			Invoke(new SetBtnResetSettingsCallback(SetBtnResetSettings), new object[] { true });
			Invoke(new SetTxtDestFolderCallback(SetTxtDestFolder), new object[] { true });
			Invoke(new SetTxtSourceFolderCallback(SetTxtSourceFolder), new object[] { true });
			Invoke(new SetStartButtonTextCallback(SetStartButtonText), new object[] { AllResources.Start });
		}

		/// <summary>
		/// Decides which destination folder a file goes to. It includes .qt, .mpg and .mpeg, which
		/// GetFileTypeList adds under the MOV and MP4 boxes. The comparison ignores case.
		/// </summary>
		private bool IsVideoFile(string ending)
		{
			return ending.ToLower() == ".mov" || ending.ToLower() == ".qt"
				   || ending.ToLower() == ".mp4"
				   || ending.ToLower() == ".mpg"
				   || ending.ToLower() == ".mpeg"
				   || ending.ToLower() == ".avi"
				   || ending.ToLower() == ".webm" || ending.ToLower() == ".3gp";
		}

		/// <summary>
		/// Returns the file's last write time. This is the fallback date for every file without
		/// usable metadata.
		/// </summary>
		private DateTime GetEarliesFileDatetime(string s)
		{
			return File.GetLastWriteTime(s);
		}

		/// <summary>
		/// Copies a sidecar with the same base name and extension .aae, but only for JPEG and PNG
		/// files. For example, "IMG_1.JPG" copies "IMG_1.aae" next to the new name. An existing
		/// sidecar at the destination is never overwritten, and errors are ignored.
		/// </summary>
		private void CopyAaeIfExists(string sourceFileFullpath, string newFileFullPath, string ext)
		{
			// Also copy any iOS edit file.
			try
			{
				if (ext != null && (ext.ToLower() == ".jpg" || ext.ToLower() == ".jpeg" || ext.ToLower() == ".png"))
					if (sourceFileFullpath != null && newFileFullPath != null)
					{
						var sourceAaePath = Path.ChangeExtension(sourceFileFullpath, "aae");
						if (File.Exists(sourceAaePath))
						{
							var destAaePath = Path.ChangeExtension(newFileFullPath, "aae");
							if (!File.Exists(destAaePath))
								File.Copy(sourceAaePath, destAaePath);
						}
					}
			}
			catch (Exception)
			{
				// Do nothing.
			}
		}

		/// <summary>
		/// Like CopyAaeIfExists, but moves the sidecar. If one already exists at the destination,
		/// the source sidecar is deleted instead. It is also called after a duplicate source is
		/// deleted, so that file's sidecar does not stay behind.
		/// </summary>
		private void MoveAaeIfExists(string sourceFileFullpath, string newFileFullPath, string ext)
		{
			// Also move any iOS edit file.
			try
			{
				if (ext != null && (ext.ToLower() == ".jpg" || ext.ToLower() == ".jpeg" || ext.ToLower() == ".png"))
					if (sourceFileFullpath != null && newFileFullPath != null)
					{
						var sourceAaePath = Path.ChangeExtension(sourceFileFullpath, "aae");
						if (File.Exists(sourceAaePath))
						{
							var destAaePath = Path.ChangeExtension(newFileFullPath, "aae");
							if (!File.Exists(destAaePath))
								File.Move(sourceAaePath, destAaePath);
							else
								File.Delete(sourceAaePath);
						}
					}
			}
			catch (Exception)
			{
				// Do nothing.
			}
		}

		/// <summary>
		/// Builds the lowercase extension list that GetFiles matches against. Some boxes add
		/// several extensions: MOV adds .qt, MP4 adds .mpg and .mpeg, HEIC adds .heif. Repeated
		/// entries do no harm because matching uses Contains. rawType must be non-null when raw is
		/// ticked.
		/// </summary>
		private List<string> GetFileTypeList(RawType rawType)
		{
			var fileTypeList = new List<string>();

			if (chkRaw.Checked)
				fileTypeList.AddRange(rawType.Extensions);
			if (chkJpg.Checked)
			{
				fileTypeList.Add(".jpg");
				fileTypeList.Add(".jpeg");
			}
			if (chkGif.Checked)
				fileTypeList.Add(".gif");
			if (chkPng.Checked)
				fileTypeList.Add(".png");

			if (chkMov.Checked)
			{
				fileTypeList.Add(".mov");
				fileTypeList.Add(".qt");
			}
			if (chkMp4.Checked)
			{
				fileTypeList.Add(".mp4");
				fileTypeList.Add(".mpg");
				fileTypeList.Add(".mpeg");
			}
			if (chkAvi.Checked)
				fileTypeList.Add(".avi");
			if (chkWebm.Checked)
				fileTypeList.Add(".webm");

			if (chkBmp.Checked)
				fileTypeList.Add(".bmp");
			if (chkHeic.Checked)
			{
				fileTypeList.Add(".heic");
				fileTypeList.Add(".heif");
			}
			if (chk3gp.Checked)
				fileTypeList.Add(".3gp");
			return fileTypeList;
		}

		/// <summary>
		/// Restores the default type and folder-layout options. Folder choices and the camera-type
		/// selection are left alone. The All boxes are worked out again because setting Checked
		/// does not run the Click handlers.
		/// </summary>
		private void ResetSettings()
		{
			chkExcludeProgramFiles.Checked = true;
			chkMonthNameInMontFolder.Checked = false;

			checkboxMonth.Checked = true;
			checkboxYear.Checked = true;

			chkJpg.Checked = true;
			chkGif.Checked = true;
			chkPng.Checked = true;

			chkMov.Checked = false;
			chkMp4.Checked = false;

			chkRaw.Checked = false;

			chkAvi.Checked = false;
			chk3gp.Checked = false;

			chkBmp.Checked = true;
			chkHeic.Checked = true;

			chkWebm.Checked = false;

			comRawtypes.Visible = false;

			UpdateAllVideosCheckbox();
			UpdateAllImagesCheckbox();

			if (_isLoaded)
				_settingsChanged = true;
		}

		/// <summary>
		/// Writes each option as an element with a "value" attribute holding "True" or "False",
		/// which LoadSettings reads back. chkRaw also gets a "name" attribute after value. The file
		/// is replaced in the working directory. On failure a message is shown and _settingsChanged
		/// stays set.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				var xmlDocument = new XmlDocument();
				var xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
				xmlDocument.AppendChild(xmlDeclaration);

				var settingsElement = xmlDocument.CreateElement("settings");
				xmlDocument.AppendChild(settingsElement);

				var chkExcludeProgramFilesElement = xmlDocument.CreateElement("chkExcludeProgramFiles");
				settingsElement.AppendChild(chkExcludeProgramFilesElement);
				var xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkExcludeProgramFiles.Checked.ToString();
				chkExcludeProgramFilesElement.Attributes.Append(xmlAttribute);

				var chkMonthNameInMontFolderElement = xmlDocument.CreateElement("chkMonthNameInMontFolder");
				settingsElement.AppendChild(chkMonthNameInMontFolderElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkMonthNameInMontFolder.Checked.ToString();
				chkMonthNameInMontFolderElement.Attributes.Append(xmlAttribute);

				var checkboxMonthElement = xmlDocument.CreateElement("checkboxMonth");
				settingsElement.AppendChild(checkboxMonthElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = checkboxMonth.Checked.ToString();
				checkboxMonthElement.Attributes.Append(xmlAttribute);

				var checkboxYearElement = xmlDocument.CreateElement("checkboxYear");
				settingsElement.AppendChild(checkboxYearElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = checkboxYear.Checked.ToString();
				checkboxYearElement.Attributes.Append(xmlAttribute);

				var chkJpgElement = xmlDocument.CreateElement("chkJpg");
				settingsElement.AppendChild(chkJpgElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkJpg.Checked.ToString();
				chkJpgElement.Attributes.Append(xmlAttribute);

				var chkRawElement = xmlDocument.CreateElement("chkRaw");
				settingsElement.AppendChild(chkRawElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkRaw.Checked.ToString();
				chkRawElement.Attributes.Append(xmlAttribute);

				// The camera type is saved by its display text, which LoadSettings matches against
				// the combo items.
				if (comRawtypes.SelectedIndex != -1)
				{
					xmlAttribute = xmlDocument.CreateAttribute("name");
					xmlAttribute.Value = comRawtypes.SelectedItem.ToString();
					chkRawElement.Attributes.Append(xmlAttribute);
				}

				var chkGifElement = xmlDocument.CreateElement("chkGif");
				settingsElement.AppendChild(chkGifElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkGif.Checked.ToString();
				chkGifElement.Attributes.Append(xmlAttribute);

				var chkPngElement = xmlDocument.CreateElement("chkPng");
				settingsElement.AppendChild(chkPngElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkPng.Checked.ToString();
				chkPngElement.Attributes.Append(xmlAttribute);

				// Videos
				var chkMp4Element = xmlDocument.CreateElement("chkMp4");
				settingsElement.AppendChild(chkMp4Element);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkMp4.Checked.ToString();
				chkMp4Element.Attributes.Append(xmlAttribute);

				var chkMovElement = xmlDocument.CreateElement("chkMov");
				settingsElement.AppendChild(chkMovElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkMov.Checked.ToString();
				chkMovElement.Attributes.Append(xmlAttribute);

				var chkAviElement = xmlDocument.CreateElement("chkAvi");
				settingsElement.AppendChild(chkAviElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkAvi.Checked.ToString();

				chkAviElement.Attributes.Append(xmlAttribute);
				var chk3gpElement = xmlDocument.CreateElement("chk3gp");
				settingsElement.AppendChild(chk3gpElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chk3gp.Checked.ToString();

				chk3gpElement.Attributes.Append(xmlAttribute);
				var chkWebmElement = xmlDocument.CreateElement("chkWebm");
				settingsElement.AppendChild(chkWebmElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkWebm.Checked.ToString();

				chkWebmElement.Attributes.Append(xmlAttribute);

				var chkBmpElement = xmlDocument.CreateElement("chkBmp");
				settingsElement.AppendChild(chkBmpElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkBmp.Checked.ToString();
				chkBmpElement.Attributes.Append(xmlAttribute);

				var chkHeicElement = xmlDocument.CreateElement("chkHeic");
				settingsElement.AppendChild(chkHeicElement);
				xmlAttribute = xmlDocument.CreateAttribute("value");
				xmlAttribute.Value = chkHeic.Checked.ToString();
				chkHeicElement.Attributes.Append(xmlAttribute);

				var xmlTextWriter = new XmlTextWriter("settings.xml", Encoding.UTF8)
				{
					Formatting = Formatting.Indented
				};
				xmlDocument.Save(xmlTextWriter);
				xmlTextWriter.Close();

				if (_isLoaded)
					_settingsChanged = false;
			}
			catch (Exception exception)
			{
				MessageBox.Show(AllResources.Failedtosavesettings + ". " + AllResources.Errormessage + ": " + exception.Message + ")", AllResources.Failedtosavesettings, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// The value must lie from 0 to 100, or ProgressBar throws. RenameAction passes the rounded
		/// running percentage. This and the one-line helpers below are reached from the worker only
		/// through Invoke, so they run on the UI thread.
		/// </summary>
		private void SetBarProgressValue(int value)
		{
			barProgress.Value = value;
		}

		private void SetTxtRemainingTimeText(string text)
		{
			this.txtTimeRemaining.Text = text;
		}

		private void SetBtnDestFolder(bool enabled)
		{
			btnDestFolder.Enabled = enabled;
		}

		private void SetBtnDestFolderVideo(bool enabled)
		{
			this.btnDestFolderVideo.Enabled = enabled;
		}

		private void SetBtnRegister(bool enabled)
		{
			btnRegister.Enabled = enabled;
		}

		private void SetBtnResetSettings(bool enabled)
		{
			btnResetSettings.Enabled = enabled;
		}

		private void SetBtnSaveSettings(bool enabled)
		{
			btnSaveSettings.Enabled = enabled;
		}

		private void SetBtnSourceFolder(bool enabled)
		{
			btnSourceFolder.Enabled = enabled;
		}

		private void SetBtnStart(bool enabled)
		{
			btnStart.Enabled = enabled;
		}

		private void SetChkExcludeProgramFiles(bool enabled)
		{
			chkExcludeProgramFiles.Enabled = enabled;
		}

		private void SetChkMonthNameInMontFolder(bool enabled)
		{
			chkMonthNameInMontFolder.Enabled = enabled;
		}

		private void SetCheckboxMonth(bool enabled)
		{
			checkboxMonth.Enabled = enabled;
		}

		private void SetCheckboxYear(bool enabled)
		{
			checkboxYear.Enabled = enabled;
		}

		private void SetChkSubfolders(bool enabled)
		{
			chkSubfolders.Enabled = enabled;
		}

		private void SetChkSameAsImageFolder(bool enabled)
		{
			this.chkSameAsImageFolder.Enabled = enabled;
		}

		private void SetComRawtypes(bool enabled)
		{
			comRawtypes.Enabled = enabled;
		}

		private void SetDuplicateListText(string text)
		{
			lstDuplicate.Items.Add(text);
		}

		private void SetErrorListText(string text)
		{
			lstError.Items.Add(text);
		}

		/// <summary>
		/// Called through Invoke by CheckValidReg, so the whole form is disabled on the UI thread.
		/// </summary>
		private void SetFormEnabled(bool enabled)
		{
			Enabled = enabled;
		}

		private void SetPhotosDuplicatedRefresh()
		{
			txtPhotosDuplicated.Refresh();
		}

		private void SetPhotosDuplicatedText(string text)
		{
			txtPhotosDuplicated.Text = text;
		}

		private void SetPhotosErrorRefresh()
		{
			txtPhotosError.Refresh();
		}

		private void SetPhotosErrorText(string text)
		{
			txtPhotosError.Text = text;
		}

		private void SetPhotosHandledRefresh()
		{
			txtPhotosHandled.Refresh();
		}

		private void SetPhotosHandledText(string text)
		{
			txtPhotosHandled.Text = text;
		}

		/// <summary>
		/// Repaints the animated progress picture while the UI thread would otherwise not get round
		/// to it.
		/// </summary>
		private void SetProgressRefresh()
		{
			picProgress.Refresh();
		}

		private void SetProgressVisible(bool visible)
		{
			picProgress.Visible = visible;
		}

		private void SetRadCopy(bool enabled)
		{
			radCopy.Enabled = enabled;
		}

		private void SetRadMove(bool enabled)
		{
			radMove.Enabled = enabled;
		}

		private void SetChkJpg(bool enabled)
		{
			chkJpg.Enabled = enabled;
		}

		private void SetChkGif(bool enabled)
		{
			chkGif.Enabled = enabled;
		}

		private void SetChkPng(bool enabled)
		{
			chkPng.Enabled = enabled;
		}

		private void SetChkRaw(bool enabled)
		{
			chkRaw.Enabled = enabled;
		}

		private void SetChkMp4(bool enabled)
		{
			chkMp4.Enabled = enabled;
		}

		private void SetChkMov(bool enabled)
		{
			chkMov.Enabled = enabled;
		}

		private void SetChk3gp(bool enabled)
		{
			chk3gp.Enabled = enabled;
		}

		private void SetChkAvi(bool enabled)
		{
			chkAvi.Enabled = enabled;
		}

		private void SetChkWebm(bool enabled)
		{
			chkWebm.Enabled = enabled;
		}

		private void SetChkBmp(bool enabled)
		{
			chkBmp.Enabled = enabled;
		}

		private void SetChkHeic(bool enabled)
		{
			chkHeic.Enabled = enabled;
		}

		private void SetChkAllImages(bool enabled)
		{
			chkAllImages.Enabled = enabled;
		}

		private void SetChkAllVideos(bool enabled)
		{
			chkAllVideos.Enabled = enabled;
		}

		private void SetRadTest(bool enabled)
		{
			radTest.Enabled = enabled;
		}

		/// <summary>
		/// radTest shares its container with radCopy and radMove, so checking it unchecks whichever
		/// of those was on.
		/// </summary>
		private void SetRadTestChecked(bool radChecked)
		{
			radTest.Checked = radChecked;
		}

		/// <summary>
		/// Adds the PhotoFile itself rather than a string. The list shows its ToString, and the
		/// selection and menu handlers cast rows back to PhotoFile.
		/// </summary>
		private void SetResultListText(PhotoFile photoFile)
		{
			lstResult.Items.Add(photoFile);
		}

		private void SetStartButtonText(string text)
		{
			btnStart.Text = text;
		}

		private void SetStatusRefresh()
		{
			txtStatus.Refresh();
		}

		private void SetStatusText(string text)
		{
			txtStatus.Text = text;
		}

		private void SetTotalPhotosRefresh()
		{
			txtTotalPhotos.Refresh();
		}

		private void SetTotalPhotosText(string text)
		{
			txtTotalPhotos.Text = text;
		}

		private void SetTxtDestFolder(bool enabled)
		{
			txtDestFolder.Enabled = enabled;
		}

		private void SetTxtDestFolderVideo(bool enabled)
		{
			this.txtDestFolderVideo.Enabled = enabled;
		}
		private void SetTxtSourceFolder(bool enabled)
		{
			txtSourceFolder.Enabled = enabled;
		}

		/// <summary>
		/// Writes the run's lines to "log\\log_&lt;timestamp&gt;.txt" relative to the working
		/// directory and records that path for the open-log menu. Nothing is written when the
		/// builder is empty. The builder is emptied in every case.
		/// </summary>
		private void WriteLogFile()
		{
			try
			{
				if (_logBuilder != null && _logBuilder.Length > 0)
				{
					if (!Directory.Exists("log"))
						Directory.CreateDirectory("log");

					_lastLogFile = "log\\log_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".txt";
					var sw = new StreamWriter(_lastLogFile);
					sw.Write(_logBuilder);
					sw.Close();
					sw.Dispose();
				}
			}
			catch (Exception)
			{

			}
			finally
			{
				if (_logBuilder != null)
					_logBuilder.Length = 0;
			}
		}

		/// <summary>
		/// Month options are shown only while year folders are on, because RenameAction builds
		/// month folders only with the year ticked.
		/// </summary>
		private void checkboxYear_CheckedChanged(object sender, EventArgs e)
		{
			checkboxMonth.Visible = checkboxYear.Checked;

			chkMonthNameInMontFolder.Visible = checkboxYear.Checked;

			if (_isLoaded)
				_settingsChanged = true;
		}

		/// <summary>
		/// The month-name option is shown only while month folders are on.
		/// </summary>
		private void checkboxMonth_CheckedChanged(object sender, EventArgs e)
		{
			chkMonthNameInMontFolder.Visible = checkboxMonth.Checked;

			if (_isLoaded)
				_settingsChanged = true;
		}

		/// <summary>
		/// The type boxes have AutoCheck off, so each Click handler flips Checked itself and then
		/// recomputes the matching All box. Clicks only happen after load, so _settingsChanged is
		/// set without checking _isLoaded.
		/// </summary>
		private void chkJpg_Clicked(object sender, EventArgs e)
		{
			chkJpg.Checked = !chkJpg.Checked;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		/// <summary>
		/// Ticked only when every image type, raw included, is ticked.
		/// </summary>
		private void UpdateAllImagesCheckbox()
		{
			chkAllImages.Checked = chkJpg.Checked && chkGif.Checked && chkBmp.Checked && chkPng.Checked && chkRaw.Checked && chkHeic.Checked;
		}
		/// <summary>
		/// Ticked only when every video type is ticked.
		/// </summary>
		private void UpdateAllVideosCheckbox()
		{
			chkAllVideos.Checked = chkAvi.Checked && chkMp4.Checked && chkMov.Checked && chkWebm.Checked && chk3gp.Checked;
		}
		/// <summary>
		/// Showing the combo also selects its first sorted entry when none is chosen, so a raw run
		/// always has a type.
		/// </summary>
		private void chkRaw_Clicked(object sender, EventArgs e)
		{
			chkRaw.Checked = !chkRaw.Checked;
			comRawtypes.Visible = chkRaw.Checked;
			if (comRawtypes.Visible && comRawtypes.SelectedIndex == -1)
				comRawtypes.SelectedIndex = 0;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		private void chkMov_Clicked(object sender, EventArgs e)
		{
			chkMov.Checked = !chkMov.Checked;
			_settingsChanged = true;

			UpdateAllVideosCheckbox();
		}

		private void chkMp4_Clicked(object sender, EventArgs e)
		{
			chkMp4.Checked = !chkMp4.Checked;
			_settingsChanged = true;

			UpdateAllVideosCheckbox();
		}

		private void chkGif_Clicked(object sender, EventArgs e)
		{
			chkGif.Checked = !chkGif.Checked;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		private void chkPng_Clicked(object sender, EventArgs e)
		{
			chkPng.Checked = !chkPng.Checked;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		private void chkWebm_Clicked(object sender, EventArgs e)
		{
			chkWebm.Checked = !chkWebm.Checked;
			_settingsChanged = true;

			UpdateAllVideosCheckbox();
		}

		private void chk3gp_Clicked(object sender, EventArgs e)
		{
			chk3gp.Checked = !chk3gp.Checked;
			_settingsChanged = true;
			UpdateAllVideosCheckbox();
		}

		private void chkAvi_Clicked(object sender, EventArgs e)
		{
			chkAvi.Checked = !chkAvi.Checked;
			_settingsChanged = true;
			UpdateAllVideosCheckbox();
		}

		private void chkBmp_Clicked(object sender, EventArgs e)
		{
			chkBmp.Checked = !chkBmp.Checked;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		/// <summary>
		/// Toggles itself and pushes the new state to every video box. Setting Checked does not
		/// raise Click, so the per-box handlers do not run again.
		/// </summary>
		private void chkAllVideos_Clicked(object sender, EventArgs e)
		{
			chkAllVideos.Checked = !chkAllVideos.Checked;

			this.chkMp4.Checked = this.chkAllVideos.Checked;
			this.chkAvi.Checked = this.chkAllVideos.Checked;
			this.chkMov.Checked = this.chkAllVideos.Checked;
			this.chk3gp.Checked = this.chkAllVideos.Checked;
			this.chkWebm.Checked = this.chkAllVideos.Checked;

			_settingsChanged = true;
		}

		/// <summary>
		/// Same as the All-videos handler for image types. It also shows or hides the camera-type
		/// combo to follow raw, and selects its first entry when needed.
		/// </summary>
		private void ChkAllImagesClick(object sender, EventArgs e)
		{
			chkAllImages.Checked = !chkAllImages.Checked;

			this.chkJpg.Checked = this.chkAllImages.Checked;
			this.chkGif.Checked = this.chkAllImages.Checked;
			this.chkBmp.Checked = this.chkAllImages.Checked;
			this.chkPng.Checked = this.chkAllImages.Checked;
			this.chkRaw.Checked = this.chkAllImages.Checked;
			this.chkHeic.Checked = this.chkAllImages.Checked;
			this.comRawtypes.Visible = chkRaw.Checked;
			if (comRawtypes.Visible && comRawtypes.SelectedIndex == -1)
				comRawtypes.SelectedIndex = 0;

			_settingsChanged = true;
		}

		private void chkHeic_Clicked(object sender, EventArgs e)
		{
			chkHeic.Checked = !chkHeic.Checked;
			_settingsChanged = true;
			UpdateAllImagesCheckbox();
		}

		/// <summary>
		/// Saved to the registry straight away rather than to settings.xml. The Load handler
		/// restores it before LoadSettings runs.
		/// </summary>
		private void chkSubfolders_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer"))
				{
					key?.SetValue(RegKeyIncludeSubFolders, chkSubfolders.Checked.ToString());
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// While ticked, the video folder takes the image folder's text, its controls are locked
		/// and the value is saved. Unticking only unlocks the controls and keeps the text.
		/// </summary>
		private void chkSameAsImageFolder_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSameAsImageFolder.Checked)
			{
				this.txtDestFolderVideo.Text = this.txtDestFolder.Text;
				this.btnDestFolderVideo.Enabled = false;
				this.txtDestFolderVideo.Enabled = false;

				try
				{
					using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer"))
					{
						key?.SetValue(RegKeyDefaultDestFolderVideo, this.txtDestFolderVideo.Text);
					}
				}
				catch (Exception)
				{

				}
			}
			else
			{
				this.btnDestFolderVideo.Enabled = true;
				this.txtDestFolderVideo.Enabled = true;
			}
		}
		/// <summary>
		/// Same pattern as the image folder. A cancelled dialog keeps the preset text, and the
		/// result is saved to the registry at once.
		/// </summary>
		private void btnDestFolderVideo_Click(object sender, EventArgs e)
		{
			var folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = this.txtDestFolderVideo.Text;
			folderDialog.ShowDialog();
			txtDestFolderVideo.Text = folderDialog.SelectedPath;

			try
			{
				using (var key = Registry.CurrentUser.CreateSubKey("Software\\PhotoFileOrganizer"))
				{
					key?.SetValue(RegKeyDefaultDestFolderVideo, this.txtDestFolderVideo.Text);
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Disposes the designer's component container, which owns the context menu, and then the
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every control and attaches its handlers. The constructor calls it
		/// before anything touches a control. Test mode is checked by default, so a fresh window
		/// only lists files until the user picks copy or move. The type boxes use AutoCheck off
		/// with Click handlers, and comRawtypes is sorted.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoFileOrganizer));
			this.btnSourceFolder = new System.Windows.Forms.Button();
			this.txtSourceFolder = new System.Windows.Forms.TextBox();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.barProgress = new System.Windows.Forms.ProgressBar();
			this.txtDestFolder = new System.Windows.Forms.TextBox();
			this.btnDestFolder = new System.Windows.Forms.Button();
			this.radMove = new System.Windows.Forms.RadioButton();
			this.radCopy = new System.Windows.Forms.RadioButton();
			this.radTest = new System.Windows.Forms.RadioButton();
			this.btnStart = new System.Windows.Forms.Button();
			this.chkSubfolders = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.chkSameAsImageFolder = new System.Windows.Forms.CheckBox();
			this.btnDestFolderVideo = new System.Windows.Forms.Button();
			this.txtDestFolderVideo = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtTotalPhotos = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtPhotosDuplicated = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtPhotosError = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPhotosHandled = new System.Windows.Forms.TextBox();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.picThumb = new System.Windows.Forms.PictureBox();
			this.picProgress = new System.Windows.Forms.PictureBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnSaveSettings = new System.Windows.Forms.Button();
			this.btnResetSettings = new System.Windows.Forms.Button();
			this.boxGlobalSettings = new System.Windows.Forms.GroupBox();
			this.checkboxMonth = new System.Windows.Forms.CheckBox();
			this.checkboxYear = new System.Windows.Forms.CheckBox();
			this.chkMonthNameInMontFolder = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkHeic = new System.Windows.Forms.CheckBox();
			this.chkAllVideos = new System.Windows.Forms.CheckBox();
			this.chkAllImages = new System.Windows.Forms.CheckBox();
			this.chkWebm = new System.Windows.Forms.CheckBox();
			this.chk3gp = new System.Windows.Forms.CheckBox();
			this.chkAvi = new System.Windows.Forms.CheckBox();
			this.chkBmp = new System.Windows.Forms.CheckBox();
			this.chkMov = new System.Windows.Forms.CheckBox();
			this.chkMp4 = new System.Windows.Forms.CheckBox();
			this.chkPng = new System.Windows.Forms.CheckBox();
			this.chkGif = new System.Windows.Forms.CheckBox();
			this.chkRaw = new System.Windows.Forms.CheckBox();
			this.chkJpg = new System.Windows.Forms.CheckBox();
			this.comRawtypes = new System.Windows.Forms.ComboBox();
			this.chkExcludeProgramFiles = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.lstDuplicate = new System.Windows.Forms.ListBox();
			this.lstError = new System.Windows.Forms.ListBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.lnkWebsite = new System.Windows.Forms.LinkLabel();
			this.btnRegister = new System.Windows.Forms.Button();
			this.lblRegCode = new System.Windows.Forms.Label();
			this.lblRegName = new System.Windows.Forms.Label();
			this.txtRegCode = new System.Windows.Forms.TextBox();
			this.txtRegName = new System.Windows.Forms.TextBox();
			this.txtAbout = new System.Windows.Forms.TextBox();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.lnkBuyNow = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.lblTimeRemaining = new System.Windows.Forms.Label();
			this.txtTimeRemaining = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picThumb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.boxGlobalSettings.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSourceFolder
			// 
			resources.ApplyResources(this.btnSourceFolder, "btnSourceFolder");
			this.btnSourceFolder.Name = "btnSourceFolder";
			this.btnSourceFolder.UseVisualStyleBackColor = true;
			this.btnSourceFolder.Click += new System.EventHandler(this.btnSourceFolder_Click);
			// 
			// txtSourceFolder
			// 
			resources.ApplyResources(this.txtSourceFolder, "txtSourceFolder");
			this.txtSourceFolder.Name = "txtSourceFolder";
			this.txtSourceFolder.ReadOnly = true;
			this.txtSourceFolder.TabStop = false;
			this.txtSourceFolder.Click += new System.EventHandler(this.btnSourceFolder_Click);
			// 
			// lstResult
			// 
			resources.ApplyResources(this.lstResult, "lstResult");
			this.lstResult.FormattingEnabled = true;
			this.lstResult.Name = "lstResult";
			this.lstResult.SelectedIndexChanged += new System.EventHandler(this.lstResult_SelectedIndexChanged);
			this.lstResult.DoubleClick += new System.EventHandler(this.MenuOpenPhotoClick);
			this.lstResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstResult_MouseDown);
			// 
			// barProgress
			// 
			resources.ApplyResources(this.barProgress, "barProgress");
			this.barProgress.Name = "barProgress";
			// 
			// txtDestFolder
			// 
			resources.ApplyResources(this.txtDestFolder, "txtDestFolder");
			this.txtDestFolder.Name = "txtDestFolder";
			this.txtDestFolder.ReadOnly = true;
			this.txtDestFolder.TabStop = false;
			this.txtDestFolder.Click += new System.EventHandler(this.BtnDestFolderClick);
			// 
			// btnDestFolder
			// 
			resources.ApplyResources(this.btnDestFolder, "btnDestFolder");
			this.btnDestFolder.Name = "btnDestFolder";
			this.btnDestFolder.UseVisualStyleBackColor = true;
			this.btnDestFolder.Click += new System.EventHandler(this.BtnDestFolderClick);
			// 
			// radMove
			// 
			resources.ApplyResources(this.radMove, "radMove");
			this.radMove.Name = "radMove";
			this.radMove.TabStop = true;
			this.radMove.UseVisualStyleBackColor = true;
			// 
			// radCopy
			// 
			resources.ApplyResources(this.radCopy, "radCopy");
			this.radCopy.Name = "radCopy";
			this.radCopy.TabStop = true;
			this.radCopy.UseVisualStyleBackColor = true;
			// 
			// radTest
			// 
			resources.ApplyResources(this.radTest, "radTest");
			this.radTest.Checked = true;
			this.radTest.Name = "radTest";
			this.radTest.TabStop = true;
			this.radTest.UseVisualStyleBackColor = true;
			// 
			// btnStart
			// 
			resources.ApplyResources(this.btnStart, "btnStart");
			this.btnStart.Name = "btnStart";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// chkSubfolders
			// 
			resources.ApplyResources(this.chkSubfolders, "chkSubfolders");
			this.chkSubfolders.Checked = true;
			this.chkSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSubfolders.Name = "chkSubfolders";
			this.chkSubfolders.UseVisualStyleBackColor = true;
			this.chkSubfolders.CheckedChanged += new System.EventHandler(this.chkSubfolders_CheckedChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.txtTimeRemaining);
			this.tabPage1.Controls.Add(this.lblTimeRemaining);
			this.tabPage1.Controls.Add(this.chkSameAsImageFolder);
			this.tabPage1.Controls.Add(this.btnDestFolderVideo);
			this.tabPage1.Controls.Add(this.txtDestFolderVideo);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.txtTotalPhotos);
			this.tabPage1.Controls.Add(this.label15);
			this.tabPage1.Controls.Add(this.txtPhotosDuplicated);
			this.tabPage1.Controls.Add(this.label14);
			this.tabPage1.Controls.Add(this.txtPhotosError);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.txtPhotosHandled);
			this.tabPage1.Controls.Add(this.txtStatus);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.pictureBox1);
			this.tabPage1.Controls.Add(this.txtSourceFolder);
			this.tabPage1.Controls.Add(this.picThumb);
			this.tabPage1.Controls.Add(this.picProgress);
			this.tabPage1.Controls.Add(this.btnSourceFolder);
			this.tabPage1.Controls.Add(this.btnStart);
			this.tabPage1.Controls.Add(this.chkSubfolders);
			this.tabPage1.Controls.Add(this.lstResult);
			this.tabPage1.Controls.Add(this.barProgress);
			this.tabPage1.Controls.Add(this.btnDestFolder);
			this.tabPage1.Controls.Add(this.radTest);
			this.tabPage1.Controls.Add(this.txtDestFolder);
			this.tabPage1.Controls.Add(this.radCopy);
			this.tabPage1.Controls.Add(this.radMove);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// chkSameAsImageFolder
			// 
			resources.ApplyResources(this.chkSameAsImageFolder, "chkSameAsImageFolder");
			this.chkSameAsImageFolder.Name = "chkSameAsImageFolder";
			this.chkSameAsImageFolder.UseVisualStyleBackColor = true;
			this.chkSameAsImageFolder.CheckedChanged += new System.EventHandler(this.chkSameAsImageFolder_CheckedChanged);
			// 
			// btnDestFolderVideo
			// 
			resources.ApplyResources(this.btnDestFolderVideo, "btnDestFolderVideo");
			this.btnDestFolderVideo.Name = "btnDestFolderVideo";
			this.btnDestFolderVideo.UseVisualStyleBackColor = true;
			this.btnDestFolderVideo.Click += new System.EventHandler(this.btnDestFolderVideo_Click);
			// 
			// txtDestFolderVideo
			// 
			resources.ApplyResources(this.txtDestFolderVideo, "txtDestFolderVideo");
			this.txtDestFolderVideo.Name = "txtDestFolderVideo";
			this.txtDestFolderVideo.ReadOnly = true;
			this.txtDestFolderVideo.TabStop = false;
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// txtTotalPhotos
			// 
			resources.ApplyResources(this.txtTotalPhotos, "txtTotalPhotos");
			this.txtTotalPhotos.Name = "txtTotalPhotos";
			this.txtTotalPhotos.ReadOnly = true;
			this.txtTotalPhotos.TabStop = false;
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// txtPhotosDuplicated
			// 
			resources.ApplyResources(this.txtPhotosDuplicated, "txtPhotosDuplicated");
			this.txtPhotosDuplicated.Name = "txtPhotosDuplicated";
			this.txtPhotosDuplicated.ReadOnly = true;
			this.txtPhotosDuplicated.TabStop = false;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// txtPhotosError
			// 
			resources.ApplyResources(this.txtPhotosError, "txtPhotosError");
			this.txtPhotosError.Name = "txtPhotosError";
			this.txtPhotosError.ReadOnly = true;
			this.txtPhotosError.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtPhotosHandled
			// 
			resources.ApplyResources(this.txtPhotosHandled, "txtPhotosHandled");
			this.txtPhotosHandled.Name = "txtPhotosHandled";
			this.txtPhotosHandled.ReadOnly = true;
			this.txtPhotosHandled.TabStop = false;
			// 
			// txtStatus
			// 
			resources.ApplyResources(this.txtStatus, "txtStatus");
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// picThumb
			// 
			this.picThumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picThumb, "picThumb");
			this.picThumb.Name = "picThumb";
			this.picThumb.TabStop = false;
			// 
			// picProgress
			// 
			resources.ApplyResources(this.picProgress, "picProgress");
			this.picProgress.Name = "picProgress";
			this.picProgress.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.btnSaveSettings);
			this.tabPage2.Controls.Add(this.btnResetSettings);
			this.tabPage2.Controls.Add(this.boxGlobalSettings);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// btnSaveSettings
			// 
			resources.ApplyResources(this.btnSaveSettings, "btnSaveSettings");
			this.btnSaveSettings.Name = "btnSaveSettings";
			this.btnSaveSettings.UseVisualStyleBackColor = true;
			this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
			// 
			// btnResetSettings
			// 
			resources.ApplyResources(this.btnResetSettings, "btnResetSettings");
			this.btnResetSettings.Name = "btnResetSettings";
			this.btnResetSettings.UseVisualStyleBackColor = true;
			this.btnResetSettings.Click += new System.EventHandler(this.btnResetSettings_Click);
			// 
			// boxGlobalSettings
			// 
			this.boxGlobalSettings.Controls.Add(this.checkboxMonth);
			this.boxGlobalSettings.Controls.Add(this.checkboxYear);
			this.boxGlobalSettings.Controls.Add(this.chkMonthNameInMontFolder);
			this.boxGlobalSettings.Controls.Add(this.groupBox2);
			this.boxGlobalSettings.Controls.Add(this.chkExcludeProgramFiles);
			resources.ApplyResources(this.boxGlobalSettings, "boxGlobalSettings");
			this.boxGlobalSettings.Name = "boxGlobalSettings";
			this.boxGlobalSettings.TabStop = false;
			// 
			// checkboxMonth
			// 
			this.checkboxMonth.Checked = true;
			this.checkboxMonth.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkboxMonth, "checkboxMonth");
			this.checkboxMonth.Name = "checkboxMonth";
			this.checkboxMonth.UseVisualStyleBackColor = true;
			this.checkboxMonth.CheckedChanged += new System.EventHandler(this.checkboxMonth_CheckedChanged);
			// 
			// checkboxYear
			// 
			resources.ApplyResources(this.checkboxYear, "checkboxYear");
			this.checkboxYear.Checked = true;
			this.checkboxYear.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkboxYear.Name = "checkboxYear";
			this.checkboxYear.UseVisualStyleBackColor = true;
			this.checkboxYear.CheckedChanged += new System.EventHandler(this.checkboxYear_CheckedChanged);
			// 
			// chkMonthNameInMontFolder
			// 
			resources.ApplyResources(this.chkMonthNameInMontFolder, "chkMonthNameInMontFolder");
			this.chkMonthNameInMontFolder.Name = "chkMonthNameInMontFolder";
			this.chkMonthNameInMontFolder.UseVisualStyleBackColor = true;
			this.chkMonthNameInMontFolder.CheckedChanged += new System.EventHandler(this.chkMonthNameInMontFolder_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkHeic);
			this.groupBox2.Controls.Add(this.chkAllVideos);
			this.groupBox2.Controls.Add(this.chkAllImages);
			this.groupBox2.Controls.Add(this.chkWebm);
			this.groupBox2.Controls.Add(this.chk3gp);
			this.groupBox2.Controls.Add(this.chkAvi);
			this.groupBox2.Controls.Add(this.chkBmp);
			this.groupBox2.Controls.Add(this.chkMov);
			this.groupBox2.Controls.Add(this.chkMp4);
			this.groupBox2.Controls.Add(this.chkPng);
			this.groupBox2.Controls.Add(this.chkGif);
			this.groupBox2.Controls.Add(this.chkRaw);
			this.groupBox2.Controls.Add(this.chkJpg);
			this.groupBox2.Controls.Add(this.comRawtypes);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// chkHeic
			// 
			this.chkHeic.AutoCheck = false;
			resources.ApplyResources(this.chkHeic, "chkHeic");
			this.chkHeic.Name = "chkHeic";
			this.chkHeic.UseVisualStyleBackColor = true;
			this.chkHeic.Click += new System.EventHandler(this.chkHeic_Clicked);
			// 
			// chkAllVideos
			// 
			this.chkAllVideos.AutoCheck = false;
			resources.ApplyResources(this.chkAllVideos, "chkAllVideos");
			this.chkAllVideos.Name = "chkAllVideos";
			this.chkAllVideos.UseVisualStyleBackColor = true;
			this.chkAllVideos.Click += new System.EventHandler(this.chkAllVideos_Clicked);
			// 
			// chkAllImages
			// 
			this.chkAllImages.AutoCheck = false;
			resources.ApplyResources(this.chkAllImages, "chkAllImages");
			this.chkAllImages.Name = "chkAllImages";
			this.chkAllImages.UseVisualStyleBackColor = true;
			this.chkAllImages.Click += new System.EventHandler(this.ChkAllImagesClick);
			// 
			// chkWebm
			// 
			this.chkWebm.AutoCheck = false;
			resources.ApplyResources(this.chkWebm, "chkWebm");
			this.chkWebm.Name = "chkWebm";
			this.chkWebm.UseVisualStyleBackColor = true;
			this.chkWebm.Click += new System.EventHandler(this.chkWebm_Clicked);
			// 
			// chk3gp
			// 
			this.chk3gp.AutoCheck = false;
			resources.ApplyResources(this.chk3gp, "chk3gp");
			this.chk3gp.Name = "chk3gp";
			this.chk3gp.UseVisualStyleBackColor = true;
			this.chk3gp.Click += new System.EventHandler(this.chk3gp_Clicked);
			// 
			// chkAvi
			// 
			this.chkAvi.AutoCheck = false;
			resources.ApplyResources(this.chkAvi, "chkAvi");
			this.chkAvi.Name = "chkAvi";
			this.chkAvi.UseVisualStyleBackColor = true;
			this.chkAvi.Click += new System.EventHandler(this.chkAvi_Clicked);
			// 
			// chkBmp
			// 
			this.chkBmp.AutoCheck = false;
			resources.ApplyResources(this.chkBmp, "chkBmp");
			this.chkBmp.Name = "chkBmp";
			this.chkBmp.UseVisualStyleBackColor = true;
			this.chkBmp.Click += new System.EventHandler(this.chkBmp_Clicked);
			// 
			// chkMov
			// 
			this.chkMov.AutoCheck = false;
			resources.ApplyResources(this.chkMov, "chkMov");
			this.chkMov.Name = "chkMov";
			this.chkMov.UseVisualStyleBackColor = true;
			this.chkMov.Click += new System.EventHandler(this.chkMov_Clicked);
			// 
			// chkMp4
			// 
			this.chkMp4.AutoCheck = false;
			resources.ApplyResources(this.chkMp4, "chkMp4");
			this.chkMp4.Name = "chkMp4";
			this.chkMp4.UseVisualStyleBackColor = true;
			this.chkMp4.Click += new System.EventHandler(this.chkMp4_Clicked);
			// 
			// chkPng
			// 
			this.chkPng.AutoCheck = false;
			resources.ApplyResources(this.chkPng, "chkPng");
			this.chkPng.Name = "chkPng";
			this.chkPng.UseVisualStyleBackColor = true;
			this.chkPng.Click += new System.EventHandler(this.chkPng_Clicked);
			// 
			// chkGif
			// 
			this.chkGif.AutoCheck = false;
			resources.ApplyResources(this.chkGif, "chkGif");
			this.chkGif.Name = "chkGif";
			this.chkGif.UseVisualStyleBackColor = true;
			this.chkGif.Click += new System.EventHandler(this.chkGif_Clicked);
			// 
			// chkRaw
			// 
			this.chkRaw.AutoCheck = false;
			resources.ApplyResources(this.chkRaw, "chkRaw");
			this.chkRaw.Name = "chkRaw";
			this.chkRaw.UseVisualStyleBackColor = true;
			this.chkRaw.Click += new System.EventHandler(this.chkRaw_Clicked);
			// 
			// chkJpg
			// 
			this.chkJpg.AutoCheck = false;
			resources.ApplyResources(this.chkJpg, "chkJpg");
			this.chkJpg.Checked = true;
			this.chkJpg.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkJpg.Name = "chkJpg";
			this.chkJpg.UseVisualStyleBackColor = true;
			this.chkJpg.Click += new System.EventHandler(this.chkJpg_Clicked);
			// 
			// comRawtypes
			// 
			this.comRawtypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comRawtypes.FormattingEnabled = true;
			resources.ApplyResources(this.comRawtypes, "comRawtypes");
			this.comRawtypes.Name = "comRawtypes";
			this.comRawtypes.Sorted = true;
			this.comRawtypes.SelectedIndexChanged += new System.EventHandler(this.comRawtypes_SelectedIndexChanged);
			// 
			// chkExcludeProgramFiles
			// 
			resources.ApplyResources(this.chkExcludeProgramFiles, "chkExcludeProgramFiles");
			this.chkExcludeProgramFiles.Checked = true;
			this.chkExcludeProgramFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExcludeProgramFiles.Name = "chkExcludeProgramFiles";
			this.chkExcludeProgramFiles.UseVisualStyleBackColor = true;
			this.chkExcludeProgramFiles.CheckedChanged += new System.EventHandler(this.chkExcludeProgramFiles_CheckedChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label20);
			this.tabPage3.Controls.Add(this.label18);
			this.tabPage3.Controls.Add(this.lstDuplicate);
			this.tabPage3.Controls.Add(this.lstError);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// lstDuplicate
			// 
			this.lstDuplicate.FormattingEnabled = true;
			resources.ApplyResources(this.lstDuplicate, "lstDuplicate");
			this.lstDuplicate.Name = "lstDuplicate";
			// 
			// lstError
			// 
			this.lstError.FormattingEnabled = true;
			resources.ApplyResources(this.lstError, "lstError");
			this.lstError.Name = "lstError";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.button1);
			this.tabPage4.Controls.Add(this.lnkWebsite);
			this.tabPage4.Controls.Add(this.btnRegister);
			this.tabPage4.Controls.Add(this.lblRegCode);
			this.tabPage4.Controls.Add(this.lblRegName);
			this.tabPage4.Controls.Add(this.txtRegCode);
			this.tabPage4.Controls.Add(this.txtRegName);
			this.tabPage4.Controls.Add(this.txtAbout);
			this.tabPage4.Controls.Add(this.lnkHelp);
			this.tabPage4.Controls.Add(this.lnkBuyNow);
			this.tabPage4.Controls.Add(this.pictureBox2);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Image = global::PhotoFileOrganizer.Properties.Resources.update;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lnkWebsite
			// 
			resources.ApplyResources(this.lnkWebsite, "lnkWebsite");
			this.lnkWebsite.Name = "lnkWebsite";
			this.lnkWebsite.TabStop = true;
			this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
			// 
			// btnRegister
			// 
			resources.ApplyResources(this.btnRegister, "btnRegister");
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.UseVisualStyleBackColor = true;
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// lblRegCode
			// 
			resources.ApplyResources(this.lblRegCode, "lblRegCode");
			this.lblRegCode.Name = "lblRegCode";
			// 
			// lblRegName
			// 
			resources.ApplyResources(this.lblRegName, "lblRegName");
			this.lblRegName.Name = "lblRegName";
			// 
			// txtRegCode
			// 
			resources.ApplyResources(this.txtRegCode, "txtRegCode");
			this.txtRegCode.Name = "txtRegCode";
			// 
			// txtRegName
			// 
			resources.ApplyResources(this.txtRegName, "txtRegName");
			this.txtRegName.Name = "txtRegName";
			// 
			// txtAbout
			// 
			resources.ApplyResources(this.txtAbout, "txtAbout");
			this.txtAbout.Name = "txtAbout";
			// 
			// lnkHelp
			// 
			this.lnkHelp.ActiveLinkColor = System.Drawing.Color.Transparent;
			this.lnkHelp.DisabledLinkColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lnkHelp, "lnkHelp");
			this.lnkHelp.ForeColor = System.Drawing.Color.Transparent;
			this.lnkHelp.Image = global::PhotoFileOrganizer.Properties.Resources.help;
			this.lnkHelp.LinkColor = System.Drawing.Color.Transparent;
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.TabStop = true;
			this.lnkHelp.VisitedLinkColor = System.Drawing.Color.Transparent;
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// lnkBuyNow
			// 
			this.lnkBuyNow.ActiveLinkColor = System.Drawing.Color.Transparent;
			this.lnkBuyNow.DisabledLinkColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lnkBuyNow, "lnkBuyNow");
			this.lnkBuyNow.ForeColor = System.Drawing.Color.Transparent;
			this.lnkBuyNow.Image = global::PhotoFileOrganizer.Properties.Resources.btn_buynowCC_LG;
			this.lnkBuyNow.LinkColor = System.Drawing.Color.Transparent;
			this.lnkBuyNow.Name = "lnkBuyNow";
			this.lnkBuyNow.TabStop = true;
			this.lnkBuyNow.VisitedLinkColor = System.Drawing.Color.Transparent;
			this.lnkBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuyNow_LinkClicked);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// lblTimeRemaining
			// 
			resources.ApplyResources(this.lblTimeRemaining, "lblTimeRemaining");
			this.lblTimeRemaining.Name = "lblTimeRemaining";
			// 
			// txtTimeRemaining
			// 
			resources.ApplyResources(this.txtTimeRemaining, "txtTimeRemaining");
			this.txtTimeRemaining.Name = "txtTimeRemaining";
			this.txtTimeRemaining.ReadOnly = true;
			this.txtTimeRemaining.TabStop = false;
			// 
			// PhotoFileOrganizer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "PhotoFileOrganizer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoFileOrganizer_Closing);
			this.Load += new System.EventHandler(this.PhotoFileOrganizer_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picThumb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.boxGlobalSettings.ResumeLayout(false);
			this.boxGlobalSettings.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
