/*
 * Exercises the Factory service locator and FactoryConfiguration. Mappings from interface to
 * implementing type come from XML, given as a string, a file, an XmlReader or an XmlDocument, or
 * from Register calls. Factory.GetInstance, TryGetInstance and GetInstanceIfExists resolve these
 * mappings according to their instantiation mode. The configuration is static shared state, so
 * Dispose calls FactoryConfiguration.Reset after every test, and a test that needs a clean slate
 * part-way calls Reset itself. Greeter counts its constructions in a static field so a test can
 * see when the factory really builds an instance. The error tests pin the exact exception
 * messages.
 */
using System;
using System.IO;
using System.Xml;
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
        /// <summary>
        /// Static and never reset, so tests compare against the value read at their start rather
        /// than against fixed numbers.
        /// </summary>
        public static int Made;

        public Greeter()
        {
            Made++;
        }

        public string Greet()
        {
            return "hello";
        }
    }

    /// <summary>
    /// Has only a constructor that takes an argument, and the factory is expected to reject it.
    /// </summary>
    public class NoDefaultConstructor : IGreeter
    {
        public NoDefaultConstructor(string greeting)
        {
        }

        public string Greet()
        {
            return null;
        }
    }

    public class FactoryTests : IDisposable
    {
        /// <summary>
        /// Appended to type names to form the assembly-qualified names that the XML configuration
        /// uses.
        /// </summary>
        private const string Assembly = ", Nokia.Multimedia.Euphoria.Common.Tests";
        private const string GreeterType = "Nokia.Multimedia.Euphoria.Common.Tests.Greeter" + Assembly;
        private const string IGreeterType = "Nokia.Multimedia.Euphoria.Common.Tests.IGreeter" + Assembly;

        /// <summary>
        /// Builds two object entries and two interface mappings. The clock entry is always Greeter
        /// in Multiple mode, while the parameters let a test break the greeter object type, the
        /// object key the interface points at, or the interface type.
        /// </summary>
        private static string Configuration(string objectType, string objectKey, string interfaceType)
        {
            return "<Configuration>" +
                "<object key=\"greeter\" type=\"" + objectType + "\" mode=\"OnDemand\" />" +
                "<object key=\"clock\" type=\"" + GreeterType + "\" mode=\"Multiple\" />" +
                "<interface type=\"" + interfaceType + "\" object=\"" + objectKey + "\" />" +
                "<interface type=\"Nokia.Multimedia.Euphoria.Common.Tests.IClock" + Assembly + "\" object=\"clock\" />" +
                "</Configuration>";
        }

        public void Dispose()
        {
            FactoryConfiguration.Reset();
        }

        [Fact]
        public void LoadResolvesOnDemandAndMultipleMappings()
        {
            FactoryConfiguration.Load(Configuration(GreeterType, "greeter", IGreeterType));

            Assert.Equal("hello", Factory.GetInstance<IGreeter>().Greet());
            // OnDemand hands back the same instance on every request, while Multiple, used for
            // IClock, builds a new one each time.
            Assert.Same(Factory.GetInstance<IGreeter>(), Factory.GetInstance<IGreeter>());
            Assert.NotSame(Factory.GetInstance<IClock>(), Factory.GetInstance<IClock>());

            // A mapping to an unknown object key makes the load fail, and the mappings loaded
            // before are expected to survive the failed load.
            Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Load(Configuration(GreeterType, "nobody", IGreeterType)));
            Assert.Equal("hello", Factory.GetInstance<IGreeter>().Greet());
        }

        [Fact]
        public void LoadFileXmlReaderAndXmlDocumentConfigureTheFactory()
        {
            string xml = Configuration(GreeterType, "greeter", IGreeterType);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            // The same XML is fed through each Load overload in turn; a Reset before each load
            // keeps the rounds independent.
            Action[] loads =
            {
                () => FactoryConfiguration.LoadFile(file),
                () => FactoryConfiguration.Load(XmlReader.Create(new StringReader(xml))),
                () => FactoryConfiguration.Load(document),
            };

            foreach (Action load in loads)
            {
                FactoryConfiguration.Reset();
                load();
                Assert.Equal("hello", Factory.GetInstance<IGreeter>().Greet());
            }
            File.Delete(file);
        }

        [Fact]
        public void InstancesAreMadeAsTheModeSays()
        {
            int made = Greeter.Made;
            // Startup mode builds the instance at registration, so the count rises by one before
            // anything is requested and GetInstanceIfExists already finds it.
            FactoryConfiguration.Register(typeof(IClock), typeof(Greeter), InstantiationType.Startup);
            Assert.Equal(made + 1, Greeter.Made);
            IClock clock;
            Assert.True(Factory.GetInstanceIfExists(out clock));

            // Without a mode, construction is deferred: GetInstanceIfExists finds nothing until
            // TryGetInstance builds the instance, and the total then reaches two constructions,
            // one for each mapping.
            FactoryConfiguration.Register(typeof(IGreeter), typeof(Greeter));
            IGreeter greeter;
            Assert.False(Factory.GetInstanceIfExists(out greeter));
            Assert.True(Factory.TryGetInstance(out greeter));
            Assert.True(Factory.GetInstanceIfExists(out greeter));
            Assert.Equal(made + 2, Greeter.Made);

            // After Reset the mapping is gone, so TryGetInstance returns false while GetInstance
            // throws ArgumentException.
            FactoryConfiguration.Reset();
            Assert.False(Factory.TryGetInstance(out greeter));
            Assert.Throws<ArgumentException>(() => Factory.GetInstance<IGreeter>());
        }

        [Fact]
        public void RegisteringATypeTwiceFailsWithTheResourceText()
        {
            FactoryConfiguration.Register(typeof(IGreeter), typeof(Greeter));

            var ex = Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Register(typeof(IGreeter), typeof(Greeter)));
            // The message ends with the interface Type's ToString, its full name.
            Assert.Equal("Type has already been registered: " + typeof(IGreeter), ex.Message);
        }

        [Fact]
        public void InvalidMappingsFailWithTheirResourceTexts()
        {
            // The expected texts are built from the Type objects, so they follow the types' full
            // names.
            Assert.Equal(
                "Type " + typeof(Greeter) + " does not inherit from the interface type " + typeof(IDisposable) + ".",
                Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Register(typeof(IDisposable), typeof(Greeter))).Message);
            Assert.Equal(
                "Constructor not found for object type: " + typeof(NoDefaultConstructor),
                Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Register(typeof(IGreeter), typeof(NoDefaultConstructor))).Message);

            Assert.Equal(
                "Type name is invalid: nobody",
                Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Load(Configuration(GreeterType, "nobody", IGreeterType))).Message);
            // An interface entry that names a class type fails; only the start of the message is
            // checked.
            Assert.StartsWith(
                "Type is not an interface: ",
                Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Load(Configuration(GreeterType, "greeter", GreeterType))).Message);
            // An object type that cannot be resolved fails, with the unresolved name in the
            // message.
            Assert.StartsWith(
                "Type not found: Nokia.Multimedia.Euphoria.Common.Tests.Nobody",
                Assert.Throws<FactoryConfigurationException>(() => FactoryConfiguration.Load(Configuration("Nokia.Multimedia.Euphoria.Common.Tests.Nobody" + Assembly, "greeter", IGreeterType))).Message);
        }
    }
}
