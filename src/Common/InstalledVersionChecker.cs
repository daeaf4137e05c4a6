using System;

namespace Nokia.Multimedia.Euphoria.Common
{
  /// <summary>
  /// Helper class to check versions of software installed on a computer.
  /// </summary>
  public sealed class InstalledVersionChecker
  {
    /// <summary>
    /// Holds static members only, so it is never instantiated.
    /// </summary>
    private InstalledVersionChecker()
    { }

    /// <summary>
    /// Keys are full hive-qualified paths, and each is paired with the value name declared next to
    /// it.
    /// </summary>
    private const string PccsVersionRegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\PC Connectivity Solution\";
    private const string PccsVersionRegistryValue = @"PCCSVersion";

    private const string CableDriverVersionRegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\PC Connectivity Solution\Configurations\Nokia\"; 
    private const string CableDriverVersionRegistryValue = @"CableDriverVersion";

    private const string IeVersionRegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";
    private const string IeVersionRegistryValue = @"Version";

    /// <summary>
    /// Every .NET key stores its version string under the shared value name below.
    /// </summary>
    private const string DotNetV2RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727";
    private const string DotNetV3RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0";
    private const string DotNetV35RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5";
    /// <summary>
    /// For v4 only the Full profile subkey is read, not the Client one.
    /// </summary>
    private const string DotNetV4RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

    private const string DotNetVersionRegistryValue = @"Version";
    
    /// <summary>
    /// Get the CableDriver version.
    /// </summary>
    public static string CableDriverVersion
    {
      // Missing keys or values give whatever RegistryHelper.SafelyGetString returns; no default is
      // applied here.
      get { return RegistryHelper.SafelyGetString(CableDriverVersionRegistryKey, CableDriverVersionRegistryValue); }
    }

    /// <summary>
    /// Get the PCCS version.
    /// </summary>
    public static string PccsDriverVersion
    {
      get { return RegistryHelper.SafelyGetString(PccsVersionRegistryKey, PccsVersionRegistryValue); }
    }

    /// <summary>
    /// Get the Internet Explorer version.
    /// </summary>
    public static string IeVersion
    {
      get { return RegistryHelper.SafelyGetString(IeVersionRegistryKey, IeVersionRegistryValue); }
    }

    /// <summary>
    /// Get the .NET framework version.
    /// </summary>
    /// <param name="version">Enumeration for .NET framework version</param>
    /// <returns>Version info</returns>
    public static string DotNetVersion(DotNetVersions version)
    {
      // Stays null for any enum value without a case, so callers must handle null as well as a
      // missing install.
      string dotNetVersion = null;
      switch (version)
      {
        case DotNetVersions.V2: dotNetVersion = RegistryHelper.SafelyGetString(DotNetV2RegistryKey, DotNetVersionRegistryValue); break;
        case DotNetVersions.V3: dotNetVersion = RegistryHelper.SafelyGetString(DotNetV3RegistryKey, DotNetVersionRegistryValue); break;
        case DotNetVersions.V35: dotNetVersion = RegistryHelper.SafelyGetString(DotNetV35RegistryKey, DotNetVersionRegistryValue); break;
        case DotNetVersions.V4: dotNetVersion = RegistryHelper.SafelyGetString(DotNetV4RegistryKey, DotNetVersionRegistryValue); break;
      }

      return dotNetVersion;
    }

    /// <summary>
    /// Enumeration for .NET framework version
    /// </summary>
    public enum DotNetVersions
    {
      /// <summary>
      /// .NET framework version 2.0.x
      /// </summary>
      V2,

      /// <summary>
      /// .NET framework version 3.0
      /// </summary>
      V3,

      /// <summary>
      /// .NET framework version 3.5.x
      /// </summary>
      V35,

      /// <summary>
      /// .NET framework version 4.0.x
      /// </summary>
      V4
    }
  }
}
