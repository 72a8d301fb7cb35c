namespace DALVORIX.Diagnostics
{
    /// <summary>
    /// An iteration of a PerformanceSequence
    /// </summary>
    /// <remarks>
    /// This class has no behavior associated with it. It is merely performance data.
    /// </remarks>
    class PerformanceSequenceIteration
    {
        /// <summary>
        /// -1 means the time is not recorded yet; IsOpen and IsValidSequence both rely on it.
        /// </summary>
        private long _startTime = -1, _endTime = -1;

        /// <summary>
        /// Constructs an iteration of an event
        /// </summary>
        /// <param name="startTime">The time of he start event for this iteration</param>
        public PerformanceSequenceIteration(long startTime)
        {
            _startTime = startTime;
            _endTime = -1;

            return;
        }

        /// <summary>
        /// Adds an end event for this iteration
        /// </summary>
        /// <param name="timeStamp">The time of he end event for this iteration</param>
        public void AddEnd(long timeStamp)
        {
            // Overwrites any end time recorded earlier, so only the last call counts.
            _endTime = timeStamp;

            return;
        }

        /// <summary>
        /// Is this iteration missing a correspodning end event?
        /// </summary> 
        /// <returns>True if this iteration is missing a correspodning end event, false otherwise.</returns>
        public bool IsOpen()
        {
            // An end time stamped as -1 would also read as open.
            return (-1 == _endTime);
        }

        /// <summary>
        /// Does this iteration have valid data and represent a valid data point?
        /// </summary>
        public bool IsValidSequence()
        {
            // Start must be non-negative and end no earlier than start, so an open iteration is
            // never valid.
            return (_startTime >= 0) && (_endTime >= _startTime);
        }

        /// <summary>
        /// The duration of this iteration of the event. This value need not be valid 
        /// (<code>IsValidSequence</code> can determine this.)
        /// </summary>
        public long Duration
        {
            get
            {
                // Overflow throws OverflowException instead of wrapping. For an open iteration
                // this gives a negative value, e.g. start 100 → -1 − 100 = -101.
                return checked(_endTime - _startTime);
            }
        }

        /// <summary>
        /// The start time of this iteration of the event. This value need not be valid 
        /// (<code>IsValidSequence</code> can determine this.)
        /// </summary>
        public long StartTime
        {
            get
            {
                return _startTime;
            }
        }

    } // End class

} // End namespace
