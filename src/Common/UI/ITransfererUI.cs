/*
 * Defines a contract for reporting transfer progress to a user interface: read-only counts with
 * property-change notification, a settable user-initiated flag, a reset, and events for batch
 * start and completion.
 */
using System.ComponentModel;
using System;

namespace Nokia.Multimedia.Euphoria.UI
{
    public interface ITransfererUI : INotifyPropertyChanged
    {
        bool HasUserInitiatedTransfers { get; set; }
        int AddedCount { get; }
        int SuccessfulCount { get; }
        int ErrorCount { get; }
        int FinishedCount { get; }
        int InProgressCount { get; }
        int PendingCount { get; }
        int RemainingCount { get; }
        int NonPendingCount { get; }
        void Reset();

        event EventHandler BatchStarted;
        event EventHandler BatchCompleted;
    }
}
