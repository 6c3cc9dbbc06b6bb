/*
 * Business rules for file template types and file templates, each stored as a row built in a
 * FileTemplateDataSet and saved through a shared DictionaryRule helper. Every write method checks
 * its required arguments first, and a failed check returns false without touching storage.
 * Template inserts and updates also store the uploaded file through AccessoryRule, and the
 * template row keeps the accessory ID. Removal takes a comma-separated list of IDs, and removing a
 * template deletes its accessory before its row. Fill methods return a new, detached row or
 * dataset populated by the helper.
 */
using System;
using System.Web;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;

//****************************************
//系统名称#数据操作类#文件模板定义
//****************************************

namespace ObreDor.PelviVel.Common.CommonRule {
    /// <summary>
    /// Holds no state of its own beyond the helper, so one instance can serve any sequence of
    /// calls.
    /// </summary>
    public class FileTemplateRule {
        /// <summary>
        /// Every read, write, ID allocation and delete in this class goes through this one helper,
        /// which is passed table names and filter strings.
        /// </summary>
        DictionaryRule objDictionary = new DictionaryRule();

        #region 操作

        /// <summary>
        /// Returns false if the name or code is null or empty. Otherwise it returns whatever the
        /// helper's insert returns.
        /// </summary>
        public bool InsertFileTemplateTypeRule(int stateCodeID, string fileTemplateTypeName, string fileTemplateTypeCode, int fileTemplateTypeCodeID, string remark) {
            #region 校验数据

            // The exception is thrown and caught right here, so it only reaches
            // ExceptionHelper.Handle and the caller sees just false.
            try {
                if (fileTemplateTypeName == null || fileTemplateTypeName.Length == 0) {
                    throw new ArgumentNullException("fileTemplateTypeName");
                }
                if (fileTemplateTypeCode == null || fileTemplateTypeCode.Length == 0) {
                    throw new ArgumentNullException("fileTemplateTypeCode");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateTypeTBRow dr = ds.Sys_FileTemplateTypeTB.NewSys_FileTemplateTypeTBRow();
            // The new key comes from the helper's max-ID lookup on the type table rather than from
            // the caller.
            dr.FileTemplateTypeID = objDictionary.GetDataTableMaxIDRule("Sys_FileTemplateTypeTB");
            dr.StateCodeID = stateCodeID;
            dr.FileTemplateTypeName = fileTemplateTypeName;
            dr.FileTemplateTypeCode = fileTemplateTypeCode;
            dr.FileTemplateTypeCodeID = fileTemplateTypeCodeID;
            dr.Remark = remark;

            return objDictionary.InsertDataTableRule(dr);
        }

        /// <summary>
        /// Writes every column of the row, keyed by the caller's fileTemplateTypeID, and passes it
        /// to the helper's update.
        /// </summary>
        public bool UpdateFileTemplateTypeRule(int fileTemplateTypeID, int stateCodeID, string fileTemplateTypeName, string fileTemplateTypeCode, int fileTemplateTypeCodeID, string remark) {
            #region 校验数据

            try {
                if (fileTemplateTypeName == null || fileTemplateTypeName.Length == 0) {
                    throw new ArgumentNullException("fileTemplateTypeName");
                }
                if (fileTemplateTypeCode == null || fileTemplateTypeCode.Length == 0) {
                    throw new ArgumentNullException("fileTemplateTypeCode");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateTypeTBRow dr = ds.Sys_FileTemplateTypeTB.NewSys_FileTemplateTypeTBRow();
            dr.FileTemplateTypeID = fileTemplateTypeID;
            dr.StateCodeID = stateCodeID;
            dr.FileTemplateTypeName = fileTemplateTypeName;
            dr.FileTemplateTypeCode = fileTemplateTypeCode;
            dr.FileTemplateTypeCodeID = fileTemplateTypeCodeID;
            dr.Remark = remark;

            return objDictionary.UpdateDataTableRule(dr);
        }

        /// <summary>
        /// Either every ID is removed in one delete or nothing is removed.
        /// </summary>
        public bool RemoveFileTemplateTypeRule(string rowIDString) {
            #region 校验数据

            try {
                if (rowIDString == null || rowIDString.Length == 0) {
                    throw new ArgumentNullException("rowIDString");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            // Each token is parsed and written back in its parsed form, so the condition holds
            // only integer text: "3, 7" becomes "3" and "7".
            string[] arrTypeID = rowIDString.Split(',');
            for (int i = 0; i < arrTypeID.Length; i++) {
                int typeID;
                // A single token that is not an integer, such as the "x" in "3,x", makes the
                // method return false before any delete is attempted.
                if (!int.TryParse(arrTypeID[i], out typeID)) {
                    return false;
                }
                arrTypeID[i] = typeID.ToString();
            }

            // For "3,7" this gives "FileTemplateTypeID IN (3,7)", one delete for all listed types.
            string condition = "FileTemplateTypeID IN (" + string.Join(",", arrTypeID) + ")";

            return objDictionary.RemoveDataTableRule("Sys_FileTemplateTypeTB", condition);
        }

        /// <summary>
        /// The row comes from NewRow and is never added to the table, so it stays detached and
        /// holds only what the helper fills for that ID.
        /// </summary>
        public FileTemplateDataSet.Sys_FileTemplateTypeTBRow FillFileTemplateTypeDataRowRule(int fileTemplateTypeID) {
            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateTypeTBRow dr = ds.Sys_FileTemplateTypeTB.NewSys_FileTemplateTypeTBRow();

            objDictionary.FillDataTableDataRowRule(dr, fileTemplateTypeID);

            return dr;
        }

        /// <summary>
        /// Unlike the type insert, this one also needs a non-null uploaded file. The file is stored
        /// as an accessory before the template row is written.
        /// </summary>
        public bool InsertFileTemplateRule(int fileTemplateTypeCodeID, int stateCodeID, string fileTemplateCode, string fileTemplateName, int fileTemplateCodeID, string extData, string remark, HttpPostedFile postedFile) {
            #region 校验数据

            try {
                if (fileTemplateCode == null || fileTemplateCode.Length == 0) {
                    throw new ArgumentNullException("fileTemplateCode");
                }
                if (fileTemplateName == null || fileTemplateName.Length == 0) {
                    throw new ArgumentNullException("fileTemplateName");
                }
                if (postedFile == null) {
                    throw new ArgumentNullException("postedFile");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            AccessoryRule objAccessory = new AccessoryRule();
            // A result of 0 is treated as failure. In that case no template row is written.
            int fileTemplateAccessoryID = objAccessory.InsertAccessoryRule(24, (int)AccessModeCode.VirtualOriginalAccess, (int)StorageModeCode.DataBase, postedFile, 0); // save uploaded accessory file information
            if (fileTemplateAccessoryID == 0) {
                return false;
            }

            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateTBRow dr = ds.Sys_FileTemplateTB.NewSys_FileTemplateTBRow();
            // The key comes from the helper's max-ID lookup on the template table.
            dr.FileTemplateID = objDictionary.GetDataTableMaxIDRule("Sys_FileTemplateTB");
            dr.StateCodeID = stateCodeID;
            dr.FileTemplateTypeCodeID = fileTemplateTypeCodeID;
            dr.FileTemplateCode = fileTemplateCode;
            dr.FileTemplateName = fileTemplateName;
            dr.FileTemplateCodeID = fileTemplateCodeID;
            dr.ExtData = extData;
            dr.Remark = remark;
            dr.FileTemplateAccessoryID = fileTemplateAccessoryID; // save accessory file id to file template

            return objDictionary.InsertDataTableRule(dr);
        }

        /// <summary>
        /// The new file is optional. The template row is written whether or not a file is supplied.
        /// </summary>
        public bool UpdateFileTemplateRule(int fileTemplateID, int stateCodeID, string fileTemplateCode, string fileTemplateName, int fileTemplateCodeID, string extData, string remark, HttpPostedFile postedFile) {
            #region 校验数据

            try {
                if (fileTemplateCode == null || fileTemplateCode.Length == 0) {
                    throw new ArgumentNullException("fileTemplateCode");
                }
                if (fileTemplateName == null || fileTemplateName.Length == 0) {
                    throw new ArgumentNullException("fileTemplateName");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            bool bln = true;
            //update upload file
            if (postedFile != null && postedFile.ContentLength != 0) {
                // The template's current accessory ID is read from its own row, and a new version
                // of that accessory is stored from the upload.
                int accessoryID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_FileTemplateTB", "FileTemplateAccessoryID", "FileTemplateID = " + fileTemplateID.ToString()));
                AccessoryRule objAccessory = new AccessoryRule();
                bln = bln && objAccessory.UpdateAccessoryVerRule(accessoryID, 0, postedFile);
            }

            //update file template information
            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateTBRow dr = ds.Sys_FileTemplateTB.NewSys_FileTemplateTBRow();
            dr.FileTemplateID = objDictionary.GetDataTableMaxIDRule("Sys_FileTemplateTB");
            dr.StateCodeID = stateCodeID;
            dr.FileTemplateID = fileTemplateID;
            dr.FileTemplateCode = fileTemplateCode;
            dr.FileTemplateName = fileTemplateName;
            dr.FileTemplateCodeID = fileTemplateCodeID;
            dr.ExtData = extData;
            dr.Remark = remark;

            // Because && short-circuits, a failed accessory update skips the row update and
            // returns false.
            return bln && objDictionary.UpdateDataTableRule(dr);
        }

        /// <summary>
        /// Unlike the type removal, this processes templates one at a time and keeps going past bad
        /// tokens or failed deletes. The overall result is true only if every token succeeded.
        /// </summary>
        public bool RemoveFileTemplateRule(string rowIDString) {
            #region 校验数据

            try {
                if (rowIDString == null || rowIDString.Length == 0) {
                    throw new ArgumentNullException("rowIDString");
                }
            }
            catch (Exception ex) {
                ExceptionHelper.Handle(ex);
                return false;
            }
            #endregion            

            AccessoryRule objAccessory = new AccessoryRule();
            int accessoryID = 0;
            bool bln = true;

            string[] arrID = rowIDString.Split(',');
            foreach (string rowID in arrID) {
                int templateID;
                // A non-integer token marks the result false but does not stop the loop. With
                // "5,x,9", templates 5 and 9 are still removed and the method returns false.
                if (!int.TryParse(rowID, out templateID)) {
                    bln = false;
                    continue;
                }
                // Looks up the accessory attached to this template before its row is deleted.
                accessoryID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_FileTemplateTB", "FileTemplateAccessoryID", "FileTemplateID = " + templateID.ToString()));
                bool blnTemplate = true; // each template is removed whatever became of the ones before it
                // Zero or less means no accessory is attached, so only the row delete is
                // attempted.
                if (accessoryID > 0) {
                    blnTemplate = objAccessory.RemoveAccessoryRule(accessoryID.ToString());
                }
                // The row is deleted only if the accessory removal succeeded, so a failed
                // accessory removal leaves the template row in place.
                blnTemplate = blnTemplate && objDictionary.RemoveDataTableRule("Sys_FileTemplateTB", "FileTemplateID = " + templateID.ToString());
                bln = bln && blnTemplate;
            }
            return bln;
        }



        /// <summary>
        /// Fills a detached row of the view type rather than the base table, using the template ID.
        /// </summary>
        public FileTemplateDataSet.Sys_FileTemplateVWRow FillFileTemplateDataRowRule(int fileTemplateID) {
            FileTemplateDataSet ds = new FileTemplateDataSet();
            FileTemplateDataSet.Sys_FileTemplateVWRow dr = ds.Sys_FileTemplateVW.NewSys_FileTemplateVWRow();

            objDictionary.FillDataTableDataRowRule(dr, fileTemplateID);

            return dr;
        }

        /// <summary>
        /// Both arguments are passed straight to the helper, which populates the new dataset.
        /// </summary>
        public FileTemplateDataSet FillFileTemplateDataSetRule(string searchCondition, string dataTableCode) {
            FileTemplateDataSet ds = new FileTemplateDataSet();
            objDictionary.FillDataTableDataSetRule(ds, searchCondition, dataTableCode);

            return ds;
        }

        #endregion

    }
}
