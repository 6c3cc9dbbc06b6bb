/*
 * Provides a static entry point for queue operations keyed by an integer queue ID: push a
 * serialized string, pop, peek, clear, and reload the queue as a System.Collections.Queue. Every
 * method passes its arguments unchanged to one shared CollectionRule instance and returns that
 * rule's result as is. The instance is held in a static field, created when the class is first
 * used, and reused by every call from every caller. Each operation has two overloads: one takes
 * only the queue ID, and the other also takes a connection string code that is forwarded without
 * checks. No validation, caching or ordering happens here.
 */
using System.Data.Common;
using System.Collections;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI
{
    /// <summary>
    /// ObreDor PelviVel 應用系統間介面類別 -- 佇列相關功能
    /// </summary>
    public static class CollectionAppI
    {
        //介面程式應用到的class
        private static ObreDor.PelviVel.Common.CommonRule.CollectionRule objCollection = new CollectionRule();
     

        #region 將佇列上透過PLC取回的序列化物件寫入BC005 Queue
        /// <summary>
        /// 將佇列上透過PLC取回的序列化物件寫入BC005 Queue
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="serializeResult">序列化物件</param>
        /// <returns>回傳佇列是否成功</returns>
        public static bool PushQueueObject(int collectionCodeID,
            string serializeResult)
        {
            // The rule's bool and any exception it throws reach the caller unchanged. No
            // connection string code is passed here, so the rule's own default applies.
            return objCollection.PushQueueObjectRule(collectionCodeID, serializeResult);
        }
        #endregion

        #region 將佇列上透過PLC取回的序列化物件寫入BC005 Queue
        /// <summary>
        /// 將佇列上透過PLC取回的序列化物件寫入BC005 Queue
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="serializeResult">序列化物件</param>
        /// <param name="connectionStringCode">資料庫連接字串代號</param>
        /// <returns>回傳佇列是否成功</returns>
        public static bool PushQueueObject(int collectionCodeID,
            string serializeResult,
            string connectionStringCode)
        {
            // The connection string code is passed on exactly as given, even if it is null or
            // empty.
            return objCollection.PushQueueObjectRule(collectionCodeID, serializeResult, connectionStringCode);
        }
        #endregion

        #region 將BC005 Queue裡的序列化物件移除
        /// <summary>
        /// 將BC005 Queue裡的序列化物件移除
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <returns>回傳佇列是否成功</returns>
        public static bool PopQueueObject(int collectionCodeID)
        {
            // Pop hands back only a success flag, not the removed string. A caller that needs the
            // value must read it with PeekQueueObject for the same ID before popping.
            return objCollection.PopQueueObjectRule(collectionCodeID);
        }
        #endregion

        #region 將BC005 Queue裡的序列化物件移除
        /// <summary>
        /// 將BC005 Queue裡的序列化物件移除
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="connectionStringCode">資料庫連接字串代號</param>
        /// <returns>回傳佇列是否成功</returns>
        public static bool PopQueueObject(int collectionCodeID, string connectionStringCode)
        {
            // Same pop as the single-argument overload, but with the caller's connection string
            // code forwarded to the rule.
            return objCollection.PopQueueObjectRule(collectionCodeID, connectionStringCode);
        }
        #endregion

        #region 檢視BC005 Queue最上層的序列化物件
        /// <summary>
        /// 檢視BC005 Queue最上層的序列化物件
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <returns>回傳序列化物件</returns>
        public static string PeekQueueObject(int collectionCodeID)
        {
            // Whatever the rule returns for an empty queue or an unknown ID is passed straight
            // through.
            return objCollection.PeekQueueObjectRule(collectionCodeID);
        }
        #endregion

        #region 檢視BC005 Queue最上層的序列化物件
        /// <summary>
        /// 檢視BC005 Queue最上層的序列化物件
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="connectionStringCode">資料庫連接字串代號</param>
        /// <returns>回傳序列化物件</returns>
        public static string PeekQueueObject(int collectionCodeID, string connectionStringCode)
        {
            // The peek result comes from the rule using the caller's connection string code.
            return objCollection.PeekQueueObjectRule(collectionCodeID, connectionStringCode);
        }
        #endregion

        #region 將BC005 Queue清空
        /// <summary>
        /// 將BC005 Queue清空
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <returns>回傳佇列是否清空成功</returns>
        public static bool ClearQueue(int collectionCodeID)
        {
            // Reports only whether clearing succeeded. Nothing is returned about what was removed.
            return objCollection.ClearQueueRule(collectionCodeID);
        }
        #endregion

        #region 將BC005 Queue清空
        /// <summary>
        /// 將BC005 Queue清空
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="connectionStringCode">資料庫連接字串代號</param>
        /// <returns>回傳佇列是否清空成功</returns>
        public static bool ClearQueue(int collectionCodeID, string connectionStringCode)
        {
            // Clears through the rule with the caller's connection string code.
            return objCollection.ClearQueueRule(collectionCodeID, connectionStringCode);
        }
        #endregion

        #region 將BC005 Queue從資料庫重新載入
        /// <summary>
        /// 將BC005 Queue從資料庫重新載入
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <returns>回傳尚待處理的佇列清單</returns>
        public static Queue FillQueue(int collectionCodeID)
        {
            // Returns the non-generic Queue, so its elements come back typed as object and the
            // caller must cast them.
            return objCollection.FillQueueRule(collectionCodeID);
        }
        #endregion

        #region 將BC005 Queue從資料庫重新載入
        /// <summary>
        /// 將BC005 Queue從資料庫重新載入
        /// </summary>
        /// <param name="collectionCodeID">佇列ID</param>
        /// <param name="connectionStringCode">資料庫連接字串代號</param>
        /// <returns>回傳尚待處理的佇列清單</returns>
        public static Queue FillQueue(int collectionCodeID, string connectionStringCode)
        {
            // The reload is done by the rule using the caller's connection string code, and the
            // resulting Queue is returned unchanged.
            return objCollection.FillQueueRule(collectionCodeID, connectionStringCode);
        }
        #endregion
    }
}
