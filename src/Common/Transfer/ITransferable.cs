using System;

namespace Nokia.Multimedia.Euphoria.Transfer
{
    /// <summary>
    /// An item that can be transferred.
    /// </summary>
    public interface ITransferable
    {
        /// <summary>
        /// The Uri of the item.
        /// </summary>
        Uri Uri { get; }
    }
}
