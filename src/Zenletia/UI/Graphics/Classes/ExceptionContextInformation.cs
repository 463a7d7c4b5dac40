using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Services.Interaction.UI;
using System.Runtime.InteropServices;

namespace Zenletia.UI.Graphics.Classes
{
	/// <summary>
	/// Provides a series of methods and properties to obtain helpful information when
	/// displaying error messages
	/// </summary>
	public class ExceptionContextInformation
	{
		/// <summary>
		/// Text: [Platform.
		/// </summary>
		private const string TxtPlatform = "Platform";

		/// <summary>
		/// Text: OS Version.
		/// </summary>
		private const string TxtOSVersion = "OS Version";

		/// <summary>
		/// Text [Service Pack].
		/// </summary>
		private const string TxtServicePack = "Service Pack";

		/// <summary>
		/// Text [Processor count].
		/// </summary>
		private const string TxtProcessorCount = "Processor count";

		/// <summary>
		/// Text [.NET Framework].
		/// </summary>
		private const string TxtDotNetFrameworkVersion = ".NET Framework";

		/// <summary>
		/// [Visual Studio].
		/// </summary>
		private const string TxtVisualStudioName = "Visual Studio";

		/// <summary>
		/// [Visual Studio Version].
		/// </summary>
		private const string TxtVisualStudioVersion = "Visual Studio Version";

		/// <summary>
		/// DEfault representation when information cannot be obtained.
		/// </summary>
		private const string TxtCouldNotGet = "<Could not get information - Please specify>";

		/// <summary>
		/// Visual Studio Addins.
		/// </summary>
		private const string TxtVsAddIns = "Visual Studio Addins";

		/// <summary>
		/// Visual studio packages.
		/// </summary>
		private const string TxtVsPackages = "Visual Studio Packages";

		/// <summary>
		/// Current culture.
		/// </summary>
		private const string TxtCurrentCulture = "Locale";

		/// <summary>
		/// Referenced exception.
		/// </summary>
		private Exception exception;

		/// <summary>
		/// Tries to get an object by means of calling a function.
		/// </summary>
		/// <param name="aDelegate">Delegate to invoke to retrieve the object.</param>
		/// <param name="defaultReturnValue">Default return value when the object cannot be retrieved.</param>
		/// <returns>The object retrieved or <paramref name="defaultReturnValue"/> if unable to retrieve.</returns>
		private static T TryToRetriveValue<T>(ValueRetrievalDelegate<T> aDelegate, T defaultReturnValue) where T : class
		{
			//Initializing with default value to eliminate compiler warning
			T result = default(T);
			try
			{
				result = aDelegate();
			}
			catch (Exception)
			{
				//do not display errors if we cannot get the informationn
				result = default(T);
				//do not log this error,
				//as it can be introduce an unstable state in the application
			}
			// The class constraint makes this a reference comparison with null, so a delegate that
			// returns null also yields the default value, not only one that throws.
			return (result == default(T)) ? defaultReturnValue : result;
		}

		/// <summary>
		/// Instances are only built through CreateContextInformationForException.
		/// </summary>
		private ExceptionContextInformation(Exception exception)
		{
			this.exception = exception;
		}

		/// <summary>
		/// Retrieves the operating system version. If an error is thrown when obtaining this information returns null.
		/// </summary>
		public System.OperatingSystem OSVersion
		{
			get
			{
				// The default here is null rather than TxtCouldNotGet, so callers must check for
				// null before reading Platform, VersionString or ServicePack.
				return TryToRetriveValue<System.OperatingSystem>(
							() => { return System.Environment.OSVersion; },
							null);
			}
		}

		/// <summary>
		/// Gets the processor count.
		/// </summary>
		/// <value>The processor count.</value>
		public string ProcessorCount
		{
			get
			{
				// Formatted to a string inside the delegate so that a failure falls back to
				// TxtCouldNotGet.
				return TryToRetriveValue(() => { return System.Environment.ProcessorCount.ToString(); },
					TxtCouldNotGet);
			}
		}

