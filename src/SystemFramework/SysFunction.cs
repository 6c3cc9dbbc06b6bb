using System;
using System.Data;

namespace ObreDor.PelviVel.SystemFramework
{
    /// <summary>
    /// 系统公共函数
    /// </summary>
    public static class SysFunction
    {
        #region 类型转换
        /// <summary>
        /// 转换为整数，无法转换时返回 0
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static int IntParse(this object objValue)
        {
            if (objValue == null || objValue is DBNull)
                return 0;
            if (objValue is IConvertible && !(objValue is string))
            {
                try
                {
                    return Convert.ToInt32(objValue);
                }
                catch
                {
                    return 0;
                }
            }
            int intValue;
            return int.TryParse(objValue.ToString().Trim(), out intValue) ? intValue : 0;
        }

        /// <summary>
        /// 转换为字符串，null、DBNull 及空对象返回 ""
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static string StringParse(this object objValue)
        {
            if (objValue == null || objValue is DBNull || objValue.GetType() == typeof(object))
                return "";
            return objValue.ToString();
        }

        /// <summary>
        /// 转换为布尔值："true"/"false" 或非 0 数值，无法转换时返回 false
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static bool BoolParse(this object objValue)
        {
            bool boolValue;
            if (objValue is bool)
                return (bool)objValue;
            if (objValue != null && bool.TryParse(objValue.ToString().Trim(), out boolValue))
                return boolValue;
            return IntParse(objValue) != 0;
        }

        /// <summary>
        /// 将 CLR 类型名称转换为数据库类型
        /// </summary>
        /// <param name="typeName">CLR 类型名称(Type.Name)</param>
        public static DbType StringToDbType(string typeName)
        {
            if (typeName == "Byte[]")
                return DbType.Binary;
            DbType objDbType;
            return Enum.TryParse<DbType>(typeName, out objDbType) ? objDbType : DbType.Object;
        }
        #endregion

        #region 文本转换
        /// <summary>
        /// 转换为可放入双引号 XML 属性的文本，DBNull 返回 ""
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static string XMLNodeParse(object objValue)
        {
            return System.Security.SecurityElement.Escape(StringParse(objValue));
        }

        /// <summary>
        /// 转换为单行、单引号 JavaScript 字符串的内容
        /// </summary>
        /// <param name="text">文本</param>
        public static string TextConvertToJavaScriptScriptCode(string text)
        {
            return StringParse(text).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
        }

        /// <summary>
        /// 将消息包装为弹出提示的客户端脚本
        /// </summary>
        /// <param name="message">消息</param>
        public static string FormateScriptMessage(string message)
        {
            return "<script type=\"text/javascript\">alert('" + TextConvertToJavaScriptScriptCode(message) + "');</script>";
        }
        #endregion
    }
}
