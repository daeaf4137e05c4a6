using System;
using System.Collections.ObjectModel;
using Nokia.Multimedia.Euphoria.Common;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// This service provides recommendations to the store
    /// </summary>
    public interface IRecommendationProvider
    {
        /// <summary>
        /// Begins to get a recommendation
        /// </summary>
        /// <param name="localeId">LocaleId</param>
        /// <param name="mediaItem">Media item</param>
        /// <param name="callback">Callback</param>
        /// <param name="asyncState">Async state</param>
        /// <returns>IAsyncResult for tracking progress of the call</returns>
        IAsyncResult BeginGetRecommendation(string localeId, object mediaItem, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Complete execution of getting a recommendation
        /// </summary>
        /// <param name="result">IAsyncResult for tracking progress of the call</param>
        /// <returns>Returns a recommendation</returns>
        Collection<IRecommendation> EndGetRecommendation(IAsyncResult result);
    }
}
