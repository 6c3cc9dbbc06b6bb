/*
 * Every public method ends in Write, which prefixes a millisecond timestamp and a bracketed level
 * and appends one entry to a per-day file in the Log folder under the application base directory.
 * FormatMember is internal so ExceptionHelper can append the same key/value block to its entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObreDor.PelviVel.SystemFramework.Helper
{
    /// <summary>
    /// 日志帮助类：日志写入应用程序目录下的 Log\yyyyMMdd.log
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        /// Static, so it serialises appends only among threads of this app domain; writers in other
        /// processes are not coordinated.
        /// </summary>
        private static readonly object objLock = new object();

        #region 写错误日志
        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="message">错误信息</param>
        public static void WriteError(string message)
        {
            Write("Error", message);
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="objSource">出错对象</param>
        /// <param name="title">标题</param>
        public static void WriteError(object objSource, string title)
        {
            WriteError(objSource, title, null);
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="objSource">出错对象</param>
        /// <param name="title">标题</param>
        /// <param name="member">相关属性</param>
        public static void WriteError(object objSource, string title, IDictionary<string, object> member)
        {
            Write("Error", title + "：" + objSource + FormatMember(member));
        }
        #endregion

        #region 写警告日志
        /// <summary>
        /// 写警告日志
        /// </summary>
        /// <param name="message">警告信息</param>
        /// <param name="title">标题</param>
        public static void WriteWarning(string message, string title)
        {
            Write("Warning", title + "：" + message);
        }
        #endregion

        #region 格式化相关属性
        /// <summary>
        /// 格式化相关属性
        /// </summary>
        /// <param name="member">相关属性</param>
        internal static string FormatMember(IDictionary<string, object> member)
        {
            StringBuilder objBuilder = new StringBuilder();
            if (member != null)
            {
                foreach (KeyValuePair<string, object> item in member)
                {
                    // Each pair goes on its own line indented four spaces, so {ID: 5} becomes a
                    // newline followed by "    ID = 5". A null value leaves nothing after " = ",
                    // and a null or empty dictionary yields an empty string.
                    objBuilder.Append(Environment.NewLine).Append("    ").Append(item.Key).Append(" = ").Append(item.Value);
                }
            }
            return objBuilder.ToString();
        }
        #endregion

        #region 写日志文件
        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="message">日志信息</param>
        private static void Write(string level, string message)
        {
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine;
            lock (objLock)
            {
                // Runs on every write under the lock: it does nothing when the folder exists and
                // recreates it if it was removed. Any IO exception here or in the append reaches
                // the caller.
                Directory.CreateDirectory(logPath);
                File.AppendAllText(Path.Combine(logPath, DateTime.Now.ToString("yyyyMMdd") + ".log"), text, Encoding.UTF8);
            }
        }
        #endregion
    }
}
