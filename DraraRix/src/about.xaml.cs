using System;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace DraraRix
{
	/// <summary>
	/// Interaction logic for About.xaml
	/// </summary>
	public partial class About : Window
	{
		[DllImport("version.dll")]
		static extern bool GetFileVersionInfo(string sFileName, int handle, int size, byte[] infoBuffer);
		[DllImport("version.dll")]
		static extern int GetFileVersionInfoSize(string sFileName, out int handle);
		[DllImport("version.dll")]
		static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);

		private string mProductVersion;
		private string mRegistredUser;
		private string mRegistredCompany;
		/// <summary>
		/// Expects a version such as "1.2.3.4567", with one-digit major, minor and release parts:
		/// Remove(5) gives "1.2.3" and Remove(0, 6) gives "4567". A string shorter than six
		/// characters makes Remove throw.
		/// </summary>
		public string ProductVersion { get { return mProductVersion.Remove(5); } }
		public string ProductBuild { get { return mProductVersion.Remove(0, 6); } }
		/// <summary>
		/// Splits at the last dot, so any part widths work: "10.2.3.4567" gives "10.2.3" and
		/// "4567".
		/// </summary>
		public string ProductBaseVersion { get { return mProductVersion.Substring(0, mProductVersion.LastIndexOf('.')); } }
		public string ProductBuildNumber { get { return mProductVersion.Substring(mProductVersion.LastIndexOf('.') + 1); } }
		public string RegistredUser { get { return mRegistredUser; } }
		public string RegistredCompany { get { return mRegistredCompany; } }

		public About()
		{
			mProductVersion = GetFileVersion();

			// get registered owner
			string sKeyPath = (Environment.OSVersion.Platform == PlatformID.Win32NT) ?
				@"Software\Microsoft\Windows NT\CurrentVersion" : @"Software\Microsoft\Windows\CurrentVersion";
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(sKeyPath))
			{
				// The "as string" cast leaves these null when a value is absent or not a string.
				mRegistredUser = key.GetValue("RegisteredOwner") as string;
				mRegistredCompany = key.GetValue("RegisteredOrganization") as string;
			}

			InitializeComponent();
		}

		private void OnClose(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public string AppName { get { return App.GetString("Caption"); } }

		private string GetFileVersion()
		{
			try
			{
				// Will hold a handle to the file version info resources
				int dwHandle = 0;

				// Get the length of the Product version 
				string sProductFile = System.Windows.Forms.Application.ExecutablePath;
				// The version is read from psver.dll next to the executable, not from the
				// executable itself.
				if (sProductFile.Contains("\\")) sProductFile = sProductFile.Substring(0, sProductFile.LastIndexOf('\\')) + "\\psver.dll";
				int nBufferSize = GetFileVersionInfoSize(sProductFile, out dwHandle);

				// If this is 0 then there's no file version info
				if (nBufferSize == 0) return ("");

				// Create a buffer.
				byte[] vBuffer = new byte[nBufferSize];

				// Get the file version info
				if (!GetFileVersionInfo(
					sProductFile, dwHandle, nBufferSize, vBuffer))
				{
					return (""); // couldn't get buffer
				}
				IntPtr pValue;
				uint iLength = 0;

				// The codepage info
				// Parse the language and code page from the buffer

				int aiCodePage = 0;
				if (!VerQueryValue(vBuffer, @"\VarFileInfo\Translation", out pValue, out iLength))
				{
					return ("");// couldn't find file version info
				}

				//picks up the first codepage available
				aiCodePage = Marshal.ReadInt32(pValue);

				//swaps the front and end words which are the language and codepage specifier respectively
				aiCodePage = ((aiCodePage >> 16) | (aiCodePage << 16));

				// Build up the query pattern
				string sPattern = String.Format(@"\StringFileInfo\{0:X8}\FileVersion", aiCodePage);

				// Get the file version number for the app or Control
				if (!VerQueryValue(vBuffer, sPattern, out pValue,
				   out iLength))
					return ("");
				// With the default ANSI marshalling the A variant of VerQueryValue is bound, so
				// the value is an ANSI string.
				return Marshal.PtrToStringAnsi(pValue);

			}
			catch (Exception)
			{
				return ("");
			}

		}
	}
}
