namespace Nokia.Multimedia.Euphoria.Status
{
    /// <summary>
    /// This service is responsible for displaying and hiding notifications.
    /// </summary>
    public interface INotificationPresenter
    {
        /// <summary>
        /// Shows the specified message.
        /// </summary>
        /// <param name="item">A message instance.</param>
        void ShowMessage(INotification item);

        /// <summary>
        /// Shows a message using the specified message.
        /// </summary>
        /// <param name="message">A message string.</param>
        void ShowMessage(string message);

        /// <summary>
        /// Shows a message using the specified header and message.
        /// </summary>
        /// <param name="header">A header message string.</param>
        /// <param name="message">A message string.</param>
        void ShowMessage(string header, string message);

        /// <summary>
        /// Hides the specified message.
        /// </summary>
        /// <param name="item">A message instance.</param>
        void HideMessage(INotification item);
    }
}
