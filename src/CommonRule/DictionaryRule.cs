/*
 * Business rules for a data dictionary that records table definitions in Sys_DataTableDictTB and
 * their field definitions in Sys_DataFieldDictTB, plus generic row, scalar, count, paging and tree
 * operations that callers aim at any table by its code. Nearly every public method is a thin
 * overload that fills in defaults, usually the "Default" connection code, an empty table code or a
 * null transaction. It then forwards to one method of the single DictionaryDAL held in
 * objDictionary and turns that method's integer result into a bool. The dictionary methods build
 * typed DictionaryDataSet rows, take new keys from GetDataTableMaxIDRule, and hand the rows to the
 * generic insert, update and remove paths. Export writes both dictionary tables for a list of IDs
 * as DataSet XML. Import reads such XML back, refuses it when any table code already exists, and
 * inserts each table and then its fields under the newly assigned table ID.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Globalization;

using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonDAL;
using ObreDor.PelviVel.Common.CommonEntity;

namespace ObreDor.PelviVel.Common.CommonRule
{
    /// <summary>
    /// PelviVel组装代码文本
    /// （File：DictionaryRule.cs）
    /// 功能描述：数据字典管理Rule
    /// </summary>
    public class DictionaryRule
    {
        /// <summary>
        /// The one data-access object behind every rule method in this class; each instance of
        /// DictionaryRule creates its own and keeps it for its lifetime.
        /// </summary>
        private CommonDAL.DictionaryDAL objDictionary = new CommonDAL.DictionaryDAL();

        /// <summary>
        /// 将逗号分隔的主键ID字符串规整为整数列表,格式不正确时返回null
        /// </summary>
        /// <param name="rowIDString">主键ID字符串</param>
        internal static string BuildIDListString(string rowIDString)
        {
            // Builds the text that the remove and export methods put inside an SQL IN list. Each
            // comma-separated piece is trimmed, empty pieces are skipped, and every number is
            // written back out with the invariant culture, so the result holds only digits, minus
            // signs and commas. For example " 3, 07,,-2 " gives "3,7,-2". A piece that is not an
            // Int32, such as "x" or "99999999999", makes the whole result null. An input with no
            // numbers at all, such as "" or ",,", also gives null.
            if (rowIDString == null)
                return null;
            List<string> ids = new List<string>();
            foreach (string item in rowIDString.Split(','))
            {
                string text = item.Trim();
                if (text.Length == 0)
                    continue;
                int id;
                // NumberStyles.Integer accepts surrounding white space and a leading sign but no
                // thousands separators or decimals, so "1,000" is split at the comma as two pieces
                // and "1.5" fails the whole string.
                if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    return null;
                // Writing the parsed value back out drops leading zeros and plus signs, so "+007"
                // becomes "7" in the list.
                ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            // An input that held only commas or spaces reaches here with an empty list and is
            // treated the same as invalid input.
            if (ids.Count == 0)
                return null;
            return string.Join(",", ids.ToArray());
        }

        #region 公共数据表类信息 新增Sys_DataTableDictTB 表数据
        /// <summary>
        /// 新增Sys_DataTableDictTB 表数据
        /// </summary>
        /// <param name="dataTableName">数据表名称</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="maxID">最大ID</param>
        /// <param name="maxSortIndexID">最大序列</param>
        /// <param name="remark">备注</param>
        public bool InsertDataTableDictRule
            (string dataTableName, string dataTableCode,
                      int maxID, int maxSortIndexID, string remark)
        {
            try
            {
                // The checks throw only so that ExceptionHelper.Handle sees the problem inside
                // this same try. The method then reports false without building a row, and an
                // empty string counts the same as null.
                if (dataTableName == null || dataTableName.Length == 0)
                    throw new ArgumentNullException("dataTableName");
                if (dataTableCode == null || dataTableCode.Length == 0)
                    throw new ArgumentNullException("dataTableCode");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }


            // The row comes from a fresh DictionaryDataSet but is never added to that table's
            // Rows, so it is passed on as a detached row that carries only the values set below.
            DictionaryDataSet objDataSet = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataTableDictTBRow objRow
                = objDataSet.Sys_DataTableDictTB.NewSys_DataTableDictTBRow();

            // The key is not a parameter. It is the next value from GetDataTableMaxIDRule for
            // Sys_DataTableDictTB with a step of 1, and ImportDataTableRule relies on this to give
            // imported tables new IDs.
            objRow.DataTableDictID = GetDataTableMaxIDRule("Sys_DataTableDictTB");
            objRow.DataTableName = dataTableName;
            objRow.DataTableCode = dataTableCode;
            objRow.MaxSortIndexID = maxSortIndexID;
            objRow.MaxID = maxID;
            objRow.Remark = remark;

            // This overload passes an empty table code, the "Default" connection and no
            // transaction. It reports true for any nonzero result from the DAL.
            return InsertDataTableRule(objRow);
        }
        #endregion

        #region 公共数据表类信息 更新Sys_DataTableDictTB 表数据
        /// <summary>
        /// 更新Sys_DataTableDictTB 表数据
        /// </summary>
        /// <param name="dataTableDictID">数据字典ID</param>
        /// <param name="dataTableName">数据表名称</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="maxID">最大ID</param>
        /// <param name="maxSortIndexID">最大序列</param>
        /// <param name="remark">备注</param>
        public bool UpdateDataTableDictRule
            (int dataTableDictID, string dataTableName, string dataTableCode,
                      int maxID, int maxSortIndexID, string remark)
        {
            // Same checks as the insert method: a null or empty name or code is handled and
            // reported as false before any row is built.
            try
            {
                if (dataTableName == null || dataTableName.Length == 0)
                    throw new ArgumentNullException("dataTableName");
                if (dataTableCode == null || dataTableCode.Length == 0)
                    throw new ArgumentNullException("dataTableCode");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            // The row is built from the arguments alone rather than loaded first, so the values
            // passed in, not the stored ones, are what the update receives. dataTableDictID
            // selects the record.
            DictionaryDataSet objDataSet = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataTableDictTBRow objRow
                = objDataSet.Sys_DataTableDictTB.NewSys_DataTableDictTBRow();

            objRow.DataTableDictID = dataTableDictID;
            objRow.DataTableName = dataTableName;
            objRow.DataTableCode = dataTableCode;
            objRow.MaxID = maxID;
            objRow.MaxSortIndexID = maxSortIndexID;
            objRow.Remark = remark;

            // Goes through the generic update path with an empty table code, the "Default"
            // connection and no transaction; any nonzero DAL result counts as success.
            return UpdateDataTableRule(objRow);
        }
        #endregion

        #region 公共数据表类信息 删除Sys_DataTableDictTB 表数据
        /// <summary>
        /// 删除Sys_DataTableDictTB 表数据
        /// </summary>
        /// <param name="rowIDString">数据表ID字符串</param>
        public bool RemoveDataTableDictRule(string rowIDString)
        {
            try
            {
                // Unlike the insert and update methods, this catch does not return. For null or
                // empty input, BuildIDListString then yields null, so the method still ends with a
                // second Handle call and false.
                if (rowIDString == null || rowIDString.Length == 0)
                    throw new ArgumentNullException("rowIDString");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
            }
            string idList = BuildIDListString(rowIDString);
            if (idList == null)
            {
                ExceptionHelper.Handle(new ArgumentException("rowIDString"));
                return false;
            }
            // With rowIDString "4, 9" the condition becomes "DataTableDictID IN (4,9)". Only rows
            // of Sys_DataTableDictTB are named in this call; rows of Sys_DataFieldDictTB are not
            // part of it.
            string searchCondition = "DataTableDictID IN (" + idList + ")";
            // Goes to the four-argument remove with the "Default" connection and no transaction,
            // so any DAL result except -1 is reported as success.
            return RemoveDataTableRule("Sys_DataTableDictTB", searchCondition);
        }
        #endregion

        #region 公共数据表类信息 填充Sys_DataTableDictTB 表数据
        /// <summary>
        /// 填充Sys_DataTableDictTB 表数据
        /// </summary>
        /// <param name="dataTableDictID">数据表ID</param>
        public DictionaryDataSet.Sys_DataTableDictTBRow FillDataTableDictDataRowRule(int dataTableDictID)
        {
            // Creates a detached typed row and fills it by primary key. The int overload of
            // FillDataTableDataRowRule is chosen because dataTableDictID is an int; a string
            // argument would select the search-condition overload instead.
            DictionaryDataSet objDict = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataTableDictTBRow objRow
                = objDict.Sys_DataTableDictTB.NewSys_DataTableDictTBRow();
            FillDataTableDataRowRule(objRow, dataTableDictID);
            return objRow;
        }
        #endregion

        #region 公共数据表类信息 导出数据
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="rowIDString">主键ID字符串</param>
        public string ExportDataTableRule(string rowIDString)
        {
            try
            {
                // Null, empty or non-numeric ID text gives an empty string, not null. Callers can
                // tell failure apart from a real export only by that empty result.
                if (rowIDString == null || rowIDString.Length == 0)
                    throw new ArgumentNullException("rowIDString");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return "";
            }

            string idList = BuildIDListString(rowIDString);
            if (idList == null)
            {
                ExceptionHelper.Handle(new ArgumentException("rowIDString"));
                return "";
            }

            DictionaryDataSet objDataSet = new DictionaryDataSet();

            // Both tables are filled into the same typed DataSet with the same condition, e.g.
            // "DataTableDictID In(1,2)". The XML therefore carries each selected table definition
            // together with every field definition whose DataTableDictID is in the list, which is
            // the shape ImportDataTableRule reads.
            FillDataTableDataSetRule(objDataSet, "DataTableDictID In(" + idList + ")",
                "Sys_DataTableDictTB");
            FillDataTableDataSetRule(objDataSet, "DataTableDictID In(" + idList + ")",
                "Sys_DataFieldDictTB");

            // DataSet.GetXml writes the rows of every table in the set but no schema, so the
            // reader must be a DictionaryDataSet that already knows the tables.
            return objDataSet.GetXml();
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="xmlString">要导入的Xml字符串</param>
        /// <returns>导入成功返回1,数据冲突返回-1,其它错误返回0,Xml格式错误返回-2</returns>
        public int ImportDataTableRule(string xmlString)
        {
            try
            {
                // A null or empty string returns 0, the general-error code, not -2; -2 is kept for
                // text that is present but cannot be read as this DataSet's XML.
                if (xmlString == null || xmlString.Length == 0)
                    throw new ArgumentNullException("xmlString");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return 0;
            }

            DictionaryDataSet objDataSet = new DictionaryDataSet();

            try
            {
                // DTD processing is prohibited, so XML with a DOCTYPE makes ReadXml throw. That,
                // like any other exception while reading, lands in the bare catch below and yields
                // -2.
                System.IO.StringReader objSR = new System.IO.StringReader(xmlString);
                System.Xml.XmlTextReader objXmlTR = new System.Xml.XmlTextReader(objSR);
                objXmlTR.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                objDataSet.ReadXml(objXmlTR);
                objXmlTR.Close();

                // AcceptChanges marks the loaded rows Unchanged; the rows are only read from here
                // on and are never written back through this DataSet.
                objDataSet.Sys_DataTableDictTB.AcceptChanges();
                objDataSet.Sys_DataFieldDictTB.AcceptChanges();
            }
            catch
            {
                return -2;
            }

            // flag starts true and is combined with the result of every insert, so a single false
            // anywhere decides the final return of 0.
            bool flag = true;
            string searchCondition = "";
            int existDataTableDictID;

            // 任一数据表代码已存在则不导入任何数据
            foreach (DictionaryDataSet.Sys_DataTableDictTBRow rowTable
                in objDataSet.Sys_DataTableDictTB.Rows)
            {
                // Single quotes in the code are doubled so the value stays one SQL string literal;
                // the code A'B becomes DataTableCode='A''B'. A nonzero ID from the lookup means
                // the code is already in use, and the import stops with -1 before anything is
                // written.
                searchCondition = "DataTableCode='" + rowTable.DataTableCode.Replace("'", "''") + "'";
                if (SysFunction.IntParse(GetScalarRule("Sys_DataTableDictTB", "DataTableDictID", searchCondition)) != 0)
                {
                    return -1;
                }
            }

            // Second pass: only reached when none of the codes existed during the first pass. It
            // inserts each table and then its fields.
            foreach (DictionaryDataSet.Sys_DataTableDictTBRow rowTable
                in objDataSet.Sys_DataTableDictTB.Rows)
            {
                searchCondition = "DataTableCode='" + rowTable.DataTableCode.Replace("'", "''") + "'";
                // The lookup is repeated before each insert. Only a zero result leads to an
                // insert; anything else returns -1 at once, leaving rows inserted in earlier
                // iterations in place.
                existDataTableDictID
                    = SysFunction.IntParse(GetScalarRule("Sys_DataTableDictTB",
                    "DataTableDictID", searchCondition));
                if (existDataTableDictID == 0)
                {
                    // Because && short-circuits, once one insert has returned false the later
                    // insert calls are skipped. The loops still run to the end, and the method
                    // returns 0.
                    flag = flag && InsertDataTableDictRule(rowTable.DataTableName, rowTable.DataTableCode,
                        rowTable.MaxID, rowTable.MaxSortIndexID, rowTable.Remark);
                }
                else
                {
                    return -1;
                }

                // Fields are matched by the DataTableDictID written in the XML, i.e. the ID from
                // the exporting side. If a table had ID 5 there, the filter is "DataTableDictID =
                // 5", whatever new ID it was just given.
                foreach (DataRow rowField
                    in objDataSet.Sys_DataFieldDictTB.Select("DataTableDictID = " + rowTable.DataTableDictID))
                {
                    // The cast holds because Select on the typed Sys_DataFieldDictTB table returns
                    // that table's own typed row objects.
                    DictionaryDataSet.Sys_DataFieldDictTBRow objField = (DictionaryDataSet.Sys_DataFieldDictTBRow)rowField;
                    // The same code condition is queried again to get the ID the insert above
                    // assigned, and each field is stored under that new parent ID rather than the
                    // exported one.
                    existDataTableDictID
                        = SysFunction.IntParse(GetScalarRule("Sys_DataTableDictTB", "DataTableDictID", searchCondition));
                    flag = flag
                        && (InsertDataFieldDictRule(existDataTableDictID, objField.DataFieldName, objField.DataFieldCode,
                                objField.FieldTypeCode, objField.FieldSize, objField.FieldIsNull, objField.Remark));
                }
            }

            // 1 only when every attempted insert succeeded; 0 when any failed. Conflicts and
            // unreadable XML have already returned -1 or -2 above.
            if (!flag)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        #endregion

        #region 公共数据字段类信息 新增Sys_DataFieldDictTB 表数据
        /// <summary>
        /// 新增Sys_DataFieldDictTB 表数据
        /// </summary>
        /// <param name="dataTableDictID">对象字典ID</param>
        /// <param name="dataFieldName">对象字段名称</param>
        /// <param name="dataFieldCode">对象字段代码</param>
        /// <param name="fieldTypeCode">对象字段类型代码</param>
        /// <param name="fieldSize">对象字段大小</param>
        /// <param name="fieldIsNull">对象字段是否为空</param>
        /// <param name="remark">备注</param>
        public bool InsertDataFieldDictRule
            (int dataTableDictID, string dataFieldName, string dataFieldCode,
                      string fieldTypeCode, int fieldSize,
                      bool fieldIsNull, string remark)
        {
            try
            {
                // The three text columns must be non-empty. fieldSize, fieldIsNull and remark are
                // not checked, and dataTableDictID is not looked up to confirm that the parent
                // table exists.
                if (dataFieldName == null || dataFieldName.Length == 0)
                    throw new ArgumentNullException("dataFieldName");
                if (dataFieldCode == null || dataFieldCode.Length == 0)
                    throw new ArgumentNullException("dataFieldCode");
                if (fieldTypeCode == null || fieldTypeCode.Length == 0)
                    throw new ArgumentNullException("fieldTypeCode");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }

            DictionaryDataSet objDataSet = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataFieldDictTBRow objRow
                = objDataSet.Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();

            // The field key is the next value from GetDataTableMaxIDRule for Sys_DataFieldDictTB
            // with a step of 1, taken independently of the parent table's own key.
            objRow.DataFieldDictID = GetDataTableMaxIDRule("Sys_DataFieldDictTB");

            objRow.DataTableDictID = dataTableDictID;
            objRow.DataFieldName = dataFieldName;
            objRow.DataFieldCode = dataFieldCode;
            objRow.FieldTypeCode = fieldTypeCode;
            objRow.FieldSize = fieldSize;
            objRow.FieldIsNull = fieldIsNull;
            objRow.Remark = remark;

            // The detached field row goes through the same generic insert path as table rows:
            // empty table code, "Default" connection, no transaction, and any nonzero result means
            // true.
            return InsertDataTableRule(objRow);
        }
        #endregion

        #region 公共数据字段类信息 更新Sys_DataFieldDictTB 表数据
        /// <summary>
        /// 更新Sys_DataFieldDictTB 表数据
        /// </summary>
        /// <param name="dataFieldDictID">对象属性字典ID</param>
        /// <param name="dataTableDictID">对象字典ID</param>
        /// <param name="dataFieldName">对象字段名称</param>
        /// <param name="dataFieldCode">对象字段代码</param>
        /// <param name="fieldTypeCode">对象字段类型代码</param>
        /// <param name="fieldSize">对象字段大小</param>
        /// <param name="fieldIsNull">对象字段是否为空</param>
        /// <param name="remark">备注</param>
        public bool UpdateDataFieldDictRule
            (int dataFieldDictID, int dataTableDictID, string dataFieldName, string dataFieldCode,
                      string fieldTypeCode, int fieldSize, bool fieldIsNull, string remark)
        {
            try
            {
                // The same three non-empty checks as the field insert. A failure is handled and
                // reported as false before a row is built.
                if (dataFieldName == null || dataFieldName.Length == 0)
                    throw new ArgumentNullException("dataFieldName");
                if (dataFieldCode == null || dataFieldCode.Length == 0)
                    throw new ArgumentNullException("dataFieldCode");
                if (fieldTypeCode == null || fieldTypeCode.Length == 0)
                    throw new ArgumentNullException("fieldTypeCode");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }
            DictionaryDataSet objDataSet = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataFieldDictTBRow objRow
                = objDataSet.Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();

            // Both keys come from the caller: dataFieldDictID selects the record and
            // dataTableDictID is written as its parent. Passing another table's ID moves the field
            // to that table.
            objRow.DataFieldDictID = dataFieldDictID;
            objRow.DataTableDictID = dataTableDictID;
            objRow.DataFieldName = dataFieldName;
            objRow.DataFieldCode = dataFieldCode;
            objRow.FieldTypeCode = fieldTypeCode;
            objRow.FieldSize = fieldSize;
            objRow.FieldIsNull = fieldIsNull;
            objRow.Remark = remark;

            // Any nonzero DAL result from the update counts as success.
            return UpdateDataTableRule(objRow);
        }
        #endregion

        #region 公共数据表类信息 删除Sys_DataFieldDictTB 表数据
        /// <summary>
        /// 删除Sys_DataFieldDictTB 表数据
        /// </summary>
        /// <param name="rowIDString">数据表ID字符串</param>
        public bool RemoveDataFieldDictRule(string rowIDString)
        {
            try
            {
                // As in RemoveDataTableDictRule, the catch does not return. Null or empty input
                // ends in false only because BuildIDListString then returns null.
                if (rowIDString == null || rowIDString.Length == 0)
                    throw new ArgumentNullException("rowIDString");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
            }
            string idList = BuildIDListString(rowIDString);
            if (idList == null)
            {
                ExceptionHelper.Handle(new ArgumentException("rowIDString"));
                return false;
            }
            // With rowIDString "12,15" the condition becomes "DataFieldDictID IN (12,15)". Only
            // field rows are named; their parent table rows stay.
            string searchCondition = "DataFieldDictID IN (" + idList + ")";
            return RemoveDataTableRule("Sys_DataFieldDictTB", searchCondition);
        }
        #endregion

        #region 公共数据表类信息 填充Sys_DataFieldDictTB 表数据
        /// <summary>
        /// 填充Sys_DataFieldDictTB 表数据
        /// </summary>
        /// <param name="dataFieldDictID">数据表ID</param>
        public DictionaryDataSet.Sys_DataFieldDictTBRow FillDataFieldDictDataRowRule(int dataFieldDictID)
        {
            // Same detached-row pattern as FillDataTableDictDataRowRule, here for a field
            // definition selected by its own key.
            DictionaryDataSet objDict = new DictionaryDataSet();
            DictionaryDataSet.Sys_DataFieldDictTBRow objRow
                = objDict.Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();
            FillDataTableDataRowRule(objRow, dataFieldDictID);
            return objRow;
        }
        #endregion


        #region 公共对象字典类信息 获取Sys_DataTableDictTB、DataFieldDictTB 表数据集
        /// <summary>
        /// 获取Sys_DataTableDictTB、DataFieldDictTB 表数据集
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码(Sys_DataFieldDictTB为默认)</param>
        public DictionaryDataSet FillDictionaryDataSetRule(string searchCondition, string dataTableCode)
        {
            // A typed DictionaryDataSet is always returned. searchCondition is passed through
            // unchanged, and dataTableCode decides which of its tables is filled, so the other
            // table stays empty.
            DictionaryDataSet objDict = new DictionaryDataSet();

            FillDataTableDataSetRule(objDict, searchCondition, dataTableCode);

            return objDict;
        }
        #endregion

        #region 公共数据表类信息 新增数据表数据记录
        /// <summary>
        /// 新增数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="transaction">事务对象</param>
        public bool InsertDataTableRule(DataRow objRow, string dataTableCode, string connectionStringCode, IDbTransaction transaction)
        {
            // The DAL's integer result is read as a count: 0 means nothing was inserted and gives
            // false, and any other value, including a negative one, gives true.
            int intReturnValue = objDictionary.InsertDataTable(objRow, dataTableCode, connectionStringCode, transaction);
            if (intReturnValue != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 新增数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool InsertDataTableRule(DataRow objRow, string dataTableCode, string connectionStringCode)
        {
            // Keeps the caller's table and connection codes but runs without a transaction.
            return InsertDataTableRule(objRow, dataTableCode, connectionStringCode, null);
        }

        /// <summary>
        /// 新增数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        public bool InsertDataTableRule(DataRow objRow, string dataTableCode)
        {
            // Uses the "Default" connection and no transaction for an explicitly named table.
            return InsertDataTableRule(objRow, dataTableCode, "Default", null);
        }

        /// <summary>
        /// 新增数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="transaction">事务对象</param>
        public bool InsertDataTableRule(DataRow objRow, IDbTransaction transaction)
        {
            // Leaves the table code empty and the connection on "Default" so that the insert can
            // join the caller's transaction.
            return InsertDataTableRule(objRow, "", "Default", transaction);
        }

        /// <summary>
        /// 新增数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        public bool InsertDataTableRule(DataRow objRow)
        {
            // The overload that the dictionary insert methods in this class call.
            return InsertDataTableRule(objRow, "", "Default", null);
        }
        #endregion

        #region 公共数据表类信息 更新数据表数据记录
        /// <summary>
        /// 更新数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="transaction">事务对象</param>
        public bool UpdateDataTableRule(DataRow objRow, string dataTableCode, string connectionStringCode, IDbTransaction transaction)
        {
            // Same rule as the insert path: 0 means false and any other value means true.
            int intReturnValue = objDictionary.UpdateDataTable(objRow, dataTableCode, connectionStringCode, transaction);
            if (intReturnValue != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool UpdateDataTableRule(DataRow objRow, string dataTableCode, string connectionStringCode)
        {
            // Runs the update without a transaction on the given connection.
            return UpdateDataTableRule(objRow, dataTableCode, connectionStringCode, null);
        }

        /// <summary>
        /// 更新数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="dataTableCode">数据表代码</param>
        public bool UpdateDataTableRule(DataRow objRow, string dataTableCode)
        {
            // Named table, "Default" connection, no transaction.
            return UpdateDataTableRule(objRow, dataTableCode, "Default", null);
        }

        /// <summary>
        /// 更新数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="transaction">事务对象</param>
        public bool UpdateDataTableRule(DataRow objRow, IDbTransaction transaction)
        {
            // Empty table code and "Default" connection, inside the caller's transaction.
            return UpdateDataTableRule(objRow, "", "Default", transaction);
        }

        /// <summary>
        /// 更新数据表数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        public bool UpdateDataTableRule(DataRow objRow)
        {
            // The overload used by UpdateDataTableDictRule and UpdateDataFieldDictRule.
            return UpdateDataTableRule(objRow, "", "Default", null);
        }
        #endregion

        #region 公共数据表类信息 删除数据表数据记录
        /// <summary>
        /// 删除数据表数据记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="transaction">事务对象</param>
        public bool RemoveDataTableRule(string dataTableCode, string searchCondition, string connectionStringCode, IDbTransaction transaction)
        {
            // Unlike insert and update, only -1 counts as failure. A result of 0 is reported as
            // success, so a bool true does not tell whether any row was deleted.
            int intReturnValue = objDictionary.RemoveDataTable(dataTableCode, searchCondition, connectionStringCode, transaction);
            if (intReturnValue != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除数据表数据记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool RemoveDataTableRule(string dataTableCode, string searchCondition, string connectionStringCode)
        {
            // Same remove on the given connection without a transaction.
            return RemoveDataTableRule(dataTableCode, searchCondition, connectionStringCode, null);
        }

        /// <summary>
        /// 删除数据表数据记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="transaction">事务对象</param>
        public bool RemoveDataTableRule(string dataTableCode, string searchCondition, IDbTransaction transaction)
        {
            // Same remove on the "Default" connection inside the caller's transaction.
            return RemoveDataTableRule(dataTableCode, searchCondition, "Default", transaction);
        }

        /// <summary>
        /// 删除数据表数据记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="searchCondition">查询条件</param>
        public bool RemoveDataTableRule(string dataTableCode, string searchCondition)
        {
            // The overload used by the dictionary remove methods in this class.
            return RemoveDataTableRule(dataTableCode, searchCondition, "Default", null);
        }

        /// <summary>
        /// 删除数据表数据记录并返回条数
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="transaction">事务对象</param>
        public int RemoveDataTableReturnRowCountRule(string dataTableCode, string searchCondition, string connectionStringCode, IDbTransaction transaction)
        {
            // Returns the DAL's number itself, for callers that need more than success or failure;
            // -1 is the value the bool overloads above treat as failure.
            return objDictionary.RemoveDataTable(dataTableCode, searchCondition, connectionStringCode, transaction);
        }
        #endregion

        #region 公共数据表类信息 根据ID填充数据记录
        /// <summary>
        /// 根据ID填充数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="itemID">主键ID</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public void FillDataTableDataRowRule(DataRow objRow, int itemID, string dataTableCode, string connectionStringCode)
        {
            // The row is filled in place and nothing is returned, so the caller must keep its own
            // reference to objRow.
            objDictionary.FillDataTableDataRow(objRow, itemID, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 根据ID填充数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="itemID">主键ID</param>
        public void FillDataTableDataRowRule(DataRow objRow, int itemID)
        {
            // Empty table code and the "Default" connection; the key overload used by the two
            // dictionary fill methods.
            FillDataTableDataRowRule(objRow, itemID, "", "Default");
        }
        #endregion
        #region 公共数据表类信息 根据查询条件填充数据记录
        /// <summary>
        /// 根据查询条件填充数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public void FillDataTableDataRowRule(DataRow objRow, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Fills the row from the record matched by a condition instead of a key. Which
            // overload runs depends only on whether the second argument is an int or a string.
            objDictionary.FillDataTableDataRow(objRow, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 根据查询条件填充数据记录
        /// </summary>
        /// <param name="objRow">数据记录</param>
        /// <param name="searchCondition">查询条件</param>
        public void FillDataTableDataRowRule(DataRow objRow, string searchCondition)
        {
            // Empty table code and the "Default" connection for the condition form.
            FillDataTableDataRowRule(objRow, searchCondition, "", "Default");
        }
        #endregion
        #region 公共数据表类信息 根据查询Sql语句填充数据集
        #region 公共数据表类信息 根据查询语句填充数据集
        /// <summary>
        /// 根据查询语句填充数据集
        /// </summary>
        /// <param name="topNum">返回前几条记录(-1表示全部返回)</param>
        /// <param name="objDataSet">数据集</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public void FillDataTableDataSetRule(int topNum, DataSet objDataSet, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Fills the caller's DataSet in place; topNum limits the row count, and the overloads
            // below pass -1.
            objDictionary.FillDataTableDataSet(topNum, objDataSet, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 根据查询语句填充数据集
        /// </summary>
        /// <param name="topNum">返回前几条记录(-1表示全部返回)</param>
        /// <param name="objDataSet">数据集</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        public void FillDataTableDataSetRule(int topNum, DataSet objDataSet, string searchCondition, string dataTableCode)
        {
            // Keeps topNum and uses the "Default" connection.
            FillDataTableDataSetRule(topNum, objDataSet, searchCondition, dataTableCode, "Default");
        }
        #endregion

        #region 公共数据表类信息 根据查询条件填充数据集
        /// <summary>
        /// 根据查询条件填充数据集
        /// </summary>
        /// <param name="objDataSet">数据集</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public void FillDataTableDataSetRule(DataSet objDataSet, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Always asks for every matching row by passing -1 as topNum.
            FillDataTableDataSetRule(-1, objDataSet, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 根据查询条件填充数据集
        /// </summary>
        /// <param name="objDataSet">数据集</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        public void FillDataTableDataSetRule(DataSet objDataSet, string searchCondition, string dataTableCode)
        {
            // The overload ExportDataTableRule calls, once per dictionary table.
            FillDataTableDataSetRule(objDataSet, searchCondition, dataTableCode, "Default");
        }
        #endregion 
        #endregion

        #region 公共数据表类信息 分页查询Sql语句填充数据读取器
        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句填充数据读取器
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="isDateTimeFlag">日期时间型数据关键字标志(true:Date,false:String)</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public IDataReader GetDataTableDataReaderByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode)
        {
            // The condition goes through SysFunction.StringParse before paging. The DataSet paging
            // path and GetDataTableDataSetRule do the same, but GetDataTableDataReaderRule and the
            // fill methods pass their condition unchanged.
            searchCondition = SysFunction.StringParse(searchCondition);
            // The returned reader stays open. The caller must close it, as GetScalarStrRule does
            // for the reader it gets.
            return objDictionary.GetDataTableDataReaderByPage(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, connectionStringCode);
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句填充数据读取器
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="isDateTimeFlag">日期时间型数据关键字标志(true:Date,false:String)</param>
        public IDataReader GetDataTableDataReaderByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag)
        {
            // Keeps the caller's isDateTimeFlag and uses the "Default" connection.
            return GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, "Default");
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句填充数据读取器
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public IDataReader GetDataTableDataReaderByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, string connectionStringCode)
        {
            // Sets isDateTimeFlag to false, so the key is handled as a string key, on the given
            // connection.
            return GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, false, connectionStringCode);
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句填充数据读取器
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        public IDataReader GetDataTableDataReaderByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition)
        {
            // isDateTimeFlag false and the "Default" connection.
            return GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, false, "Default");
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句并填充至数据集
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字(第一个字段名称)</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="isDateTimeFlag">日期时间型数据关键字标志(true:Date,false:String)</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public DataSet GetDataTableDataSetByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode)
        {
            // Same condition handling as the reader form, but the DAL returns a filled DataSet, so
            // there is no open reader to close.
            searchCondition = SysFunction.StringParse(searchCondition);
            return objDictionary.GetDataTableDataSetByPage(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, connectionStringCode);
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句并填充至数据集
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字(第一个字段名称)</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="isDateTimeFlag">日期时间型数据关键字标志(true:Date,false:String)</param>
        public DataSet GetDataTableDataSetByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag)
        {
            // Keeps isDateTimeFlag and uses the "Default" connection.
            return GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, "Default");
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句并填充至数据集
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字(第一个字段名称)</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public DataSet GetDataTableDataSetByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, string connectionStringCode)
        {
            // isDateTimeFlag false on the given connection.
            return GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, false, connectionStringCode);
        }

        /// <summary>
        /// 公共数据表类信息 分页查询Sql语句并填充至数据集
        /// </summary>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="dataKeyCode">数据关键字(第一个字段名称)</param>
        /// <param name="descFlag">获取的数据排列:true为倒列,false为正列</param>
        /// <param name="searchCondition">查询条件</param>
        public DataSet GetDataTableDataSetByPageRule(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition)
        {
            // isDateTimeFlag false and the "Default" connection.
            return GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, false, "Default");
        }
        #endregion
        #region 公共数据表类信息 根据查询条件填充数据读取器
        /// <summary>
        /// 根据查询条件填充数据读取器
        /// </summary>
        /// <param name="topNum">指定返回前几条记录</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public IDataReader GetDataTableDataReaderRule(int topNum, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // The condition is passed unchanged, without the StringParse step the paging methods
            // apply, and the caller owns the open reader.
            return objDictionary.GetDataTableDataReader(topNum, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 根据查询条件填充数据读取器
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        public IDataReader GetDataTableDataReaderRule(int topNum, string searchCondition, string dataTableCode)
        {
            // Same query on the "Default" connection.
            return GetDataTableDataReaderRule(topNum, searchCondition, dataTableCode, "Default");
        }
        #endregion
        #region 公共数据表类信息 根据查询语句和指定返回数量填充数据表(返回前几条记录)
        /// <summary>
        /// 根据查询语句和指定返回数量填充数据表(返回前几条记录)
        /// </summary>
        /// <param name="topNum">指定返回前几条记录</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public DataSet GetDataTableDataSetRule(int topNum, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Unlike GetDataTableDataReaderRule, this form normalizes the condition with
            // SysFunction.StringParse before querying.
            return objDictionary.GetDataTableDataSet(topNum, SysFunction.StringParse(searchCondition), dataTableCode, connectionStringCode);
        }
        /// <summary>
        /// 根据查询语句和指定返回数量填充数据表
        ///  (返回前几条记录)
        /// </summary>
        /// <param name="topNum">指定返回前几条记录</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表代码</param>
        public DataSet GetDataTableDataSetRule(int topNum, string searchCondition, string dataTableCode)
        {
            // Same query on the "Default" connection.
            return GetDataTableDataSetRule(topNum, searchCondition, dataTableCode, "Default");
        }
        #endregion
        #region 公共数据表类信息 根据查询条件批量执行Sql，并返回0或1(在其他错误返回0，否则返回1)
        /// <summary>
        /// 批量执行Sql，并返回0或1(在其他错误返回0，否则返回1)
        /// 此方法采用事务方式处理，所以要比单独执行多条Sql语句效率高
        /// </summary>
        /// <param name="objRows">数据行数组</param>
        /// <param name="sqlActions">SqlAction数组</param>
        /// <param name="dataTableCodes">数据表代码数组</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="isTransSupport">是否支持事务</param>
        public bool BatchExecSqlRule(DataRow[] objRows, SqlActionCode[] sqlActions, string[] dataTableCodes, string connectionStringCode, bool isTransSupport)
        {
            // The arrays and the transaction choice go to the DAL unchanged; any pairing of rows,
            // actions and table codes by index is left to it.
            return objDictionary.BatchExecSql(objRows, sqlActions, dataTableCodes, connectionStringCode, isTransSupport);
        }

        /// <summary>
        /// 批量执行Sql，并返回0或1(在其他错误返回0，否则返回1)
        /// </summary>
        /// <param name="objRows">数据行数组</param>
        /// <param name="sqlActions">SqlAction数组</param>
        /// <param name="isTransSupport">是否支持事务</param>
        public bool BatchExecSqlRule(DataRow[] objRows, SqlActionCode[] sqlActions, bool isTransSupport)
        {
            // Passes null for the table codes and uses the "Default" connection.
            return BatchExecSqlRule(objRows, sqlActions, null, "Default", isTransSupport);
        }
        #endregion
        #region 公共数据表类信息 检查指定的数据库连接代码是否正确
        /// <summary>
        /// 检查指定的数据库连接代码是否正确
        /// </summary>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool TestConnectionRule(string connectionStringCode)
        {
            // The result of the connection check is returned unchanged.
            return objDictionary.TestConnection(connectionStringCode);
        }
        #endregion
        #region 检查默认的数据库连接代码是否正确
        /// <summary>
        /// 检查默认的数据库连接代码是否正确
        /// </summary>
        public bool TestConnectionRule()
        {
            // Checks the "Default" connection code.
            return objDictionary.TestConnection("Default");
        }
        #endregion

        #region 公共数据表类信息 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// <summary>
        /// 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// 并放到缓存中
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="enableCache">是否启用缓存</param>
        /// <param name="absoluteCacheMinutes">绝对缓存时间(分钟)</param>
        /// <param name="relativeCacheMinutes">相对缓存时间(分钟)</param>
        public object GetScalarRule(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode, bool enableCache, int absoluteCacheMinutes, int relativeCacheMinutes)
        {
            // The cache is bypassed entirely when caching is off or there is no current web
            // context, for example outside a request. The value then comes straight from the
            // database.
            if (!enableCache || SysVariable.CurrentContext == null)
            {
                return GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode);
            }

            // The key joins every input that can change the result, e.g.
            // "Scalar:Sys_DataTableDictTB:DataTableDictID:DataTableCode='A':Default". Two calls
            // with the same condition text share one cached value.
            string key = "Scalar:" + dataTableCode + ":" + fieldCode + ":" + searchCondition + ":" + connectionStringCode;
            object objValue = null;

            // A cached value is returned without asking the database, so a change made after
            // caching stays unseen until the entry expires.
            if (SysVariable.CurrentContext.Cache[key] != null)
            {
                return SysVariable.CurrentContext.Cache[key];
            }

            objValue = GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode);

            // Null results are never cached, so a lookup that finds nothing goes to the database
            // on every call.
            if (objValue == null)
            {
                return null;
            }

            // Absolute expiry wins over relative. For (10, 3) the entry lives 10 minutes from now.
            // For (0, 3) it lives until 3 minutes pass without access, since DateTime.MaxValue
            // disables the fixed end. For (0, 0) it falls back to a fixed 5 minutes.
            if (absoluteCacheMinutes != 0)
            {
				SysVariable.CurrentContext.Cache.Add(key, objValue, null, DateTime.Now.AddMinutes(absoluteCacheMinutes), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
			}
            else if (relativeCacheMinutes != 0)
            {
				SysVariable.CurrentContext.Cache.Add(key, objValue, null, DateTime.MaxValue, TimeSpan.FromMinutes(relativeCacheMinutes), System.Web.Caching.CacheItemPriority.Normal, null);
			}
            else
            {
				SysVariable.CurrentContext.Cache.Add(key, objValue, null, DateTime.Now.AddMinutes(5), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }
            return objValue;
        }

        /// <summary>
        /// 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// 并放到缓存中
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="enableCache">是否启用缓存</param>
        public object GetScalarRule(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode, bool enableCache)
        {
            // Caching, when enabled, uses a 5-minute absolute lifetime and no sliding expiry.
            return GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode, enableCache, 5, 0);
        }

        /// <summary>
        /// 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// 并放到缓存中
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="enableCache">是否启用缓存</param>
        public object GetScalarRule(string dataTableCode, string fieldCode, string searchCondition, bool enableCache)
        {
            // Uses the "Default" connection with the 5-minute default.
            return GetScalarRule(dataTableCode, fieldCode, searchCondition, "Default", enableCache);
        }

        /// <summary>
        /// 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public object GetScalarRule(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode)
        {
            // The uncached path. ImportDataTableRule uses the three-argument form, so its
            // existence checks always read the current database.
            return objDictionary.GetScalar(dataTableCode, fieldCode, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// 获取指定的字段名称的唯一结果集数据（第一行第一列）
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        public object GetScalarRule(string dataTableCode, string fieldCode, string searchCondition)
        {
            // Uncached, on the "Default" connection.
            return GetScalarRule(dataTableCode, fieldCode, searchCondition, "Default");
        }
        #endregion
        #region 公共数据表类信息 获取指定的字段名称的数据集
        /// <summary>
        /// 获取指定的字段名称的数据集
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public IDataReader GetScalarDataReaderRule(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode)
        {
            // The returned reader stays open; the caller must close it.
            return objDictionary.GetScalarDataReader(dataTableCode, fieldCode, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// 获取指定的字段名称的数据集
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        public IDataReader GetScalarDataReaderRule(string dataTableCode, string fieldCode, string searchCondition)
        {
            return GetScalarDataReaderRule(dataTableCode, fieldCode, searchCondition, "Default");
        }
        #endregion
        #region 公共数据表类信息 获取指定的字段名称的不同行数据且返回字符型
        /// <summary>
        /// 获取指定的字段名称的不同行数据且返回字符型
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="startSplitChar">每行数据起始分割符号</param>
        /// <param name="endSplitChar">每行数据终止分割符号</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public string GetScalarStrRule(string dataTableCode, string fieldCode, string searchCondition, string startSplitChar, string endSplitChar, string connectionStringCode)
        {
            // Joins the field's value from every returned row into one string.
            IDataReader objReader = GetScalarDataReaderRule(dataTableCode, fieldCode, searchCondition, connectionStringCode);
            string returnString = "";
            // Both separators set wraps each value. For values a, b, c with "[" and "]" this gives
            // "[a][b][c]", and the last separator is kept.
            if (startSplitChar != "" && startSplitChar != null && endSplitChar != "" && endSplitChar != null)
            {
                while (objReader.Read())
                {
                    returnString += startSplitChar + objReader[fieldCode].ToString() + endSplitChar;
                }
            }
            else if (endSplitChar != "" && endSplitChar != null)
            {
                // Only endSplitChar set: values are joined by it, and the trailing one is cut
                // below. With ";" this gives "a;b;c". A start separator without an end separator
                // falls to the comma branch and is ignored.
                while (objReader.Read())
                {
                    returnString += objReader[fieldCode].ToString() + endSplitChar;
                }
                if (returnString != "")
                {
                    // Removes exactly one trailing separator, whatever its length, and runs only
                    // when at least one row was read.
                    returnString = returnString.Substring(0, returnString.Length - endSplitChar.Length);
                }
            }
            else
            {
                // No end separator: values are joined with commas, giving "a,b,c", and an empty
                // result stays "".
                while (objReader.Read())
                {
                    returnString += objReader[fieldCode].ToString() + ",";
                }
                if (returnString != "")
                {
                    returnString = returnString.Substring(0, returnString.Length - 1);
                }
            }
            // The reader is closed here, after the chosen loop has read every row.
            objReader.Close();
            return returnString;
        }

        /// <summary>
        /// 获取指定的字段名称的不同行数据且返回字符型
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        public string GetScalarStrRule(string dataTableCode, string fieldCode, string searchCondition)
        {
            // Empty separators select the comma branch, on the "Default" connection.
            return GetScalarStrRule(dataTableCode, fieldCode, searchCondition, "", "", "Default");
        }
        #endregion

        #region 公共数据表类信息 更新指定的字段内容(唯一)
        /// <summary>
        /// 更新指定的字段内容(唯一)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="scalarValue">字段值</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        /// <param name="isTSQL">何Transact-SQL扩展集中的特殊功能将标识符引起来</param>
        public bool UpdateScalarRule(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, string connectionStringCode, bool isTSQL)
        {
            // Only -1 from the DAL means failure. A result of 0 still returns true, so true does
            // not show that any row changed.
            if (objDictionary.UpdateScalar(dataTableCode, fieldCode, searchCondition, scalarValue, connectionStringCode, isTSQL) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新指定的字段内容(唯一)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="scalarValue">字段值</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool UpdateScalarRule(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, string connectionStringCode)
        {
            // isTSQL false on the given connection.
            return UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue, connectionStringCode, false);
        }

        /// <summary>
        /// 更新指定的字段内容(唯一)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="scalarValue">字段值</param>
        /// <param name="isTSQL">何Transact-SQL扩展集中的特殊功能将标识符引起来</param>
        public bool UpdateScalarRule(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, bool isTSQL)
        {
            // Keeps isTSQL and uses the "Default" connection.
            return UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue, "Default", isTSQL);
        }

        /// <summary>
        /// 更新指定的字段内容(唯一)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="scalarValue">字段值</param>
        public bool UpdateScalarRule(string dataTableCode, string fieldCode, string searchCondition, object scalarValue)
        {
            // isTSQL false and the "Default" connection.
            return UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue, "Default", false);
        }
        #endregion

        #region 公共数据表类信息 增加指定字段的数值(唯一)(以增减数值方式更新数据,避免出现并发时的数据错误)
        /// <summary>
        /// 增加指定字段的数值(唯一)(以增减数值方式更新数据,避免出现并发时的数据错误)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="pIncreaseNumber">正数表示增加,负数表示减少</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public bool IncreaseIntScalarRule(string dataTableCode, string fieldCode, string searchCondition, int pIncreaseNumber, string connectionStringCode)
        {
            // Here the success test differs from UpdateScalarRule: 0 means false and any other
            // value means true. pIncreaseNumber is passed as given, so -3 asks the DAL to subtract
            // 3.
            if (objDictionary.IncreaseIntScalar(dataTableCode, fieldCode, searchCondition, pIncreaseNumber, connectionStringCode) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 增加指定字段的数值(唯一)(以增减数值方式更新数据,避免出现并发时的数据错误)
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="fieldCode">字段名称</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="pIncreaseNumber">正数表示增加,负数表示减少</param>
        public bool IncreaseIntScalarRule(string dataTableCode, string fieldCode, string searchCondition, int pIncreaseNumber)
        {
            // The same increment on the "Default" connection.
            return IncreaseIntScalarRule(dataTableCode, fieldCode, searchCondition, pIncreaseNumber, "Default");
        }
        #endregion

        #region 公共数据表类信息 获取最大ID
        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        public int GetDataTableMaxIDRule(string dataTableCode)
        {
            // Step of 1 on the "Default" connection; this is the form the dictionary insert
            // methods use for new keys.
            return GetDataTableMaxIDRule(dataTableCode, 1);
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        public int GetDataTableMaxIDRule(string dataTableCode, int stepLength)
        {
            // Keeps the caller's step and uses the "Default" connection.
            return GetDataTableMaxIDRule(dataTableCode, stepLength, "Default");
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public int GetDataTableMaxIDRule(string dataTableCode, int stepLength, string connectionStringCode)
        {
            // The DAL returns an array, and this method reads only index 0, the slot it uses for
            // the ID. A null or empty array would throw here.
            int[] returnMaxIDArray = objDictionary.GetDataTableMaxID(dataTableCode, MaxIDTypeCode.MaxID, stepLength, connectionStringCode);
            return returnMaxIDArray[0];
        }
        #endregion

        #region 公共数据表类信息 获取最大SortIndexID
        /// <summary>
        /// 获取最大SortIndexID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        public int GetDataTableMaxSortIndexIDRule(string dataTableCode)
        {
            // Step of 1 on the "Default" connection.
            return GetDataTableMaxSortIndexIDRule(dataTableCode, 1);
        }

        /// <summary>
        /// 获取最大SortIndexID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        public int GetDataTableMaxSortIndexIDRule(string dataTableCode, int stepLength)
        {
            // Keeps the step and uses the "Default" connection.
            return GetDataTableMaxSortIndexIDRule(dataTableCode, stepLength, "Default");
        }

        /// <summary>
        /// 获取最大SortIndexID
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public int GetDataTableMaxSortIndexIDRule(string dataTableCode, int stepLength, string connectionStringCode)
        {
            // Same DAL call with the MaxSortIndexID type; here index 1 is read, the slot that
            // holds the sort index.
            int[] returnMaxIDArray = objDictionary.GetDataTableMaxID(dataTableCode, MaxIDTypeCode.MaxSortIndexID, stepLength, connectionStringCode);
            return returnMaxIDArray[1];
        }
        #endregion
        #region 公共数据表类信息 获取最大ID集
        /// <summary>
        /// 获取最大ID集
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        public int[] GetDataTableAllMaxIDRule(string dataTableCode)
        {
            // Step of 1 on the "Default" connection.
            return GetDataTableAllMaxIDRule(dataTableCode, 1);
        }

        /// <summary>
        /// 获取最大ID集
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        public int[] GetDataTableAllMaxIDRule(string dataTableCode, int stepLength)
        {
            // Keeps the step and uses the "Default" connection.
            return GetDataTableAllMaxIDRule(dataTableCode, stepLength, "Default");
        }

        /// <summary>
        /// 获取最大ID集
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="stepLength">步长</param>
        /// <param name="connectionStringCode">数据库连接代码</param>
        public int[] GetDataTableAllMaxIDRule(string dataTableCode, int stepLength, string connectionStringCode)
        {
            // Returns the DAL's whole array, whose slots 0 and 1 are the ones the two methods
            // above read.
            return objDictionary.GetDataTableMaxID(dataTableCode, MaxIDTypeCode.AllMaxID, stepLength, connectionStringCode);
        }
        #endregion
        #region 公共数据表类信息 统计满足查询条件的数据记录条数,根据关键代码选项放入缓存,默认为5分钟
        /// <summary>
        /// 统计满足查询条件的数据表记录条数,根据关键代码选项放入缓存,默认为5分钟
        /// </summary>
        /// <param name="searchCondition">查询条件(完整语句)</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="enableCache">是否启用缓存</param>
        /// <param name="connectionStringCode">数据库对象连接代码</param>
        /// <param name="absoluteCacheMinutes">绝对缓存时间(分钟)</param>
        /// <param name="relativeCacheMinutes">相对缓存时间(分钟)</param>
        /// <returns>数据表记录条数</returns>
        public int GetDataTableItemCountRule(string searchCondition, string dataTableCode, bool enableCache, string connectionStringCode, int absoluteCacheMinutes, int relativeCacheMinutes)
        {

            // Same bypass rule as GetScalarRule: caching off or no web context means a direct
            // database count.
            if (!enableCache || SysVariable.CurrentContext == null)
            {
                return GetDataTableItemCountRule(searchCondition, dataTableCode, connectionStringCode);
            }

            // The "DataTableItemCount:" prefix keeps counts apart from "Scalar:" entries, and the
            // key leaves out the field because a count has none.
            string key = "DataTableItemCount:" + dataTableCode + ":" + searchCondition + ":" + connectionStringCode;
            int intReturn = 0;

            if (SysVariable.CurrentContext.Cache[key] != null)
            {
                // The cached object is unboxed with a cast, which holds because only int counts
                // are stored under this prefix.
                return (int)SysVariable.CurrentContext.Cache[key];
            }

            // Unlike GetScalarRule, every count is cached, including 0, so an empty result is also
            // served from the cache until it expires.
            intReturn = GetDataTableItemCountRule(searchCondition, dataTableCode, connectionStringCode);

            // Same precedence as the scalar cache: absolute minutes first, then sliding minutes,
            // else a fixed 5 minutes.
            if (absoluteCacheMinutes != 0)
            {
				SysVariable.CurrentContext.Cache.Add(key, intReturn, null, DateTime.Now.AddMinutes(absoluteCacheMinutes), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }
            else if (relativeCacheMinutes != 0)
            {
                SysVariable.CurrentContext.Cache.Add(key, intReturn, null, DateTime.MaxValue, TimeSpan.FromMinutes(relativeCacheMinutes), System.Web.Caching.CacheItemPriority.Normal, null);
            }
            else
            {
				SysVariable.CurrentContext.Cache.Add(key, intReturn, null, DateTime.Now.AddMinutes(5), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }

            return intReturn;
        }

        /// <summary>
        /// 统计满足查询条件的数据表记录条数,根据关键代码选项放入缓存,默认为5分钟
        /// </summary>
        /// <param name="searchCondition">查询条件(完整语句)</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="enableCache">是否启用缓存</param>
        /// <param name="connectionStringCode">数据库对象连接代码</param>
        public int GetDataTableItemCountRule(string searchCondition, string dataTableCode, bool enableCache, string connectionStringCode)
        {
            // Caching, when enabled, uses a 5-minute absolute lifetime.
            return GetDataTableItemCountRule(searchCondition, dataTableCode, enableCache, connectionStringCode, 5, 0);
        }

        /// <summary>
        /// 统计满足查询条件的数据表记录条数,根据关键代码选项放入缓存,默认为5分钟
        /// </summary>
        /// <param name="searchCondition">查询条件(完整语句)</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="enableCache">是否启用缓存</param>
        public int GetDataTableItemCountRule(string searchCondition, string dataTableCode, bool enableCache)
        {
            // Keeps enableCache and uses the "Default" connection.
            return GetDataTableItemCountRule(searchCondition, dataTableCode, enableCache, "Default");
        }

        /// <summary>
        /// 统计满足查询条件的数据表记录条数
        /// </summary>
        /// <param name="searchCondition">查询条件(完整语句)</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="connectionStringCode">数据库对象连接代码</param>
        public int GetDataTableItemCountRule(string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // The uncached path that the cached overloads fall back to.
            return objDictionary.GetDataTableItemCount(searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// 统计满足查询条件的数据表记录条数
        /// </summary>
        public int GetDataTableItemCountRule(string searchCondition, string dataTableCode)
        {
            // Passes enableCache false, so the chain reaches the 6-argument overload and, through
            // its first check, this uncached database count.
            return GetDataTableItemCountRule(searchCondition, dataTableCode, false, "Default");
        }
        #endregion
        #region 公共数据表类信息 重新计算最大ID，以防万一
        /// <summary>
        /// 重新计算最大ID，以防万一
        /// </summary>
        /// <param name="rowIDString">主键ID字符串</param>
        public bool ReCalculateMaxIDRule(string rowIDString)
        {
            try
            {
                // Only null or empty text is rejected here. Unlike the remove and export methods,
                // the ID string goes to the DAL as written, without passing through
                // BuildIDListString.
                if (rowIDString == null || rowIDString.Length == 0)
                    throw new ArgumentNullException("rowIDString");
            }
            catch (Exception exc)
            {
                ExceptionHelper.Handle(exc);
                return false;
            }
            // Any nonzero DAL result is success; 0 is failure.
            if (objDictionary.ReCalculateMaxID(rowIDString) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 公共数据表类信息 排序数据表记录
        /// <summary>
        /// 排序数据表记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="idCode">主键ID字段名称</param>
        /// <param name="rowIDString">主键ID字符串</param>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="transaction">事务对象</param>
        public bool SortRule(string dataTableCode, string idCode, string rowIDString, string searchCondition, IDbTransaction transaction)
        {
            // Only -1 means failure. idCode names the key column, and rowIDString is passed on
            // without checking.
            if (objDictionary.Sort(dataTableCode, idCode, rowIDString, searchCondition, transaction) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 排序数据表记录
        /// </summary>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="idCode">主键ID字段名称</param>
        /// <param name="rowIDString">主键ID字符串</param>
        /// <param name="searchCondition">查询条件</param>
        public bool SortRule(string dataTableCode, string idCode, string rowIDString, string searchCondition)
        {
            // The same sort without a transaction.
            return SortRule(dataTableCode, idCode, rowIDString, searchCondition, null);
        }
        #endregion

        #region 公共数据表类信息 更新树路径
        /// <summary>
        /// 更新树路径
        /// </summary>
        /// <param name="oldIDPath">旧的ID路径</param>
        /// <param name="idPath">新的ID路径</param>
        /// <param name="oldNamePath">旧的名称路径</param>
        /// <param name="namePath">新的名称路径</param>
        /// <param name="oldSortIndexPath">旧的序列路径</param>
        /// <param name="sortIndexPath">新的序列路径</param>
        /// <param name="dataTableCode">数据表代码</param>
        /// <param name="transaction">事务对象</param>
        public bool UpdateTreePathRule(string oldIDPath, string idPath, string oldNamePath, string namePath, string oldSortIndexPath, string sortIndexPath, string dataTableCode, IDbTransaction transaction)
        {
            // Old and new paths are passed together to the DAL; only -1 is failure, so 0 affected
            // rows still gives true.
            if (objDictionary.UpdateTreePath(oldIDPath, idPath, oldNamePath, namePath, oldSortIndexPath, sortIndexPath, dataTableCode, transaction) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新树路径
        /// </summary>
        /// <param name="oldIDPath">旧的ID路径</param>
        /// <param name="idPath">新的ID路径</param>
        /// <param name="oldNamePath">旧的名称路径</param>
        /// <param name="namePath">新的名称路径</param>
        /// <param name="oldSortIndexPath">旧的序列路径</param>
        /// <param name="sortIndexPath">新的序列路径</param>
        /// <param name="dataTableCode">数据表代码</param>
        public bool UpdateTreePathRule(string oldIDPath, string idPath, string oldNamePath, string namePath, string oldSortIndexPath, string sortIndexPath, string dataTableCode)
        {
            // The same path update without a transaction.
            return UpdateTreePathRule(oldIDPath, idPath, oldNamePath, namePath, oldSortIndexPath, sortIndexPath, dataTableCode, null);
        }
        #endregion

        #region 公共数据表类信息 根据数据表名称删除数据表(存储过程支持)
        /// <summary>
        /// 根据数据表名称删除数据表
        /// </summary>
        /// <param name="dataTableName">数据表名称</param>
        public bool RemoveDataTableObjectRule(string dataTableName)
        {
            // Uses the "Default" connection.
            return RemoveDataTableObjectRule(dataTableName, "Default");
        }

        /// <summary>
        /// 根据数据表名称删除数据表
        /// </summary>
        /// <param name="dataTableName">数据表名称</param>
        /// <param name="connectionStringCode">连接配置名称</param>
        public bool RemoveDataTableObjectRule(string dataTableName, string connectionStringCode)
        {
            // The DAL already returns a bool, so its result is passed back unchanged.
            return objDictionary.RemoveDataTableObject(dataTableName, connectionStringCode);
        }
        #endregion
        #region 获取数据行列(读取时)
        /// <summary>
        /// 获取数据行列(读取时)
        /// </summary>
        /// <param name="objRow">数据行</param>
        public IDictionary<string, object> GetDataRowMembersRule(DataRow objRow)
        {
            // The row is passed straight to the DAL, and the column dictionary it returns is
            // returned to the caller as is.
            return objDictionary.GetDataRowMembers(objRow);
        }
        #endregion
    }
}
