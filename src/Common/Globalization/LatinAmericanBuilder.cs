using System;
using Nokia.Multimedia.Euphoria.Common.Instrumentation;

namespace Nokia.Multimedia.Euphoria.Common.Globalization
{
  using System.Globalization;

  /// <summary>
  /// Defines the Latin America culture and registers it within the application domain.  
  /// Typically, this class would not be referenced in code – it would
  /// be activated (instantiated) through the various culture name setters in the extended culture framework.
  /// </summary>
  internal class LatinAmericanBuilder : ICustomCultureProvider
  {
    #region ICustomCultureProvider Members

    /// <summary>
    /// The Latin American culture name.
    /// </summary>
    internal const string LatinAmericanName = "es-005-Nokia";
    internal const int Lcid = 58378;

    /// <summary>
    /// Register the Latin American culture.
    /// </summary>
    public void Register()
    {
      // Clears any earlier registration first, because registering a culture name that already
      // exists throws.
      Unregister();
      System.Globalization.CultureAndRegionInfoBuilder latinAmerican = CreateLatinAmericanCultureAndRegionInfoBuilder();
      latinAmerican.Register();
    }

    /// <summary>
    /// Unregister the Latin American culture.
    /// </summary>
    public void Unregister()
    {
      // Failures here are ignored, so a missing culture or lacking rights never stops Register
      // from attempting its own registration.
      try
      {
        System.Globalization.CultureAndRegionInfoBuilder.Unregister(LatinAmericanName);
      }
      catch (InvalidOperationException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
      catch (ArgumentException)
      {
      }
    }

    #endregion

    private static System.Globalization.CultureAndRegionInfoBuilder CreateLatinAmericanCultureAndRegionInfoBuilder()
    {
      // CultureAndRegionInfoBuilder
      System.Globalization.CultureAndRegionInfoBuilder latinAmericanBuilder = new System.Globalization.CultureAndRegionInfoBuilder(LatinAmericanName, System.Globalization.CultureAndRegionModifiers.None);
      
      // Spanish (Spain) supplies all culture and region data; only names and region codes are
      // overridden below.
      CultureInfo spainCultureInfo = new CultureInfo("es-ES");
      latinAmericanBuilder.LoadDataFromCultureInfo(spainCultureInfo);
        
      RegionInfo spainRegionInfo = new RegionInfo("ES");
      // Both loads must come before the assignments below, or they would overwrite the custom
      // names and codes.
      latinAmericanBuilder.LoadDataFromRegionInfo(spainRegionInfo);

      latinAmericanBuilder.CultureEnglishName = "Spanish (Latin America)";
      latinAmericanBuilder.CultureNativeName = "Español (América latina)";
      // Matches the "005" segment of the culture name.
      latinAmericanBuilder.ThreeLetterISORegionName = "005";
      latinAmericanBuilder.RegionEnglishName = "Latin America";
      latinAmericanBuilder.RegionNativeName = "América latina";
      latinAmericanBuilder.ThreeLetterWindowsRegionName = "005";
      latinAmericanBuilder.TwoLetterISORegionName = "05";
      return latinAmericanBuilder;
    }
  }
}
