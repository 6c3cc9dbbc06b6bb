/*
 * Runs a periodic performance check on a thread-pool timer, where each tick calls
 * InsertMonitorResultRule. A failed tick restarts the monitor by stopping the timer, waiting, and
 * starting it again. Success resets the retry count. Waits between retries grow with the count
 * until the monitor gives up and stays stopped.
 */
using System;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonAppI;
using System.Threading;
namespace ObreDor.PelviVel.Common.CommonRule
{
      /// <summary>
      /// 性能监控类
      /// </summary>
      public class PerformanceMonitor:IMonitor  
      {
          private PerformanceRule objPerformance = new PerformanceRule();

          private MonitorStateCode _MonitorState = MonitorStateCode.Stop;
          public MonitorStateCode MonitorState
            {
                get { return _MonitorState; }
             }

          public int TotalThreadCount
          {
              get { return 1; }
          }

          public int ActiveThreadCount
          {
              // Reports whether a timer currently exists rather than counting real threads.
              get { return (timer == null) ? 0 : 1; }
          }

          public DateTime LastedCommunicateTime
          {
              get { return DateTime.MinValue; }
          }

          private int _TryTimes=0;
          public int TryTimes
          {
              get { return _TryTimes; }
          }

          public string ExtData
          {
              get { return ""; }
          }


          private void Monitor(object state)
          {
              bool result = objPerformance.InsertMonitorResultRule();
              if (result==false)
              {
                  LoggerHelper.WriteError("性能监控服务出现异常， 需要进行第" + (TryTimes + 1).ToString() + "次重启...");
                  // Runs on the timer callback thread, so Stop inside ReStart disposes the very
                  // timer that invoked this tick.
                  ReStart();
              }
              else
              {
                  // Resetting here means the next failure starts back at the short one-second
                  // wait.
                  _TryTimes = 0;
              }
          }

          System.Threading.Timer timer;
          public void Start()
          {
              int span=SysFunction.IntParse(HashParameterAppI.GetValue("SysConfig", "PerformanceMonitorTimeSpan"));
              // A configured value of 0 falls back to 60000 ms; the timer's due time of 0 makes
              // the first check run immediately.
              span = span == 0 ? 60000 : span;
              timer = new Timer(Monitor, null, 0, span);
              _MonitorState = MonitorStateCode.Running;
          }

          public void Stop()
          {
              if (timer != null)
              {
                  timer.Dispose();
                  timer = null;
              }
              _MonitorState = MonitorStateCode.Stop;
          }
          
          bool isRestarting = false;
          public void ReStart()
          {
              // Only the flag check and increment are locked; the sleep and Start run outside it,
              // and concurrent callers meanwhile see isRestarting and return.
              lock (this)
              {
                  if (isRestarting == true)
                  {
                      LoggerHelper.WriteError("服务正在自动重启中...， 不允许多次执行重启。");
                      return;
                  }
                  else
                  {
                      isRestarting = true;
                      _TryTimes++;
                  }
              }
              try
              {
                  Stop();
                  // Example: tries 1 to 99 wait 1 s, tries 100 to 199 wait 60 s, and try 200 logs
                  // once and leaves MonitorState at Stop.
                  if (_TryTimes < 100)
                  {
                      Thread.Sleep(1000);
                      Start();
                  }
                  else if (_TryTimes < 200)
                  {
                      Thread.Sleep(60 * 1000);
                      Start();
                  }
                  else
                  {
                      LoggerHelper.WriteError("已自动重启性能监控服务200次， 服务自动放弃重启。");
                  }
              }
              finally
              {
                  // Cleared in finally so a throwing Start still allows later restarts.
                  isRestarting = false;
              }


          }


       
      }
}
