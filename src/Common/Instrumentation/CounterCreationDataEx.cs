/*
 * Extends a performance counter definition so that it also carries a sub-type value alongside its
 * name, help text and counter type; GetSubType reads that value back from any definition.
 */
using System.Diagnostics;

namespace Nokia.Multimedia.Euphoria.Common.Instrumentation
{
    internal class CounterCreationDataEx : CounterCreationData
    {
        private PerformanceCounterSubType _subType;

        internal CounterCreationDataEx()
        {
        }

        internal CounterCreationDataEx(string counterName, string counterHelp, PerformanceCounterType counterType, PerformanceCounterSubType subType) : base(counterName, counterHelp, counterType)
        {
            SubType = subType;
        }

        internal PerformanceCounterSubType SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        /// <summary>
        /// A null or plain CounterCreationData makes the as-cast yield null, so the method returns
        /// None and callers can query any definition without checking its type.
        /// </summary>
        public static PerformanceCounterSubType GetSubType(CounterCreationData counterCreationData)
        {
            CounterCreationDataEx ccdEx = counterCreationData as CounterCreationDataEx;

            if(ccdEx == null)
            {
                return PerformanceCounterSubType.None;
            }

            return ccdEx.SubType;
        }
    }
}
