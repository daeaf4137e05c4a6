using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Reflection;

namespace Nokia.Multimedia.Euphoria.Common
{
  /// <summary>
  /// Allows the configuration of the Euphoria Factory. Register allows types to be registered programmaticaly. To remove all type bindings simply call Reset.
  /// </summary>
  public static class FactoryConfiguration
  {
    #region Private static properties
    /// <summary>
    /// This is appended to type names that lack "Version=", so such names are resolved with this
    /// assembly's version number.
    /// </summary>
    private static readonly string CurrentVersionTag = ", Version=" + Assembly.GetExecutingAssembly().GetName().Version;
    #endregion

    #region Public Load methods
    /// <summary>
    /// Loads the supplied XML into the factory.
    /// </summary>
		/// <param name="xml">The xml to load.</param>
    /// <exception cref="FactoryConfigurationException">If the XML cannot be loaded.</exception>
    public static void Load(string xml)
    {
      // A null string makes StringReader throw ArgumentNullException. Malformed XML throws from
      // ReadXml and is not turned into FactoryConfigurationException here.
      using (TextReader reader = new StringReader(xml))
      {
        Configuration config = new Configuration();

        config.ReadXml(reader);

        Load(config);
      }
    }

    /// <summary>
    /// Loads the XML in the file specified.
    /// </summary>
    /// <param name="xmlFilename">The file to load.</param>
    public static void LoadFile(string xmlFilename)
    {
      Configuration config = new Configuration();

      config.ReadXml(xmlFilename);

      Load(config);
    }

    /// <summary>
    /// Loads the XML in the XML document specified.
    /// </summary>
		/// <param name="xmlDocument">The xmlDocument to load.</param>
    /// <exception cref="FactoryConfigurationException">If the XML cannot be loaded.</exception>
    public static void Load(IXPathNavigable xmlDocument)
    {
      // A null document is ignored and leaves the current mappings in place.
      if (xmlDocument != null)
      {
        // Goes through the outer XML string so that this source shares the string overload.
        Load(xmlDocument.CreateNavigator().OuterXml);
      }
    }

    /// <summary>
    /// Loads the XML in the supplied XML reader.
    /// </summary>
		/// <param name="xmlReader">The xmlReader to load.</param>
    public static void Load(XmlReader xmlReader)
    {
      Configuration config = new Configuration();
      config.ReadXml(xmlReader);
      Load(config);
    }

    /// <summary>
    /// Reads all objects, then resolves all interfaces, and only then replaces the factory's
    /// mappings. A failure while reading rows leaves the previous mappings untouched.
    /// </summary>
    private static void Load(Configuration config)
    {
      Dictionary<string, FactoryObject> factoryObjectDictionary = new Dictionary<string, FactoryObject>();

      // Find all the FactoryObject elements and add them to the dictionary.
      foreach (Configuration._objectRow instance in config._object)
      {
        // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown mode name.
        // A Startup object constructs its instance during this loop, even if the load fails later.
        InstantiationType mode = (InstantiationType)Enum.Parse(typeof(InstantiationType), instance.mode);

        // A duplicate key makes Dictionary.Add throw ArgumentException.
        factoryObjectDictionary.Add(instance.key, new FactoryObject(instance.type, mode));
      }

      // Find all the Interface elements and find the mapping in the dictionary.
      List<KeyValuePair<Type, FactoryObject>> mappings = new List<KeyValuePair<Type, FactoryObject>>();
      foreach (Configuration._interfaceRow interfaceRow in config._interface)
      {
        string typeName = interfaceRow.type;

        // Each interface row must name a key from the object table. Their order in the XML does
        // not matter, because all objects are read first.
        if (!factoryObjectDictionary.ContainsKey(interfaceRow._object))
        {
          throw new FactoryConfigurationException(Properties.Resources.TypeNameInvalid + interfaceRow._object);
        }

        // Several interface rows may name the same key; they then share one FactoryObject and so
        // one cached instance.
        mappings.Add(new KeyValuePair<Type, FactoryObject>(LoadType(typeName), factoryObjectDictionary[interfaceRow._object]));
      }

      // Replace the mappings only once the whole configuration has been read.
      Factory.ClearMappings();
      // Two rows naming the same interface make AddMapping throw FactoryConfigurationException.
      foreach (KeyValuePair<Type, FactoryObject> mapping in mappings)
      {
        Factory.AddMapping(mapping.Key, mapping.Value);
      }
    }

