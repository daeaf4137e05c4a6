using System;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This interface provides methods to perform operations on the device such as
    /// retrieving its signature id or registering it to the store.
    /// </summary>
    public interface IDeviceStatusProvider
    {
        /// <summary>
        /// Begin device cwm registerable check.
        /// </summary>
        /// <param name="deviceId">Device ID for the device validation.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="asyncState">Async state.</param>
        /// <returns>The async result.</returns>
        IAsyncResult BeginDeviceCwmRegisterableCheck(string deviceId, AsyncCallback callback, object asyncState);

        /// <summary>
        /// End device cwm registerable check.
        /// </summary>
        /// <param name="result">Result object.</param>
        /// <returns>Boolean value showing if the device can be registered.</returns>
        bool EndDeviceCwmRegisterableCheck(IAsyncResult result);

        /// <summary>
        /// Gets a value indicating whether this instance is cwm edition.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cwm edition; otherwise, <c>false</c>.
        /// </value>
        bool IsCwmEdition { get; }
    }
}
