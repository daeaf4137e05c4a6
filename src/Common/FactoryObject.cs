/*
 * Holds one factory registration: the concrete type and its instantiation mode, resolved either
 * from a type name qualified with the current assembly version or from a given Type. Construction
 * checks for a public parameterless constructor and, in Startup mode, builds the instance at once.
 * GetInstance then returns a new object per call in Multiple mode and otherwise one cached object
 * shared by later calls.
 */
using System;
using System.Reflection;

namespace Nokia.Multimedia.Euphoria.Common
{
  using Nokia.Multimedia.Euphoria.Common.Properties;
  internal sealed class FactoryObject
  {
    #region Private Members

    private ConstructorInfo _constructor;
    private object _instance;
    private Type _instanceType;
    private InstantiationType _instantiationMode;

    #endregion

    #region Constructors
    public FactoryObject(string typeName, InstantiationType mode)
    {
      _instantiationMode = mode;
      // LoadType has to run before Initialise, because Initialise reads _instanceType to find the
      // constructor.
      LoadType(typeName);
      Initialise();
    }

    public FactoryObject(string typeName) : this(typeName, InstantiationType.OnDemand) { }

    public FactoryObject(Type type) : this(type, InstantiationType.OnDemand) { }

    public FactoryObject(Type type, InstantiationType mode)
    {
      _instanceType = type;
      _instantiationMode = mode;
      Initialise();
    }

    private void LoadType(string typeName)
    {
      try
      {
        _instanceType = Type.GetType(FactoryConfiguration.QualifyTypeName(typeName), true);
      }
      catch (ArgumentException ex)
      {
        throw new FactoryConfigurationException(Resources.TypeNameInvalid + typeName, ex);
      }
      catch (TypeLoadException ex)
      {
        throw new FactoryConfigurationException(Resources.TypeNotFound + typeName, ex);
      }
    }

    private void Initialise()
    {
      // An empty Type array asks for the public constructor with no parameters.
      _constructor = _instanceType.GetConstructor(new Type[0]);
      if (_constructor == null)
      {
        throw new FactoryConfigurationException(Resources.ConstructorNotFound + _instanceType);
      }

      // Startup builds the single instance during registration, so a throwing constructor surfaces
      // here and not at first request.
      if (_instantiationMode == InstantiationType.Startup)
      {
        _instance = GetInstance();
      }
    }

    #endregion

    #region Public Properties

    public Type InstanceType
    {
      get { return _instanceType; }
    }

    public InstantiationType InstantiationMode
    {
      get { return _instantiationMode; }
    }

    #endregion

    #region Public Methods
    public object GetInstance()
    {
      // Multiple never stores into _instance, so Created stays false for this mode.
      if (InstantiationMode == InstantiationType.Multiple)
      {
        return _constructor.Invoke(new object[0]);
      }

      // OnDemand and Startup share this path: the first call constructs, later calls reuse the
      // cached object.
      if (_instance == null)
      {
        _instance = _constructor.Invoke(new object[0]);
      }

      return _instance;
    }

    public bool Created
    {
      get
      {
        return !(_instance == null);
      }
    }

    #endregion
  }
}