		public string CurrentCulture
		{
			get
			{
				return TryToRetriveValue(() => { return System.Globalization.CultureInfo.CurrentCulture.ToString(); },
					TxtCouldNotGet);
			}
		}

		public string VisualStudioName
		{
			get
			{
				// This reads the product name of the process hosting this code, not of this
				// assembly.
				return TryToRetriveValue(() => { return System.Windows.Forms.Application.ProductName; }, TxtCouldNotGet);
			}
		}

		public string VisualStudioVersion
		{
			get
			{
				return TryToRetriveValue(
					() => { return System.Windows.Forms.Application.ProductVersion; }, TxtCouldNotGet);
			}
		}

		public string DotNetFrameworkVersion
		{
			get
			{
				// Returns the runtime's own version string, which can differ from the targeted
				// framework version.
				return TryToRetriveValue(() => { return RuntimeEnvironment.GetSystemVersion(); }, TxtCouldNotGet);
			}
		}

		/// <summary>
		/// Gets registered visual studio extension. Could be used for addins as well as for packages.
		/// </summary>
		/// <param name="extractor">Extractor that closes into how to exactly access visual studio registry</param>
		/// <returns>Visual Studio addins registered information or string representing that it could not be retrieved.</returns>
		private string GetVisualStudioExtensions(VSRegistryInfoExtractor extractor)
		{
			StringBuilder resultBuffer = new StringBuilder();
			string mayor;
			string minor;
			// This never holds null, because a failed read gives TxtCouldNotGet. In that case the
			// regex below does not match and an empty string is returned.
			string VsVersion = VisualStudioVersion;
			if (VsVersion != null)
			{
				// Only the leading "digits.digits" part is used. For example, "9.0.30729.1" gives
				// mayor "9" and minor "0", which the extractor turns into
				// SOFTWARE\Microsoft\VisualStudio\9.0.
				Match match = Regex.Match(VsVersion, @"^([0-9]+)\.([0-9]+)");
				if (match.Success)
				{
					mayor = match.Groups[1].Value;
					minor = match.Groups[2].Value;

					string vsRegRoot = @"SOFTWARE\Microsoft\VisualStudio";
					// The extractor writes into resultBuffer. Anything it appends before failing
					// stays in the result.
					extractor(resultBuffer, mayor, minor, vsRegRoot);
				}
			}
			return resultBuffer.ToString();
		}

