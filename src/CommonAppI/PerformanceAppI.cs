/*
 * Static entry point that passes a monitor-result insert to one shared PerformanceRule and returns
 * its success flag.
 */
using ObreDor.PelviVel.Common.CommonRule;
namespace ObreDor.PelviVel.Common.CommonAppI
{
	public static class PerformanceAppI
	{
        private static PerformanceRule objPerformance = new PerformanceRule();

		public static bool InsertMonitorResult()
		{
			return objPerformance.InsertMonitorResultRule();
		}
	}
}
