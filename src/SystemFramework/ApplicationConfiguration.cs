/*
 * Reads six appSettings entries once, when the class is first touched, into static readonly fields
 * that the properties return unchanged. The four directory keys go through GetPath and become
 * absolute paths under the application base directory. The two URL prefixes only lose trailing '/'
 * characters. A missing key makes a static initializer throw, which surfaces as a
 * TypeInitializationException on first use of any property.
 */
using System;
using System.Configuration;
using System.IO;

namespace ObreDor.PelviVel.SystemFramework
{
    /// <summary>
    /// 应用程序配置：附件与缓存目录，启动时读自配置文件 appSettings（相对路径以应用程序目录为根，无结尾分隔符）
    /// </summary>
    public static class ApplicationConfiguration
    {
        private static readonly string physicalCachePath = GetPath("PhysicalCachePath");
        private static readonly string physicalStoragePath = GetPath("PhysicalStoragePath");
        private static readonly string virtualCachePathMap = GetPath("VirtualCachePathMap");
        private static readonly string virtualStoragePathMap = GetPath("VirtualStoragePathMap");
        /// <summary>
        /// Only '/' is trimmed here, so "/Cache/" becomes "/Cache" while a trailing backslash would
        /// stay.
        /// </summary>
        private static readonly string virtualCachePath = ConfigurationManager.AppSettings["VirtualCachePath"].TrimEnd('/');
        private static readonly string virtualStoragePath = ConfigurationManager.AppSettings["VirtualStoragePath"].TrimEnd('/');

        #region 物理目录（不对 Web 公开，经下载处理程序访问）
        /// <summary>
        /// 物理缓存目录
        /// </summary>
        public static string PhysicalCachePath
        {
            get { return physicalCachePath; }
        }

        /// <summary>
        /// 物理存储目录
        /// </summary>
        public static string PhysicalStoragePath
        {
            get { return physicalStoragePath; }
        }
        #endregion

        #region 虚拟目录（对 Web 公开的目录及其 URL 前缀）
        /// <summary>
        /// 虚拟缓存目录映射的物理目录
        /// </summary>
        public static string VirtualCachePathMap
        {
            get { return virtualCachePathMap; }
        }

        /// <summary>
        /// 虚拟存储目录映射的物理目录
        /// </summary>
        public static string VirtualStoragePathMap
        {
            get { return virtualStoragePathMap; }
        }

        /// <summary>
        /// 虚拟缓存目录的 URL 前缀
        /// </summary>
        public static string VirtualCachePath
        {
            get { return virtualCachePath; }
        }

        /// <summary>
        /// 虚拟存储目录的 URL 前缀
        /// </summary>
        public static string VirtualStoragePath
        {
            get { return virtualStoragePath; }
        }
        #endregion

        #region 读取目录
        /// <summary>
        /// 读取目录配置
        /// </summary>
        /// <param name="key">配置键</param>
        private static string GetPath(string key)
        {
            // Path.Combine returns the configured value itself when it is rooted. Otherwise a base
            // of "C:\App\" with "Storage\" gives "C:\App\Storage\", which the next line trims to
            // "C:\App\Storage".
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[key]);
            return path.TrimEnd('/', '\\');
        }
        #endregion
    }
}
