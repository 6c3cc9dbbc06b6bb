/*
 * Exposes attachment operations to callers as a thin facade: every public method forwards its
 * arguments to an AccessoryRule and returns that call's result unchanged. Most overloads take
 * AccessModeCode, StorageModeCode, DataTypeCode and PathFormatCode enums and cast them to Int32
 * before forwarding, so the rule layer only ever sees their ordinal values. Nearly all methods
 * share the one AccessoryRule held in a field; only the IDataReader and AccessoryDataSet queries
 * build a fresh rule per call. No argument is checked, parsed or defaulted here, and the class
 * needs no particular order of calls. Choosing defaults and doing the work both happen in the rule
 * overload that each facade overload reaches.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ObreDor.PelviVel.Common.CommonAppI
{
    /// <summary>
    /// 附件应用外观接口
    /// </summary>
	public class AccessoryAppI
	{		
	
        /// <summary>
        /// Created once with each facade instance and reused by every forwarding method except
        /// GetAccessoryDataReader and FillAccessoryDataSet. Whatever state the rule object carries
        /// is therefore shared by all calls made through the same AccessoryAppI.
        /// </summary>
        private AccessoryRule objAccessory = new AccessoryRule();
        #region 公共方法

        #region 插入附件(InsertAccessory)
        /// <summary>
        /// 插入附件
        /// </summary>
        /// <param name="accessoryType">附件类别ID</param>
        /// <param name="accessMode">附件访问方式枚举(0:虚拟访问应用,1:物理访问,2:虚拟访问原件)</param>
        /// <param name="storageMode">附件存储方式枚举(0:数据库存储,1:操作系统存储)</param>
        /// <param name="stateCodeID">状态编码(审核状态ID也可以在附件状态类别中添加)</param>
        /// <param name="accessoryName">附件名称</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">附件文档类型</param>
        /// <param name="objStream">附件流</param>
        /// <param name="dataType">数据类型枚举(为了平台之间兼容)</param>
        /// <param name="account">操作员帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号(当VerNo=-1为自增版本号)</param>
        /// <param name="pathFormat">存储路径格式枚举(0:按日期,1:按小时,2:按ID)</param>
        /// <returns>附件ID</returns>
        public int InsertAccessory(Int32 accessoryType, AccessModeCode accessMode, 
            StorageModeCode storageMode, Int32 stateCodeID, String accessoryName, 
            String accessoryFileName, String contentType, System.IO.Stream objStream, DataTypeCode dataType, 
            String account, String remark, Int32 verNo, PathFormatCode pathFormat)
        {
            // The enum casts use declaration order, so PhysicalAccess becomes 1, Directory becomes
            // 1, ByID becomes 2 and DataTypeCode.FILE becomes 0. ByNone, the fourth PathFormatCode
            // member, becomes 3. Reordering any of these enums would change the integers the rule
            // layer receives.
            return this.objAccessory.InsertAccessoryRule(accessoryType, (Int32)accessMode, (Int32)storageMode, 
                stateCodeID, accessoryName, accessoryFileName, contentType, objStream, (Int32)dataType, 
                account, remark, verNo,(Int32)pathFormat);
        }

        /// <summary>
        /// Same as the full overload but without a path format. The rule overload reached here
        /// decides the storage path layout, since this facade supplies no value of its own.
        /// </summary>
        public int InsertAccessory(Int32 accessoryType, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, String accessoryName,
            String accessoryFileName, String contentType, System.IO.Stream objStream, DataTypeCode dataType,
            String account, String remark, Int32 verNo)
        {
            return this.objAccessory.InsertAccessoryRule(accessoryType, (Int32)accessMode, (Int32)storageMode,
                stateCodeID, accessoryName, accessoryFileName, contentType, objStream, (Int32)dataType,
                account, remark, verNo);
        }

        /// <summary>
        /// Builds both names from the uploaded file's FileName. For example, "C:\docs\report.pdf"
        /// yields accessoryName "report" and accessoryFileName "report.pdf". The data type is fixed
        /// to FILE, which is 0. postedFile is dereferenced here, so a null argument throws before
        /// the rule is reached.
        /// </summary>
        public int InsertAccessory(Int32 accessoryType, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, HttpPostedFile postedFile,String account, String remark, Int32 verNo, PathFormatCode pathFormat)
        {
            return this.objAccessory.InsertAccessoryRule(accessoryType, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, System.IO.Path.GetFileNameWithoutExtension(postedFile.FileName),
                System.IO.Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, (Int32)DataTypeCode.FILE,
                account, remark, verNo, (Int32)pathFormat);
        }

        /// <summary>
        /// Unlike the overload above, hands the HttpPostedFile itself to the rule. Any name,
        /// content-type or stream extraction therefore happens in the rule rather than here, and no
        /// path format is passed.
        /// </summary>
        public int InsertAccessory(Int32 accessoryType, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, HttpPostedFile postedFile, String account, String remark, Int32 verNo)
        {
            return this.objAccessory.InsertAccessoryRule(accessoryType, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, postedFile, account, remark, verNo);
        }

        /// <summary>
        /// Shortest upload overload: no state code, account or remark is sent. Values for those are
        /// left to this rule overload.
        /// </summary>
        public int InsertAccessory(Int32 accessoryType, AccessModeCode accessMode,
            StorageModeCode storageMode, HttpPostedFile postedFile, Int32 verNo)
        {
            return this.objAccessory.InsertAccessoryRule(accessoryType, (Int32)accessMode,
                (Int32)storageMode, postedFile, verNo);
        }
        #endregion

        #region 删除附件(RemoveAccessory)

        /// <summary>
        /// 删除附件
        /// </summary>
        /// <param name="accessoryIDString">删除附件ID的合集(格式:1,2,3)</param>
        /// <returns>是否成功</returns>
        public bool RemoveAccessory(string accessoryIDString)
        {
            // The comma-separated ID list is passed through as given, with no splitting, trimming
            // or validation at this layer.
            return this.objAccessory.RemoveAccessoryRule(accessoryIDString);
        }
        #endregion

        #region 批量导入附件(BatchImportAccessory)

        /// <summary>
        /// Unlike InsertAccessory, accessMode and storageMode are plain Int32 here. Callers must
        /// pass the ordinals directly, for example 1 for PhysicalAccess and 1 for Directory. Only
        /// pathFormat is converted from its enum.
        /// </summary>
        public bool BatchImportAccessory(Int32 accessoryType, Int32 accessMode,
            Int32 storageMode, Int32 stateCodeID, String account, String serverPath, Boolean deleteFlag, Int32 verNo, PathFormatCode pathFormat)
        {
            return this.objAccessory.BatchImportAccessoryRule(accessoryType, accessMode,
                storageMode, stateCodeID, account, serverPath, deleteFlag, verNo,(int)pathFormat);
        }


        /// <summary>
        /// Same batch import without a path format argument. The rule overload chosen here
        /// determines the layout.
        /// </summary>
        public bool BatchImportAccessory(Int32 accessoryType, Int32 accessMode,
            Int32 storageMode, Int32 stateCodeID, String account, String serverPath, Boolean deleteFlag, Int32 verNo)
        {
            return this.objAccessory.BatchImportAccessoryRule(accessoryType, accessMode,
                storageMode, stateCodeID, account, serverPath, deleteFlag, verNo);
        }
        #endregion

        #region 获取附件完整名称(GetAccessoryFullFileName)
        /// <summary>
        /// 获取附件完整名称
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>附件完整名称</returns>
        public string GetAccessoryFullFileName(string searchCondition)
        {
            // The condition string is passed through unchanged. Its form is whatever the rule
            // layer accepts.
            return this.objAccessory.GetAccessoryFullFileNameRule(searchCondition);
        }
        #endregion

        #region 获取附件URL(GetAccessoryURL)

        /// <summary>
        /// 获取附件URL
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="verNo">版本号</param>
        /// <param name="defaultUrl">缺省URL(当附件不存在时)</param>
        /// <param name="isIncreaseClickCount">是计数</param>
        /// <param name="isEnableCache">是否启用缓存模块</param>
        /// <param name="isDownloadUrl">是否下载URL</param>
        /// <returns>附件URL</returns>
        public string GetAccessoryURL(Int32 accessoryID, Int32 verNo, string defaultUrl, Boolean isIncreaseClickCount, Boolean isEnableCache, Boolean isDownloadUrl)
        {
            // Most complete URL overload. The shorter overloads below drop trailing arguments from
            // the right, and each maps to its own rule overload, which supplies anything omitted.
            return this.objAccessory.GetAccessoryURLRule(accessoryID, verNo, defaultUrl, isIncreaseClickCount, isEnableCache, isDownloadUrl);
        }

        public string GetAccessoryURL(Int32 accessoryID, Int32 verNo, string defaultUrl, Boolean isIncreaseClickCount, Boolean isEnableCache)
        {
            // Omits isDownloadUrl only.
            return this.objAccessory.GetAccessoryURLRule(accessoryID, verNo, defaultUrl, isIncreaseClickCount, isEnableCache);
        }

        public string GetAccessoryURL(Int32 accessoryID, Int32 verNo, string defaultUrl, Boolean isIncreaseClickCount)
        {
            // Omits both the cache and download flags, keeping defaultUrl and the click-count
            // flag.
            return this.objAccessory.GetAccessoryURLRule(accessoryID, verNo, defaultUrl, isIncreaseClickCount);
        }

        public string GetAccessoryURL(Int32 accessoryID, Int32 verNo, Boolean isIncreaseClickCount)
        {
            // Omits defaultUrl as well, but still lets the caller choose whether the click count
            // is increased.
            return this.objAccessory.GetAccessoryURLRule(accessoryID, verNo, isIncreaseClickCount);
        }

        public string GetAccessoryURL(Int32 accessoryID, Int32 verNo)
        {
            // Only the identifying pair is passed. The rule overload decides defaultUrl and every
            // flag.
            return this.objAccessory.GetAccessoryURLRule(accessoryID, verNo);
        }

        #endregion

        #region 获取附件数据流(GetAccessoryBytes)

        /// <summary>
        /// 获取附件数据流
        /// </summary>
        /// <param name="accessoryDataID">附件数据ID</param>
        /// <param name="accessorySize">附件大小</param>
        /// <returns>附件数据流</returns>
        public byte[] GetAccessoryBytes(int accessoryDataID, int accessorySize)
        {
            // Both the data ID and the caller-supplied size go to the rule, so the size is not
            // derived here from the stored record.
            return this.objAccessory.GetAccessoryBytesRule(accessoryDataID,accessorySize);
        }

        /// <summary>
        /// 获取附件数据流
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>附件数据流</returns>
        public byte[] GetAccessoryBytes(string searchCondition)
        {
            // Looks the bytes up by condition instead of by data ID and size.
            return this.objAccessory.GetAccessoryBytesRule(searchCondition);
        }

        #endregion

        #region 初始化附件缓存(IniCache)

        /// <summary>
        /// 初始化附件缓存(初始化所有附件缓存)
        /// </summary>
        /// <param name="accessoryType">附件类别ID(附件类型ID默认为-1,则该函数初始化所有附件缓存)</param>
        /// <param name="accessMode">附件访问方式枚举(0:虚拟访问应用,1:物理访问,2:虚拟访问原件)</param>
        public string IniCache(Int32 accessoryType, AccessModeCode accessMode)
        {
            // Casts accessMode to its ordinal, for example VirtualOriginalAccess becomes 2, and
            // returns the rule's string result to the caller.
            return this.objAccessory.IniCacheRule(accessoryType, (Int32)accessMode);
        }

        /// <summary>
        /// 初始化附件缓存
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        public void IniCache(string searchCondition)
        {
            // This overload is void, so the caller receives no result from cache initialisation by
            // condition.
            this.objAccessory.IniCacheRule(searchCondition);
        }
        #endregion

        #region 获取附件最大版本号(GetAccessoryMaxVerNo)

        /// <summary>
        /// 获取附件最大版本号
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <returns>附件最大版本号</returns>
        public Int32 GetAccessoryMaxVerNo(Int32 accessoryID)
        {
            // Single-argument form. The rule overload supplies any initial or ceiling version
            // values itself.
            return this.objAccessory.GetAccessoryMaxVerNoRule(accessoryID);
        }

        /// <summary>
        /// 获取附件最大版本号
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="initialVerNo">初始化版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>附件最大版本号</returns>
        public Int32 GetAccessoryMaxVerNo(Int32 accessoryID, Int32 initialVerNo, Int32 maxVerNo)
        {
            // Passes the caller's initial and maximum version numbers alongside the ID, leaving
            // the rule to apply them.
            return this.objAccessory.GetAccessoryMaxVerNoRule(accessoryID, initialVerNo, maxVerNo);
        }
        #endregion

        #region 获取附件数据集IDataReader(GetAccessoryDataReader)

        /// <summary>
        /// 获取附件数据集IDataReader
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表编码</param>
        /// <returns>数据集IDataReader</returns>
        public IDataReader GetAccessoryDataReader(string searchCondition, string dataTableCode)
        {
            // Uses a new AccessoryRule rather than the shared field, so this query does not touch
            // that instance. The reader is returned exactly as received and is not closed here, so
            // disposing it is up to the caller.
            AccessoryRule objRule = new AccessoryRule();
            return objRule.GetAccessoryDataReaderRule(searchCondition, dataTableCode);
        }

        /// <summary>
        /// 获取附件实体数据集
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表编码</param>
        /// <returns>附件实体数据集</returns>
        public AccessoryDataSet FillAccessoryDataSet(string searchCondition, string dataTableCode)
        {
            // Also builds its own AccessoryRule instead of using the shared field.
            AccessoryRule objRule = new AccessoryRule();
            return objRule.FillAccessoryDataSetRule(searchCondition, dataTableCode);
        }
        #endregion

        #region 获取附件数(GetAccessoryCount)

        /// <summary>
        /// 获取附件数
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>附件数</returns>
        public int GetAccessoryCount(string searchCondition)
        {
            // Returns the rule's count for the condition unchanged.
            return this.objAccessory.GetAccessoryCountRule(searchCondition);
        }
        #endregion

        #region 获取分页附件数据集IDataReader(GetAccessoryByPageDataReader)

        /// <summary>
        /// 获取分页附件数据集IDataReader
        /// </summary>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="currentPageIndex">当前页编码(从0开始)</param>
        /// <param name="descFlag">降序标记</param>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>分页附件数据集IDataReader</returns>
        public IDataReader GetAccessoryByPageDataReader(int pageSize, int currentPageIndex, bool descFlag, string searchCondition)
        {
            // Page size, zero-based page index and sort direction are forwarded as is. No row
            // offset is computed and no bounds are checked at this layer.
            return this.objAccessory.GetAccessoryByPageDataReaderRule(pageSize, currentPageIndex, descFlag, searchCondition);
        }
        #endregion

        #region 复制附件(CopyAccessory)

        /// <summary>
        /// 复制附件
        /// </summary>
        /// <param name="accessoryID">原附件ID</param>
        /// <returns>副本附件ID</returns>
        public Int32 CopyAccessory(Int32 accessoryID)
        {
            // The returned value is the copy's ID as produced by the rule.
            return this.objAccessory.CopyAccessoryRule(accessoryID);
        }
        #endregion

        #region 附件快照(SnapShotAccessory)
        /// <summary>
        /// 附件快照
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <returns>快照附件ID</returns>
        public Int32 SnapShotAccessory(Int32 accessoryID)
        {
            // Returns the snapshot's ID from the rule unchanged.
            return this.objAccessory.SnapShotAccessoryRule(accessoryID);
        }
        #endregion

        #region 插入附件名(InsertAccessoryName)

        /// <summary>
        /// 插入附件名
        /// </summary>
        /// <param name="accessoryType">附件类型ID</param>
        /// <param name="accessoryName">附件名</param>
        /// <param name="pathFormat">存储路径格式枚举(0:按日期,1:按小时,2:按ID)</param>
        /// <returns>附件ID</returns>
        public Int32 InsertAccessoryName(Int32 accessoryType, string accessoryName, PathFormatCode pathFormat)
        {
            // Creates only the name record. pathFormat is cast, so ByDate becomes 0 and
            // ByDateAndHour becomes 1.
            return this.objAccessory.InsertAccessoryNameRule(accessoryType, accessoryName, (Int32)pathFormat);
        }

        public Int32 InsertAccessoryName(Int32 accessoryType, string accessoryName)
        {
            // Without a path format argument, the rule overload chooses the layout.
            return this.objAccessory.InsertAccessoryNameRule(accessoryType, accessoryName);
        }
        #endregion

        #region 更新附件名称(UpdateAccessoryName)

        /// <summary>
        /// 更新附件名称
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="accessoryName">附件名称</param>
        /// <returns>是否成功</returns>
        public bool UpdateAccessoryName(int accessoryID, string accessoryName)
        {
            // Returns the rule's success flag unchanged.
            return this.objAccessory.UpdateAccessoryNameRule(accessoryID, accessoryName);
        }
        #endregion

        #region 插入附件版本(InsertAccessoryVer)

        /// <summary>
        /// 插入附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="accessMode">附件访问方式枚举(0:虚拟访问应用,1:物理访问,2:虚拟访问原件)</param>
        /// <param name="storageMode">附件存储方式枚举(0:数据库存储,1:操作系统存储)</param>
        /// <param name="stateCodeID">状态编码(审核状态ID也可以在附件状态类别中添加)</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">附件文档类型</param>
        /// <param name="objStream">附件流</param>
        /// <param name="dataType">数据类型枚举(为了平台之间兼容)</param>
        /// <param name="account">操作员帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号(当VerNo=-1为自增版本号)</param>
        /// <returns>附件版本ID</returns>
        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, String accessoryFileName, 
            String contentType, System.IO.Stream objStream,  DataTypeCode dataType,
            String account, String remark, Int32 verNo)
        {
            // Explicit-version form that casts the three enums before forwarding. The overloads
            // below differ in how the version is given: a single verNo, an initial and maximum
            // pair, or nothing.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, accessoryFileName, contentType, objStream, 
                (Int32)dataType, account, remark, verNo);
        }

        /// <summary>
        /// 插入附件版本(自增版本号)
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="accessMode">附件访问方式枚举(0:虚拟访问应用,1:物理访问,2:虚拟访问原件)</param>
        /// <param name="storageMode">附件存储方式枚举(0:数据库存储,1:操作系统存储)</param>
        /// <param name="stateCodeID">状态编码(审核状态ID也可以在附件状态类别中添加)</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">附件文档类型</param>
        /// <param name="objStream">附件数据流</param>
        /// <param name="dataType">附件数据类型枚举(为了平台之间兼容)</param>
        /// <param name="account">操作员帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="initialVerNo">初始化版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>附件版本ID</returns>
        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, String accessoryFileName,
            String contentType, System.IO.Stream objStream, DataTypeCode dataType,
            String account, String remark, Int32 initialVerNo, Int32 maxVerNo)
        {
            // Sends initialVerNo and maxVerNo instead of a single verNo. Choosing the actual
            // number within them is left to the rule.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, accessoryFileName, contentType, objStream,
                (Int32)dataType, account, remark, initialVerNo, maxVerNo);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, String accessoryFileName,
            String contentType, System.IO.Stream objStream, DataTypeCode dataType,
            String account, String remark)
        {
            // No version argument at all, so this rule overload determines the version number.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, accessoryFileName, contentType, objStream,
                (Int32)dataType, account, remark);
            
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, HttpPostedFile postedFile, String account, String remark, Int32 verNo)
        {
            // Posted-file form with an explicit verNo. The HttpPostedFile is forwarded whole, so
            // names and stream come from it inside the rule.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, postedFile, account, remark, verNo);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, HttpPostedFile postedFile,String account, String remark, Int32 initialVerNo, Int32 maxVerNo)
        {
            // Posted-file form that takes the initial and maximum version pair instead of one
            // number.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, postedFile, account, remark, initialVerNo, maxVerNo);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, HttpPostedFile postedFile, Int32 verNo)
        {
            // Drops the state code, account and remark, keeping only the file and an explicit
            // version.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, postedFile, verNo);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, HttpPostedFile postedFile, Int32 initialVerNo, Int32 maxVerNo)
        {
            // Like the overload above, but with the initial and maximum version pair in place of
            // verNo.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, postedFile, initialVerNo, maxVerNo);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, Int32 stateCodeID, HttpPostedFile postedFile, String account, String remark)
        {
            // Keeps the state code, account and remark but passes no version information.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, stateCodeID, postedFile, account, remark);
        }

        public Int32 InsertAccessoryVer(Int32 accessoryID, AccessModeCode accessMode,
            StorageModeCode storageMode, HttpPostedFile postedFile)
        {
            // Minimal posted-file form: only the ID, the two modes and the file reach the rule.
            return this.objAccessory.InsertAccessoryVerRule(accessoryID, (Int32)accessMode,
                (Int32)storageMode, postedFile);
        }
        #endregion

        #region 更新附件版本(UpdateAccessoryVer)

        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">附件文档类型</param>
        /// <param name="objStream">附件数据流</param>
        /// <param name="dataType">附件数据类型枚举(为了平台之间兼容)</param>
        /// <param name="account">操作员帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>是否成功</returns>
        public bool UpdateAccessoryVer(Int32 accessoryVerID, 
            String accessoryFileName, String contentType, System.IO.Stream objStream, 
            DataTypeCode dataType, String account, String remark)
        {
            // Keyed by the version record's own ID. The overload below is keyed by accessory ID
            // plus version number; the extra Int32 verNo argument is what makes the compiler pick
            // that one.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryVerID, accessoryFileName, 
                contentType, objStream, (Int32)dataType, account, remark);
        }

        /// <summary>
        /// 更新附件版本文件流
        /// </summary>
        /// <param name="accessoryID">附件ID</param>
        /// <param name="verNo">版本号</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">附件文档类型</param>
        /// <param name="objStream">附件数据流</param>
        /// <param name="dataTypeCodeID">附件数据类型枚举(为了平台之间兼容)</param>
        /// <param name="account">操作员帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>是否成功</returns>
        public bool UpdateAccessoryVer(Int32 accessoryID, Int32 verNo,
            String accessoryFileName, String contentType, System.IO.Stream objStream, Int32 dataTypeCodeID,
            String account, String remark)
        {
            // dataTypeCodeID is a raw Int32 rather than a DataTypeCode, so callers pass the
            // ordinal themselves, for example 0 for FILE. It is forwarded without conversion.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryID, verNo, accessoryFileName, 
                contentType, objStream, dataTypeCodeID, account, remark);
        }

        public bool UpdateAccessoryVer(Int32 accessoryVerID, HttpPostedFile postedFile, String account, String remark)
        {
            // The single Int32 is a version ID. Compare the next overload, where the first Int32
            // is an accessory ID followed by verNo.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryVerID, postedFile, account, remark);
        }

        public bool UpdateAccessoryVer(Int32 accessoryID, int verNo, HttpPostedFile postedFile, String account, String remark)
        {
            // Keyed by accessory ID and version number. Overload resolution on the argument count
            // is what separates this from the version-ID form.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryID, verNo, postedFile, account, remark);
        }

        public bool UpdateAccessoryVer(Int32 accessoryVerID, HttpPostedFile postedFile)
        {
            // Version-ID form without account or remark. The rule overload fills in those values.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryVerID, postedFile);
        }

        public bool UpdateAccessoryVer(Int32 accessoryID, int verNo, HttpPostedFile postedFile)
        {
            // Accessory-ID-plus-version form without account or remark.
            return this.objAccessory.UpdateAccessoryVerRule(accessoryID, verNo, postedFile);
        }
        #endregion

        #region 更新附件版本号(UpdateAccessoryVerNo)

        /// <summary>
        /// 更新附件版本号
        /// </summary>
        /// <param name="searchCondition">查询条件(必须是主键查询)</param>
        /// <param name="verNo">版本号</param>
        /// <returns>受影响记录数</returns>
        public Int32 UpdateAccessoryVerNo(string searchCondition, Int32 verNo)
        {
            // Returns the affected record count from the rule, so 0 means no row matched the
            // condition.
            return this.objAccessory.UpdateAccessoryVerNoRule(searchCondition, verNo);
        }
        #endregion

        #region 更新附件版本状态(UpdateAccessoryVerState)

        /// <summary>
        /// 更新附件版本状态
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="stateCodeID">状态ID</param>
        /// <returns>是否成功</returns>
        public bool UpdateAccessoryVerState(string searchCondition, int stateCodeID)
        {
            // The facade's parameter order is (searchCondition, stateCodeID), but the rule's is
            // (stateCodeID, searchCondition). Keep this swap in place when editing either
            // signature.
            return this.objAccessory.UpdateAccessoryVerStateRule(stateCodeID, searchCondition);
        }
        #endregion

        #region 删除附件版本(RemoveAccessoryVer)

        /// <summary>
        /// 删除附件版本
        /// </summary>
        /// <param name="accessoryVerID">删除附件版本ID的合集(格式:1,2,3)</param>
        /// <returns>是否成功</returns>
        public bool RemoveAccessoryVer(string accessoryVerID)
        {
            // Despite the singular parameter name, the string is forwarded as a whole and may hold
            // several comma-separated version IDs.
            return this.objAccessory.RemoveAccessoryVerRule(accessoryVerID);
        }

        public bool RemoveAccessoryVerByCondition(string searchCondition)
        {
            // Removes versions matched by a condition string, not by ID. The string goes to the
            // rule unchanged.
            return this.objAccessory.RemoveAccessoryVerByConditionRule(searchCondition);
        }
        #endregion

        #endregion
    }
}
