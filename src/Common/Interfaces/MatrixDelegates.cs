namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Takes two inputs, A and B, and runs an action on those inputs
    /// </summary>
    /// <param name="a">Input a</param>
    /// <param name="b">Input b</param>
    public delegate void MatrixActionDelegate<TInA,TInB>(TInA a, TInB b);

    /// <summary>
    /// Takes two inputs, A and B, and transforms it to an output
    /// </summary>
    /// <param name="a">Input a</param>
    /// <param name="b">Input b</param>
    public delegate TOut MatrixTransformDelegate<TInA,TInB,TOut>(TInA a, TInB b);
}
