using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nokia.Multimedia.Euphoria.Common
{
  using Nokia.Multimedia.Euphoria.Common.Properties;
  /// <summary>
  /// Allows new instances of classes to be created without specifying the concrete type.
  /// Types are registered and then this Factory can be used to create instances of them.
  /// </summary>
  public static class Factory
  {
    #region private static variables
    /// <summary>
    /// Holds one mapping per interface type; AddMapping rejects a second one for the same type.
    /// </summary>
    private static Dictionary<Type, FactoryObject> _factoryObjects = new Dictionary<Type, FactoryObject>();
    #endregion

    #region GetInstance
    /// <summary>
    /// Returns an instance of the specified type.  ArgumentException is thrown if the type
    /// has not been registered.
    /// </summary>
    /// <param name="interfaceType">The type of the class to find.</param>
    /// <returns>The instance of the type.</returns>
    public static object GetInstance(Type interfaceType)
    {
      return GetInstance(interfaceType, true);
    }
    #endregion

    #region GetInstance (no throw)
    /// <summary>
    /// With throwIfNotFound false, an unregistered type gives null instead of ArgumentException. A
    /// null type always throws.
    /// </summary>
    private static object GetInstance(Type interfaceType, bool throwIfNotFound)
    {
      if (interfaceType == null)
      {
        throw new ArgumentNullException();
      }

      FactoryObject mapping;
      if (_factoryObjects.TryGetValue(interfaceType, out mapping))
      {
        return mapping.GetInstance();
      }
      
      if (throwIfNotFound)
      {
        throw new ArgumentException("No object was found for type " + interfaceType + ".");
      }

      return null;
    }
    #endregion
	
      #region GetInstanceIfExists
    /// <summary>
    /// Returns an instance of the specified class, but only if that instance has already been created.  
    /// This avoids creating dummy instances when calling GetInstance for the sole purpose of finding out whether that instance has been created or not.
    /// </summary>
    /// <typeparam name="I">The type of the class to find.</typeparam>
    /// <param name="value">The value that is returned.</param>
    /// <returns>True if an instance of that class is found, otherwise false.</returns>
    public static bool GetInstanceIfExists<I>(out I value)
    {
      FactoryObject mapping;
      // Created stays false for Multiple mode mappings, so they are never reported here. For other
      // modes, this call never constructs an instance.
      if (_factoryObjects.TryGetValue(typeof(I), out mapping) && mapping.Created)
      {
        value = (I) mapping.GetInstance();
        return true;
      }

      value = default(I);
      
      return false;
    }
    #endregion
	
    #region GetInstance<I>
    /// <summary>
    /// Returns an instance of the specified class.  ArgumentException is thrown if the type
    /// has not been registered.
    /// </summary>
    /// <typeparam name="I">The type of the class to find.</typeparam>
    /// <returns>The instance of the type I.</returns>
    public static I GetInstance<I>()
    {
      // The cast cannot fail for a registered type, because AddMapping only accepts instance types
      // assignable to the interface.
      return (I) GetInstance(typeof(I));
    }
    #endregion

    #region TryGetInstance<I>
    /// <summary>
    /// Attempts to retreive an instance of the specified class. Unlike <see cref="GetInstance&lt;I&gt;()"/> this method will not 
    /// throw an exception if a type has not been registered with the Factory. If the type has been registered an instance will be populated
    /// into the out parameter. If it has not then the default value will be returned within the out parameter.
    /// </summary>
    /// <typeparam name="I">The type of the class to create and return.</typeparam>
    /// <param name="value">Returned instance or the default value.</param>
    /// <returns>True if successful otherwise false.</returns>
    public static bool TryGetInstance<I>(out I value)
    {
      // Unlike GetInstanceIfExists, this constructs the instance when a registered mapping has not
      // created one yet.
      object instance = GetInstance(typeof(I), false);

      if (instance == null)
      {
        value = default(I);

        return false;
      }
      else
      {
        value = (I) instance;
        
        return true;
      }
    }
    #endregion

    #region AddMapping
    /// <summary>
    /// Adds a new mapping from the specified interface type to the specificied
    /// instance type.  The instance type must inherit from the interface type.
    /// </summary>
    /// <param name="interfaceType">The interface type to map from.</param>
    /// <param name="mapping">The FactoryObject container that defines the concrete implementation.</param>
    /// <exception cref="FactoryConfigurationException">The instance type does not inherit
    /// from the interface type.</exception>
    internal static void AddMapping(Type interfaceType, FactoryObject mapping)
    {
      // Check that there isn't already a mapping for this type.
      if (_factoryObjects.ContainsKey(interfaceType))
      {
        // Duplicates are rejected rather than replaced. Loading a configuration calls
        // ClearMappings before adding.
        throw new FactoryConfigurationException(Resources.TypeRegisteredTwice + interfaceType);
      }

      // Check that the instance type inherits from the interface type.
      if (!interfaceType.IsAssignableFrom(mapping.InstanceType))
      {
        throw new FactoryConfigurationException(
          String.Format(
            CultureInfo.CurrentUICulture,
            Resources.TypeDoesNotInheritInterface,
            mapping.InstanceType,
            interfaceType));
      }

      _factoryObjects[interfaceType] = mapping;
    }
    #endregion

    #region ClearMappings
    internal static void ClearMappings()
    {
      // Cached single instances are dropped together with their mappings. Objects already handed
      // out keep working.
      _factoryObjects.Clear();
    }
    #endregion
  }
}
