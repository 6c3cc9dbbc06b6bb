/*
 * Stores and reads named values grouped by a type code, and manages the type and value rows behind
 * them. GetValueRule looks up a view by type code and key, and can cache the result under
 * "HASH:type:key". SetValueRule writes through the same view and then evicts that cache entry. The
 * insert, update and remove methods validate their input, pass failures to ExceptionHelper.Handle
 * and return false; otherwise they hand typed rows or an ID list to a shared DictionaryRule.
 * Export writes selected types and their values as XML, and import reads that XML back as new
 * rows.
 */
#region System

using System;
using System.Globalization;
using System.Xml;
using System.IO;

#endregion

#region Custom

using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonEntity;
using Microsoft.Practices.EnterpriseLibrary.Caching;
#endregion

namespace ObreDor.PelviVel.Common.CommonRule
{
    /// <summary>
    /// 规则 - 系统变量管理类
    /// </summary>
    public class HashParameterRule
    {
        /// <summary>
        /// Every data access in this class goes through this single DictionaryRule, given table or
        /// view names, column names and WHERE fragments.
        /// </summary>
        DictionaryRule objDictionary = new DictionaryRule();

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted literal in the conditions
        /// built below; for example, O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated ID string into a normalized list for an IN clause, or returns
        /// null if any part is not an integer. For example, " 3, 7 ,+12" becomes "3,7,12". "3,,4"
        /// and "3,a" give null, because an empty or non-numeric part fails to parse. Every caller
        /// treats null as invalid input.
        /// </summary>
        private static string BuildIDList(string rowIDString)
        {
            string[] parts = rowIDString.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                int id;
                // Invariant culture keeps parsing and output independent of the thread culture, so
                // the rebuilt list holds only digits, minus signs and commas.
                if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    return null;
                }
                parts[i] = id.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterType"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetValueRule(string hashParameterType, string key)
        {
            // Caching is off in this overload, so every call goes to the database.
            return GetValueRule(hashParameterType, key, false);


        }

        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterType"></param>
        /// <param name="key"></param>
        /// <param name="enableCache">ture:启用缓存  false:不启用缓存</param>
        /// <returns></returns>
        public string GetValueRule(string hashParameterType, string key, bool enableCache)
        {
            // "Default" is the connection string code used by every overload that doesn't take
            // one.
            return GetValueRule(hashParameterType, key, enableCache, "Default");
        }

        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterType"></param>
        /// <param name="key"></param>
        /// <param name="enableCache">ture:启用缓存  false:不启用缓存</param>
        /// <param name="connectionStringCode"></param>
        /// <returns></returns>
        public string GetValueRule(string hashParameterType, string key, bool enableCache, string connectionStringCode)
        {
            CacheManager manager = CacheFactory.GetCacheManager();
            // The cache key joins type and key: type "Mail" with key "Host" gives
            // "HASH:Mail:Host". SetValueRule builds the same string to evict the entry.
            string cacheKey = "HASH:" + hashParameterType + ":" + key;
            // The cache is read even when caching is disabled, but in that case the next check
            // ignores what was read.
            object objOut = manager[cacheKey];

            // A cached value is used only when enableCache is true and the entry exists; otherwise
            // the value comes from the view.
            if (enableCache == false || objOut == null)
            {

                objOut = objDictionary.GetScalarRule("Sys_HashParameterVW",
                                                    "HashValue",
                                                    "HashParameterTypeCode = '" + EscapeSqlValue(hashParameterType) + "' AND HashKey = '" + EscapeSqlValue(key) + "'",
                                                    connectionStringCode);
                // Only non-null results are cached, so a key missing from the view is queried
                // again on every call.
                if (enableCache && objOut != null)
                {
                    manager.Add(cacheKey, objOut);
                }
            }
            return SysFunction.StringParse(objOut);

        }
        public bool SetValueRule(string hashParameterType, string key, string value)
        {
            return SetValueRule(hashParameterType, key, value, "Default");
        }

        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterType"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetValueRule(string hashParameterType, string key, string value,string connectionStringCode)
        {
            // This uses the same quoted condition as GetValueRule, so a write targets the row a
            // read would find.
            string strSearchCondition = "HashParameterTypeCode = '" + EscapeSqlValue(hashParameterType) + "' AND HashKey = '" + EscapeSqlValue(key) + "'";
            bool blnReturnState = objDictionary.UpdateScalarRule("Sys_HashParameterVW",
                                                               "HashValue",
                                                               strSearchCondition, value, connectionStringCode);
            CacheManager manager = CacheFactory.GetCacheManager();
            string cacheKey = "HASH:" + hashParameterType + ":" + key;
            // The entry is removed whether or not the update succeeded, so the next cached read
            // goes back to the database.
            manager.Remove(cacheKey);

            return blnReturnState;
        }








        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterTypeName"></param>
        /// <param name="hashParameterTypeCode"></param>
        /// <param name="stateCode"></param>
        /// <param name="hashParameterTypeCodeID"></param>
        /// <returns></returns>
        public bool InsertHashParameterTypeRule(string hashParameterTypeName, string hashParameterTypeCode, int hashParameterTypeCodeID, string stateCode, string remark)
        {
            // Each check throws and immediately catches its own exception, so a missing argument
            // goes to ExceptionHelper.Handle and becomes a false return instead of propagating. An
            // empty string counts as missing, like null. Remark is not checked.
            try
            {
                if (hashParameterTypeName == null || hashParameterTypeName.Length == 0)
                {
                    throw new ArgumentNullException("hashParameterTypeName");
                }

                if (hashParameterTypeCode == null || hashParameterTypeCode.Length == 0)
                {
                    throw new ArgumentNullException("hashParameterTypeCode");
                }

                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }
            }

            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            HashParameterDataSet objDs = new HashParameterDataSet();
            HashParameterDataSet.Sys_HashParameterTypeTBRow objRow = objDs.Sys_HashParameterTypeTB.NewSys_HashParameterTypeTBRow();

