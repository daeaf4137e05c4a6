using System;
using Nokia.Multimedia.Euphoria.Common;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This service provides recommendations to the store for a trial signup
    /// </summary>
    public interface IFreeTrackProvider
    {
        /// <summary>
        /// Begins to get a free track recommendation
        /// </summary>
        /// <param name="callback">Callback</param>
        /// <param name="asyncState">Async state</param>
        /// <returns>IAsyncResult for tracking progress of the call</returns>
        IAsyncResult BeginGetFreeTrack(AsyncCallback callback, object asyncState);

        /// <summary>
        /// Complete execution of getting a recommendation
        /// </summary>
        /// <param name="result">IAsyncResult for tracking progress of the call</param>
        /// <returns>Returns a recommendation</returns>
        IRecommendation EndGetFreeTrack(IAsyncResult result);
    }
}
