/*
 * Handles the business rules for parameter types and parameters. Each public method checks its
 * text arguments and builds a typed row or filter string from ParameterDataSet. It then hands the
 * work to one shared DictionaryRule instance for insert, update, remove, fill or read. Export
 * fills the type table and the parameter table with the same ParameterTypeCodeID filter and
 * returns the dataset as XML. Import reads such XML and refuses the whole batch if any type code
 * or code ID already exists; otherwise it inserts all types first and then all parameters through
 * the same insert methods. Failure is reported as false, an empty string or a status code rather
 * than as a thrown exception.
 */
using System;
using System.Collections.Generic;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;
using System.Data;

namespace ObreDor.PelviVel.Common.CommonRule
{
    /// <summary>
    /// 参数管理的业务处理 。
    /// </summary>
    [Serializable]
    public class ParameterRule
    {
        /// <summary>
        /// Every ParameterRule instance creates its own DictionaryRule, and all methods below route
        /// their database work through it.
        /// </summary>
        DictionaryRule objDictionary = new DictionaryRule();

        #region InsertParameterType
        /// <summary>
        /// 增加参数类型 
        /// </summary>
        /// <param name="stateCode">状态</param>
        /// <param name="parameterTypeName">参数类型名称</param>
        /// <param name="parameterTypeCode">参数类型代码</param>
        /// <param name="parameterTypeCodeID">保存代码 </param>
        /// <param name="remark">备注</param>
        /// <returns>true:增加成功，false：增加失败</returns>		
        public bool InsertParameterTypeRule(string stateCode, string parameterTypeName, string parameterTypeCode, int parameterTypeCodeID, string remark)
        {            
	        // Each argument check throws inside this try only so the exception goes through
	        // ExceptionHelper.Handle and the method returns false; an empty string counts as
	        // missing, just as null does. The remark and the integer arguments are not checked.
	        try
	        {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("stateCode"));
                }
                if (parameterTypeName == null || parameterTypeName.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterTypeName"));
                }
                if (parameterTypeCode == null || parameterTypeCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterTypeCode"));
                }
	        }
	        catch(Exception e)
	        {
                ExceptionHelper.Handle(e);
		        return false;
	        }
            ParameterDataSet objSet = new ParameterDataSet();
            ParameterDataSet.Sys_ParameterTypeTBRow objRow = objSet.Sys_ParameterTypeTB.NewSys_ParameterTypeTBRow();
            
