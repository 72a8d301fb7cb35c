/*
 * Declares the abstract contract for recording performance data: start and end events, with or
 * without extra text, interim steps, log and info entries, and a reset of what was recorded.
 */
namespace DALVORIX.Diagnostics
{
    abstract class PerformanceLogger
    {
        public abstract void AddEndEvent(PerformanceEvent performanceEvent);
        public abstract void AddEndEvent(PerformanceEvent performanceEvent, string additionalInformation);    
        public abstract void AddInfoEvent(string info);
        public abstract void AddInterimStep(PerformanceEvent performanceEvent, string stepName);
        public abstract void AddLogEvent(PerformanceEvent performanceEvent);       
        public abstract void AddStartEvent(PerformanceEvent performanceEvent);
        public abstract void AddStartEvent(PerformanceEvent performanceEvent, string additionalInformation);
        public abstract void Reset();
    }
}
