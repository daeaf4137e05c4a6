using System;
using Microsoft.Win32;
using Nokia.Multimedia.Euphoria.Common;

namespace Nokia.Multimedia.Euphoria
{
	/// <summary>
	/// This class contains a number of registry accessing help functions.
	/// </summary>
	public sealed class InstalledVersionChecker
	{
		#region Private constructor

		/// <summary>
		/// Private constructor hides the implicit public constructor.
		/// </summary>
		private InstalledVersionChecker()
		{
		}

		#endregion

		#region Private fields

		/// <summary>
		/// The registry key under which PCCS related entries exist.
		/// </summary>
		private const string PccsRegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\PC Connectivity Solution\";

		/// <summary>
		/// The registry key that the PCCS version can be found under.
		/// </summary>
		private const string PccsRegistryPccsVersionValue = @"PCCSVersion";

		/// <summary>
		/// The registry key under which Nokia cable driver active configuration is set.
		/// </summary>
		private const string ConfigurationsRegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\PC Connectivity Solution\Configurations\Nokia\";

		/// <summary>
		/// The registry key that the Nokia cable driver version can be found under.
		/// </summary>
		private const string ConfigurationsRegistryCableVersionValue = @"CableDriverVersion";

		/// <summary>
		/// The registry key that the Internet Explorer version can be found under.
		/// </summary>
		private const string IeRegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";

		/// <summary>
		/// The value that tells the Internet Explorer version.
		/// </summary>
		private const string IeVersionValueName = @"Version";

		/// <summary>
		/// The registry key for .NET 2.0 version location.
		/// </summary>
		private const string DotNetV2RegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727";

		/// <summary>
		/// The registry key for .NET 3.0 version location.
		/// </summary>
		private const string DotNetV3RegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0";

		/// <summary>
		/// The registry key for .NET 3.5 version location.
		/// </summary>
		private const string DotNetV35RegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5";

		/// <summary>
		/// The registry key for .NET 4.0 version location.
		/// </summary>
		private const string DotNetV4RegistryKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

		/// <summary>
		/// The value that tells the .NET version.
		/// </summary>
		private const string DotNetVersionValueName = @"Version";

		#endregion

		#region Public properties

		/// <summary>
		/// The active Nokia cable driver version installed on this computer.
		/// </summary>
		public static string CableDriverVersion
		{
			get
			{
				// The cable driver version sits in the Configurations\Nokia key, inside the same
				// tree as the PCCS entries.
				return RegistryHelper.SafelyGetString(ConfigurationsRegistryKeyLocation, ConfigurationsRegistryCableVersionValue);
			}
		}

		/// <summary>
		/// The PC Connectivity Solution version installed on this computer.
		/// </summary>
		public static string PccsDriverVersion
		{
			get
			{
				// Both key locations are full paths that start with the hive name. This key ends
				// with a backslash before the value name.
				return RegistryHelper.SafelyGetString(PccsRegistryKeyLocation, PccsRegistryPccsVersionValue);
			}
		}

		/// <summary>
		/// The active Internet Explorer version installed on this computer.
		/// </summary>
		public static string IeVersion
		{
			get
			{
				// Internet Explorer keeps its version in a value named "Version", the same name
				// the .NET keys use.
				return RegistryHelper.SafelyGetString(IeRegistryKeyLocation, IeVersionValueName);
			}
		}

		/// <summary>
		/// This enumerator is used to navigate .NET different version.
		/// </summary>
		public enum DotNetVersions
		{
			/// <summary>
			/// DotNet version 2.
			/// </summary>
			V2,

			/// <summary>
			/// DotNet version 3.
			/// </summary>
			V3,

			/// <summary>
			/// DotNet version 3.5.
			/// </summary>
			V35,

			/// <summary>
			/// DotNet version 4.
			/// </summary>
			V4
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the installed .NET version.
		/// </summary>
		/// <param name="version">DotNet version.</param>
		/// <returns>The installed DotNet version.</returns>
		public static string DotNetVersion(DotNetVersions version)
		{
			// This stays null for a value outside the four members, so (DotNetVersions)7 returns
			// null.
			string versionValue = null;
			// Every case reads the same "Version" value name. Only the key differs, and for V4 the
			// key is the Full subkey.
			switch (version)
			{
				case DotNetVersions.V2:
					versionValue = RegistryHelper.SafelyGetString(DotNetV2RegistryKeyLocation, DotNetVersionValueName);
					break;
				case DotNetVersions.V3:
					versionValue = RegistryHelper.SafelyGetString(DotNetV3RegistryKeyLocation, DotNetVersionValueName);
					break;
				case DotNetVersions.V35:
					versionValue = RegistryHelper.SafelyGetString(DotNetV35RegistryKeyLocation, DotNetVersionValueName);
					break;
				case DotNetVersions.V4:
					versionValue = RegistryHelper.SafelyGetString(DotNetV4RegistryKeyLocation, DotNetVersionValueName);
					break;
			}
			
			// The helper's result is passed on unchanged, so a missing key gives whatever
			// SafelyGetString gives for it.
			return versionValue;
		}
		#endregion
	}
}