	        // The new key comes from the max-ID rule keyed by the table name and is fetched on
	        // every insert, before the row is written.
	        objRow.ParameterTypeID = objDictionary.GetDataTableMaxIDRule("Sys_ParameterTypeTB");
	        objRow.StateCode = stateCode;
	        objRow.ParameterTypeName = parameterTypeName;
	        objRow.ParameterTypeCode = parameterTypeCode;
	        objRow.ParameterTypeCodeID = parameterTypeCodeID;
	        objRow.Remark = remark;
            // The one-argument overload gets no table code, so the target table must come from the
            // row itself, which belongs to the typed Sys_ParameterTypeTB table.
            return objDictionary.InsertDataTableRule(objRow);
        }
        #endregion


        #region UpdateParameterTypeRule
        /// <summary>
        /// Deal with the behavior that update Sys_ParameterTypeTB with the soure information.
        /// </summary>
        /// <param name="parameterTypeID">parameterTypeID</param>
        /// <param name="stateCode">stateCode</param>
        /// <param name="parameterTypeName">parameterTypeName</param>
        /// <param name="parameterTypeCode">parameterTypeCode</param>
        /// <param name="parameterTypeCodeID">parameterTypeCodeID</param>
        /// <param name="remark">remark</param>
        /// <returns>if success, return true;otherwaise return false</returns>		
        public bool UpdateParameterTypeRule(int parameterTypeID, string stateCode, string parameterTypeName, string parameterTypeCode, int parameterTypeCodeID, string remark)
        {
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("stateCode"));
                }
                if (parameterTypeName == null || parameterTypeName.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterTypeName"));
                }
                if (parameterTypeCode == null || parameterTypeCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterTypeCode"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }
            ParameterDataSet objSet = new ParameterDataSet();
            // The row is created fresh rather than loaded, so the update carries only the values
            // assigned below, keyed by parameterTypeID.
            ParameterDataSet.Sys_ParameterTypeTBRow objRow = objSet.Sys_ParameterTypeTB.NewSys_ParameterTypeTBRow();
            objRow.ParameterTypeID = parameterTypeID;
	        objRow.StateCode = stateCode;
	        objRow.ParameterTypeName = parameterTypeName;
	        objRow.ParameterTypeCode = parameterTypeCode;
	        objRow.ParameterTypeCodeID = parameterTypeCodeID;
	        objRow.Remark = remark;
            return objDictionary.UpdateDataTableRule(objRow);
        }
        #endregion


        #region RemoveParameterType
        /// <summary>
        /// Deal with the behavior that Delete Sys_ParameterTypeTB'record by the special parameterTypeIDs.
        /// </summary>
        /// <param name="parameterTypeIDString">the parameterType ID like "1,2,3"</param>
        /// <returns>if success,return true;otherwise return false;</returns>  
        public bool RemoveParameterTypeRule(string parameterTypeIDString)
        {
            try
            {
                if (parameterTypeIDString == null || parameterTypeIDString.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterTypeIDString"));
                }
                // This rejects any character other than digits, whitespace, commas and hyphens,
                // because the string is pasted unquoted into the IN clause below.
                if (!IsIDList(parameterTypeIDString))
                {
                    throw (new System.ArgumentException("parameterTypeIDString"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }
            // For example, "1,2,3" becomes the filter ParameterTypeID IN (1,2,3), which is passed
            // as the search condition for Sys_ParameterTypeTB.
            string tsql = "ParameterTypeID IN (" + parameterTypeIDString + ")";
            return objDictionary.RemoveDataTableRule("Sys_ParameterTypeTB", tsql);
        }
        #endregion


        #region FillParameterTypeDataRowRule
        /// <summary>
        /// fill the ParameterTypeData dataRow by using ObreDor.PelviVel.Common.Dictionary 
        /// </summary>
        /// <param name="parameterTypeID">parameterTypeID</param>
        /// <returns>if success,return Sys_ParameterTypeTBRow;otherwise return Empty row</returns>
        public ObreDor.PelviVel.Common.CommonEntity.ParameterDataSet.Sys_ParameterTypeTBRow FillParameterTypeDataRowRule(int parameterTypeID)
        {
            ParameterDataSet objDataSet = new ParameterDataSet();
            ParameterDataSet.Sys_ParameterTypeTBRow objRow = objDataSet.Sys_ParameterTypeTB.NewSys_ParameterTypeTBRow();
            // The row is filled by ID through the dictionary layer; the caller always gets this
            // row back, whether or not a match was found.
            objDictionary.FillDataTableDataRowRule(objRow, parameterTypeID);
            return objRow;
        }
        #endregion


        #region InsertParameterRule
        /// <summary>
        /// Deal with the business that insert a row to Sys_ParameterTB.
        /// </summary>
        /// <param name="parameterTypeCodeID">parameterTypeCodeID</param>
        /// <param name="stateCode">stateCode</param>
        /// <param name="parameterName">parameterName</param>
        /// <param name="parameterCodeID">parameterCodeID</param>
        /// <param name="parameterCode">parameterCode</param>
        /// <param name="remark">remark</param>
        /// <returns>if success,return true;otherwise return false.</returns>
        public bool InsertParameterRule(int parameterTypeCodeID, string stateCode, string parameterName, int parameterCodeID, string parameterCode, string remark)
        {
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("stateCode"));
                }
                if (parameterName == null || parameterName.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterName"));
                }
                if (parameterCode == null || parameterCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterCode"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }
            ParameterDataSet objSet = new ParameterDataSet();
            ParameterDataSet.Sys_ParameterTBRow objRow = objSet.Sys_ParameterTB.NewSys_ParameterTBRow();
	        // The key for Sys_ParameterTB is drawn the same way as for types; parameterTypeCodeID
	        // links the parameter to its type by code ID, not by the type's row ID.
	        objRow.ParameterID = objDictionary.GetDataTableMaxIDRule("Sys_ParameterTB");
	        objRow.StateCode = stateCode;
	        objRow.ParameterTypeCodeID = parameterTypeCodeID;
	        objRow.ParameterName = parameterName;
	        objRow.ParameterCodeID = parameterCodeID;
	        objRow.ParameterCode = parameterCode;
	        objRow.Remark = remark;
            return objDictionary.InsertDataTableRule(objRow);
        }
        #endregion

        #region RemoveParameterRule
        /// <summary>
        /// Deal with the business that remove records from Sys_ParameterTB by specific parameterIDs.
        /// </summary>
        /// <param name="parameterIDString">parameterIDString like "1,2,3"</param>
        /// <returns>if success,return true;otherwise return false;</returns>  
        public bool RemoveParameterRule(string parameterIDString)
        {
            try
            {
                if (parameterIDString == null || parameterIDString.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterIDString"));
                }
                // This uses the same digit, comma and whitespace check as the type removal, for
                // the same reason: the list goes into the IN clause as it stands.
                if (!IsIDList(parameterIDString))
                {
                    throw (new System.ArgumentException("parameterIDString"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }
            // For example, "4,7" becomes ParameterID IN (4,7).
            string tsql = " ParameterID IN (" + parameterIDString + ")";
            return objDictionary.RemoveDataTableRule("Sys_ParameterTB", tsql);
        }
        #endregion


        #region UpdateParameterRule
        /// <summary>
        /// Deal with the behavior that update the Sys_ParameterTB use 
        /// the specific value.
        /// </summary>
        /// <param name="parameterID">parameterID</param>
        /// <param name="stateCode">stateCode</param>
        /// <param name="parameterName">parameterName</param>
        /// <param name="parameterCodeID">parameterCodeID</param>
        /// <param name="parameterCode">parameterCode</param>
        /// <param name="remark">remark</param>
        /// <returns>if success,return true;otherwise return false.</returns>
        public bool UpdateParameterRule(int parameterID, string stateCode, string parameterName, int parameterCodeID, string parameterCode, string remark)
        {
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("stateCode"));
                }
                if (parameterName == null || parameterName.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterName"));
                }
                if (parameterCode == null || parameterCode.Length == 0)
                {
                    throw (new System.ArgumentNullException("parameterCode"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            ParameterDataSet objSet = new ParameterDataSet();
            // Unlike the insert, this method does not assign ParameterTypeCodeID to the row.
            ParameterDataSet.Sys_ParameterTBRow objRow = objSet.Sys_ParameterTB.NewSys_ParameterTBRow();
            objRow.ParameterID = parameterID;
	        objRow.StateCode = stateCode;
	        objRow.ParameterName = parameterName;
	        objRow.ParameterCodeID = parameterCodeID;
	        objRow.ParameterCode = parameterCode;
	        objRow.Remark = remark;
            return objDictionary.UpdateDataTableRule(objRow);
        }
        #endregion


        #region FillParameterData
        /// <summary>
        /// Fill the ParameterDataset use the value come from Sys_ParameterTB,
        /// if success return the ParameterDataset.
        /// </summary>
        /// <param name="parameterID">parameterID</param>
        /// <returns>if success,return ParameterDataset;otherwise return empty ParameterDataset.</returns>
        public ObreDor.PelviVel.Common.CommonEntity.ParameterDataSet.Sys_ParameterTBRow FillParameterDataRowRule(int parameterID)
        {
            ParameterDataSet objDataSet = new ParameterDataSet();
            ParameterDataSet.Sys_ParameterTBRow objRow = objDataSet.Sys_ParameterTB.NewSys_ParameterTBRow();
            objDictionary.FillDataTableDataRowRule(objRow, parameterID);
            return objRow;
        }
        #endregion


        #region FillParameterDataRowRule
        /// <summary>
        /// fill ParameterDataSet use the specific search condition.
        /// </summary>
        /// <param name="searchCondition">the specific search condition</param>
        /// <returns>if success,return ParameterDataRow;otherwise return empty ParameterRow.</returns>
        public ObreDor.PelviVel.Common.CommonEntity.ParameterDataSet.Sys_ParameterTBRow FillParameterDataRowRule(string searchCondition)
        {
            ParameterDataSet objDataSet = new ParameterDataSet();
            ParameterDataSet.Sys_ParameterTBRow objRow = objDataSet.Sys_ParameterTB.NewSys_ParameterTBRow();
            // Here searchCondition is handed on as a filter expression instead of an ID; it is the
            // string overload of the same fill rule.
            objDictionary.FillDataTableDataRowRule(objRow, searchCondition);
            return objRow;
        }
        #endregion

        #region GetParameterDataReaderRule
        /// <summary>
        ///  Get parameter IDataReader from the rule system 
        /// </summary>
        /// <param name="searchCondition">the special search condition</param>
        /// <returns>if success,return IDataReader;otherwise return null.</returns>
        public IDataReader GetParameterDataReaderRule(string searchCondition)
        {
            // A topNum of -1 matches what the facade overloads pass when no row limit is given,
            // and the read goes against the Sys_ParameterVW view rather than a base table.
            return objDictionary.GetDataTableDataReaderRule(-1, searchCondition, "Sys_ParameterVW");
        }
        #endregion


        #region ExportParameterRule
        /// <summary>
        /// Export parameters to a string ,and return the string
        /// </summary>
        /// <param name="rowIDString">Sys_ParameterTypeTB rows with the specific parameterTypeCodeIDs</param>
        /// <returns>if success,return xmlstring;otherwise return empty string.</returns>
        public string ExportParameterRule(string rowIDString)
        {
            try
            {
                if (rowIDString == null || rowIDString.Length == 0)
                {
                    throw (new System.ArgumentNullException("rowIDString"));
                }
                // The list is validated before it is concatenated into both fill filters below.
                if (!IsIDList(rowIDString))
                {
                    throw (new System.ArgumentException("rowIDString"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return "";
            }
            ParameterDataSet objSet = new ParameterDataSet();
            // Both tables are filtered on ParameterTypeCodeID, so for "3,5" the export holds the
            // types with code IDs 3 and 5 and every parameter linked to those code IDs.
            objDictionary.FillDataTableDataSetRule(objSet, "ParameterTypeCodeID IN(" + rowIDString + ")", "Sys_ParameterTypeTB");
            objDictionary.FillDataTableDataSetRule(objSet, "ParameterTypeCodeID IN(" + rowIDString + ")", "Sys_ParameterTB");
            // GetXml writes both tables of the one dataset, which is the shape ImportParameterRule
            // reads back.
            return objSet.GetXml();
        }
        #endregion


        #region ImportParameterRule
        /// <summary>
        /// Import parameter from xmlString.
        /// </summary>
        /// <param name="xmlString">xml string</param>
        /// <returns>1 if import is success;0 if it failed;-1 if a parameter type already exists;-2 if the xml can not be read.</returns>
        public int ImportParameterRule(string xmlString)
        {
            try
            {
                if (xmlString == null || xmlString.Length == 0)
                {
                    throw (new System.ArgumentNullException("xmlString"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                // An empty or null input returns 0, the same code as a failed insert, not the -2
                // used for unreadable XML.
                return 0;
            }
            ParameterDataSet objDs = new ParameterDataSet();
            try
            {
                System.IO.StringReader objR = new System.IO.StringReader(xmlString);
                System.Xml.XmlTextReader objXR = new System.Xml.XmlTextReader(objR);
                // Setting the resolver to null stops the reader from fetching external resources
                // named in the XML.
                objXR.XmlResolver = null;
                objDs.ReadXml(objXR);
                objXR.Close();
                // AcceptChanges marks the loaded rows as unchanged; they are only read below and
                // then re-inserted through the insert methods.
                objDs.Sys_ParameterTypeTB.AcceptChanges();
                objDs.Sys_ParameterTB.AcceptChanges();
            }
            catch
            {
                // Any error while parsing or loading the XML gives -2, and nothing has been
                // written at this point.
                return -2;
            }

            bool isPass = true;
            string tsql = "";
            int parameterTypeID;
            //if any type already exists, nothing is imported
            foreach (ParameterDataSet.Sys_ParameterTypeTBRow objDr in objDs.Sys_ParameterTypeTB.Rows)
            {
                // A type collides if either its code or its code ID is already stored. Apostrophes
                // in the code are doubled so the quoted literal holds, for example O'Neil becomes
                // 'O''Neil'.
                tsql = "ParameterTypeCode='" + objDr.ParameterTypeCode.Replace("'", "''") + "'" + "  OR ParameterTypeCodeID=" + objDr.ParameterTypeCodeID;
                // IntParse turns the scalar result into an int, and any non-zero ID counts as a
                // hit. Because this pass checks every type before the first insert, a clash
                // returns -1 with nothing written.
                if (SysFunction.IntParse(objDictionary.GetScalarRule("Sys_ParameterTypeTB", "ParameterTypeID", tsql)) != 0)
                {
                    return -1;
                }
            }
            //type
            foreach (ParameterDataSet.Sys_ParameterTypeTBRow objDr in objDs.Sys_ParameterTypeTB.Rows)
            {
                tsql = "ParameterTypeCode='" + objDr.ParameterTypeCode.Replace("'", "''") + "'" + "  OR ParameterTypeCodeID=" + objDr.ParameterTypeCodeID;
                // The same lookup runs again right before each insert, so a type that now matches,
                // possibly one inserted earlier in this loop, still yields -1.
                parameterTypeID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_ParameterTypeTB", "ParameterTypeID", tsql));
                if (parameterTypeID == 0)
                {
                    // The && short-circuits, so once one insert returns false, later inserts are
                    // not even attempted. For example, if the second of three types fails, the
                    // third is skipped and isPass stays false.
                    isPass = (isPass && InsertParameterTypeRule(objDr.StateCode,objDr.ParameterTypeName,
                        objDr.ParameterTypeCode,objDr.ParameterTypeCodeID,objDr.Remark));
                }
                else//hasExiste
                {
                    return -1;
                }
            }
           
            //parameter
            foreach (ParameterDataSet.Sys_ParameterTBRow objDr in objDs.Sys_ParameterTB.Rows)
            {
                // Parameters are inserted only after every type, and they are tied to types by
                // ParameterTypeCodeID from the XML. The same short-circuit applies, and a failure
                // in the type loop means no parameter is inserted.
                isPass = (isPass && InsertParameterRule(objDr.ParameterTypeCodeID, objDr.StateCode, objDr.ParameterName,objDr.ParameterCodeID, objDr.ParameterCode, objDr.Remark));
            }
            if (!isPass)
            {
                // Here 0 means at least one insert returned false or was skipped, while 1 means
                // every row in the XML was inserted.
                return 0;
            }
            return 1;
        }
        #endregion


        #region IsIDList
        /// <summary>
        /// Check that the value is a list of numeric IDs like "1,2,3".
        /// </summary>
        /// <param name="value">the ID list</param>
        /// <returns>true if the value holds only digits, signs, commas and blanks.</returns>
        private static bool IsIDList(string value)
        {
            // The pattern accepts only whitespace, digits, commas and hyphens, and its * also
            // matches an empty string. Each caller rejects null or empty input before calling
            // this.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[\s\d,\-]*$");
        }
        #endregion

    }
}
