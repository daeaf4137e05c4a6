/*
 * Checks the custom culture support. Each entry of CustomCultureManager.CustomCultures is expected
 * to write a definition file into a store folder on Register and remove it on Unregister.
 * CultureInfoFactory and RegionInfoFactory should hand back the custom culture and region types
 * for "tl-PH" and "es-005" and plain ones for other names. Two CountryComparer classes should
 * order cultures by country. Each test instance points the SYSGLOBL_STORE environment variable at
 * its own temporary folder in the constructor, and the registration test expects the definition
 * files inside that folder; Dispose clears the variable and deletes the folder.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Nokia.Multimedia.Euphoria.Common.Globalization;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class CultureTests : IDisposable
    {
        /// <summary>
        /// A random folder name under the temp path that is not created here; xUnit builds a new
        /// instance for each test, so each test gets its own store.
        /// </summary>
        private readonly string _store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CultureTests()
        {
            // Set before any test body runs, because the registration test reads the definition
            // files from this folder.
            Environment.SetEnvironmentVariable("SYSGLOBL_STORE", _store);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYSGLOBL_STORE", null);
            // The folder may never have been created, for example when a test registers nothing,
            // so it is checked before the recursive delete.
            if (Directory.Exists(_store))
            {
                Directory.Delete(_store, true);
            }
        }

        /// <summary>
        /// The index picks a provider by its position in CustomCultures, so the rows rely on the
        /// Tagalog culture coming first and the Latin American one second; the last two values are
        /// lines expected in the written definition file.
        /// </summary>
        [Theory]
        [InlineData(0, "tl-PH-Nokia", "CultureEnglishName=Tagalog (Philippines)", "RegionNativeName=Pilipinas")]
        [InlineData(1, "es-005-Nokia", "CultureEnglishName=Spanish (Latin America)", "TwoLetterISORegionName=05")]
        public void CustomCulturesRegisterAndUnregister(int index, string name, string cultureLine, string regionLine)
        {
            ICustomCultureProvider provider = CustomCultureManager.CustomCultures.ElementAt(index);
            string definition = Path.Combine(_store, name);

            // Registering twice must not fail, and the file read afterwards still holds both
            // expected lines; the second Unregister likewise runs after the file is gone and must
            // not throw.
            provider.Register();
            provider.Register();
            Assert.Contains(cultureLine, File.ReadAllLines(definition));
            Assert.Contains(regionLine, File.ReadAllLines(definition));

            provider.Unregister();
            Assert.False(File.Exists(definition));
            provider.Unregister();
        }

        /// <summary>
        /// Sorts through the non-generic ArrayList because the comparers under test are IComparer,
        /// then returns the culture names in sorted order so they can be compared with a plain
        /// string array.
        /// </summary>
        private static string[] SortByCountry(IComparer comparer, params CultureInfo[] cultures)
        {
            ArrayList list = new ArrayList(cultures);
            list.Sort(comparer);
            return list.Cast<CultureInfo>().Select(culture => culture.Name).ToArray();
        }

        [Fact]
        public void CustomCulturesAndRegionsStandInForTagalogAndLatinAmerica()
        {
            CultureInfo tagalog = CultureInfoFactory.CreateCultureInfo("TL-ph");
            CultureInfo latinAmerican = CultureInfoFactory.CreateCultureInfo("es-005");
            CultureInfo finnish = CultureInfoFactory.CreateCultureInfo("fi-FI");

            // Names are matched regardless of case, since "TL-ph" still yields the custom Tagalog
            // culture.
            Assert.Equal(1124, Assert.IsType<TagalogCultureInfo>(tagalog).LCID);
            Assert.Equal("Latin America", Assert.IsType<LatinAmericanRegionInfo>(RegionInfoFactory.CreateRegionInfo(latinAmerican)).DisplayName);
            Assert.Equal("Republic of the Philippines", Assert.IsType<TagalogRegionInfo>(RegionInfoFactory.CreateRegionInfo(tagalog)).DisplayName);
            Assert.Equal("FI", RegionInfoFactory.CreateRegionInfo(finnish).Name);
            // GetCultures is expected to return every framework specific culture first and then
            // exactly the two custom ones in this order, so skipping the framework count leaves
            // just those two.
            Assert.Equal(new[] { tagalog, latinAmerican }, CultureInfoFactory.GetCultures(CultureTypes.SpecificCultures).Skip(CultureInfo.GetCultures(CultureTypes.SpecificCultures).Length));

            Assert.True(CultureInfoFactory.IsNokiaCustomCulture(tagalog) && CultureInfoFactory.IsNokiaCustomCulture(latinAmerican));
            Assert.False(CultureInfoFactory.IsNokiaCustomCulture(finnish));
            // Only the Latin American culture is an invalid custom location, although both
            // cultures are custom.
            Assert.True(CultureInfoFactory.IsInvalidCustomLocation(latinAmerican));
            Assert.False(CultureInfoFactory.IsInvalidCustomLocation(tagalog));
        }

        [Fact]
        public void CountryComparersSortCulturesByCountryName()
        {
            CultureInfo tagalog = CultureInfoFactory.CreateCultureInfo("tl-PH");

            // The expected order is the alphabetical order of the English country names, Finland,
            // Germany, Philippines, with the custom Tagalog culture placed among the built-in
            // ones.
            Assert.Equal(new[] { "fi-FI", "de-DE", "tl-PH" }, SortByCountry(new CountryComparer(), tagalog, new CultureInfo("de-DE"), new CultureInfo("fi-FI")));
            // The comparer from the Globalization namespace gets only built-in cultures and must
            // produce the same order.
            Assert.Equal(new[] { "fi-FI", "de-DE", "en-PH" }, SortByCountry(new Globalization.CountryComparer(), new CultureInfo("en-PH"), new CultureInfo("de-DE"), new CultureInfo("fi-FI")));
        }

        [Fact]
        public void CustomCultureManagerTellsTheNokiaCultures()
        {
            // NamedCulture is en-US underneath and differs only in Name, so these checks show that
            // the manager decides by the culture name.
            Assert.True(CustomCultureManager.IsNokiaCustomCulture(new NamedCulture("tl-PH-Nokia")));
            Assert.True(CustomCultureManager.IsNokiaCustomCulture(new NamedCulture("es-005-Nokia")));
            Assert.False(CustomCultureManager.IsNokiaCustomCulture(new CultureInfo("en-PH")));
            Assert.True(CustomCultureManager.IsInvalidCustomLocation(new NamedCulture("es-005-Nokia")));
            Assert.False(CustomCultureManager.IsInvalidCustomLocation(new NamedCulture("tl-PH-Nokia")));
            Assert.Throws<ArgumentNullException>(() => CustomCultureManager.IsNokiaCustomCulture(null));
            // GetCultureInfo takes a numeric culture id; 1033 gives back "en-US".
            Assert.Equal("en-US", CustomCultureManager.GetCultureInfo(1033).Name);
        }

        /// <summary>
        /// A culture under a custom name, as the registered Nokia cultures are named.
        /// </summary>
        private class NamedCulture : CultureInfo
        {
            /// <summary>
            /// Returned by Name in place of the base "en-US"; every other property still comes from
            /// en-US.
            /// </summary>
            private readonly string _name;

            public NamedCulture(string name) : base("en-US")
            {
                _name = name;
            }

            public override string Name
            {
                get { return _name; }
            }
        }
    }
}
