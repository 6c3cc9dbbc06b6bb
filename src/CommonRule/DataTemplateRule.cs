/*
 * Business rules for data template types and templates: each insert or update checks its required
 * strings, fills a row of a new typed DataTemplateDataSet and passes it to the DictionaryRule in
 * objDictionary, which stores, loads and issues keys. Removals and export take comma-separated ID
 * lists that IsIDList checks before they go into an IN clause. Export writes the matching types
 * and templates as XML, and import reads that XML back, refuses it if any of its types already
 * exists, then inserts types before templates. Failed checks go to ExceptionHelper.Handle and
 * return false, an empty string or 0.
 */
using System;
using System.IO;
using System.Xml;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonAppI;


namespace ObreDor.PelviVel.Common.CommonRule
{
    public class DataTemplateRule
    {
        /// <summary>
        /// 插入数据模板类型规则。

        /// </summary>        
        /// <returns></returns>
        public bool InsertDataTemplateTypeRule(string stateCode, string templateTypeName, string templateTypeCode, int templateTypeCodeID, string remark)
        {
            // Checks run inside try so a missing value is passed to ExceptionHelper.Handle and the
            // caller only sees false; templateTypeCodeID and remark are not checked.
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }
                if (templateTypeName == null || templateTypeName.Length == 0)
                {
                    throw new ArgumentNullException("templateTypeName");
                }
                if (templateTypeCode == null || templateTypeCode.Length == 0)
                {
                    throw new ArgumentNullException("templateTypeCode");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //1.0 初始化数据集

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();

            //1.1  构建Sys_DataTemplateTypeTB 新数据行
            DataTemplateDataSet.Sys_DataTemplateTypeTBRow row = dataTemplateDataSet.Sys_DataTemplateTypeTB.NewSys_DataTemplateTypeTBRow();

            // The new row's key comes from objDictionary for this table, not from the caller; the
            // row is never added to its table, only passed to InsertDataTableRule.
            row.DataTemplateTypeID = objDictionary.GetDataTableMaxIDRule("Sys_DataTemplateTypeTB");
            row.StateCode = stateCode;
            row.TemplateTypeName = templateTypeName;
            row.TemplateTypeCode = templateTypeCode;
            row.TemplateTypeCodeID = templateTypeCodeID;
            row.Remark = remark;
            return objDictionary.InsertDataTableRule(row);
        }

        /// <summary>
        /// 修改数据模板类型规则。

