/*
 * Both overloads end in one error log entry made of the exception's ToString text followed by the
 * member pairs formatted by LoggerHelper.FormatMember.
 */
using System;
using System.Collections.Generic;

namespace ObreDor.PelviVel.SystemFramework.Helper
{
    /// <summary>
    /// 异常处理帮助类：记录异常后正常返回，由调用者返回失败值
    /// </summary>
    public static class ExceptionHelper
    {
        #region 处理异常
        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="objException">异常</param>
        public static void Handle(Exception objException)
        {
            Handle(objException, null);
        }

        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="objException">异常</param>
        /// <param name="member">异常相关属性</param>
        public static void Handle(Exception objException, IDictionary<string, object> member)
        {
            // A null member adds nothing, and a failure while writing the log file propagates out
            // of Handle.
            LoggerHelper.WriteError(objException.ToString() + LoggerHelper.FormatMember(member));
        }
        #endregion
    }
}
