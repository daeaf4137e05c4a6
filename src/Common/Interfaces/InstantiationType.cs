namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Possible types of instantiation; relates back to the way the object is create and stored
    /// </summary>
    public enum InstantiationType
    {
        /// <summary>
        /// The object will be instantiated at startup and referenced always
        /// </summary>
        Startup,

        /// <summary>
        /// The object will only be instatiated when some other object needs it
        /// </summary>
        OnDemand,

        /// <summary>
        /// The objects will be instatiated at startup and stored in a list
        /// </summary>
        Multiple
    }
}
