namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Generates an instance of the specified type T,
    /// with a parameter such as count
    /// </summary>
    /// <param name="count">Number of objects to generate, for example.</param>
    public delegate T GeneratorDelegate<T>(int count);
}