    internal static string QualifyTypeName(string typeName)
    {
      // Qualify the type name with the current version number if it has not been supplied.
      return (typeName.Contains("Version=") ? typeName : typeName + CurrentVersionTag);
    }

    /// <summary>
    /// Only TypeLoadException and ArgumentException are wrapped. The resolved type must be an
    /// interface.
    /// </summary>
    private static Type LoadType(string typeName)
    {
      Type type;
      try
      {
        // With throwOnError true, GetType throws instead of returning null, so type is assigned
        // past this point.
        type = Type.GetType(QualifyTypeName(typeName), true);
      }
      catch (ArgumentException ex)
      {
        throw new FactoryConfigurationException(Properties.Resources.TypeNotFound + typeName, ex);
      }
      catch (TypeLoadException ex)
      {
        throw new FactoryConfigurationException(Properties.Resources.TypeNameInvalid + typeName, ex);
      }

      if (!type.IsInterface)
      {
        throw new FactoryConfigurationException(Properties.Resources.TypeNotInterface + typeName);
      }
      return type;
    }
    #endregion


    #region Register
    /// <summary>
    /// Registers an instance type for the given interface type.  Any request for a type
    /// inheriting from the interface type will create an instance of the instance type.
    /// The type created is created on demand.  
    /// </summary>
    /// <example>
    /// <code>
    /// FactoryConfiguration.Register(typeof(IWebService), typeof(MyWebService));
    /// IWebService service = Factory.GetInstance&lt;IWebService&gt;();
    /// </code>
    /// </example>
    /// <param name="interfaceType">The interface type identifying the instance type to create.</param>
    /// <param name="instanceType">The type to create an instance of.</param>
		/// <exception cref="FactoryConfigurationException">The instance type does not inherit from the interface type,
    /// or the instance does not have a default parameterless constructor, or the type has been previously registered.</exception>
    public static void Register(Type interfaceType, Type instanceType)
    {
      // Defaults to OnDemand, so nothing is constructed until the first request.
      Register(interfaceType, instanceType, InstantiationType.OnDemand);
    }

    /// <summary>
    /// Registers an instance type for the given interface type.  Any request for a type
    /// inheriting from the interface type will create an instance of the instance type.
    /// The mode parameter controls whether an instance is created when this method is called,
    /// on the first request, or on every request.
    /// </summary>
    /// <example>
    /// <code>
    /// FactoryConfiguration.Register(typeof(IWebService), typeof(MyWebService), InstantiationType.OnDemand);
    /// IWebService service = Factory.GetInstance&lt;IWebService&gt;();
    /// </code>
    /// </example>
    /// <param name="interfaceType">The interface type identifying the instance type to create.</param>
    /// <param name="instanceType">The type to create an instance of.</param>
    /// <param name="mode">How many instances to create.</param>
    /// <exception cref="FactoryConfigurationException">The instance type does not inherit from the interface type,
    /// or the instance does not have a default parameterless constructor, or the type has been previously registered.</exception>
    public static void Register(Type interfaceType, Type instanceType, InstantiationType mode)
    {
      // The FactoryObject is built before AddMapping checks it. A Startup instance is therefore
      // constructed even when the registration is then rejected.
      Factory.AddMapping(interfaceType, new FactoryObject(instanceType, mode));
    }
    #endregion

    #region Reset
    
    /// <summary>
    /// Clears all the FactoryObject objects from the factory.
    /// </summary>
    public static void Reset()
    {
      // Also discards any instances cached by the removed mappings.
      Factory.ClearMappings();
    }
    #endregion
  }
}
