/*
 * The monitor lives in a static field, so every HttpApplication instance the runtime creates
 * shares one object, and Application_Start and Application_End start and stop that same instance.
 */
using System;
using System.Web;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Web
{
    /// <summary>
    /// Web 应用程序：启动时开始性能监控，结束时停止
    /// </summary>
    public class Global : HttpApplication
    {
        private static readonly PerformanceMonitor objPerformanceMonitor = new PerformanceMonitor();

        #region 应用程序事件
        /// <summary>
        /// 应用程序启动
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            objPerformanceMonitor.Start();
        }

        /// <summary>
        /// 应用程序结束
        /// </summary>
        protected void Application_End(object sender, EventArgs e)
        {
            objPerformanceMonitor.Stop();
        }
        #endregion
    }
}
