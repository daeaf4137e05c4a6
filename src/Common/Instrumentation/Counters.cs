/*
 * Keeps one process-wide set of writable Windows performance counters for timing application
 * operations, and records process, application and UI startup times. GetCounterCreationData
 * defines every counter. CreateCounters and DeleteCounters install or remove that category on the
 * machine, and CheckCounterExistence and GetMissingCounters report what is installed. The first
 * read of Instance builds the singleton: it opens one writer per definition and stores it, by
 * reflection, in the property with the same name, or uses a NullPerformanceCounterWriter when
 * counters are disabled or cannot be opened. Startup times come from a static stopwatch and reach
 * the counters once both the instance exists and SetStartupCompletedTime has run, whichever
 * happens last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
	using Nokia.Multimedia.Euphoria.Resources;
	/// <summary>
	/// The private constructor means the only instance comes from Instance. Dispose releases that
	/// instance, so a later Instance read builds a new one with freshly opened counters.
	/// </summary>
	public sealed class Counters : IDisposable
	{
		/// <summary>
		/// Every PerformanceCounter opened by GetPerformanceCounterWriter is kept here so Dispose
		/// can release it. Null writers add nothing to this list.
		/// </summary>
		private List<PerformanceCounter> _counters = new List<PerformanceCounter>();
		/// <summary>
		/// Started once by SetApplicationCodeStartupTime and null until then. While it is null,
		/// ApplicationSessionTime returns zero and SetStartupTimeCounters writes nothing.
		/// </summary>
		private static Stopwatch _applicationTimer = null;
		/// <summary>
		/// Bit flags from Configuration. The field is static, so once a counter fails to open and
		/// UseNullCounters is switched on, every later instance in the process also gets null
		/// writers.
		/// </summary>
		private static Configuration _configuration = Configuration.Default;
		/// <summary>
		/// Zero means not yet recorded. SetStartupCompletedTime fills it once from
		/// _applicationTimer, and its guard treats zero as unset.
		/// </summary>
		private static TimeSpan _applicationStartupCompletedTime = TimeSpan.Zero;
		/// <summary>
		/// Read from resources when the type initializes. The CategoryName setter may replace it
		/// only while no instance exists, because the counters are opened under this name.
		/// </summary>
		private static string _categoryName = Resources.PerformanceCounterCategoryName;
		/// <summary>
		/// The singleton, created lazily by Instance and reset to null by Dispose.
		/// </summary>
		private static Counters _instance = null;
		/// <summary>
		/// Derived in SetStartupTimeCounters from the process's elapsed time minus
		/// _applicationTimer. It stays zero when that derivation fails or gives a non-positive
		/// result.
		/// </summary>
		private static TimeSpan _processStartupCompletedTime = TimeSpan.Zero;
		/// <summary>
		/// Guards singleton creation, Dispose and the writes of the startup counters. Monitor locks
		/// are re-entrant, so DeleteCounters can hold this lock while Dispose takes it again.
		/// </summary>
		private static object _syncObject = new object();
		/// <summary>
		/// Zero until SetUIStartupCompletedTime records the stopwatch reading. Only the first call
		/// counts.
		/// </summary>
		private static TimeSpan _uiStartupCompletedTime = TimeSpan.Zero;

		/// <summary>
		/// Wall time spent in InstantiateCounters, including the startup-counter write at its end.
		/// </summary>
		private TimeSpan _timeToInstantiateCounters = TimeSpan.Zero;

		/// <summary>
		/// The three startup writers have no instance property to receive them. InstantiateCounters
		/// therefore stores them here by counter name, and SetStartupTimeCounters writes them.
		/// </summary>
		private ISimplePerformanceCounterWriter _applicationStartupTime;
		/// <summary>
		/// Each writer field is filled by InstantiateCounters from the definition whose name
		/// matches its property, ignoring case. Timer fields whose definition carries a subtype
		/// other than None hold a ManualTimerPerformanceCounterWriter wrapper.
		/// </summary>
		private ITimerPerformanceCounterWriter _audioFingerPrintTrackTime;
		private ITimerPerformanceCounterWriter _audioFingerPrintMatchAverageTime;
		/// <summary>
		/// Its definition is a plain CounterCreationData of type NumberOfItems64, so this field
		/// holds the unwrapped writer returned by GetPerformanceCounterWriter.
		/// </summary>
		private ISimplePerformanceCounterWriter _audioFingerPrintMatches;
		/// <summary>
		/// The two table-of-contents lookup fields hold SystemTimerPerformanceCounterWriter
		/// objects. Each one pairs an AverageTimer32 counter with the AverageBase counter that
		/// follows it in the definitions.
		/// </summary>
		private ITimerPerformanceCounterWriter _cdTableOfContentsLookup;
		private ITimerPerformanceCounterWriter _cdCachedTableOfContentsLookup;
		private ITimerPerformanceCounterWriter _cdBurnAudioCDTrackTime;
		private ITimerPerformanceCounterWriter _cdRipAudioCDTrackToPCTime;
		private ITimerPerformanceCounterWriter _cdRipAudioCDTrackToMCTime;
		private ITimerPerformanceCounterWriter _cdRipAudioCDTrackToPCandMCTime;
		private ITimerPerformanceCounterWriter _pcLibraryOpenMetaDataEditorTime;
		private ITimerPerformanceCounterWriter _mcLibraryOpenMetaDataEditorTime;
		private ISimplePerformanceCounterWriter _processStartupTime;
		private ITimerPerformanceCounterWriter _pcLibraryTrackDeletionTime;
		private ISimplePerformanceCounterWriter _uiStartupTime;

		private ITimerPerformanceCounterWriter _shopViewStartUpTime;

		private ITimerPerformanceCounterWriter _downloadPurchasedTrackTime;
		private ITimerPerformanceCounterWriter _playbackSubscriptionTrackTime;

		private ITimerPerformanceCounterWriter _createPCPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _deletePCPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _removePCPersonalPlaylistTrackTime;
		private ITimerPerformanceCounterWriter _renamePCPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _exportPCPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _importPCPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _fowardSyncPersonalPlaylistTime;
		private ITimerPerformanceCounterWriter _reverseSyncPersonalPlaylistTime;

		private ITimerPerformanceCounterWriter _deleteMCTrackTime;

		private ITimerPerformanceCounterWriter _applicationMinimizeTime;
		private ITimerPerformanceCounterWriter _applicationMaximizeTime;

		private ITimerPerformanceCounterWriter _playerEnqueueTracksAndPlayFirstTime;

		private ITimerPerformanceCounterWriter _syncFowardSyncTime;
		private ITimerPerformanceCounterWriter _syncReverseSyncTime;

		private ITimerPerformanceCounterWriter _playlistPopulateManualTime;
		private ITimerPerformanceCounterWriter _playlistPopulateAutomaticTime;
		private ITimerPerformanceCounterWriter _playlistAddTracksToManualTime;

		private ITimerPerformanceCounterWriter _embedArtworkTime;

		private ITimerPerformanceCounterWriter _itunesLibraryReadTime;

		#region legacy Media Library Performance counters (Media Library 1.0)
		private ITimerPerformanceCounterWriter _libraryTracksViewTime;
		private ITimerPerformanceCounterWriter _libraryAlbumsViewTime;
		private ITimerPerformanceCounterWriter _libraryArtistsViewTime;
		private ITimerPerformanceCounterWriter _libraryGenresViewTime;
		private ITimerPerformanceCounterWriter _libraryRecentlyAddedViewTime;
		private ITimerPerformanceCounterWriter _librarySearchResultsViewTime;
		private ITimerPerformanceCounterWriter _libraryViewPagingTime;
		private ITimerPerformanceCounterWriter _libraryViewLineScrollTime;
		private ITimerPerformanceCounterWriter _libraryAlbumsDrillDownViewTime;
		private ITimerPerformanceCounterWriter _libraryArtistsDrillDownViewTime;
		private ITimerPerformanceCounterWriter _libraryGenresDrillDownViewTime;
		private ITimerPerformanceCounterWriter _libraryChangeViewSortOrderTime;
		private ITimerPerformanceCounterWriter _libraryChangeToTileViewTime;
		private ITimerPerformanceCounterWriter _libraryChangeToListViewTime;
		/// <summary>
		/// No definition has this name, so InstantiateCounters never sets this field. It holds only
		/// what a caller assigns through the public setter.
		/// </summary>
		private ITimerPerformanceCounterWriter _activeLibraryViewTimeCounter;
		#endregion

		#region Constructors

		/// <summary>
		/// Runs only inside Instance's lock while _instance is still null. That lets
		/// GetPerformanceCounterWriter switch on UseNullCounters without the setter throwing.
		/// </summary>
		private Counters()
		{
			InstantiateCounters();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Adds the time before the first application code ran to the stopwatch time since then.
		/// For example, a process startup of 800 ms and 5000 ms on the stopwatch give 5800 ms.
		/// Before SetApplicationCodeStartupTime runs, this returns zero.
		/// </summary>
		public static TimeSpan ApplicationSessionTime
		{
			get { return _applicationTimer == null ? TimeSpan.Zero : new TimeSpan(_processStartupCompletedTime.Ticks + _applicationTimer.Elapsed.Ticks); }
		}

		/// <summary>
		/// Time from SetApplicationCodeStartupTime to SetStartupCompletedTime. It is zero until the
		/// latter has run.
		/// </summary>
		public static TimeSpan ApplicationStartupTime
		{
			get { return _applicationStartupCompletedTime; }
		}

		public static string CategoryName
		{
			get { return _categoryName; }
			// Both null and empty values raise ArgumentNullException. Once Instance exists the
			// name is locked. After Dispose clears the singleton, the name can be changed again.
			set
			{
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException("CategoryName", string.Format(CultureInfo.InvariantCulture, "The {0}.CategoryName property cannot be null or empty.", typeof(Counters).FullName));
				}
				if (_instance != null)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The Category property cannot be set once the {0}.Instance property has been accessed.", typeof(Counters).FullName));
				}
				_categoryName = value;
			}
		}

		/// <summary>
		/// Double-checked locking: the outer test skips the lock on the common path, and the inner
		/// test stops two threads that both saw null from each building an instance.
		/// </summary>
		public static Counters Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (_syncObject)
					{
						if (_instance == null)
						{
							_instance = new Counters();
						}
					}
				}
				return _instance;
			}
		}

		/// <summary>
		/// Zero until SetStartupTimeCounters has derived a positive value.
		/// </summary>
		public static TimeSpan ProcessStartupTime
		{
			get { return _processStartupCompletedTime; }
		}

		/// <summary>
		/// Measured from the same start point as ApplicationStartupTime. It reaches the performance
		/// counter only if it was recorded before SetStartupTimeCounters ran.
		/// </summary>
		public static TimeSpan UIStartupTime
		{
			get { return _uiStartupCompletedTime; }
		}

		/// <summary>
		/// Tests the UseNullCounters bit of _configuration. The setter only sets or clears that one
		/// bit, leaving any other flags as they are.
		/// </summary>
		public static bool UseNullCounters
		{
			get { return (_configuration & Configuration.UseNullCounters) != 0; }
			set
			{
				// The choice must be made before the counters are opened. Inside the constructor
				// _instance is still null, so GetPerformanceCounterWriter can still turn the flag
				// on.
				if (_instance != null)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The UseNullCounters property cannot be set once the {0}.Instance property has been accessed.", typeof(Counters).FullName));
				}
				if (value)
				{
					_configuration |= Configuration.UseNullCounters;
				}
				else
				{
					_configuration &= ~Configuration.UseNullCounters;
				}
			}
		}

		/// <summary>
		/// Measured by InstantiateCounters with a Stopwatch, covering opening every counter and the
		/// startup-counter write.
		/// </summary>
		public TimeSpan TimeToInstantiateCounters
		{
			get { return _timeToInstantiateCounters; }
			private set { _timeToInstantiateCounters = value; }
		}

		#region legacy Media Library Performance counters (Media Library 1.0)

		/// <summary>
		/// Unlike the other library view writers, this one has a public setter and no definition of
		/// its own, so it starts out null.
		/// </summary>
		public ITimerPerformanceCounterWriter ActiveLibraryViewTimeCounter
		{
			get { return _activeLibraryViewTimeCounter; }
			set { _activeLibraryViewTimeCounter = value; }
		}

		/// <summary>
		/// The legacy library view writers below are set through their private setters by the
		/// reflective lookup in InstantiateCounters.
		/// </summary>
		public ITimerPerformanceCounterWriter LibraryTracksViewTime
		{
			get { return _libraryTracksViewTime; }
			private set { _libraryTracksViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryAlbumsViewTime
		{
			get { return _libraryAlbumsViewTime; }
			private set { _libraryAlbumsViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryArtistsViewTime
		{
			get { return _libraryArtistsViewTime; }
			private set { _libraryArtistsViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryGenresViewTime
		{
			get { return _libraryGenresViewTime; }
			private set { _libraryGenresViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryRecentlyAddedViewTime
		{
			get { return _libraryRecentlyAddedViewTime; }
			private set { _libraryRecentlyAddedViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibrarySearchResultsViewTime
		{
			get { return _librarySearchResultsViewTime; }
			private set { _librarySearchResultsViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryViewPagingTime
		{
			get { return _libraryViewPagingTime; }
			private set { _libraryViewPagingTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryViewLineScrollTime
		{
			get { return _libraryViewLineScrollTime; }
			private set { _libraryViewLineScrollTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryAlbumsDrillDownViewTime
		{
			get { return _libraryAlbumsDrillDownViewTime; }
			private set { _libraryAlbumsDrillDownViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryArtistsDrillDownViewTime
		{
			get { return _libraryArtistsDrillDownViewTime; }
			private set { _libraryArtistsDrillDownViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryGenresDrillDownViewTime
		{
			get { return _libraryGenresDrillDownViewTime; }
			private set { _libraryGenresDrillDownViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryChangeViewSortOrderTime
		{
			get { return _libraryChangeViewSortOrderTime; }
			private set { _libraryChangeViewSortOrderTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryChangeToTileViewTime
		{
			get { return _libraryChangeToTileViewTime; }
			private set { _libraryChangeToTileViewTime = value; }
		}

		public ITimerPerformanceCounterWriter LibraryChangeToListViewTime
		{
			get { return _libraryChangeToListViewTime; }
			private set { _libraryChangeToListViewTime = value; }
		}

		#endregion

		public ITimerPerformanceCounterWriter ApplicationMinimizeTime
		{
			get { return _applicationMinimizeTime; }
			private set { _applicationMinimizeTime = value; }
		}

		public ITimerPerformanceCounterWriter ApplicationMaximizeTime
		{
			get { return _applicationMaximizeTime; }
			private set { _applicationMaximizeTime = value; }
		}

		public ITimerPerformanceCounterWriter PlaybackSubscriptionTrackTime
		{
			get { return _playbackSubscriptionTrackTime; }
			private set { _playbackSubscriptionTrackTime = value; }
		}

		public ITimerPerformanceCounterWriter DownloadPurchasedTrackTime
		{
			get { return _downloadPurchasedTrackTime; }
			private set { _downloadPurchasedTrackTime = value; }
		}

		public ITimerPerformanceCounterWriter ShopViewStartUpTime
		{
			get { return _shopViewStartUpTime; }
			private set { _shopViewStartUpTime = value; }
		}

		public ITimerPerformanceCounterWriter AudioFingerPrintTrackTime
		{
			get { return _audioFingerPrintTrackTime; }
			private set { _audioFingerPrintTrackTime = value; }
		}

		public ITimerPerformanceCounterWriter AudioFingerPrintMatchAverageTime
		{
			get { return _audioFingerPrintMatchAverageTime; }
			private set { _audioFingerPrintMatchAverageTime = value; }
		}

		public ISimplePerformanceCounterWriter AudioFingerPrintMatches
		{
			get { return _audioFingerPrintMatches; }
			private set { _audioFingerPrintMatches = value; }
		}

		/// <summary>
		/// The matching definition is spelled DeleteMcTrackTime. It still lands here because the
		/// property lookup ignores case.
		/// </summary>
		public ITimerPerformanceCounterWriter DeleteMCTrackTime
		{
			get { return _deleteMCTrackTime; }
			private set { _deleteMCTrackTime = value; }
		}

		/// <summary>
		/// Holds a SystemTimerPerformanceCounterWriter built from this AverageTimer32 counter and
		/// CDTableOfContentsLookupBase.
		/// </summary>
		public ITimerPerformanceCounterWriter CDTableOfContentsLookup
		{
			get { return _cdTableOfContentsLookup; }
			private set { _cdTableOfContentsLookup = value; }
		}

		public ITimerPerformanceCounterWriter CDCachedTableOfContentsLookup
		{
			get { return _cdCachedTableOfContentsLookup; }
			private set { _cdCachedTableOfContentsLookup = value; }
		}

		public ITimerPerformanceCounterWriter PCLibraryTrackDeletionTime
		{
			get { return _pcLibraryTrackDeletionTime; }
			private set { _pcLibraryTrackDeletionTime = value; }
		}

		public ITimerPerformanceCounterWriter CDBurnAudioCDTrackTime
		{
            get { return _cdBurnAudioCDTrackTime; }
			private set { _cdBurnAudioCDTrackTime = value; }
		}

		public ITimerPerformanceCounterWriter CDRipAudioCDTrackToPCTime
		{
			get { return _cdRipAudioCDTrackToPCTime; }
			private set { _cdRipAudioCDTrackToPCTime = value; }
		}

		public ITimerPerformanceCounterWriter CDRipAudioCDTrackToMCTime
		{
			get { return _cdRipAudioCDTrackToMCTime; }
			private set { _cdRipAudioCDTrackToMCTime = value; }
		}

		public ITimerPerformanceCounterWriter CDRipAudioCDTrackToPCandMCTime
		{
			get { return _cdRipAudioCDTrackToPCandMCTime; }
			private set { _cdRipAudioCDTrackToPCandMCTime = value; }
		}

		public ITimerPerformanceCounterWriter PCLibraryOpenMetaDataEditorTime
		{
			get { return _pcLibraryOpenMetaDataEditorTime; }
			private set { _pcLibraryOpenMetaDataEditorTime = value; }
		}

		public ITimerPerformanceCounterWriter MCLibraryOpenMetaDataEditorTime
		{
			get { return _mcLibraryOpenMetaDataEditorTime; }
			private set { _mcLibraryOpenMetaDataEditorTime = value; }
		}

		public ITimerPerformanceCounterWriter CreatePCPersonalPlaylistTime
		{
			get { return _createPCPersonalPlaylistTime; }
			private set { _createPCPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter DeletePCPersonalPlaylistTime
		{
			get { return _deletePCPersonalPlaylistTime; }
			private set { _deletePCPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter RemovePCPersonalPlaylistTrackTime
		{
			get { return _removePCPersonalPlaylistTrackTime; }
			private set { _removePCPersonalPlaylistTrackTime = value; }
		}

		public ITimerPerformanceCounterWriter RenamePCPersonalPlaylistTime
		{
			get { return _renamePCPersonalPlaylistTime; }
			private set { _renamePCPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter ExportPCPersonalPlaylistTime
		{
			get { return _exportPCPersonalPlaylistTime; }
			private set { _exportPCPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter ImportPCPersonalPlaylistTime
		{
			get { return _importPCPersonalPlaylistTime; }
			private set { _importPCPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter FowardSyncPersonalPlaylistTime
		{
			get { return _fowardSyncPersonalPlaylistTime; }
			private set { _fowardSyncPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter ReverseSyncPersonalPlaylistTime
		{
			get { return _reverseSyncPersonalPlaylistTime; }
			private set { _reverseSyncPersonalPlaylistTime = value; }
		}

		public ITimerPerformanceCounterWriter PlayerEnqueueTracksAndPlayFirstTime
		{
			get { return _playerEnqueueTracksAndPlayFirstTime; }
			private set { _playerEnqueueTracksAndPlayFirstTime = value; }
		}

		public ITimerPerformanceCounterWriter SyncFowardSyncTime
		{
			get { return _syncFowardSyncTime; }
			private set { _syncFowardSyncTime = value; }
		}

		public ITimerPerformanceCounterWriter SyncReverseSyncTime
		{
			get { return _syncReverseSyncTime; }
			private set { _syncReverseSyncTime = value; }
		}

		public ITimerPerformanceCounterWriter PlaylistPopulateManualTime
		{
			get { return _playlistPopulateManualTime; }
			private set { _playlistPopulateManualTime = value; }
		}

		public ITimerPerformanceCounterWriter PlaylistPopulateAutomaticTime
		{
			get { return _playlistPopulateAutomaticTime; }
			private set { _playlistPopulateAutomaticTime = value; }
		}

		public ITimerPerformanceCounterWriter PlaylistAddTracksToManualTime
		{
			get { return _playlistAddTracksToManualTime; }
			private set { _playlistAddTracksToManualTime = value; }
		}

		/// <summary>
		/// This writer and ItunesLibraryReadTime have public setters, so callers may replace what
		/// InstantiateCounters stored.
		/// </summary>
		public ITimerPerformanceCounterWriter EmbedArtworkTime
		{
			get { return _embedArtworkTime; }
			set { _embedArtworkTime = value; }
		}

		public ITimerPerformanceCounterWriter ItunesLibraryReadTime
		{
			get { return _itunesLibraryReadTime; }
			set { _itunesLibraryReadTime = value; }
		}

		#endregion

		#region Private Instance Methods

		/// <summary>
		/// Walks the definitions in order, builds a writer for each, wraps it by counter type, and
		/// routes it to a property or startup field by name. It then writes any startup times
		/// already recorded and stores its own duration.
		/// </summary>
		private void InstantiateCounters()
		{
			Stopwatch timer = Stopwatch.StartNew();

			// A fresh copy of the same list that CreateCounters installs, so names and order match
			// the category on the machine.
			CounterCreationDataCollection counterCreationData = GetCounterCreationData();
			Type type = GetType();
			// IgnoreCase lets "DeleteMcTrackTime" reach DeleteMCTrackTime. Instance excludes the
			// static startup properties, so those three names fall through to the explicit
			// comparisons below.
			BindingFlags bindingFlags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance;

			for (int i = 0; i < counterCreationData.Count; i++)
			{
				CounterCreationData ccd = counterCreationData[i];
				// Only CounterCreationDataEx entries carry a subtype. It decides below whether the
				// raw writer gets a manual timer wrapper.
				PerformanceCounterSubType performanceCounterSubType = CounterCreationDataEx.GetSubType(ccd);

				object performanceCounterWriter = GetPerformanceCounterWriter(ccd);

				// An AverageTimer32 counter needs its base, so the loop also consumes the next
				// definition. For example, CDTableOfContentsLookup takes
				// CDTableOfContentsLookupBase with it, and the loop resumes after the base. A base
				// entry is therefore never handled on its own, and the list must keep every base
				// directly after its timer.
				if (ccd.CounterType == PerformanceCounterType.AverageTimer32)
				{
					i++;
					performanceCounterWriter = new SystemTimerPerformanceCounterWriter((ISimplePerformanceCounterWriter) performanceCounterWriter, GetPerformanceCounterWriter(counterCreationData[i]));
				}
				else if (performanceCounterSubType != PerformanceCounterSubType.None)
				{
					// Wraps the single NumberOfItems64 writer so it can take timings in the unit
					// given by the subtype.
					performanceCounterWriter = new ManualTimerPerformanceCounterWriter((ISimplePerformanceCounterWriter) performanceCounterWriter, performanceCounterSubType);
				}

				string propertyName = ccd.CounterName;
				PropertyInfo propertyInfo = type.GetProperty(propertyName, bindingFlags);

				if (propertyInfo != null)
				{
					// Works for the private setters too, because reflection's SetValue invokes a
					// non-public set accessor.
					propertyInfo.SetValue(this, performanceCounterWriter, null);
				}
				else if (string.Compare(propertyName, "ApplicationStartupTime", StringComparison.OrdinalIgnoreCase) == 0)
				{
					// The remaining comparisons catch the three startup counters. Any other name
					// with no property is opened and then dropped.
					_applicationStartupTime = (ISimplePerformanceCounterWriter) performanceCounterWriter;
				}
				else if (string.Compare(propertyName, "ProcessStartupTime", StringComparison.OrdinalIgnoreCase) == 0)
				{
					_processStartupTime = (ISimplePerformanceCounterWriter) performanceCounterWriter;
				}
				else if (string.Compare(propertyName, "UIStartupTime", StringComparison.OrdinalIgnoreCase) == 0)
				{
					_uiStartupTime = (ISimplePerformanceCounterWriter) performanceCounterWriter;
				}
			}
			// If the startup-completed time was recorded before this instance existed, this writes
			// the startup counters now. Otherwise SetStartupCompletedTime writes them later.
			SetStartupTimeCounters(this);
			timer.Stop();
			TimeToInstantiateCounters = timer.Elapsed;
		}

		/// <summary>
		/// Returns a SystemPerformanceCounterWriter around an opened counter, or a
		/// NullPerformanceCounterWriter when null counters are configured or the open fails.
		/// </summary>
		private ISimplePerformanceCounterWriter GetPerformanceCounterWriter(CounterCreationData counterCreationData)
		{
			PerformanceCounter performanceCounter = null;
			if (!UseNullCounters)
			{
				try
				{
					// Opened writable, with readOnly set to false. This requires the category and
					// counter to exist already, normally created by CreateCounters.
					performanceCounter = new PerformanceCounter(_categoryName, counterCreationData.CounterName, false);
					_counters.Add(performanceCounter);
				}
				catch (Exception)
				{
					// Any failure, such as a missing category or counter, switches every later
					// counter in this process to null writers. Counters opened before the failure
					// stay real.
					UseNullCounters = true;
					performanceCounter = null;
				}
			}
			return (performanceCounter == null ? (ISimplePerformanceCounterWriter) new NullPerformanceCounterWriter(_categoryName, counterCreationData) : new SystemPerformanceCounterWriter(performanceCounter));
		}

		#endregion

		#region Public Instance Methods

		/// <summary>
		/// Closes every opened counter and forgets them. If this object is still the singleton, the
		/// next Instance read creates a new one.
		/// </summary>
		public void Dispose()
		{
			lock (_syncObject)
			{
				foreach (PerformanceCounter performanceCounter in _counters)
				{
					performanceCounter.Dispose();
				}
				_counters.Clear();
				// The reference check keeps a disposed old instance from clearing a newer
				// singleton.
				if (ReferenceEquals(_instance, this))
				{
					_instance = null;
				}
			}
		}

		#endregion

		#region Public Static Methods

		/// <returns>Null, if performance counters properly exist. Exception with detail to cause otherwise</returns>
		public static Exception CheckCounterExistence()
		{
			// A null result means the category is absent or could not be queried, which yields an
			// InvalidOperationException. A non-empty array yields an ArgumentNullException listing
			// the names joined by "|", for example "EmbedArtworkTime|ItunesLibraryReadTime". An
			// empty array returns null.
			string[] missingCounters = GetMissingCounters();
			if (missingCounters == null)
			{
				return new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The category for the Counters does not exist. (CategoryName={0})", _categoryName));
			}
			if (missingCounters.Length > 0)
			{
				return new ArgumentNullException(null, string.Format(CultureInfo.InvariantCulture, "One or more performance counters used by Counters does not exist. (CategoryName={0}, MissingCounters={1})", _categoryName, string.Join("|", missingCounters)));
			}
			return null;
		}

		/// <returns>True if performance counters were processed. False otherwise (already created and not deleted)</returns>
		public static bool CreateCounters()
		{
			// Installs the category only when it or any of its counters is absent.
			return CreateCounters(false);
		}

		/// <summary>
		/// Create performance counters based on GetCounterCreationData()
		/// </summary>
		/// <param name="forceCreation">when true, recreates counters anyway</param>
		/// <returns>True if performance counters were processed. False otherwise (already created and not deleted)</returns>
		public static bool CreateCounters(bool forceCreation)
		{
			try
			{
				// An existing category is kept only when forceCreation is false and
				// GetMissingCounters returns an empty array. A null result, where the query
				// failed, falls through to rebuild the category.
				if (PerformanceCounterCategory.Exists(_categoryName))
				{
					string[] missingCounters = GetMissingCounters();
					if (!forceCreation && missingCounters != null && missingCounters.Length == 0)
					{
						return false; // if counter exist and no forceCreation true then don't recreate
					}

					try
					{
						// Errors from deleting are ignored, so Create below still runs. If the old
						// category remains, Create can then fail.
						PerformanceCounterCategory.Delete(_categoryName);
					}
					catch (Exception)
					{
					}
				}

				// The category is rebuilt as single-instance from the full definition list.
				// Creating a category generally needs administrative rights.
				PerformanceCounterCategory.Create(_categoryName, "Measures the performance of the application", PerformanceCounterCategoryType.SingleInstance, GetCounterCreationData());
			}
			catch (InvalidOperationException)
			{
				// Only InvalidOperationException is turned into false. Exceptions of other types
				// reach the caller.
				return false;
			}
			return true;
		}

		/// <summary>
		/// Releases the singleton's counters before removing the category, so no open counter
		/// refers to a deleted category. Only Win32Exception is swallowed.
		/// </summary>
		public static void DeleteCounters()
		{
			try
			{
				if (_instance != null)
				{
					lock (_syncObject)
					{
						_instance.Dispose();
					}
				}
				if (PerformanceCounterCategory.Exists(_categoryName))
				{
					PerformanceCounterCategory.Delete(_categoryName);
				}
			}
			catch (Win32Exception)
			{
			}
		}

		public static CounterCreationDataCollection GetCounterCreationData()
		{
			// Each call returns a new collection. Every name must match a public instance property
			// ignoring case, or one of the three startup names, for InstantiateCounters to keep
			// its writer. Every AverageTimer32 entry must be directly followed by its AverageBase,
			// because InstantiateCounters pairs them by position. Changing names or order here
			// requires reinstalling the category with CreateCounters(true), or GetMissingCounters
			// will report the new names as missing.
			return new CounterCreationDataCollection(new CounterCreationData[]
			                                         	{
			                                         		new CounterCreationData("ApplicationStartupTime", "Startup time of the application in milliseconds. This is the time taken from the first line of application code to the end of the startup code; it excludes ProcessStartupTime.", PerformanceCounterType.NumberOfItems64),
			                                         		new CounterCreationDataEx("ShopViewStartUpTime", "Time to retrieve and display the initial page in the shop view in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("AudioFingerPrintTrackTime", "Time to retrieve metadata for a track by audio finger-printing in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationData("AudioFingerPrintMatches", "Number of metadata matches found for a track by audio finger-printing.", PerformanceCounterType.NumberOfItems64),
			                                         		new CounterCreationDataEx("AudioFingerPrintMatchAverageTime", "Average time to retrieve each metadata match for a track by audio finger-printing in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PCLibraryTrackDeletionTime", "Average time to delete a track from the PC Media Library in seconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),

			                                         		new CounterCreationData("ProcessStartupTime", "Startup time of the process in milliseconds. The time for the .NET Framework to create and load the process, up to but execution of the first line of application code.", PerformanceCounterType.NumberOfItems64),
			                                         		new CounterCreationData("UIStartupTime", "Startup time to display the user interface in milliseconds. This is the time taken from the first line of application code to the display of the main window; it excludes ProcessStartupTime.", PerformanceCounterType.NumberOfItems64),
			                                         		new CounterCreationData("CDTableOfContentsLookup", "Average time to look up the table of contents for a CD in seconds.", PerformanceCounterType.AverageTimer32),
			                                         		new CounterCreationData("CDTableOfContentsLookupBase", "Average base for CDTableOfContentsLookup.", PerformanceCounterType.AverageBase),
			                                         		new CounterCreationData("CDCachedTableOfContentsLookup", "Average time to look up the table of contents from local cache for a CD in seconds.", PerformanceCounterType.AverageTimer32),
			                                         		new CounterCreationData("CDCachedTableOfContentsLookupBase", "Average base for CDCachedTableOfContentsLookup.", PerformanceCounterType.AverageBase),
			                                         		new CounterCreationDataEx("CDBurnAudioCDTrackTime", "Time to burn an audio CD track in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("CDRipAudioCDTrackToPCTime", "Time to rip an audio CD track to PC in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("CDRipAudioCDTrackToMCTime", "Time to rip an audio CD track to MC in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("CDRipAudioCDTrackToPCandMCTime", "Time to rip an audio CD track to both PC and MC to in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PCLibraryOpenMetaDataEditorTime", "Time to open meta data editor or lookup dilaog whilst in PC Library View in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("MCLibraryOpenMetaDataEditorTime", "Time to open meta data editor or lookup dilaog whilst in MC Library View in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),

			                                         		new CounterCreationDataEx("CreatePCPersonalPlaylistTime", "Time to create a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("DeletePCPersonalPlaylistTime", "Time to delete a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("RemovePCPersonalPlaylistTrackTime", "Time to remove a personal playlist track in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("RenamePCPersonalPlaylistTime", "Time to rename a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ExportPCPersonalPlaylistTime", "Time to export a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ImportPCPersonalPlaylistTime", "Time to import a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("FowardSyncPersonalPlaylistTime", "Time to foward sync a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ReverseSyncPersonalPlaylistTime", "Time to reverse sync a personal playlist in milliseconds.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("DownloadPurchasedTrackTime", "Time to download a purchased track.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PlaybackSubscriptionTrackTime", "Time to start playing a subscription track.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ApplicationMinimizeTime", "Time to minimize the application.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ApplicationMaximizeTime", "Time to maximize the application.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("DeleteMcTrackTime", "Time to delete MC track from device.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		#region legacy Media Library Performance counters (Media Library 1.0)

			                                         		new CounterCreationDataEx("LibraryTracksViewTime", "The amount of time that the library takes to show the initial Tracks view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryAlbumsViewTime", "The amount of time that the library takes to show the initial Albums view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryArtistsViewTime", "The amount of time that the library takes to show the initial Artists view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryGenresViewTime", "The amount of time that the library takes to show the initial Genres view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryRecentlyAddedViewTime", "The amount of time that the library takes to show the initial RecentlyAdded view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryViewPagingTime", "The amount of time that the library takes to show page in library view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryViewLineScrollTime", "The amount of time that the library takes to scroll one line in library view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibrarySearchResultsViewTime", "The amount of time that the library takes to show the initial SearchResults view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryAlbumsDrillDownViewTime", "The amount of time that the library takes to show the initial Albums DrillDown view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryArtistsDrillDownViewTime", "The amount of time that the library takes to show the initial Artists DrillDown view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryChangeViewSortOrderTime", "The amount of time that it takes for the media library to change current view sort order.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryChangeToTileViewTime", "The amount of time that it takes for the media library to change from list view to tile view layout.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryChangeToListViewTime", "The amount of time that it takes for the media library to change from tile view to list view layout.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("LibraryGenresDrillDownViewTime", "The amount of time that the library takes to show the initial Genres DrillDown view.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),

			                                         		#endregion

			                                         		new CounterCreationDataEx("PlayerEnqueueTracksAndPlayFirstTime", "The amount of time that the player takes to show enqueue list of tracks and to start playing first", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PlaylistPopulateManualTime", "The amount of time taken to populate a manual playlist", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PlaylistPopulateAutomaticTime", "The amount of time taken to populate an automatic playlist", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("PlaylistAddTracksToManualTime", "The amount of time taken to add collection of tracks to a manual playlist", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),

			                                         		new CounterCreationDataEx("SyncFowardSyncTime", "The amount of time taken to forward sync a single track to device", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("SyncReverseSyncTime", "The amount of time taken to reverse sync a single track from device", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("EmbedArtworkTime", "Time to complete artwork embedding.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         		new CounterCreationDataEx("ItunesLibraryReadTime", "Time to read iTunes music library.", PerformanceCounterType.NumberOfItems64, PerformanceCounterSubType.TimeInMilliseconds),
			                                         	});
		}

		/// <summary>
		/// Returns null when the category does not exist or any query throws. Otherwise it returns
		/// the defined names the category lacks, in definition order, and an empty array means all
		/// are present.
		/// </summary>
		public static string[] GetMissingCounters()
		{
			try
			{
				CounterCreationDataCollection counterCreationData = GetCounterCreationData();
				if (!PerformanceCounterCategory.Exists(_categoryName))
				{
					return null;
				}
				PerformanceCounterCategory category = new PerformanceCounterCategory(_categoryName);
				List<string> missingCounters = new List<string>(counterCreationData.Count);
				foreach (CounterCreationData counterCreationDataItem in counterCreationData)
				{
					if (!category.CounterExists(counterCreationDataItem.CounterName))
					{
						missingCounters.Add(counterCreationDataItem.CounterName);
					}
				}
				return missingCounters.ToArray();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Called by the Launcher to calculate the time taken for the code to start executing inside the application.
		/// </summary>
		/// <remarks><para>
		/// This timer is used with the ProcessStartupTime counter to calculate the ApplicationStartupTime counter.
		/// </para><para>
		/// Only the first call to this method is obeyed - all later calls are ignored.
		/// This method is called by the Launcher when it starts executing the application, ideally from the first line of application code (ie. Main).
		/// </para></remarks>
		public static void SetApplicationCodeStartupTime()
		{
			// Only the first call starts the stopwatch. Later calls leave the starting point
			// unchanged.
			if (_applicationTimer == null)
			{
				_applicationTimer = Stopwatch.StartNew();
			}
		}

		/// <summary>
		/// Called by the Launcher when it has completed the startup code (ie. at its final line of startup code before the Run method of an Application)
		/// </summary>
		public static void SetStartupCompletedTime()
		{
			// Records the stopwatch reading once, so SetApplicationCodeStartupTime must already
			// have run. If the instance does not exist yet, the call below does nothing and the
			// constructor writes the values later.
			if (_applicationStartupCompletedTime == TimeSpan.Zero)
			{
				_applicationStartupCompletedTime = _applicationTimer.Elapsed;
				SetStartupTimeCounters(_instance);
			}
		}

		/// <summary>
		/// Called by the Launcher or the UI just after the first kind of main window or dialog is displayed.
		/// </summary>
		public static void SetUIStartupCompletedTime()
		{
			// Only updates the stored time and writes no counter. The UI counter gets this value
			// only at a later SetStartupTimeCounters run.
			if (_uiStartupCompletedTime == TimeSpan.Zero)
			{
				_uiStartupCompletedTime = _applicationTimer.Elapsed;
			}
		}
		#endregion
		#region Private Static Methods
		/// <summary>
		/// Writes the three startup counters once an instance exists, startup completion has been
		/// recorded, and the stopwatch has been started. It also works out how long the process ran
		/// before the first application code.
		/// </summary>
		private static void SetStartupTimeCounters(Counters counters)
		{
			lock (_syncObject)
			{
				if (counters != null && _applicationStartupCompletedTime != TimeSpan.Zero && _applicationTimer != null)
				{
					// Reads from the Process category need an instance name, and the entry
					// assembly's name is used for it.
					string instanceName = Assembly.GetEntryAssembly().GetName().Name;
					PerformanceCounter performanceCounterElapsedTime = null;
					double processStartupCompletedTimeMilliseconds = 0;
					try
					{
						performanceCounterElapsedTime = new PerformanceCounter(@"Process", @"Elapsed Time", instanceName, true);
						// The first sample is discarded. Calculated counter types need a previous
						// sample before NextValue returns a meaningful value.
						processStartupCompletedTimeMilliseconds = performanceCounterElapsedTime.NextValue();
						// Elapsed Time is in seconds, so it is scaled to milliseconds and the
						// stopwatch time is subtracted. For example, 6.5 s of process time and
						// 5200 ms on the stopwatch give 1300 ms before the application code began.
						// Any failure leaves zero.
						processStartupCompletedTimeMilliseconds = performanceCounterElapsedTime.NextValue() * 1000 - _applicationTimer.Elapsed.TotalMilliseconds;
					}
					catch (Exception)
					{
					}
					finally
					{
						if (performanceCounterElapsedTime != null)
						{
							performanceCounterElapsedTime.Dispose();
						}
					}
					// A non-positive result is not stored, so the previous value stays, which is
					// zero at first.
					if (processStartupCompletedTimeMilliseconds > 0)
					{
						_processStartupCompletedTime = TimeSpan.FromMilliseconds(processStartupCompletedTimeMilliseconds);
					}
					// The casts truncate to whole milliseconds. For example, 1234.9 ms is written
					// as 1234.
					counters._applicationStartupTime.RawValue = (long) ApplicationStartupTime.TotalMilliseconds;
					counters._processStartupTime.RawValue = (long) ProcessStartupTime.TotalMilliseconds;
					counters._uiStartupTime.RawValue = (long) UIStartupTime.TotalMilliseconds;
				}
			}
		}

		#endregion
		/// <summary>
		/// Bit flags stored in _configuration. Only the UseNullCounters bit is read or changed by
		/// the shown code.
		/// </summary>
		[Flags]
		private enum Configuration
		{
			Default = 0,
			UseNullCounters = 0x00000001,
			NoElapsedTimeForProcess = 0x00000002,
		}
	}
}
