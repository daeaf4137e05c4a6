using System;
using System.Collections.ObjectModel;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// A class which encapsulates the result of an operation
    /// </summary>
    public class OperationResult
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationResult" /> class
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="message">The message.</param>
        /// <param name="successful">The indication of whether the message-generating operation was successful. </param>
        public OperationResult(Object item, String message, Boolean successful)
            :this(item, message, null, successful)
        {

        }

        /// <summary>
        /// When message is null or empty, Message falls back to detail.ToString(), then
        /// item.ToString(). For example, an empty message with a null detail and item 5 gives "5".
        /// </summary>
        public OperationResult(Object item, String message, Object detail, Boolean successful)
        {
            this.Detail = detail;
            this.Item = item;

            // Detail takes precedence over item. If both are null, Message stays null rather than
            // empty.
            if (string.IsNullOrEmpty(message))
            {
                if (detail != null)
                {
                    this.Message = detail.ToString();
                }
                else if (item != null)
                {
                    this.Message = item.ToString();
                }
            }
            else
            {
                this.Message = message;
            }
            
            // Successful is stored exactly as passed and is never inferred from message, detail or
            // item.
            this.Successful = successful;
        }

        #endregion Constructors 

        #region Properties

        /// <summary>
        /// Gets the detail.
        /// </summary>
        /// <value>The detail.</value>
        public Object Detail 
        { 
            get; 
            // The setters are private, so these properties are only assigned in the constructor.
            private set;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        public Object Item 
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public String Message 
        { 
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether status is successful.
        /// </summary>
        /// <value><c>true</c> if successful; otherwise, <c>false</c>.</value>
        public Boolean Successful 
        { 
            get;
            private set;
        }

        #endregion
    }

    /// <summary>
    /// An ObservableCollection of OperationResult instances which is read-only
    /// </summary>
    public class OperationResultCollection : ReadOnlyObservableCollection<OperationResult>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationResultCollection" /> class
        /// </summary>
        /// <param name="list">This is forwarded to the base class constructor.</param>
        public OperationResultCollection(ObservableCollection<OperationResult> list)
            : base(list)
        {
        }

        #endregion       
    }
}
