using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Threading;
using Microsoft.Win32;

//Added for mutex
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;

namespace DraraRix
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>

	public partial class App : Application
	{
		// -1 CONSTRUCTORs -1 \\

		public App() {
			// ImportExport reads ANSI code pages, which .NET has only through this provider.
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
			// Sets the culture before any window or resource lookup, so GetAvailableLocale and the
			// string resources use the chosen language.
			UnmanagedUtils.InfraInitialize();
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(UnmanagedUtils.InfraGetLangId());
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(UnmanagedUtils.InfraGetLangId());
		}

		// 3 SET/GET/properties \\
		private Hashtable _bitmaps = new Hashtable();
		private Hashtable _texts = new Hashtable();
		private VtapiClr.BioFrame _vtapi = null;
		private static Splash _splashScreen;
		private Mutex _mutex;

		internal static void CloseSplashScreen() {
			if (_splashScreen != null) {
				_splashScreen.Close();
				_splashScreen = null;
			}
		}

		protected override void OnExit(ExitEventArgs e) {
			try {
				// Creates the object if none was made this session, so these settings are always
				// written on exit. Errors are swallowed so that base.OnExit still runs.
				GetVTAPI();
				_vtapi.LandeLixBioFrame.SetValue("AutoSelect", 1u);
				_vtapi.LandeLixBioFrame.SetValue("UnitId", 0u);
				_vtapi.LandeLixBioFrame.SetValue("ClearDeviceCache", 1u);
				_vtapi.Dispose();
			}
			catch (Exception) {
			}
			base.OnExit(e);
		}

		protected override void OnStartup(StartupEventArgs e) {
			this.Properties["myArg"] = e.Args;
			bool tutorial = false;
			bool startup = false;
			foreach (string arg in e.Args) {
				if (arg == "/tutorial") {
					tutorial = true;
				}
				if (arg == "/startup") {
					startup = true;
				}
			}

			// one instance per session, the tutorial runs as its own instance
			bool createdNew;
			// "Local\" scopes the name to the session. Kept in a field so the mutex stays open
			// while the app runs; once it is closed, a later start would see createdNew as true.
			_mutex = new Mutex(false, tutorial ? "Local\\DraraRix582Tutor" : "Local\\DraraRix582", out createdNew);
			if (!createdNew) {
				Process current = Process.GetCurrentProcess();
				foreach (Process other in Process.GetProcessesByName(current.ProcessName)) {
					if (other.SessionId == current.SessionId && other.Id != current.Id) {
						// bring the running instance of the same kind to front
						if ((!tutorial && other.MainWindowTitle.Length != 0) || (tutorial && other.MainWindowTitle.Length == 0)) {
							try {
								Microsoft.VisualBasic.Interaction.AppActivate(other.Id);
							}
							catch (Exception) {
							}
						}
					}
				}
				// Returns without calling base.OnStartup, so Startup handlers never run in a
				// second instance.
				Shutdown();
				return;
			}

			// No splash for the tutorial, for /startup, or when the policy value is 1.
			if (!tutorial && !startup && _splashScreen == null && GetPolicy<int>("DoNotShowSplash", 0) != 1) {
				_splashScreen = new Splash();
			}
			base.OnStartup(e);
		}

		public VtapiClr.BioFrame GetVTAPI() {
			if (_vtapi == null) {
				_vtapi = new VtapiClr.BioFrame();
			}
			return _vtapi;
		}

		// cached feedback image for the event code
		public BitmapImage GetFeedbackImage(int code) {
			if (_bitmaps == null) {
				_bitmaps = new Hashtable();
			}
			if (_bitmaps.ContainsKey(code)) {
				// Callers get a clone so they never hold the cached instance itself.
				return ((BitmapImage)_bitmaps[code]).Clone();
			}

			BitmapImage bitmap = new BitmapImage();
			bitmap.BeginInit();
			// OnLoad reads the file during EndInit, so the file is not kept open.
			bitmap.CacheOption = BitmapCacheOption.OnLoad;
			bitmap.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
			// The resource must be an absolute URI string; new Uri(string) throws on a relative
			// one.
			string source = (string)Current.FindResource("Event" + code.ToString());
			bitmap.UriSource = new Uri(source);
			if (!File.Exists(bitmap.UriSource.LocalPath)) {
				// fall back to the alternative image name
				bitmap.UriSource = new Uri(source.Replace("_", "f"));
			}
			bitmap.EndInit();
			_bitmaps.Add(code, bitmap);
			return bitmap.Clone();
		}

		// cached feedback text for the event code
		public string GetFeedbackText(int code) {
			if (_texts == null) {
				_texts = new Hashtable();
			}
			if (_texts.ContainsKey(code)) {
				return (string)_texts[code];
			}
			// FindResource throws when the key is missing, so nothing is cached for an unknown
			// code.
			string text = GetString("EventText" + code.ToString());
			_texts.Add(code, text);
			return text;
		}

		// 1 METHOD \\
		//----------------------------------
		// loadResource<T>()
		//
		//----------------------------------
		public static T loadResource<T>(string path) {
			// Returns default(T) for other content types, and for images when T is neither
			// ImageSource nor Image.
			T ret = default(T);
			StreamResourceInfo info = GetResourceStream(new Uri(path, UriKind.Relative));
			if (info.ContentType == "application/xaml+xml") {
				ret = (T)XamlReader.Load(info.Stream);
			}
			else if (info.ContentType.IndexOf("image") >= 0) {
				BitmapImage bitmap = new BitmapImage();
				bitmap.BeginInit();
				// OnLoad decodes the stream during EndInit, since the stream is closed below.
				bitmap.CacheOption = BitmapCacheOption.OnLoad;
				bitmap.StreamSource = info.Stream;
				bitmap.EndInit();

				if (typeof(T) == typeof(ImageSource)) {
					ret = (T)(object)bitmap;
				}
				else if (typeof(T) == typeof(Image)) {
					ret = (T)(object)new Image { Source = bitmap };
				}
			}
			info.Stream.Close();
			info.Stream.Dispose();
			return ret;
		}


		// 1 METHOD \\

		// gets custom policy value by name, returns 'defaultValue' in case of none
		public static T GetPolicy<T>(string name, T defaultValue) {
			// look for specific local machine policy
			// Lookup order: machine policy, then user policy, then the settings key, then
			// defaultValue.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\policies\BRALAZO\fingerprint");
			using (key) {
				if (key != null) {
					object qval = key.GetValue(name);
					if (qval != null) {
						// The value must already be of type T. A DWORD unboxes as int, so
						// GetPolicy<int> on a string value throws InvalidCastException.
						return (T)qval;     // got value from policy
					}
				}
			}
			// look for specific user policy
			key = Registry.CurrentUser.OpenSubKey(@"Software\policies\BRALAZO\fingerprint");
			using (key) {
				if (key != null) {
					object qval = key.GetValue(name);
					if (qval != null) {
						return (T)qval;     // got value from policy
					}
				}
			}

			// 'main' option patch
			key = Registry.LocalMachine.OpenSubKey(@"Software\Protector Suite QL\1.0\settings");
			using (key) {
				if (key != null) {
					// Passing defaultValue here makes a missing name return defaultValue directly.
					object qval = key.GetValue(name, defaultValue);
					if (qval != null) {
						return (T)qval;     // got value from main option
					}
				}
			}
			return defaultValue;
		}

		// true if a local machine or user policy value exists
		public static bool IsOverridenByPolicy(string name) {
			// look for specific local machine policy
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\policies\BRALAZO\fingerprint");
			using (key) {
				if (key != null) {
					object qval = key.GetValue(name);
					if (qval != null) {
						return true;
					}
				}
			}
			// look for specific user policy
			key = Registry.CurrentUser.OpenSubKey(@"Software\policies\BRALAZO\fingerprint");
			using (key) {
				if (key != null) {
					object qval = key.GetValue(name);
					if (qval != null) {
						return true;
					}
				}
			}
			return false;
		}


		public static void ShowError(Window parent, Exception e) {
			bool suppressMessage = false;
			foreach (DictionaryEntry entry in e.Data) {
				// Errors.Cancelled is a uint, so only a boxed uint matches; an int with the same
				// bits does not.
				if (entry.Key.Equals("ERRCODE") && entry.Value.Equals(NativeInfra.Errors.Cancelled)) {
					suppressMessage = true;
					break;
				}
			}

			if (!suppressMessage) {
				ErrorDialog dlg = new ErrorDialog(e);
				dlg.Owner = parent;
				dlg.ShowDialog();
			}
		}

		// 3. string name.-----------------------------+
		public static string GetString(string name) {
			//lang resource fetch string
			return (string)(App.Current.FindResource(name) as ResourceString);
		}// 3. /string name.----------------------------+

		// gets active language filename propper to master filename
		//	- in case, that masterFileName is in parent dir of exe, return new filename with path with active language
		//	- in case, there is no propper file, return masterFileName
		public static string GetAvailableLocale(string filename) {
			// LCID as four hex digits, e.g. 1031 becomes "0407" and 1033 becomes "0409".
			string lang = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID.ToString("X4");

			// regular subdir structure
			string locname = "lng\\" + lang + "\\" + filename;

			string appBaseDir = System.Windows.Forms.Application.ExecutablePath;
			if (appBaseDir.Contains("\\")) {
				appBaseDir = appBaseDir.Substring(0, appBaseDir.LastIndexOf('\\') + 1);
				locname = appBaseDir + locname;
			}
			else {
				// Without a directory in the path, the candidates below are relative to the
				// current directory.
				appBaseDir = string.Empty;
			}

			// file does not exist
			if (!File.Exists(locname)) {
				// fall back to english locale file
				locname = appBaseDir + "lng\\0409\\" + filename;
				if (!File.Exists(locname)) {
					locname = filename;
				}
			}

			return locname;
		}
	}
}
