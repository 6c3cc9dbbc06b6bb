/*
 * Exposes hash parameter reads and writes as static methods that pass their arguments unchanged to
 * one shared HashParameterRule. When an option is left out, the rule's defaults apply: caching off
 * and the "Default" connection string code.
 */
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	/// <summary>
	/// 系统变量访问
	/// </summary>
	public static class HashParameterAppI
	{
		#region Variable Declaration

        /// <summary>
        /// This rule is created once, when the class is first used, and every call below shares it.
        /// </summary>
        static HashParameterRule objHashParameter = new HashParameterRule();

		#endregion


		#region Operation Functions


        /// <summary>
        /// This overload reads without the cache on the default connection, so each call queries
        /// the database.
        /// </summary>
        public static string GetValue(string hashParameterType, string key)
        {
            return objHashParameter.GetValueRule(hashParameterType, key);

        }

        /// <summary>
        /// 取得散列值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="enableCache">ture:启用缓存  false:不启用缓存</param>
        /// <returns></returns>
        public static string GetValue(string hashParameterType, string key,bool enableCache)
        {
            return objHashParameter.GetValueRule(hashParameterType, key, enableCache);
        }

        public static string GetValue(string hashParameterType, string key, bool enableCache, string connectionStringCode)
        {
            // The connection string code goes through to the rule unchanged and reaches its scalar
            // lookup.
            return objHashParameter.GetValueRule(hashParameterType, key, enableCache, connectionStringCode);
        }

        /// <summary>
        /// 设置散列值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetValue(string hashParameterType, string key, string value)
        {
            // This writes on the default connection, and the rule then evicts any cached copy of
            // this type and key.
            return objHashParameter.SetValueRule(hashParameterType, key, value);
        }

        public static bool SetValue(string hashParameterType, string key, string value, string connectionStringCode)
        {
            return objHashParameter.SetValueRule(hashParameterType, key, value, connectionStringCode);
        }

		#endregion
	}
}