		/// <summary>
		/// Gets the packages registered in visual studio into the specified StringBuilder
		/// </summary>
		private void GetPackages(StringBuilder resultBuffer, string mayor, string minor, string vsRegRoot)
		{
			try
			{
				// The leading newline makes the list start on its own line under the message
				// label. When the key is missing, this newline is all that is returned.
				resultBuffer.Append(System.Environment.NewLine);
				using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
					String.Format(@"{0}\{1}.{2}\Packages", vsRegRoot, mayor, minor)))
				{
					// A null key means this version has nothing registered under HKLM. That is not
					// treated as an error.
					if (key != null)
					{
						foreach (string subkeyName in key.GetSubKeyNames())
						{
							using (var packageKey = key.OpenSubKey(subkeyName))
							{
								// A subkey can vanish or be unreadable between enumeration and
								// opening, so null is skipped.
								if (packageKey != null)
								{
									var friendlyName = packageKey.GetValue("ProductName");
									// Packages without a ProductName value are left out entirely,
									// even if they have a ProductVersion.
									if (friendlyName != null)
									{
										resultBuffer.Append("\t");
										resultBuffer.Append(friendlyName.ToString());

										// The version is optional. Without it, the line holds only
										// the name.
										var version = packageKey.GetValue("ProductVersion");
										if (version != null)
										{
											resultBuffer.Append(" ");
											resultBuffer.Append(version.ToString());
										}
										resultBuffer.Append(System.Environment.NewLine);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Entries already written stay in the buffer, and the marker follows them.
				resultBuffer.Append(TxtCouldNotGet);
			}
		}


		/// <summary>
		/// Gets the addins registered in visual studio into the specified StringBuilder
		/// </summary>
		private static void GetAddins(StringBuilder resultBuffer, string mayor, string minor, string vsRegRoot)
		{
			try
			{
				// Same layout as GetPackages: leading newline, then one tab-indented line per
				// add-in.
				resultBuffer.Append(System.Environment.NewLine);
				using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
					String.Format(@"{0}\{1}.{2}\AddIns", vsRegRoot, mayor, minor)))
				{
					if (key != null)
					{
						foreach (string subkeyName in key.GetSubKeyNames())
						{
							using (var addinKey = key.OpenSubKey(subkeyName))
							{
								if (addinKey != null)
								{
									// Add-ins are listed by FriendlyName only. Subkeys without it
									// are skipped.
									var friendlyName = addinKey.GetValue("FriendlyName");
									if (friendlyName != null)
									{
										resultBuffer.Append("\t");
										resultBuffer.Append(friendlyName.ToString());
										resultBuffer.Append(System.Environment.NewLine);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Partial output before a registry failure is kept, followed by this marker.
				resultBuffer.Append(TxtCouldNotGet);
			}
		}


		/// <summary>
		/// Creates the context information for exception.
		/// </summary>
		/// <param name="e">The e.</param>
		public static ExceptionContextInformation CreateContextInformationForException(Exception e)
		{
			return new ExceptionContextInformation(e);
		}


		/// <summary>
		/// Creates the IMessages that represent the information inside of this exception context.
		/// </summary>
		public IList<IMessage> CreateMessages()
		{
			// OSVersion is read again for each use, so each entry performs its own retrieval.
			// Entry order here is the display order.
			return new List<IMessage>()
			{
				new AggiornoMessage(TxtPlatform, OSVersion != null ? OSVersion.Platform.ToString(): TxtCouldNotGet),
				new AggiornoMessage(TxtOSVersion, OSVersion != null ? OSVersion.VersionString: TxtCouldNotGet),
				new AggiornoMessage(TxtServicePack, OSVersion != null ? OSVersion.ServicePack: TxtCouldNotGet),
				new AggiornoMessage(TxtProcessorCount, ProcessorCount.ToString()),
				new AggiornoMessage(TxtCurrentCulture, CurrentCulture.ToString()),
				new AggiornoMessage(TxtDotNetFrameworkVersion, DotNetFrameworkVersion),
				new AggiornoMessage(TxtVisualStudioName, VisualStudioName),
				new AggiornoMessage(TxtVisualStudioVersion, VisualStudioVersion),
				new AggiornoMessage(TxtVsAddIns, GetVisualStudioAddins()),
				new AggiornoMessage(TxtVsPackages, GetVisualStudioPackages())
			};
		}

		/// <summary>
		/// Gets the visual studio packages registered
		/// </summary>
		/// <returns>List of packages.</returns>
		private string GetVisualStudioPackages()
		{
			// Both instance and static methods with the extractor signature can be passed as
			// VSRegistryInfoExtractor.
			return GetVisualStudioExtensions(GetPackages);
		}

		/// <summary>
		/// Gets the visual studio addins registered.
		/// </summary>
		/// <returns>List of addins.</returns>
		private string GetVisualStudioAddins()
		{
			return GetVisualStudioExtensions(GetAddins);
		}

		/// <summary>
		/// Encapsulates the exact behaviour of how to retrieve the values when the registry root, version, and build is known.
		/// </summary>
		/// <param name="sb">Where to add to the retrieved values</param>
		/// <param name="mayor">visual Studio mayor version</param>
		/// <param name="minor">visual studio minor version(build)</param>
		/// <param name="vsRegRoot">visual studio version root registry key</param>
		private delegate void VSRegistryInfoExtractor(StringBuilder sb, string mayor, string minor, string vsRegRoot);
		/// <summary>
		/// Delegate to abstract how to get a value.
		/// </summary>
		/// <typeparam name="T">Type of value</typeparam>
		private delegate T ValueRetrievalDelegate<T>();
	}
}
