using System;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public interface IGreeter
    {
        string Greet();
    }

    public interface IClock
    {
    }

    public class Greeter : IGreeter, IClock
    {
        public string Greet()
        {
            return "hello";
        }
    }

    public class FactoryTests : IDisposable
    {
        private const string Configuration =
            "<Configuration>" +
            "<object key=\"greeter\" type=\"Nokia.Multimedia.Euphoria.Common.Tests.Greeter, Nokia.Multimedia.Euphoria.Common.Tests\" mode=\"OnDemand\" />" +
            "<object key=\"clock\" type=\"Nokia.Multimedia.Euphoria.Common.Tests.Greeter, Nokia.Multimedia.Euphoria.Common.Tests\" mode=\"Multiple\" />" +
            "<interface type=\"Nokia.Multimedia.Euphoria.Common.Tests.IGreeter, Nokia.Multimedia.Euphoria.Common.Tests\" object=\"greeter\" />" +
            "<interface type=\"Nokia.Multimedia.Euphoria.Common.Tests.IClock, Nokia.Multimedia.Euphoria.Common.Tests\" object=\"clock\" />" +
            "</Configuration>";

        public void Dispose()
        {
            FactoryConfiguration.Reset();
        }

        [Fact]
        public void LoadResolvesOnDemandAndMultipleMappings()
        {
            FactoryConfiguration.Load(Configuration);

            Assert.Equal("hello", Factory.GetInstance<IGreeter>().Greet());
            Assert.Same(Factory.GetInstance<IGreeter>(), Factory.GetInstance<IGreeter>());
            Assert.NotSame(Factory.GetInstance<IClock>(), Factory.GetInstance<IClock>());
        }

        [Fact]
        public void RegisteringATypeTwiceFailsWithTheResourceText()
        {
            FactoryConfiguration.Register(typeof(IGreeter), typeof(Greeter));

            var ex = Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Register(typeof(IGreeter), typeof(Greeter)));
            Assert.Equal("Type has already been registered: " + typeof(IGreeter), ex.Message);
        }
    }
}
