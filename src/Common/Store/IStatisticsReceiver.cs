using System;
using System.Collections.Generic;
using Nokia.Multimedia.Euphoria.Common;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Application statistics receiving service module denoting periodic report requests
    /// and the handling of the responses to those requests.
    /// </summary>
    public interface IStatisticsReceiver
    {
        /// <summary>
        /// Gets the playcount report header statistics.
        /// This must be called before building or sending the playcount report.
        /// This method asynchronous returns after obtaining the required cookies to continue building the header.
        /// These statistics include unique device, user, current session identifier of the application,
        /// and last session identifier of the application if selected, as well as localized versions
        /// of the global euphoria, operating system and hardware versions.
        /// Once this method is called noone else is allowed to call it, but it can be recalled after
        /// this instance's last BeginSubmit call has been called.
        /// </summary>        
        /// <returns>Collection of optimal statistics for a playcount report.</returns>
        IEnumerable<IStatistic> GeneratePlaycountReportHeaderStatistics();

        /// <summary>
        /// Begins submitting the statistics report and handles any response data from that.
        /// Once this method is called noone else is allowed to call it, but it must be called after
        /// GeneratePlaycountReportHeaderStatistics is called first.
        /// </summary>
        /// <param name="reportItems">Fully normalized and ready to transmit statistics. 
        /// These statistics are also combined with the header built up from
        /// <seealso cref="GeneratePlaycountReportHeaderStatistics"/> and send as a unit.</param>
        /// <param name="callback">Callback passed to the web service response (if applicable).</param>
        /// <param name="asyncState">State passed to the asynchronous request (if any).</param>
        /// <returns>Result that contains async information; for valid result async should always happen.</returns>
        IAsyncResult BeginSubmitStats(IList<IStatistic> reportItems, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Ends the asynchronous submission call and consumes its output.
        /// </summary>
        /// <param name="result">Async result from the BeginSubmitStats method.</param>
        void EndSubmitStats(IAsyncResult result);

        /// <summary>
        /// Submits the playback log.
        /// </summary>
        /// <param name="metadata">Contribution metadata</param>
        /// <param name="trackIds">Track identifiers</param>
        /// <param name="timestamps">Timestamps</param>
        /// <param name="callback">Callback</param>
        /// <param name="asyncState">Async state</param>
        /// <returns>IAsyncResult for tracking progress of the call</returns>
        IAsyncResult BeginSubmitPlaybackLog(IList<IStatistic> metadata, string[] trackIds, DateTime[] timestamps, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Completes the submitting of the playback log.
        /// </summary>
        /// <param name="result">IAsyncResult for tracking the progress of the call</param>
        void EndSubmitPlaybackLog(IAsyncResult result);
    }
}