            // The new row's ID comes from GetDataTableMaxIDRule for this table, not from the
            // caller.
            objRow.HashParameterTypeID = objDictionary.GetDataTableMaxIDRule("Sys_HashParameterTypeTB");
            objRow.StateCode = stateCode;
            objRow.HashParameterTypeName = hashParameterTypeName;
            objRow.HashParameterTypeCode = hashParameterTypeCode;
            objRow.HashParameterTypeCodeID = hashParameterTypeCodeID;
            objRow.Remark = remark;

            // The row belongs to a fresh data set. The flag returned by InsertDataTableRule is the
            // result, and ImportHashParameterRule combines these flags to judge a whole import.
            return objDictionary.InsertDataTableRule(objRow);
        }






        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterTypeID"></param>
        /// <param name="hashParameterTypeCodeID"></param>
        /// <param name="stateCode"></param>
        /// <param name="hashParameterTypeName"></param>
        /// <param name="hashParameterTypeCode"></param>
        /// <returns></returns>
        public bool UpdateHashParameterTypeRule(int hashParameterTypeID, int hashParameterTypeCodeID, string stateCode, string hashParameterTypeName, string hashParameterTypeCode, string remark)
        {
            try
            {
                if (hashParameterTypeName == null || hashParameterTypeName.Length == 0)
                {
                    throw new ArgumentNullException("hashParameterTypeName");
                }

                if (hashParameterTypeCode == null || hashParameterTypeCode.Length == 0)
                {
                    throw new ArgumentNullException("hashParameterTypeCode");
                }

                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            // A new detached row gets every column, including the caller's ID, and goes to
            // UpdateDataTableRule. The stored row is not read first.
            HashParameterDataSet objDs = new HashParameterDataSet();
            HashParameterDataSet.Sys_HashParameterTypeTBRow objRow = objDs.Sys_HashParameterTypeTB.NewSys_HashParameterTypeTBRow();

            objRow.HashParameterTypeID = hashParameterTypeID;
            objRow.HashParameterTypeCodeID = hashParameterTypeCodeID;
            objRow.StateCode = stateCode;
            objRow.HashParameterTypeName = hashParameterTypeName;
            objRow.HashParameterTypeCode = hashParameterTypeCode;
            objRow.Remark = remark;

            return objDictionary.UpdateDataTableRule(objRow);
        }







        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="rowIDString"></param>
        /// <returns></returns>
        public bool RemoveHashParameterTypeRule(string rowIDString)
        {
            string strIDList;
            try
            {
                if (rowIDString == null || rowIDString.Length == 0)
                {
                    throw new ArgumentNullException("rowIDString");
                }

                // The IN clause gets the list rebuilt from parsed integers. An unparsable list is
                // handled like a missing one and returns false.
                strIDList = BuildIDList(rowIDString);
                if (strIDList == null)
                {
                    throw new ArgumentException("rowIDString");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            String strSearchCondition = "HashParameterTypeID IN (" + strIDList + ")";
            return objDictionary.RemoveDataTableRule("Sys_HashParameterTypeTB", strSearchCondition);
        }






        /// <summary>
        /// 数据表----系统变量类型
        /// </summary>
        /// <param name="hashParameterTypeID"></param>
        /// <returns></returns>
        public HashParameterDataSet.Sys_HashParameterTypeTBRow FillHashParameterTypeDataRowRule(int hashParameterTypeID)
        {
            HashParameterDataSet objDs = new HashParameterDataSet();

            HashParameterDataSet.Sys_HashParameterTypeTBRow objRow = objDs.Sys_HashParameterTypeTB.NewSys_HashParameterTypeTBRow();

            // FillDataTableDataRowRule loads the record with this ID into a new row of a fresh
            // data set, and that row is returned whatever the call found.
            objDictionary.FillDataTableDataRowRule(objRow, hashParameterTypeID);

            return objRow;
        }



        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="hashParameterTypeCodeID"></param>
        /// <param name="stateCode"></param>
        /// <param name="hashKey"></param>
        /// <param name="hashValue"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public bool InsertHashParameterRule(int hashParameterTypeCodeID, string stateCode, string hashKey, string hashValue, string remark)
        {
            try
            {
                // Only state code and key are required here; hash value and remark may be null or
                // empty.
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }

                if (hashKey == null || hashKey.Length == 0)
                {
                    throw new ArgumentNullException("hashKey");
                }
            }

            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            HashParameterDataSet objDs = new HashParameterDataSet();
            HashParameterDataSet.Sys_HashParameterTBRow objRow = objDs.Sys_HashParameterTB.NewSys_HashParameterTBRow();

            // As with types, the new parameter ID comes from GetDataTableMaxIDRule. The link to
            // its type is the HashParameterTypeCodeID passed in.
            objRow.HashParameterID = objDictionary.GetDataTableMaxIDRule("Sys_HashParameterTB");
            objRow.StateCode = stateCode;
            objRow.HashKey = hashKey;
            objRow.HashParameterTypeCodeID = hashParameterTypeCodeID;
            objRow.HashValue = hashValue;
            objRow.Remark = remark;

            return objDictionary.InsertDataTableRule(objRow);
        }






        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="hashParameterID"></param>
        /// <param name="stateCode"></param>
        /// <param name="hashKey"></param>
        /// <param name="hashValue"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public bool UpdateHashParameterRule(int hashParameterID, string stateCode, string hashKey, string hashValue, string remark)
        {
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }

                if (hashKey == null || hashKey.Length == 0)
                {
                    throw new ArgumentNullException("hashKey");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            HashParameterDataSet objDs = new HashParameterDataSet();
            HashParameterDataSet.Sys_HashParameterTBRow objRow = objDs.Sys_HashParameterTB.NewSys_HashParameterTBRow();

            objRow.HashParameterID = hashParameterID;
            objRow.StateCode = stateCode;
            objRow.HashKey = hashKey;
            objRow.HashValue = hashValue;
            objRow.Remark = remark;

            return objDictionary.UpdateDataTableRule(objRow);
        }






        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="rowIDString"></param>
        /// <returns></returns>
        public bool RemoveHashParameterRule(string rowIDString)
        {
            string strIDList;
            try
            {
                if (rowIDString == null || rowIDString.Length == 0)
                {
                    throw new ArgumentNullException("rowIDString");
                }

                strIDList = BuildIDList(rowIDString);
                if (strIDList == null)
                {
                    throw new ArgumentException("rowIDString");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            // Rows are removed by their own HashParameterID, whereas export selects rows by type
            // code ID.
            String strSearchCondition = "HashParameterID IN (" + strIDList + ")";
            return objDictionary.RemoveDataTableRule("Sys_HashParameterTB", strSearchCondition);
        }






        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="hashParameterID"></param>
        /// <returns></returns>
        public HashParameterDataSet.Sys_HashParameterTBRow FillHashParameterDataRowRule(int hashParameterID)
        {
            HashParameterDataSet objDs = new HashParameterDataSet();

            HashParameterDataSet.Sys_HashParameterTBRow objRow = objDs.Sys_HashParameterTB.NewSys_HashParameterTBRow();

            objDictionary.FillDataTableDataRowRule(objRow, hashParameterID);

            return objRow;
        }






        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="searchCondition"></param>
        /// <param name="dataTableCode"></param>
        /// <returns></returns>
        public HashParameterDataSet FillHashParameterDataSetRule(string searchCondition, string dataTableCode)
        {
            HashParameterDataSet objDs = new HashParameterDataSet();

            // Both arguments go unchanged to FillDataTableDataSetRule, which fills the named table
            // of a new data set.
            objDictionary.FillDataTableDataSetRule(objDs, searchCondition, dataTableCode);

            return objDs;
        }


        /// <summary>
        /// 数据表----系统变量
        /// </summary>
        /// <param name="rowIDString"></param>
        /// <returns></returns>
        public string ExportHashParameterRule(string rowIDString)
        {
            // These IDs are matched against HashParameterTypeCodeID, so callers pass type code
            // IDs. An empty or invalid list yields an empty string.
            string strIDList;
            try
            {
                if (rowIDString == null || rowIDString.Length == 0)
                {
                    throw new ArgumentNullException("rowIDString");
                }

                strIDList = BuildIDList(rowIDString);
                if (strIDList == null)
                {
                    throw new ArgumentException("rowIDString");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return "";
            }

            HashParameterDataSet objDs = new HashParameterDataSet();

            // Both tables are filled into one data set with the same condition, so GetXml outputs
            // the selected types together with all their values. ImportHashParameterRule reads
            // this form.
            objDictionary.FillDataTableDataSetRule(objDs, "HashParameterTypeCodeID In(" + strIDList + ")", "Sys_HashParameterTypeTB");
            objDictionary.FillDataTableDataSetRule(objDs, "HashParameterTypeCodeID In(" + strIDList + ")", "Sys_HashParameterTB");

            return objDs.GetXml();

        }


        /// <summary>
        /// Imports XML in the form ExportHashParameterRule writes and returns a status. It returns
        /// 1 when every row was inserted, and 0 for empty input or when an insert failed. It
        /// returns -1 when a type with the same code or code ID already exists, and -2 when the XML
        /// cannot be read.
        /// </summary>
        public int ImportHashParameterRule(string xmlString)
        {
            try
            {
                if (xmlString == null || xmlString.Length == 0)
                {
                    throw new ArgumentNullException("xmlString");
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return 0;
            }

            HashParameterDataSet objDs = new HashParameterDataSet();

            try
            {
                StringReader objStringReader = new StringReader(xmlString);
                XmlTextReader objXmlTextReader = new XmlTextReader(objStringReader);
                // With DTD processing prohibited, XML containing a DTD makes ReadXml throw, and
                // the catch below turns that into -2. With no resolver, no external resources are
                // fetched.
                objXmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                objXmlTextReader.XmlResolver = null;
                objDs.ReadXml(objXmlTextReader);
                objXmlTextReader.Close();

                // AcceptChanges marks the loaded rows as unchanged. Afterwards the rows are only
                // read, field by field, to build the insert calls.
                objDs.Sys_HashParameterTypeTB.AcceptChanges();
                objDs.Sys_HashParameterTB.AcceptChanges();
            }

            catch
            {
                return -2; //XML解析失败
            }

            bool blnAllInsertSucceed = true;
            string strSearchString = "";
            int intSearchResult;

            // 任一系统变量类型已存在则不导入任何数据
            foreach (HashParameterDataSet.Sys_HashParameterTypeTBRow objRow in objDs.Sys_HashParameterTypeTB.Rows)
            {
                // This first pass checks every type before anything is written, so a conflict
                // found here returns -1 with nothing inserted. A nonzero HashParameterTypeID from
                // the lookup means a match on either the code or the code ID.
                strSearchString = "HashParameterTypeCode='" + EscapeSqlValue(objRow.HashParameterTypeCode) + "'" + "  OR HashParameterTypeCodeID=" + objRow.HashParameterTypeCodeID;
                if (SysFunction.IntParse(objDictionary.GetScalarRule("Sys_HashParameterTypeTB", "HashParameterTypeID", strSearchString)) != 0)
                {
                    return -1;//已经有相同的记录(系统变量类型)
                }
            }

            // 系统变量类型
            foreach (HashParameterDataSet.Sys_HashParameterTypeTBRow objRow in objDs.Sys_HashParameterTypeTB.Rows)
            {
                // The check is repeated during insertion because the XML itself may repeat a type.
                // If two rows share a code, the first is inserted, the second then matches it, and
                // -1 is returned after a partial import.
                strSearchString = "HashParameterTypeCode='" + EscapeSqlValue(objRow.HashParameterTypeCode) + "'" + "  OR HashParameterTypeCodeID=" + objRow.HashParameterTypeCodeID;

                intSearchResult = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_HashParameterTypeTB", "HashParameterTypeID", strSearchString));
                if (intSearchResult == 0)
                {
                    // Because && short-circuits, once any insert fails no later insert call runs,
                    // in this loop or the next one. The remaining rows are skipped, not attempted.
                    blnAllInsertSucceed = (blnAllInsertSucceed && InsertHashParameterTypeRule(objRow.HashParameterTypeName, objRow.HashParameterTypeCode,
                                             objRow.HashParameterTypeCodeID, objRow.StateCode, objRow.Remark));
                }
                else
                {
                    return -1;//已经有相同的记录(系统变量类型)
                }
            }

            // 系统变量
            foreach (HashParameterDataSet.Sys_HashParameterTBRow objRow in objDs.Sys_HashParameterTB.Rows)
            {
                // Value rows keep the HashParameterTypeCodeID from the XML, which links them to
                // the imported types, but get new HashParameterIDs. They are not checked for
                // duplicates.
                blnAllInsertSucceed = (blnAllInsertSucceed && InsertHashParameterRule(objRow.HashParameterTypeCodeID,
                                         objRow.StateCode, objRow.HashKey, objRow.HashValue, objRow.Remark));

            }


            // Reaching this point means there was no type conflict; 0 means some insert returned
            // false and the later ones were skipped.
            if (blnAllInsertSucceed == false)
            {
                return 0;
            }
            return 1;
        }



    }





}
