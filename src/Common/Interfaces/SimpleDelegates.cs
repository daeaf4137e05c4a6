namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Runs an action without inputs or output
    /// </summary>
    public delegate void SimpleDelegate();

    /// <summary>
    /// Returns an object without taking inputs
    /// </summary>
    public delegate object SimpleReturnDelegate();

    /// <summary>
    /// Returns a value of type T without taking inputs
    /// </summary>
    public delegate T SimpleReturnDelegate<T>();

    /// <summary>
    /// Transforms an input element to an output
    /// </summary>
    /// <param name="element">Input element</param>
    public delegate TOut TransformDelegate<TIn, TOut>(TIn element);
}