        /// </summary>        
        /// <returns></returns>
        public bool UpdateDataTemplateTypeRule(int dataTemplateTypeID, string stateCode, string templateTypeName, string templateTypeCode, int templateTypeCodeID, string remark)
        {
            try
            {
                if (stateCode == null || stateCode.Length == 0)
                {
                    throw new ArgumentNullException("stateCode");
                }
                if (templateTypeName == null || templateTypeName.Length == 0)
                {
                    throw new ArgumentNullException("templateTypeName");
                }
                if (templateTypeCode == null || templateTypeCode.Length == 0)
                {
                    throw new ArgumentNullException("templateTypeCode");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //1.0 初始化数据集

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();

            //1.1  构建Sys_DataTemplateTypeTB 新数据行
            DataTemplateDataSet.Sys_DataTemplateTypeTBRow row = dataTemplateDataSet.Sys_DataTemplateTypeTB.NewSys_DataTemplateTypeTBRow();

            // The row is built from the arguments alone and nothing is read from the stored record
            // first, so each column gets exactly the value the caller passes.
            row.DataTemplateTypeID = dataTemplateTypeID;
            row.StateCode = stateCode;
            row.TemplateTypeName = templateTypeName;
            row.TemplateTypeCode = templateTypeCode;
            row.TemplateTypeCodeID = templateTypeCodeID;
            row.Remark = remark;
            return objDictionary.UpdateDataTableRule(row);
        }

        /// <summary>
        /// 删除数据模板类型规则。

        /// </summary>        
        /// <returns></returns>
        public bool RemoveDataTemplateTypeRule(string pStrDataTemplateTypeID)
        {
            try
            {
                if (pStrDataTemplateTypeID == null || pStrDataTemplateTypeID.Length == 0)
                {
                    throw new ArgumentNullException("pStrDataTemplateTypeID");
                }
                // IsIDList allows only digits, commas and spaces, so the string can be placed into
                // the IN clause below; e.g. "4, 7" passes and "4;7" is rejected.
                if (!IsIDList(pStrDataTemplateTypeID))
                {
                    throw new ArgumentException("pStrDataTemplateTypeID");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            // With "4, 7" this becomes "DataTemplateTypeID IN (4, 7)", removing both types in one
            // call.
            string searchCondition = "DataTemplateTypeID IN (" + pStrDataTemplateTypeID + ")";

            return objDictionary.RemoveDataTableRule("Sys_DataTemplateTypeTB", searchCondition);
        }

        /// <summary>
        /// 获取数据模板类型数据行规则。

        /// </summary>        
        /// <returns></returns>
        public DataTemplateDataSet.Sys_DataTemplateTypeTBRow FillDataTemplateTypeDataRowRule(int dataTemplateTypeID)
        {
            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();
            // A detached row of a new DataSet, loaded by FillDataTableDataRowRule for the given
            // ID; the caller gets the row, not the DataSet.
            DataTemplateDataSet.Sys_DataTemplateTypeTBRow row = dataTemplateDataSet.Sys_DataTemplateTypeTB.NewSys_DataTemplateTypeTBRow();
            objDictionary.FillDataTableDataRowRule(row, dataTemplateTypeID);
            return row;
        }

        /// <summary>
        /// 插入数据模板规则。

        /// </summary>        
        /// <returns></returns>
        public bool InsertDataTemplateRule(int templateTypeCodeID, string stateCode, string templateCode, string templateName, int templateCodeID, string templateContent, string remark)
        {
            try
            {
				
                // Unlike the type insert, stateCode is not required here; only the code and name
                // are.
                if (templateCode == null || templateCode.Length == 0)
                {
                    throw new ArgumentNullException("templateCode");
                }
                if (templateName == null || templateName.Length == 0)
                {
                    throw new ArgumentNullException("templateName");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //1.0 初始化数据集

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();

            //1.1  构建Sys_DataTemplateTB 新数据行
            DataTemplateDataSet.Sys_DataTemplateTBRow row = dataTemplateDataSet.Sys_DataTemplateTB.NewSys_DataTemplateTBRow();

            // The key comes from objDictionary for Sys_DataTemplateTB; templateTypeCodeID ties the
            // template to its type by code ID, the same column export and import filter on.
            row.DataTemplateID = objDictionary.GetDataTableMaxIDRule("Sys_DataTemplateTB");
            row.StateCode = stateCode;
            row.TemplateTypeCodeID = templateTypeCodeID;
            row.TemplateCode = templateCode;
            row.TemplateName = templateName;
            row.TemplateCodeID = templateCodeID;
            row.TemplateContent = templateContent;
            row.Remark = remark;

            return objDictionary.InsertDataTableRule(row);
        }

        /// <summary>
        /// 修改数据模板规则。

        /// </summary>        
        /// <returns></returns>
        public bool UpdateDataTemplateRule(int dataTemplateID, string stateCode, string templateCode, string templateName, int templateCodeID, string templateContent, string remark)
        {
            try
            {
            
                if (templateCode == null || templateCode.Length == 0)
                {
                    throw new ArgumentNullException("templateCode");
                }
                if (templateName == null || templateName.Length == 0)
                {
                    throw new ArgumentNullException("templateName");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //1.0 初始化数据集

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();

            //1.1  构建Sys_DataTemplateTB 新数据行
            DataTemplateDataSet.Sys_DataTemplateTBRow row = dataTemplateDataSet.Sys_DataTemplateTB.NewSys_DataTemplateTBRow();

            // No TemplateTypeCodeID is assigned here, since this update takes no type code ID
            // argument, unlike the insert.
            row.DataTemplateID = dataTemplateID;
            row.StateCode = stateCode;
            row.TemplateCode = templateCode;
            row.TemplateName = templateName;
            row.TemplateCodeID = templateCodeID;
            row.TemplateContent = templateContent;
            row.Remark = remark;

            return objDictionary.UpdateDataTableRule(row);
        }

        /// <summary>
        /// 删除数据模板规则。

        /// </summary>        
        /// <returns></returns>
        public bool RemoveDataTemplateRule(string strDataTemplateID)
        {
            try
            {
                if (strDataTemplateID == null || strDataTemplateID.Length == 0)
                {
                    throw new ArgumentNullException("strDataTemplateID");
                }
                if (!IsIDList(strDataTemplateID))
                {
                    throw new ArgumentException("strDataTemplateID");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            string searchCondition = "DataTemplateID IN (" + strDataTemplateID + ")";

            return objDictionary.RemoveDataTableRule("Sys_DataTemplateTB", searchCondition);
        }

        /// <summary>
        /// 填充数据模板数据集规则。

        /// </summary>        
        /// <returns></returns>
        public DataTemplateDataSet.Sys_DataTemplateVWRow FillDataTemplateDataRowRule(int dataTemplateID)
        {

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();
            // Loaded through the Sys_DataTemplateVW row type, while the type fill above uses the
            // table row type.
            DataTemplateDataSet.Sys_DataTemplateVWRow row = dataTemplateDataSet.Sys_DataTemplateVW.NewSys_DataTemplateVWRow();
            objDictionary.FillDataTableDataRowRule(row, dataTemplateID);
            return row;
        }
        /// <summary>
        /// 填充数据模板类型数据集规则。

        /// </summary>        
        /// <returns></returns>
        public DataTemplateDataSet FillDataTemplateDataSetRule(string searchCondition, string dataTableCode)
        {
            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();
            // dataTableCode names the table of the DataSet to fill; export calls this same fill
            // once per table name.
            objDictionary.FillDataTableDataSetRule(dataTemplateDataSet, searchCondition, dataTableCode);
            return dataTemplateDataSet;
        }

        /// <summary>
        /// 导出数据模板数据集规则。

        /// </summary>        
        /// <returns></returns>
        public string ExportDataTemplateRule(string rowIDString)
        {
            try
            {
                // Same ID check as removal, since rowIDString is placed into both fill conditions
                // below.
                if (rowIDString == null || rowIDString.Length == 0)
                {
                    throw new ArgumentNullException("rowIDString");
                }
                if (!IsIDList(rowIDString))
                {
                    throw new ArgumentException("rowIDString");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return ("");
            }

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();
            
            // Both tables are filtered by TemplateTypeCodeID, so rowIDString lists type code IDs,
            // not DataTemplateTypeID keys; "3,5" exports types 3 and 5 and every template under
            // them.
            objDictionary.FillDataTableDataSetRule(dataTemplateDataSet,"TemplateTypeCodeID In(" +rowIDString + ")","Sys_DataTemplateTypeTB");
            objDictionary.FillDataTableDataSetRule(dataTemplateDataSet,"TemplateTypeCodeID In(" +rowIDString + ")","Sys_DataTemplateTB");
            
            // The XML holds both tables and is the form ImportDataTemplateRule reads back.
            return dataTemplateDataSet.GetXml();
        }

        /// <summary>
        /// 导入数据模板数据集规则。

        /// </summary>        
        /// <returns></returns>
        public int ImportDataTemplateRule(string xmlString)
        {
            try
            {
                if (xmlString == null || xmlString.Length == 0)
                {
                    throw new ArgumentNullException("xmlString");
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return 0;
            }

            DataTemplateDataSet dataTemplateDataSet = new DataTemplateDataSet();
			
            try
            {
                StringReader stringReader = new StringReader(xmlString); 
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                // A document with a DTD makes ReadXml throw, which the catch below turns into -2.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                dataTemplateDataSet.ReadXml(xmlReader);
                
                stringReader.Close();
                xmlReader.Close();

                // ReadXml leaves loaded rows as Added; accepting marks them Unchanged. They are
                // only read below, since inserts go through new rows built by the Insert methods.
                dataTemplateDataSet.Sys_DataTemplateTypeTB.AcceptChanges();
                dataTemplateDataSet.Sys_DataTemplateTB.AcceptChanges();
            }
            catch
            {
                // -2 means the XML could not be read into the DataSet.
                return -2;
            }
            
            bool flag = true;
            string searchCondition = "";
            int dataTemplateTypeID = 0;
            // This first pass checks every type before any insert, so one existing type code or
            // code ID rejects the whole import with -1 and nothing is written.
            foreach (DataTemplateDataSet.Sys_DataTemplateTypeTBRow row in dataTemplateDataSet.Sys_DataTemplateTypeTB.Rows)
            {
                // Quotes are doubled for the literal; e.g. code O'K with code ID 9 gives
                // "TemplateTypeCode='O''K'  OR TemplateTypeCodeID=9".
                searchCondition = "TemplateTypeCode='" + row.TemplateTypeCode.Replace("'", "''") + "'" + "  OR TemplateTypeCodeID=" + row.TemplateTypeCodeID;
                if (objDictionary.GetScalarRule("Sys_DataTemplateTypeTB", "DataTemplateTypeID", searchCondition).IntParse() != 0) //任一类型已存在则不导入任何数据
                {
                    return -1;
                }
            }
            foreach (DataTemplateDataSet.Sys_DataTemplateTypeTBRow row in dataTemplateDataSet.Sys_DataTemplateTypeTB.Rows)
            {                
				searchCondition = "TemplateTypeCode='" + row.TemplateTypeCode.Replace("'", "''") + "'" + "  OR TemplateTypeCodeID=" + row.TemplateTypeCodeID;
                // The same lookup is repeated just before each insert; a match found here also
                // returns -1, leaving the types inserted before it in place.
                dataTemplateTypeID = objDictionary.GetScalarRule("Sys_DataTemplateTypeTB", "DataTemplateTypeID",searchCondition).IntParse();
        
                if(dataTemplateTypeID == 0) //不存在该数据字典，则直接插入
                {
                    // flag comes first here, so after one failed insert the && skips every later
                    // insert while the loop still runs to the end.
                    flag = flag && InsertDataTemplateTypeRule(row.StateCode, row.TemplateTypeName, row.TemplateTypeCode, row.TemplateTypeCodeID, row.Remark);
                }
                else //若编码表中已存在该编码，则提示“数据字典编码重复，请联系系统管理员！”
                {
                    return -1;
                }
            }

            // Templates are inserted only after all types, each with the TemplateTypeCodeID from
            // the XML; both types and templates get new keys from their Insert methods rather than
            // the exported ones.
            foreach (DataTemplateDataSet.Sys_DataTemplateTBRow row in dataTemplateDataSet.Sys_DataTemplateTB.Rows)
            {
                flag = flag && InsertDataTemplateRule(row.TemplateTypeCodeID, row.StateCode, row.TemplateCode, row.TemplateName, row.TemplateCodeID, row.TemplateContent, row.Remark);
            }
            
            // Return codes: 1 all inserted, 0 some insert failed or the XML string was empty, -1 a
            // type already existed, -2 unreadable XML.
            if (!flag)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// True when every character is a digit, comma or space; an empty string also passes, but
        /// each caller rejects empty input first.
        /// </summary>
        private static bool IsIDList(string idList)
        {
            foreach (char c in idList)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared by every method; field initialisers run before any constructor body, so declaring
        /// it last still makes it ready for all calls.
        /// </summary>
        private DictionaryRule objDictionary = new DictionaryRule();
    }
}
