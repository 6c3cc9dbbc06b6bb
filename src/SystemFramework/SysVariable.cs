using System.Web;

namespace ObreDor.PelviVel.SystemFramework
{
    /// <summary>
    /// 系统变量
    /// </summary>
    public static class SysVariable
    {
        #region 当前 Http 上下文
        /// <summary>
        /// 当前 Http 上下文（不在请求中时为 null）
        /// </summary>
        public static HttpContext CurrentContext
        {
            get { return HttpContext.Current; }
        }
        #endregion

        #region 应用程序虚拟根路径
        /// <summary>
        /// 应用程序虚拟根路径，无结尾 "/"（站点根目录为 ""）
        /// </summary>
        public static string ApplicationPath
        {
            get { return (HttpRuntime.AppDomainAppVirtualPath ?? "").TrimEnd('/'); }
        }
        #endregion
    }
}
