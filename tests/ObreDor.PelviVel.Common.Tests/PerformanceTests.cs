/*
 * Tests the performance-counter rules and the background sampler against the live test database
 * and the host's Processor counters. Register stores counters under a machine name unique to each
 * test instance and returns their IDs. Samples counts the stored readings for one ID, so a test
 * can see which counters a single InsertMonitorResult round or a running PerformanceMonitor
 * actually sampled. The monitor tests shorten the SysConfig sampling interval and set it back to
 * 60000 in finally blocks, and TestDatabase.Refuse makes inserts fail for one counter to reach the
 * failure paths.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonRule;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    /// <summary>One class, so that no other test samples the counters at the same time.</summary>
    public class PerformanceTests
    {
        public PerformanceTests()
        {
            TestDatabase.Initialize();
        }

        private readonly PerformanceRule objPerformance = new PerformanceRule();
        /// <summary>
        /// Each test instance gets its own machine name, so counts by MachineName see only that
        /// test's registrations.
        /// </summary>
        private readonly string machineName = TestDatabase.Unique("M");

        /// <summary>
        /// Registers the processor-time counter once for each given instance, then returns every ID
        /// stored so far under this machine name in ascending order. A later call therefore also
        /// returns the earlier IDs, which is why the disabled registration below is read at index
        /// 2.
        /// </summary>
        private int[] Register(bool isEnableMonitor, params string[] instances)
        {
            Assert.True(objPerformance.InsertPerformanceCounterRule(machineName, "Processor", new ArrayList { "% Processor Time" }, new ArrayList(instances), isEnableMonitor));
            // The ORDER BY travels inside the condition string, and the matching IDs are expected
            // back joined by commas.
            string ids = DictionaryAppI.GetScalarStr("Sys_PerformanceTB", "PerformanceID", "MachineName = '" + machineName + "' ORDER BY PerformanceID");
            return Array.ConvertAll(ids.Split(','), int.Parse);
        }

        private static int Samples(int performanceID)
        {
            return DictionaryAppI.GetDataTableItemCount("PerformanceID = " + performanceID, "Sys_PerformanceMonitorTB");
        }

        [Fact]
        public void CountersListedRegisteredAndSampled()
        {
            Assert.Contains("Processor", objPerformance.GetCategoryNamesRule().ToArray());
            Assert.Contains("% Processor Time", objPerformance.GetCountersRule("Processor").ToArray());
            Assert.Contains("_Total", objPerformance.GetInstancesRule("Processor").ToArray());

            int[] ids = Register(true, "_Total", "0");
            Assert.Equal(2, ids.Length);
            // Even with no instance names, one row is stored, as index 2 shows. It is disabled, so
            // the sampling round must skip it.
            int disabled = Register(false)[2];

            // One round takes one sample for each enabled counter and none for the disabled one.
            Assert.True(PerformanceAppI.InsertMonitorResult());
            Assert.Equal(1, Samples(ids[0]));
            Assert.Equal(1, Samples(ids[1]));
            Assert.Equal(0, Samples(disabled));
            float value = Convert.ToSingle(DictionaryAppI.GetScalar("Sys_PerformanceMonitorTB", "MonitorValue", "PerformanceID = " + ids[0]));
            Assert.NotEqual(-1f, value);   // -1 marks a counter that could not be read

            // Removing the registrations also deletes their samples, as the zero count for the
            // first ID shows.
            Assert.True(objPerformance.RemovePerformanceCounterRule(string.Join(",", Array.ConvertAll(new[] { ids[0], ids[1], disabled }, id => id.ToString()))));
            Assert.Equal(0, Samples(ids[0]));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("MachineName = '" + machineName + "'", "Sys_PerformanceTB"));
        }

        [Fact]
        public void ARefusedSample_FailsTheRound_ButTheOtherCountersAreStillSampled()
        {
            int[] ids = Register(true, "_Total", "0");
            // Sample inserts for the first counter are refused only inside this using block. The
            // round reports false but still stores the second counter's sample, so one failure
            // does not stop the remaining counters.
            using (TestDatabase.Refuse("INSERT", "Sys_PerformanceMonitorTB", "NEW.PerformanceID = " + ids[0]))
                Assert.False(PerformanceAppI.InsertMonitorResult());
            Assert.Equal(0, Samples(ids[0]));
            Assert.Equal(1, Samples(ids[1]));
            objPerformance.RemovePerformanceCounterRule(ids[0] + "," + ids[1]);
        }

        [Fact]
        public void Register_WithEmptyArgumentsInsertsNothing_AndTheStateToggles()
        {
            // An empty counter list returns true while storing nothing, and an empty machine name
            // returns false; the count then confirms that neither wrote a row.
            Assert.True(objPerformance.InsertPerformanceCounterRule(machineName, "Processor", new ArrayList(), new ArrayList { "_Total" }, true));
            Assert.False(objPerformance.InsertPerformanceCounterRule("", "Processor", "% Processor Time", "_Total", true));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("MachineName = '" + machineName + "'", "Sys_PerformanceTB"));

            int id = Register(true, "_Total")[0];
            // Each ChangeMonitorStateRule call flips the enabled flag, so the state goes true,
            // then false, then true.
            Assert.True(objPerformance.GetMonitorStateRule(id));
            Assert.True(objPerformance.ChangeMonitorStateRule(id));
            Assert.False(objPerformance.GetMonitorStateRule(id));
            Assert.True(objPerformance.ChangeMonitorStateRule(id));
            Assert.True(objPerformance.GetMonitorStateRule(id));
            objPerformance.RemovePerformanceCounterRule(id.ToString());
        }

        [Fact]
        public void Statistics_ByHourAndByMinute_AndClear()
        {
            // Registered disabled so that sampling rounds skip it and only the manual values below
            // are stored.
            int id = Register(false, "_Total")[0];
            Assert.True(objPerformance.InsertMonitorResultRule(id, 1f));
            Assert.True(objPerformance.InsertMonitorResultRule(id, 4f));
            Assert.True(objPerformance.InsertMonitorResultRule(id, 4f));

            // "D" groups by hour and "M" by minute. Each gives the mean of 1, 4 and 4, which is 3,
            // for the current period. The minute check allows a difference of one in case the
            // clock rolls over between insert and read.
            using (IDataReader reader = objPerformance.GetPerformanceStatisticDataReaderRule("PerformanceID = " + id, "D"))
            {
                Assert.True(reader.Read());
                Assert.Equal(DateTime.Now.Hour, Convert.ToInt32(reader["CreateHour"]));
                Assert.Equal(3.0, Convert.ToDouble(reader["MonitorValue"]));
            }
            using (IDataReader reader = objPerformance.GetPerformanceStatisticDataReaderRule("PerformanceID = " + id, "M"))
            {
                Assert.True(reader.Read());
                Assert.Equal(DateTime.Now.Minute, Convert.ToInt32(reader["CreateMinute"]), new Func<int, int, bool>((a, b) => Math.Abs(a - b) <= 1));
                Assert.Equal(3.0, Convert.ToDouble(reader["MonitorValue"]));
            }

            // A value near 2.5e10 has to come back as the same float, and the > 4 filter picks it
            // out from the earlier samples.
            Assert.True(objPerformance.InsertMonitorResultRule(id, 2.52346655E+10f));
            Assert.Equal(2.52346655E+10f, Convert.ToSingle(DictionaryAppI.GetScalar("Sys_PerformanceMonitorTB", "MonitorValue", "PerformanceID = " + id + " AND MonitorValue > 4")));

            // Clearing deletes the counter's samples but not its registration, which is removed
            // separately afterwards.
            Assert.True(objPerformance.ClearPerformanceCounterDataRule(id));
            Assert.Equal(0, Samples(id));
            objPerformance.RemovePerformanceCounterRule(id.ToString());
        }

        [Fact]
        public void Monitor_SamplesOnItsTimerWhileRunning_AndStopEndsIt()
        {
            int id = Register(true, "_Total")[0];
            // A 200 ms interval fits several rounds into the 1500 ms sleep, and the test expects
            // at least three samples.
            HashParameterAppI.SetValue("SysConfig", "PerformanceMonitorTimeSpan", "200");
            PerformanceMonitor monitor = new PerformanceMonitor();
            try
            {
                monitor.Start();
                Assert.Equal(MonitorStateCode.Running, monitor.MonitorState);
                Thread.Sleep(1500);
            }
            finally
            {
                monitor.Stop();
                HashParameterAppI.SetValue("SysConfig", "PerformanceMonitorTimeSpan", "60000");
            }
            Assert.Equal(MonitorStateCode.Stop, monitor.MonitorState);
            Thread.Sleep(300);   // a sample already under way when Stop came
            // After Stop and the 300 ms grace, the count is fixed; the next 600 ms, three
            // intervals long, must add nothing.
            int samples = Samples(id);
            Assert.True(samples >= 3, samples + " samples");
            Thread.Sleep(600);
            Assert.Equal(samples, Samples(id));
            objPerformance.RemovePerformanceCounterRule(id.ToString());
        }

        [Fact]
        public void Monitor_CountsItsRestartsWhileSamplesFail_AndStartsOverOnceOneIsTaken()
        {
            int id = Register(true, "_Total")[0];
            HashParameterAppI.SetValue("SysConfig", "PerformanceMonitorTimeSpan", "200");
            PerformanceMonitor monitor = new PerformanceMonitor();
            try
            {
                // While inserts for this counter are refused, failed rounds make the monitor
                // restart and raise TryTimes. Once the refusal ends, a successful sample within
                // the next 2000 ms resets TryTimes to 0.
                using (TestDatabase.Refuse("INSERT", "Sys_PerformanceMonitorTB", "NEW.PerformanceID = " + id))
                {
                    monitor.Start();
                    Thread.Sleep(3500);   // a restart waits a second
                    Assert.True(monitor.TryTimes >= 2, monitor.TryTimes + " tries");
                }
                Thread.Sleep(2000);
                Assert.Equal(0, monitor.TryTimes);
                Assert.NotEqual(0, Samples(id));
            }
            finally
            {
                monitor.Stop();
                HashParameterAppI.SetValue("SysConfig", "PerformanceMonitorTimeSpan", "60000");
            }
            objPerformance.RemovePerformanceCounterRule(id.ToString());
        }
    }
}
