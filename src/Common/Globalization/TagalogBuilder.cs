using System;

namespace Nokia.Multimedia.Euphoria.Common.Globalization
{
  using System.Globalization;

  /// <summary>
  /// Defines the Tagalog (Philippines) culture and registers it within the application domain.
  /// Typically, this class would not be referenced in code – it would
  /// be activated (instantiated) through the various culture name setters in the extended culture framework.
  /// </summary>
  internal class TagalogBuilder : ICustomCultureProvider
  {
    #region ICustomCultureProvider Members

    /// <summary>
    /// The Tagalog culture name.
    /// </summary>
    internal const string TagalogName = "tl-PH-Nokia";
    internal const int Lcid = 1124;

    /// <summary>
    /// Register the Tagalog culture.
    /// </summary>
    public void Register()
    {
      // Any earlier registration is removed first, because registering a name that already exists
      // fails. Unregister swallows its own failures, so this call needs no guard.
      Unregister();
      System.Globalization.CultureAndRegionInfoBuilder tagalog = CreateTagalogCultureAndRegionInfoBuilder();
      tagalog.Register();
    }

    /// <summary>
    /// Unregister the Tagalog culture.
    /// </summary>
    public void Unregister()
    {
      // Every failure here is swallowed: the culture not being registered, missing rights to the
      // machine's culture store, or a rejected name. Callers can always call this first.
      try
      {
        System.Globalization.CultureAndRegionInfoBuilder.Unregister(TagalogName);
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

    private static System.Globalization.CultureAndRegionInfoBuilder CreateTagalogCultureAndRegionInfoBuilder()
    {
      // CultureAndRegionInfoBuilder
      System.Globalization.CultureAndRegionInfoBuilder tagalogBuilder = new System.Globalization.CultureAndRegionInfoBuilder(TagalogName, System.Globalization.CultureAndRegionModifiers.None);

      // The en-PH culture and the PH region supply all formatting and regional data; only the
      // names set below are replaced.
      CultureInfo philippinesCultureInfo = new CultureInfo("en-PH");
      tagalogBuilder.LoadDataFromCultureInfo(philippinesCultureInfo);

      RegionInfo philippinesRegionInfo = new RegionInfo("PH");
      tagalogBuilder.LoadDataFromRegionInfo(philippinesRegionInfo);

      // These overrides must come after both Load calls, which fill the same properties from their
      // source objects.
      TagalogCultureInfo tagalogCultureInfo = new TagalogCultureInfo();
      tagalogBuilder.CultureEnglishName = tagalogCultureInfo.EnglishName;
      tagalogBuilder.CultureNativeName = tagalogCultureInfo.NativeName;
      tagalogBuilder.TwoLetterISOLanguageName = tagalogCultureInfo.TwoLetterISOLanguageName;
      tagalogBuilder.ThreeLetterISOLanguageName = tagalogCultureInfo.ThreeLetterISOLanguageName;
      tagalogBuilder.ThreeLetterWindowsLanguageName = tagalogCultureInfo.ThreeLetterWindowsLanguageName;

      TagalogRegionInfo tagalogRegionInfo = new TagalogRegionInfo();
      // The English region name is taken from the region's DisplayName.
      tagalogBuilder.RegionEnglishName = tagalogRegionInfo.DisplayName;
      tagalogBuilder.RegionNativeName = tagalogRegionInfo.NativeName;
      tagalogBuilder.CurrencyNativeName = tagalogRegionInfo.CurrencyNativeName;
      return tagalogBuilder;
    }
  }
}
