using System;
using System.IO;
using System.Linq;
using Nokia.Multimedia.Euphoria.Common.Globalization;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class CultureTests : IDisposable
    {
        private readonly string _store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CultureTests()
        {
            Environment.SetEnvironmentVariable("SYSGLOBL_STORE", _store);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYSGLOBL_STORE", null);
            if (Directory.Exists(_store))
            {
                Directory.Delete(_store, true);
            }
        }

        [Theory]
        [InlineData(0, "tl-PH-Nokia", "CultureEnglishName=Tagalog (Philippines)", "RegionNativeName=Pilipinas")]
        [InlineData(1, "es-005-Nokia", "CultureEnglishName=Spanish (Latin America)", "TwoLetterISORegionName=05")]
        public void CustomCulturesRegisterAndUnregister(int index, string name, string cultureLine, string regionLine)
        {
            ICustomCultureProvider provider = CustomCultureManager.CustomCultures.ElementAt(index);
            string definition = Path.Combine(_store, name);

            provider.Register();
            provider.Register();
            Assert.Contains(cultureLine, File.ReadAllLines(definition));
            Assert.Contains(regionLine, File.ReadAllLines(definition));

            provider.Unregister();
            Assert.False(File.Exists(definition));
            provider.Unregister();
        }
    }
}
