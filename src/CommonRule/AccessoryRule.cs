/*
 * Stores attachments ("accessories") in three parts: a header row, numbered version rows, and
 * binary content. The content sits either in a data table, copied out to a cache folder when
 * needed, or in files under a configured storage folder. Insert, update and remove methods build
 * detached typed rows from AccessoryDataSet and pass them to DictionaryRule, sometimes as one
 * batch, and then write or delete the matching file. File and URL locations are rebuilt each time
 * from a version's creation time, ID and path format code, through
 * GetAccessoryPathFormatValueRule, GetAccessoryDirectoryRule and GetAccessoryFullFileNameRule. The
 * AccessoryTypeCodeID field is shared state: most methods set it just before reading
 * AccessoryTBTableCode or AccessoryVerTBTableCode, which pick per-type tables when partitioning is
 * on. Snapshot versions share a seed version's content through ReferenceID, and the seed counts
 * them in ReferenceCount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using ObreDor.PelviVel.Common.CommonDAL;
using ObreDor.PelviVel.Common;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;

#region ObreDor.PelviVel.Common.CommonRule.AccessoryRule
namespace ObreDor.PelviVel.Common.CommonRule
{
	/// <summary>
	/// One instance carries AccessoryTypeCodeID from call to call and most methods overwrite it
	/// before naming a table. Concurrent calls on a single instance can therefore change each
	/// other's table names.
	/// </summary>
	public class AccessoryRule
	{
        #region 私有变量
        /// <summary>
        /// General table helper used for almost every read and write here: new IDs, row inserts and
        /// updates, scalar lookups, counts, readers and multi-row batches.
        /// </summary>
        private DictionaryRule objDictionary = new DictionaryRule();
        /// <summary>
        /// Used only for the full-text search, the total count and the paged reader near the end of
        /// the class.
        /// </summary>
        private AccessoryDAL objAccessory = new AccessoryDAL();
        #endregion

        #region 将附件缓冲到本地FileCacheRule(string fullFileName, int accessoryDataID, int accessorySize)
		/// <summary>
		/// 将附件缓冲到本地
		/// </summary>
		/// <param name="fullFileName">完全带路径的文件名</param>
		/// <param name="accessoryDataID">附件数据ID编号</param>
		/// <param name="accessorySize">附件大小</param>
		/// <returns>1：缓冲成功 2：缓冲跳过，已经存在 0：发生错误</returns>
		private int FileCacheRule(string fullFileName, int accessoryDataID, int accessorySize)
		{
			// Declared outside the try so the catch and finally blocks can close them whatever
			// step fails.
			FileStream fs = null;
			BinaryWriter bw = null;
			int returnValue = 0;
			try
            {
				// An existing file counts as a complete cache and is not rewritten, so a caller
				// receives 2 without touching the database.
				if (!File.Exists(fullFileName))
				{
					// CreateNew throws if the file appears between the Exists check and this call.
					// That exception ends in the catch below and the method returns 0.
					fs = new FileStream(fullFileName, FileMode.CreateNew, FileAccess.Write);
					bw = new BinaryWriter(fs);
					// The buffer is sized from accessorySize, not from the stored data, so the
					// written file always has accessorySize bytes. Any part the data table does
					// not supply stays zero.
					byte[] data = GetAccessoryBytesRule(accessoryDataID, accessorySize);
					bw.Write(data);
					// Zeroes the buffer once its contents have gone to the writer.
					Array.Clear(data, 0, data.Length);
					bw.Flush();
					fs.Close();
					bw.Close();
                    // Stamps the version's last access time by looking the version up through its
                    // AccessoryDataID. That lookup also resets AccessoryTypeCodeID to the
                    // version's type.
                    UpdateAccessDateTime("AccessoryDataID = " + accessoryDataID);
					returnValue = 1; //成功
				}
				else
                {
                    returnValue = 2; //跳过
                }
			}
			catch (Exception e)
            {
				ExceptionHelper.Handle(e);
                returnValue = 0;
				// A non-null fs means the file was already created, so the partial file is closed
				// and deleted. Otherwise the next call would find it and skip it with result 2 as
				// if it were complete.
				if (fs != null) //删除未写完整的缓冲文件
				{
					fs.Close();
					File.Delete(fullFileName);
				}
			}
			finally
            {
				// Runs after both the success path and the catch. A second Close on an already
				// closed stream or writer has no effect.
				if (fs != null) fs.Close();
				if (bw != null) bw.Close();
			}
			return returnValue;
		}
		#endregion

        #region 获取附件的目录GetAccessoryDirectoryRule(int storageModeCodeID, int accessModeCodeID, string accessoryTypeCode, string pathFormatValue, string accessoryGUIDFileName)
        /// <summary>
        /// 获取附件的目录
        /// </summary>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编号</param>
        /// <param name="accessoryTypeCode">附件类型编码</param>
        /// <param name="pathFormatValue">路径格式化字符串值</param>
        /// <param name="accessoryGUIDFileName">附件全球唯一的文件名</param>
        /// <returns>附件的目录</returns>
        private string GetAccessoryDirectoryRule(int storageModeCodeID, int accessModeCodeID, string accessoryTypeCode, string pathFormatValue, string accessoryGUIDFileName)
        {
            // The base folder depends on both codes. Database storage uses the cache paths,
            // because files there are copies of table content. Directory storage uses the storage
            // paths, where the file is the content itself. Physical access takes the physical
            // path, and both virtual modes take the mapped path. Any other pair throws
            // InvalidOperationException, which GetAccessoryFullFileNameRule does not catch.
            string basePath;
            if (storageModeCodeID == (int)StorageModeCode.DataBase)
            {
                if (accessModeCodeID == (int)AccessModeCode.PhysicalAccess)
                {
                    basePath = ApplicationConfiguration.PhysicalCachePath;
                }
                else if (accessModeCodeID == (int)AccessModeCode.VirtualAccess || accessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess)
                {
                    basePath = ApplicationConfiguration.VirtualCachePathMap;
                }
                else
                    throw new InvalidOperationException("未指定访问方式");
            }
            else if (storageModeCodeID == (int)StorageModeCode.Directory)
            {
                if (accessModeCodeID == (int)AccessModeCode.PhysicalAccess)
                {
                    basePath = ApplicationConfiguration.PhysicalStoragePath;
                }
                else if (accessModeCodeID == (int)AccessModeCode.VirtualAccess || accessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess)
                {
                    basePath = ApplicationConfiguration.VirtualStoragePathMap;
                }
                else
                    throw new InvalidOperationException("未指定访问方式");
            }
            else
                throw new InvalidOperationException("未指定存储方式");
            string path;
            // Example: base "D:\Store", type code "Doc" and format value "12000" give
            // "D:\Store\Doc\12000". An empty format value gives "D:\Store\Doc".
            if (pathFormatValue != "")
            {
                path = basePath + "\\" + accessoryTypeCode + "\\" + pathFormatValue;
            }
            else
            {
                path = basePath + "\\" + accessoryTypeCode;
            }
            // With VirtualOriginalAccess each version gets its own folder named after the GUID
            // stem. The file inside can then keep its original name without clashing with other
            // versions that have the same name.
            if (accessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess)
                path = path + "\\" + Path.GetFileNameWithoutExtension(accessoryGUIDFileName);
            // Runs on every lookup, including URL building and removal, so a read can create empty
            // folders. CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }
        #endregion

        #region 获取附件的路径格式化字符串值
        /// <summary>
        /// 获取附件的路径格式化字符串值
        /// </summary>
        /// <param name="createDateTime">创建日期时间</param>
        /// <param name="accessoryVerID">附件版本ID编号</param>
        /// <param name="pathFormatCodeID">路径格式化ID编码</param>
        private string GetAccessoryPathFormatValueRule(DateTime createDateTime, int accessoryVerID, int pathFormatCodeID)
        {
            // The result is the segment that GetAccessoryDirectoryRule puts between the type code
            // folder and the file. The same creation time, version ID and code must be passed
            // every time, or the file will not be found again.
            string value = "";
            if (pathFormatCodeID == (int)PathFormatCode.ByDate)
            {
                value = createDateTime.ToString("yyyy-MM-dd");
            }
            else if (pathFormatCodeID == (int)PathFormatCode.ByDateAndHour)
            {
                value = createDateTime.ToString("yyyy-MM-dd-HH");
            }
            else if (pathFormatCodeID == (int)PathFormatCode.ByID)
            {
                // Integer division groups versions into folders of a thousand IDs: 12345 / 1000 *
                // 1000 = 12000, and every ID from 0 to 999 maps to "0".
                value = (accessoryVerID/1000*1000).ToString();
            }
            else if (pathFormatCodeID == (int)PathFormatCode.ByNone)
            {
                value = "";
            }
            else
            {
                // An unrecognised code behaves like ByNone, so files for that version go straight
                // under the type code folder.
                value = "";
            }
            return value;
        }
        #endregion

        #region 属性
        /// <summary>
        /// -1 means no type has been chosen, and the table name properties then return the shared
        /// table names even when partitioning is on.
        /// </summary>
        private int _AccessoryTypeCodeID = -1;
        public int AccessoryTypeCodeID
        {
            get { return _AccessoryTypeCodeID; }
            set { _AccessoryTypeCodeID = value; }
        }
        /// <summary>
        /// With partitioning on and type 7 set, this gives "Sys_AccessoryTB_7". If either condition
        /// is missing it gives the shared name.
        /// </summary>
        public string AccessoryTBTableCode
        {
            get
            {
                if(AccessoryPartition != 0 && AccessoryTypeCodeID != -1)
                    return "Sys_AccessoryTB_" + AccessoryTypeCodeID;
                else
                    return "Sys_AccessoryTB";
            }
        }
        /// <summary>
        /// Writes in this class go through these two properties, while the scalar lookups in this
        /// class pass the shared names "Sys_AccessoryTB" and "Sys_AccessoryVerTB" directly.
        /// </summary>
        public string AccessoryVerTBTableCode
        {
            get
            {
                if(AccessoryPartition != 0 && AccessoryTypeCodeID != -1)
                    return "Sys_AccessoryVerTB_" + AccessoryTypeCodeID;
                else
                    return "Sys_AccessoryVerTB";
            }
        }
        /// <summary>
        /// Re-reads the "AccessoryPartition" value from the "SysConfig" parameters through a new
        /// HashParameterRule on every get, so each table name lookup repeats it. Any nonzero parsed
        /// value turns partitioning on.
        /// </summary>
        public int AccessoryPartition
        {
            get
            {
                HashParameterRule objHashParameter = new HashParameterRule();
                return SysFunction.IntParse(objHashParameter.GetValueRule("SysConfig", "AccessoryPartition", true));
            }
        }
        #endregion

        #region 增加附件名称
        /// <summary>
        /// 增加附件名称
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessoryName">附件名称</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <returns>返回附件ID编码， 0：无效ID编码</returns>
        public int InsertAccessoryNameRule(int accessoryTypeCodeID, string accessoryName, int pathFormatCodeID)
        {
            //参数判断
            try
            {
                // The argument check throws and catches its own exception so the error goes
                // through ExceptionHelper.Handle, and the caller receives 0 instead of an
                // exception.
                if (accessoryName == null || accessoryName.Length == 0)
                    throw new ArgumentNullException("accessoryName");
            }
            catch(Exception e)
            {
                //返回无效ID编号
                ExceptionHelper.Handle(e);
                return 0;
			}

            //业务逻辑处理
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryTBRow objDataRow = objDataSet.Sys_AccessoryTB.NewSys_AccessoryTBRow();
            // The new ID is taken from DictionaryRule for the shared table name before anything is
            // written. On success this value is returned to the caller.
            objDataRow.AccessoryID = objDictionary.GetDataTableMaxIDRule("Sys_AccessoryTB");
            objDataRow.AccessoryTypeCodeID = accessoryTypeCodeID;
            objDataRow.PathFormatCodeID = pathFormatCodeID;
            objDataRow.AccessoryName = accessoryName;
            objDataRow.VerCount = 0;
            objDataRow.SumClickCount = 0;
            // Must be set before AccessoryTBTableCode is read on the next line, so that the row
            // goes into this type's partition table.
            this.AccessoryTypeCodeID = accessoryTypeCodeID;
            bool flag = objDictionary.InsertDataTableRule(objDataRow, AccessoryTBTableCode);
            if (!flag)
                return 0; //返回插入失败信息

            return objDataRow.AccessoryID;
        }

        /// <summary>
        /// 增加附件名称
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessoryName">附件名称</param>
        /// <returns>返回附件ID编码， 0：无效ID编码</returns>
        public int InsertAccessoryNameRule(int accessoryTypeCodeID, string accessoryName)
        {
            return InsertAccessoryNameRule(accessoryTypeCodeID, accessoryName, 0);
        }
        #endregion

        #region 更新附件名称
        /// <summary>
        /// 更新附件名称
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessoryName">附件名称</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryNameRule(int accessoryID, string accessoryName)
        {
            //参数判断
            try
            {
                if (accessoryName == null || accessoryName.Length == 0)
                    throw new ArgumentNullException("accessoryName");
            }
            catch(Exception e)
            {
                //返回错误信息
                ExceptionHelper.Handle(e);
                return false;
            }

            //业务逻辑处理
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            // Only AccessoryID and AccessoryName are assigned on the new row. The update is keyed
            // on that ID.
            AccessoryDataSet.Sys_AccessoryTBRow objDataRow = objDataSet.Sys_AccessoryTB.NewSys_AccessoryTBRow();
            objDataRow.AccessoryID = accessoryID;
            objDataRow.AccessoryName = accessoryName;
            // With partitioning on, the type is read from the shared table so the update reaches
            // the right partition. With partitioning off, the stale field value does no harm
            // because the table name ignores it.
            if (AccessoryPartition != 0)
                this.AccessoryTypeCodeID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryTB", "AccessoryTypeCodeID", "AccessoryID = " + accessoryID));
            return objDictionary.UpdateDataTableRule(objDataRow, AccessoryTBTableCode);
        }
        #endregion

        #region 删除附件
        /// <summary>
        /// 删除附件
        /// </summary>
        /// <param name="accessoryIDString">附件ID编码字符串， 以逗号分割</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool RemoveAccessoryRule(string accessoryIDString)
        {
            //定义变量
            bool flag = true;

            //参数判断
            if (accessoryIDString == "")
                return true;
            // BuildIDListString normalises the comma list. A null result means it rejected the
            // input, so nothing is deleted. An empty input returned true earlier, because there
            // was nothing to delete.
            accessoryIDString = DictionaryRule.BuildIDListString(accessoryIDString);
            if (accessoryIDString == null)
                return false;

            //业务逻辑处理
            string[] accessoryIDArray = accessoryIDString.Split(',');
            // For each ID, the versions (with their files and data rows) are removed before the
            // header row. Because of the && chain, the first failure skips the remaining steps and
            // returns false. IDs handled earlier in the loop stay deleted.
            foreach (string accessoryID in accessoryIDArray)
            {
                // Looks up this accessory's type before AccessoryTBTableCode is used below, so
                // that the header delete targets the right partition table.
                if (AccessoryPartition != 0)
                    this.AccessoryTypeCodeID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryTB", "AccessoryTypeCodeID", "AccessoryID = " + accessoryID));
                flag = flag && RemoveAccessoryVerByConditionRule("AccessoryID = " + accessoryID);
                flag = flag && objDictionary.RemoveDataTableRule(AccessoryTBTableCode, "AccessoryID = " + accessoryID);
                if (!flag)
                    return false;
            }
            
            return true;
        }
        #endregion

        #region 增加附件版本
        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark, int verNo)
        {
            //参数判断
            try
            {
                // On failure the stream is closed before returning 0. Each return statement in
                // this method closes the caller's stream, so callers hand over ownership. Reading
                // Length also throws on a non-seekable stream, and that ends in this catch too.
                if (accessoryFileName == null || accessoryFileName.Length == 0)
                    throw new ArgumentNullException("accessoryFileName");
                if (contentType == null || contentType.Length == 0)
                    throw new ArgumentNullException("contentType");
                if (objStream == null || objStream.Length == 0)
                    throw new ArgumentNullException("objStream");
                if (account == null || account.Length == 0)
                    throw new ArgumentNullException("account");
            }
            catch (Exception e)
            {
                if (objStream != null)
                    objStream.Close();
                ExceptionHelper.Handle(e);
                return 0;
            }

            //业务逻辑处理
            object obj = objDictionary.GetScalarRule("Sys_AccessoryVerTB", "VerNo", "AccessoryID = " + accessoryID + " and VerNo = " + verNo);
            if (obj != null) //如果已存在，则跳过执行该操作
            {
                if(objStream != null)
                    objStream.Close();
                LoggerHelper.WriteWarning("当前附件版本号已存在， 无法继续新增， 该操作被停止！", "附件版本号已存在");
                return 2;
            }

            #region 业务逻辑
            // The stored name is a new GUID plus the original extension: "plan.docx" becomes
            // "<guid>.docx", so uploads with the same name do not clash on disk.
            string accessoryGUIDFileName = System.Guid.NewGuid().ToString() + Path.GetExtension(accessoryFileName);
            int returnValue = 0;

            //从流读取附件的数据
            BinaryReader br = new BinaryReader(objStream);
            // Reads the whole stream into memory from its current position. Length is cast to int,
            // so the content must fit in one array.
            byte[] accessoryData = br.ReadBytes((int)objStream.Length);

            //得到附件所属附件类型对象
            AccessoryDataSet.Sys_AccessoryVWRow objAccessoryRow = FillAccessroyDataRowRule(accessoryID);
            AccessoryTypeCodeID = objAccessoryRow.AccessoryTypeCodeID;

            //设置附件行对象
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryDataTBRow objDataRow = objDataSet.Sys_AccessoryDataTB.NewSys_AccessoryDataTBRow();
            // A data ID is taken even for directory storage, but only the DataBase branch links it
            // to the version row.
            objDataRow.AccessoryDataID = objDictionary.GetDataTableMaxIDRule("Sys_AccessoryDataTB");
            objDataRow.AccessoryData = accessoryData; //将附件数据附加到附件数据行中
            objDataRow.FileExtension = Path.GetExtension(accessoryFileName); //获取文件扩展名

            //设置附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerTBRow objAccessoryVerRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
            // The version ID is taken before the file path is built, because ByID formatting puts
            // the file in a folder derived from this ID.
            objAccessoryVerRow.AccessoryVerID = objDictionary.GetDataTableMaxIDRule("Sys_AccessoryVerTB"); //获取最大的ID编号
            objAccessoryVerRow.AccessoryID = accessoryID;
            objAccessoryVerRow.AccessoryGUIDFileName = accessoryGUIDFileName;
            objAccessoryVerRow.AccessorySize = objStream.Length;
            objAccessoryVerRow.Account = account;
            objAccessoryVerRow.VerNo = verNo;
            // CreateDateTime is stored once and read back later to rebuild the date-based folder,
            // so it must not be changed afterwards. Each DateTime.Now call reads the clock again,
            // so the three timestamps can differ slightly.
            objAccessoryVerRow.CreateDateTime = DateTime.Now;
            objAccessoryVerRow.UpdateDateTime = DateTime.Now;
            objAccessoryVerRow.AccessDateTime = DateTime.Now;
            objAccessoryVerRow.AccessModeCodeID = accessModeCodeID;
            objAccessoryVerRow.StorageModeCodeID = storageModeCodeID;
            objAccessoryVerRow.AccessoryFileName = accessoryFileName;
            objAccessoryVerRow.ContentType = contentType;
            objAccessoryVerRow.DataTypeCodeID = dataTypeCodeID;
            objAccessoryVerRow.StateCodeID = stateCodeID;
            objAccessoryVerRow.Remark = remark;
            objAccessoryVerRow.ClickCount = 0;
            // ReferenceID 0 and ReferenceCount 0 mark an ordinary version: it is neither a
            // snapshot nor referenced by any snapshot.
            objAccessoryVerRow.ReferenceID = 0;
            objAccessoryVerRow.ReferenceCount = 0;

            //设置修改附件行对象
            AccessoryDataSet.Sys_AccessoryTBRow objAccRow = objDataSet.Sys_AccessoryTB.NewSys_AccessoryTBRow();
            objAccRow.AccessoryID = accessoryID;
            // The header update sets only VerCount, one more than the value read from the view
            // above.
            objAccRow.VerCount = objAccessoryRow.VerCount + 1;

            //方案一： 数据库存储方案
            switch (objAccessoryVerRow.StorageModeCodeID)
            {
                case (int)StorageModeCode.DataBase:
                    { 
                        //附件版本表到种子附件表做关联
                        objAccessoryVerRow.AccessoryDataID = objDataRow.AccessoryDataID;

                        DataRow[] rowArray = new DataRow[3] { objDataRow, objAccessoryVerRow, objAccRow};
                        SqlActionCode[] actionArray = new SqlActionCode[3] { SqlActionCode.INSERT, SqlActionCode.INSERT, SqlActionCode.UPDATE };
                        string[] dataTableCodeArray = new string[3] { "Sys_AccessoryDataTB", AccessoryVerTBTableCode, AccessoryTBTableCode };
                        returnValue = objDictionary.BatchExecSqlRule(rowArray, actionArray, dataTableCodeArray, "Default", true) ? 1 : 0;
                    }
                    break;
                case (int)StorageModeCode.Directory:
                    {
                        //附件版本表的AccessoryDataID不指向种子附件数据表
                        DataRow[] rowArray = new DataRow[2] { objAccessoryVerRow, objAccRow};
                        SqlActionCode[] actionArray = new SqlActionCode[2] { SqlActionCode.INSERT, SqlActionCode.UPDATE };
                        string[] dataTableCodeArray = new string[2] { AccessoryVerTBTableCode, AccessoryTBTableCode };
                        returnValue = objDictionary.BatchExecSqlRule(rowArray, actionArray, dataTableCodeArray, "Default", true) ? 1 : 0;
                    }
                    break;
                // The literal storage code 2 and any unknown code both log a warning and set 0
                // without writing any rows. Cleanup of the buffer and stream still runs below.
                case 2: //Web Storage System存储解决方案，暂时未实现
                    LoggerHelper.WriteWarning("Web Storage System存储解决方案未实现， 该操作被停止！", "Web Storage System存储解决方案未实现");
                    returnValue = 0;
                    break;
                default: //未指定存储解决方案
                    LoggerHelper.WriteWarning("未指定存储解决方案， 该操作被停止！", "未指定存储解决方案");
                    returnValue = 0;
                    break;
            }

            //方案二： 物理存储方案
            if (objAccessoryVerRow.StorageModeCodeID == (int)StorageModeCode.Directory && returnValue == 1)
            {
                //物理存储目录
                string pathFormatValue = GetAccessoryPathFormatValueRule(objAccessoryVerRow.CreateDateTime, objAccessoryVerRow.AccessoryVerID, objAccessoryRow.PathFormatCodeID);
                string fileFullName = GetAccessoryFullFileNameRule(objAccessoryVerRow.StorageModeCodeID, objAccessoryVerRow.AccessModeCodeID, objAccessoryRow.AccessoryTypeCode, pathFormatValue, objAccessoryVerRow.AccessoryGUIDFileName, objAccessoryVerRow.AccessoryFileName);

                FileStream fs = null;
                BinaryWriter bw = null;
                try
                {
                    // CreateNew refuses to overwrite an existing file. With GUID names a clash
                    // needs an identical GUID.
                    fs = new FileStream(fileFullName, FileMode.CreateNew, FileAccess.Write);
                    bw = new BinaryWriter(fs);
                    bw.Write(objDataRow.AccessoryData);
                    returnValue = 1;
                }
                catch (Exception e)
                {
                    ExceptionHelper.Handle(e);
                    returnValue = 0;
                }
                finally
                {
                    if (fs != null) fs.Close();
                    if (bw != null) bw.Close();
                }
            }
            // Zeroes the buffer and closes the caller's stream. This is the common exit for
            // success, unsupported storage modes and failed writes.
            Array.Clear(accessoryData, 0, accessoryData.Length);
            if(objStream != null)
                objStream.Close();
            return returnValue;
            #endregion
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在 3：附件版本已超出最大版本号范围</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark, int initialVerNo, int maxVerNo)
        {
            // GetAccessoryMaxVerNoRule returns int.MaxValue when the range is full (result 3).
            // Otherwise it returns the highest number in use, or initialVerNo - 1 when none is in
            // use, and the next number is one more. Example with range 1 to 10: versions 1 to 3
            // lead to 4, no versions lead to 1, and an existing 10 leads to 3.
            int verNo = GetAccessoryMaxVerNoRule(accessoryID, initialVerNo, maxVerNo);
            if (verNo == int.MaxValue)
                return 3;
            verNo++;
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID, accessoryFileName, contentType, objStream, dataTypeCodeID, account, remark, verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark)
        {
            // Without a range the next number is the overall maximum plus one, so the first
            // version gets 0. The cast needs GetScalarRule to return a boxed int.
            int verNo = (int)objDictionary.GetScalarRule("Sys_AccessoryVerTB", "ISNULL(MAX(VerNo), -1)", "AccessoryID = " + accessoryID);
            verNo++;
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID, accessoryFileName, contentType, objStream, dataTypeCodeID, account, remark, verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, HttpPostedFile postedFile, string account, string remark, int verNo)
        {
            // Path.GetFileName strips any directory part from the client-supplied name. Posted
            // uploads are stored with DataTypeCodeID 0.
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark, verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在 3：附件版本已超出最大版本号范围</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, HttpPostedFile postedFile, string account, string remark, int initialVerNo, int maxVerNo)
        {
            int verNo = GetAccessoryMaxVerNoRule(accessoryID, initialVerNo, maxVerNo);
            if (verNo == int.MaxValue)
                return 3;
            verNo++;
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark, verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, HttpPostedFile postedFile, int verNo)
        {
            // Uploads without a state or account are stored with state 1, account "unknownUser"
            // and an empty remark.
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, 1, 
                Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, "unknownUser", "", verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在 3：附件版本已超出最大版本号范围</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, HttpPostedFile postedFile, int initialVerNo, int maxVerNo)
        {
            int verNo = GetAccessoryMaxVerNoRule(accessoryID, initialVerNo, maxVerNo);
            if (verNo == int.MaxValue)
                return 3;
            verNo++;
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, 1, 
                Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, "unknownUser", "", verNo);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, HttpPostedFile postedFile, string account, string remark)
        {
            // Takes the next number after the highest existing version, through the overload that
            // uses MAX(VerNo).
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID,
                Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark);
        }

        /// <summary>
        /// 增加附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <returns>0：发生错误 1：成功 2：版本号已存在</returns>
        public int InsertAccessoryVerRule(int accessoryID, int accessModeCodeID, int storageModeCodeID, HttpPostedFile postedFile)
        {
            return InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, 1,
				Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, "unknownUser", "");
        }
        #endregion

        #region 更新附件版本
        #region 1. 更新所有数据
        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryVerID, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark)
        {
            //参数判断
            try
            {
                // Same checks as on insert. On failure the stream is closed, and false is returned
                // instead of an exception.
                if (accessoryFileName == null || accessoryFileName.Length == 0)
                    throw new ArgumentNullException("accessoryFileName");
                if (contentType == null || contentType.Length == 0)
                    throw new ArgumentNullException("contentType");
                if (objStream == null || objStream.Length == 0)
                    throw new ArgumentNullException("objStream");
                if (account == null || account.Length == 0)
                    throw new ArgumentNullException("account");
            }
            catch (Exception e)
            {
                if (objStream != null)
                    objStream.Close();
                ExceptionHelper.Handle(e);
                return false;
            }

            //业务逻辑处理
            bool flag = true;
            //获取需要更新的附件行对象
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule(accessoryVerID);
            // Both snapshots and seeds are refused. A snapshot's ReferenceID holds its seed's
            // version ID, and SnapShotAccessoryRule sets a seed's ReferenceID to -1, so either
            // value is nonzero.
            if (objAccessoryVerRow.ReferenceID != 0)
            {
                LoggerHelper.WriteWarning("快照附件与快照种子附件都不允许修改， 该操作被停止！", "快照附件与快照种子附件都不允许修改");
                return false;
            }

            // Set before any table name is read below, so both the batch and the single-row update
            // go to this type's partition.
            AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID;
            //得到物理文件名路径格式值
            string pathFormatValue = GetAccessoryPathFormatValueRule(objAccessoryVerRow.CreateDateTime, accessoryVerID, objAccessoryVerRow.PathFormatCodeID);
            //得到物理文件名
            string fileFullName = GetAccessoryFullFileNameRule(objAccessoryVerRow.StorageModeCodeID, objAccessoryVerRow.AccessModeCodeID, objAccessoryVerRow.AccessoryTypeCode, pathFormatValue, objAccessoryVerRow.AccessoryGUIDFileName, objAccessoryVerRow.AccessoryFileName);
            // The new GUID name keeps the GUID stem but takes the extension of the uploaded file:
            // "<guid>.doc" becomes "<guid>.pdf" for a PDF. With VirtualOriginalAccess the folder
            // (named after the stem) stays the same and the file takes the new original name.
            string newFileFullName = GetAccessoryFullFileNameRule(objAccessoryVerRow.StorageModeCodeID, objAccessoryVerRow.AccessModeCodeID, objAccessoryVerRow.AccessoryTypeCode, pathFormatValue, Path.GetFileNameWithoutExtension(objAccessoryVerRow.AccessoryGUIDFileName) + Path.GetExtension(accessoryFileName), accessoryFileName);

            //数据准备
            BinaryReader br = new BinaryReader(objStream);
            byte[] accessoryData = br.ReadBytes((int)objStream.Length);

            AccessoryDataSet objDataSet = new AccessoryDataSet();

            //设置附件数据行对象
            AccessoryDataSet.Sys_AccessoryDataTBRow objDataRow = objDataSet.Sys_AccessoryDataTB.NewSys_AccessoryDataTBRow();
            objDataRow.AccessoryData = accessoryData; //将附件数据附加到附件数据行中
            // A version without a data ID (directory storage) gets 0 here. The value is used only
            // in the DataBase branch, where it keys the content update.
            objDataRow.AccessoryDataID = objAccessoryVerRow.IsAccessoryDataIDNull() ? 0 : objAccessoryVerRow.AccessoryDataID;
            objDataRow.FileExtension = Path.GetExtension(accessoryFileName); //获取文件扩展名

            //设置附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerTBRow objNewAccessoryVerRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
            objNewAccessoryVerRow.AccessoryVerID = accessoryVerID;
            objNewAccessoryVerRow.AccessoryGUIDFileName = Path.GetFileNameWithoutExtension(objAccessoryVerRow.AccessoryGUIDFileName) + Path.GetExtension(accessoryFileName); //更新后的全球唯一文件名
            objNewAccessoryVerRow.AccessorySize = objStream.Length;
            objNewAccessoryVerRow.Account = account;
            objNewAccessoryVerRow.UpdateDateTime = DateTime.Now;
            objNewAccessoryVerRow.AccessDateTime = DateTime.Now;
            objNewAccessoryVerRow.AccessoryFileName = accessoryFileName;
            objNewAccessoryVerRow.ContentType = contentType;
            objNewAccessoryVerRow.DataTypeCodeID = dataTypeCodeID;
            objNewAccessoryVerRow.Remark = remark;
            
            //处理方案一
            switch (objAccessoryVerRow.StorageModeCodeID)
            {
                case (int)StorageModeCode.DataBase:
                    {
                        DataRow[] rowArray = new DataRow[2] { objDataRow, objNewAccessoryVerRow};
                        SqlActionCode[] actionArray = new SqlActionCode[2] { SqlActionCode.UPDATE, SqlActionCode.UPDATE };
                        string[] dataTableCodeArray = new string[2] { "Sys_AccessoryDataTB", AccessoryVerTBTableCode };
                        flag = flag && objDictionary.BatchExecSqlRule(rowArray, actionArray, dataTableCodeArray, "Default", true);
                    }
                    break;
                case (int)StorageModeCode.Directory:
                    {
                        flag = flag && objDictionary.UpdateDataTableRule(objNewAccessoryVerRow, AccessoryVerTBTableCode);
                    }
                    break;
                case 2:
                    //Web Storage System存储解决方案，暂时未实现
                    LoggerHelper.WriteWarning("Web Storage System存储解决方案未实现， 该操作被停止！", "Web Storage System存储解决方案未实现");
                    flag = false;
                    break;
                default:
                    LoggerHelper.WriteWarning("未指定存储解决方案， 该操作被停止！", "未指定存储解决方案");
                    flag = false;
                    break;
            }

            //删除物理文件
            try
            {
                if (flag && File.Exists(fileFullName)) //如果数据已更新且文件存在则删除文件
                    File.Delete(fileFullName);
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                flag = false;
            }

            //处理方案二
            if (objAccessoryVerRow.StorageModeCodeID == (int)StorageModeCode.Directory)
            {
                if (flag)
                {
                    FileStream fs = null;
                    BinaryWriter bw = null;
                    try
                    {
                        fs = new FileStream(newFileFullName, FileMode.CreateNew, FileAccess.Write);
                        bw = new BinaryWriter(fs);
                        bw.Write(objDataRow.AccessoryData);
                        flag = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHelper.Handle(e);
                        flag = false;
                    }
                    finally
                    {
                        if (fs != null) fs.Close();
                        if (bw != null) bw.Close();
                    }
                }
            }

            //清除该版本的URL缓存
            if (SysVariable.CurrentContext != null)
                SysVariable.CurrentContext.Cache.Remove("AccessoryURL:" + objAccessoryVerRow.AccessoryID + ":" + objAccessoryVerRow.VerNo);

            Array.Clear(accessoryData, 0, accessoryData.Length);
            if (objStream != null)
                objStream.Close();
            return flag;
        }

        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryID, int verNo, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark)
        {
            // Turns the pair of accessory ID and version number into a version ID. A null result
            // means no such version exists, and false is returned.
            object accessoryVerID = objDictionary.GetScalarRule("Sys_AccessoryVerTB", "AccessoryVerID", "AccessoryID = " + accessoryID + " AND VerNo = " + verNo);
            if (accessoryVerID == null)
                return false;
            return UpdateAccessoryVerRule((int)accessoryVerID, accessoryFileName, contentType, objStream, dataTypeCodeID, account, remark);
        }
        #endregion

        #region 2. 只更新有效字段（以下为辅助业务逻辑）
        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryVerID, HttpPostedFile postedFile, string account, string remark)
        {
            return UpdateAccessoryVerRule(accessoryVerID, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark);
        }

        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryID, int verNo, HttpPostedFile postedFile, string account, string remark)
        {
            return UpdateAccessoryVerRule(accessoryID, verNo, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark);
        }

        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryVerID, HttpPostedFile postedFile)
        {
            return UpdateAccessoryVerRule(accessoryVerID, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, "unknownUser", "");
        }

        /// <summary>
        /// 更新附件版本
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerRule(int accessoryID, int verNo, HttpPostedFile postedFile)
        {
            return UpdateAccessoryVerRule(accessoryID, verNo, Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, "unknownUser", "");
        }

        /// <summary>
        /// 更新附件版本号
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <param name="verNo">版本号</param>
        /// <returns>1：成功 0：发生错误 2：版本号已存在</returns>
        public int UpdateAccessoryVerNoRule(string searchCondition, int verNo)
        {
            //获取需要更新的附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule(searchCondition);

            // Only another version of the same accessory holding the target number blocks the
            // change (result 2). The current number is excluded, so setting a version to its own
            // number succeeds.
            object obj = objDictionary.GetScalarRule("Sys_AccessoryVerTB", "VerNo", "AccessoryID = " + objAccessoryVerRow.AccessoryID + " AND VerNo <> " + objAccessoryVerRow.VerNo + " AND VerNo = " + verNo);
            if (obj != null)
                return 2;

            // Set from the loaded row so the update hits the version's partition table. Only
            // AccessoryVerID and VerNo are assigned on the row passed in.
            AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID; 
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVerTBRow objDataRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
            objDataRow.AccessoryVerID = objAccessoryVerRow.AccessoryVerID;
            objDataRow.VerNo = verNo;
            if (!objDictionary.UpdateDataTableRule(objDataRow, AccessoryVerTBTableCode))
                return 0;
            return 1;
        }

        /// <summary>
        /// 更新附件版本状态
        /// </summary>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryVerStateRule(int stateCodeID, string searchCondition)
        {
            //获取需要更新的附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule(searchCondition);

            // Only AccessoryVerID and StateCodeID are assigned on the row passed to the update.
            // The condition may be anything FillAccessoryVerDataRowRule accepts.
            AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID;
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVerTBRow objDataRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
            objDataRow.AccessoryVerID = objAccessoryVerRow.AccessoryVerID;
            objDataRow.StateCodeID = stateCodeID;
            return objDictionary.UpdateDataTableRule(objDataRow, AccessoryVerTBTableCode);
        }

        /// <summary>
        /// 更新附件引用计数
        /// </summary>
        /// <param name="increment">引用计数增加值</param>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessoryReferenceCountRule(int increment, int accessoryVerID)
        {
            //获取需要更新的附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule("AccessoryVerID = " + accessoryVerID);
            AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID; 

            // The new value is passed as an expression that adds to the current column, so a
            // negative increment lowers it: -1 gives "ReferenceCount + -1".
            return objDictionary.UpdateScalarRule(AccessoryVerTBTableCode, "ReferenceCount", "AccessoryVerID = " + accessoryVerID, "ReferenceCount + " + increment, true);
        }

        /// <summary>
        /// 更新附件最后访问日期
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool UpdateAccessDateTime(string searchCondition)
        {
            //获取需要更新的附件版本行对象
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule(searchCondition);
            this.AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID;
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVerTBRow objDataRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
            objDataRow.AccessoryVerID = objAccessoryVerRow.AccessoryVerID;
            objDataRow.AccessDateTime = DateTime.Now;
            return objDictionary.UpdateDataTableRule(objDataRow, AccessoryVerTBTableCode);
        }
        #endregion
        #endregion

        #region 删除附件版本
        #region 1. 指定附件版本ID编号
        /// <summary>
        /// 删除附件版本
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool RemoveAccessoryVerRule(int accessoryVerID)
        {
            //业务逻辑处理
            AccessoryDataSet.Sys_AccessoryVerVWRow objAccessoryVerRow = FillAccessoryVerDataRowRule(accessoryVerID);
            bool flag = true;
            // A version that snapshots still point to cannot be removed until every one of those
            // snapshots is gone and ReferenceCount is back at 0.
            if (objAccessoryVerRow.ReferenceCount != 0)
            {
                LoggerHelper.WriteWarning("该快照种子附件还存在引用不允许删除， 该操作被停止！", "该快照种子附件还存在引用不允许删除");
                return false;
            }
            this.AccessoryTypeCodeID = objAccessoryVerRow.AccessoryTypeCodeID;
            // Only versions that are not snapshots own a file: ReferenceID 0 for a plain version
            // and -1 for a seed. A snapshot shares its seed's file, so deleting a file here would
            // break the seed.
            if (objAccessoryVerRow.ReferenceID <= 0)
            {
                //得到物理文件名路径格式值
                string pathFormatValue = GetAccessoryPathFormatValueRule(objAccessoryVerRow.CreateDateTime, accessoryVerID, objAccessoryVerRow.PathFormatCodeID);
                //得到物理文件名
                string fileFullName = GetAccessoryFullFileNameRule(objAccessoryVerRow.StorageModeCodeID, objAccessoryVerRow.AccessModeCodeID, objAccessoryVerRow.AccessoryTypeCode, pathFormatValue, objAccessoryVerRow.AccessoryGUIDFileName, objAccessoryVerRow.AccessoryFileName);

                try
                {
                    // With VirtualOriginalAccess the whole per-version folder is removed
                    // recursively. The File.Exists check after it then finds nothing.
                    if (objAccessoryVerRow.AccessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess && Directory.Exists(Path.GetDirectoryName(fileFullName)))  //如果目录存在则删除目录
                    {
                        Directory.Delete(Path.GetDirectoryName(fileFullName), true);
                    }
                    if (File.Exists(fileFullName)) //如果文件存在则删除文件
                    {
                        File.Delete(fileFullName);
                    }
                    flag = true;
                }
                catch (Exception e)
                {
                    ExceptionHelper.Handle(e);
                    flag = false;
                }
            }

            //删除附件版本数据表中的指定字段
            flag = flag && objDictionary.RemoveDataTableRule(AccessoryVerTBTableCode, "AccessoryVerID = " + accessoryVerID);
            if (!objAccessoryVerRow.IsAccessoryDataIDNull())
                flag = flag && objDictionary.RemoveDataTableRule("Sys_AccessoryDataTB", "AccessoryDataID = " + objAccessoryVerRow.AccessoryDataID);

            // Clears both the view key and the ":Download" key that GetAccessoryURLRule may have
            // stored for this version.
            string accessoryURLKey = "AccessoryURL:" + objAccessoryVerRow.AccessoryID + ":" + objAccessoryVerRow.VerNo;
            if (SysVariable.CurrentContext != null)
            {
                SysVariable.CurrentContext.Cache.Remove(accessoryURLKey);
                SysVariable.CurrentContext.Cache.Remove(accessoryURLKey + ":Download");
            }

            //设置修改附件数据行对象
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryTBRow objAccRow = objDataSet.Sys_AccessoryTB.NewSys_AccessoryTBRow();
            objAccRow.AccessoryID = objAccessoryVerRow.AccessoryID;
            // VerCount is recounted from the rows left in the partition table rather than
            // decremented, so it matches the actual number of versions.
            objAccRow.VerCount = objDictionary.GetDataTableItemCountRule("AccessoryID = " + objAccessoryVerRow.AccessoryID, AccessoryVerTBTableCode);
            flag = flag && objDictionary.UpdateDataTableRule(objAccRow, AccessoryTBTableCode);


            // When the last snapshot of a seed goes, the seed's count drops to 0 and the seed
            // version is removed recursively; it now passes the ReferenceCount check. If that
            // leaves the seed's accessory with no versions, the whole accessory is removed. The
            // seed's AccessoryID is read first because its row is gone afterwards.
            if (objAccessoryVerRow.ReferenceID > 0)
            {
                flag = flag && UpdateAccessoryReferenceCountRule(-1, objAccessoryVerRow.ReferenceID);
                int referenceCount = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryVerTB", "ReferenceCount", "AccessoryVerID = " + objAccessoryVerRow.ReferenceID));
                if(referenceCount == 0)
                {
                    //删除引用附件
                    int accessoryID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryVerTB", "AccessoryID", "AccessoryVerID = " + objAccessoryVerRow.ReferenceID));
                    flag = flag && RemoveAccessoryVerRule(objAccessoryVerRow.ReferenceID);
                    int verCount = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryTB", "VerCount", "AccessoryID = " + accessoryID));
                    if (verCount == 0)
                    {
                        flag = flag && RemoveAccessoryRule(accessoryID.ToString());
                    }
                }
            }
            return flag;
        }

        #endregion

        #region 2. 指定附件版本ID编号字符串
        /// <summary>
        /// 删除附件版本
        /// </summary>
        /// <param name="accessoryVerIDString">附件版本ID编码字符串， 以逗号分割</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool RemoveAccessoryVerRule(string accessoryVerIDString)
        {
            //定义变量
            bool flag = true;

            //参数判断
            if (accessoryVerIDString == "")
                return true;

            //业务逻辑处理
            string[] accessoryVerIDArray = accessoryVerIDString.Split(',');
            // int.Parse throws on an empty or non-numeric item such as the middle of "3,,5", and
            // that exception is not caught here. Because of the && chain, IDs after the first
            // failure are not attempted.
            foreach (string accessoryVerID in accessoryVerIDArray)
            {
                flag = flag && RemoveAccessoryVerRule(int.Parse(accessoryVerID));
            }

            return flag;
        }

        /// <summary>
        /// 删除附件版本
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool RemoveAccessoryVerByConditionRule(string searchCondition)
        {
            //获取需要删除的附件版本表条件串
            string accessoryVerIDString = objDictionary.GetScalarStrRule("Sys_AccessoryVerTB", "AccessoryVerID", searchCondition);
            // The IDs found are passed on as a comma list. When none are found, the string handed
            // on is empty and the call returns true.
            return RemoveAccessoryVerRule(accessoryVerIDString);
        }
        #endregion
        #endregion

        #region 清空附件版本信息
        /// <summary>
        /// 清空附件版本信息
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool ClearAccessoryVerRule(int accessoryID)
        {
            //参数判断
            string accessoryVerIDString = objDictionary.GetScalarStrRule("Sys_AccessoryVerTB", "AccessoryVerID", "AccessoryID = " + accessoryID + " ORDER BY VerNo DESC");
            if (accessoryVerIDString == "")
                return true;
            bool flag = true;

            //获取最大附件版本ID编码
            int lastAccessoryVerID = SysFunction.IntParse(accessoryVerIDString.Split(',')[0]);
            if (accessoryVerIDString.IndexOf(",") != -1)
            {
                string olderAccessoryVerIDString = accessoryVerIDString.Substring(lastAccessoryVerID.ToString().Length + 1);
                //移除并保留最大附件版本，其余全部移除
                flag = flag && RemoveAccessoryVerRule(olderAccessoryVerIDString);
            }
            //更新最大附件版本的版本号为0
            if (AccessoryPartition != 0)
                this.AccessoryTypeCodeID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_AccessoryVerVW", "AccessoryTypeCodeID", "AccessoryVerID = " +  lastAccessoryVerID));
            flag = flag && objDictionary.UpdateScalarRule(AccessoryVerTBTableCode, "VerNo", "AccessoryVerID = " + lastAccessoryVerID, 0);

            return flag;
        }
        #endregion

        #region 获取附件内容
        #region 获取附件内容DataReader
        /// <summary>
        /// 获取附件内容DataReader
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <param name="dataTableCode">数据表编码</param>
        /// <returns>附件内容DataReader</returns>
        public IDataReader GetAccessoryDataReaderRule(string searchCondition, string dataTableCode)
        {
            return objDictionary.GetDataTableDataReaderRule(-1, searchCondition, dataTableCode);
        }
        #endregion

        #region 更新附件内容DataSet
        /// <summary>
        /// 更新附件内容DataSet
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <param name="dataTableCode">数据表编码</param>
        /// <returns>附件内容DataSet</returns>
		public AccessoryDataSet FillAccessoryDataSetRule(string searchCondition, string dataTableCode)
		{
            AccessoryDataSet objDataSet = new AccessoryDataSet();
			objDictionary.FillDataTableDataSetRule(objDataSet, searchCondition, dataTableCode);
            return objDataSet;
		}
        #endregion

        #region 更新附件版本内容DataRow
        /// <summary>
        /// 更新附件版本内容DataRow
        /// </summary>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <returns>附件版本内容DataRow</returns>
		public AccessoryDataSet.Sys_AccessoryVerVWRow FillAccessoryVerDataRowRule(int accessoryVerID)
		{
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow = objDataSet.Sys_AccessoryVerVW.NewSys_AccessoryVerVWRow();
			objDictionary.FillDataTableDataRowRule(objDataRow, accessoryVerID);
            return objDataRow;
		}

        /// <summary>
        /// 更新附件版本内容DataRow
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>附件版本内容DataRow</returns>
        public AccessoryDataSet.Sys_AccessoryVerVWRow FillAccessoryVerDataRowRule(string searchCondition)
        {
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow = objDataSet.Sys_AccessoryVerVW.NewSys_AccessoryVerVWRow();
            objDictionary.FillDataTableDataRowRule(objDataRow, searchCondition);
            return objDataRow;
        }


        /// <summary>
        /// 通过附件全文索引获取附件ID数据读取器
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <returns>附件ID数据读取器</returns>
        public IDataReader GetAccessoryDataIDDataReaderByFullIndexRule(string keyWord)
        {
            // Example: "annual  report" gives the terms "annual" and "report" (the empty item from
            // the double space is dropped), which become '"annual" and "report"'. Single quotes in
            // a word are doubled. Input with no words becomes "''".
            string[] keyWordArray = keyWord.Split(" ".ToCharArray());
            keyWord = "";
            foreach (string str in keyWordArray)
            {
                if (str != "")
                    keyWord = keyWord + "\"" +  str.Replace("'", "''") +"\" and ";
            }
            if (keyWord != "")
                keyWord = keyWord.Substring(0, keyWord.Length - 5);
            keyWord = "'" + keyWord + "'";
            return objAccessory.GetAccessoryDataIDDataReaderByFullIndex(keyWord);
        }
        #endregion
        #endregion

        #region 新增附件（包括2步操作： 1. 新增附件名称， 2. 新增附件版本）
        /// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="accessoryName">附件名称</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <returns>0：发生错误 大于0：附件ID编码</returns>
        public int InsertAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string accessoryName, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark, int verNo, int pathFormatCodeID)
        {
            //参数判断
            try
            {
                // These checks repeat the version insert's checks and add the name, so bad input
                // is rejected before any header row exists.
                if (accessoryName == null || accessoryName.Length == 0)
                    throw new ArgumentNullException("accessoryName");
                if (accessoryFileName == null || accessoryFileName.Length == 0)
                    throw new ArgumentNullException("accessoryFileName");
                if (contentType == null || contentType.Length == 0)
                    throw new ArgumentNullException("contentType");
                if (objStream == null || objStream.Length == 0)
                    throw new ArgumentNullException("objStream");
                if (account == null || account.Length == 0)
                    throw new ArgumentNullException("account");
            }
            catch (Exception e)
            {
                if(objStream != null )
                    objStream.Close();
                ExceptionHelper.Handle(e);
                return 0;
            }

            //1. 增加附件名称
            int accessoryID = InsertAccessoryNameRule(accessoryTypeCodeID, accessoryName, pathFormatCodeID);
            if (accessoryID == 0)
                return 0;

            //2. 增加附件版本
            int flag = InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID, accessoryFileName, contentType, objStream, dataTypeCodeID, account, remark, verNo);
            
            //3. 删除附件名称
            if (flag == 0 || flag == 2)
            {
                RemoveAccessoryRule(accessoryID.ToString());
                return 0;
            }
            return accessoryID;
        }

        /// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="accessoryName">附件名称</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="objStream">包含文件的数据流</param>
        /// <param name="dataTypeCodeID">数据类型ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 大于0：附件ID编码</returns>
        public int InsertAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string accessoryName, string accessoryFileName, string contentType, Stream objStream, int dataTypeCodeID, string account, string remark, int verNo)
        {
            //1. 增加附件名称
            return InsertAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, stateCodeID, accessoryName, accessoryFileName, contentType, objStream, dataTypeCodeID, account, remark, verNo, 0);
        }

        /// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <returns>0：发生错误 大于0：附件ID编码</returns>
        public int InsertAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, HttpPostedFile postedFile, string account, string remark, int verNo, int pathFormatCodeID)
        {
            return InsertAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, stateCodeID, Path.GetFileNameWithoutExtension(postedFile.FileName), Path.GetFileName(postedFile.FileName), postedFile.ContentType, postedFile.InputStream, 0, account, remark, verNo, pathFormatCodeID);
        }

        /// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="account">帐号</param>
        /// <param name="remark">备注</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 大于0：附件ID编码</returns>
        public int InsertAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, HttpPostedFile postedFile, string account, string remark, int verNo)
        {
			return InsertAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, stateCodeID, postedFile, account, remark, verNo, 0);
		}

        /// <summary>
        /// 新增附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="postedFile">HttpPostedFile实例</param>
        /// <param name="verNo">版本号</param>
        /// <returns>0：发生错误 大于0：附件ID编码</returns>
        public int InsertAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, HttpPostedFile postedFile, int verNo)
        {
			return InsertAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, 1, postedFile, 
				"unknownUser", "", verNo);
		}

        /// <summary>
        /// 批量导入附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="serverPath">服务器路径</param>
        /// <param name="deleteFlag">是否删除源数据</param>
        /// <param name="verNo">版本号</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool BatchImportAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string account, string serverPath, bool deleteFlag, int verNo, int pathFormatCodeID)
        {
            //参数判断
            try
            {
                if (account == null || account.Length == 0)
                    throw new ArgumentNullException("account");
                if (serverPath == null || serverPath.Length == 0)
                    throw new ArgumentNullException("serverPath");
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //业务逻辑处理
            string[] fileFullNameArray = Directory.GetFiles(serverPath); //得到所有文件的完全文件名（包含路径）
            FileStream fileStream = null;
            foreach (string fileFullName in fileFullNameArray)
            {
                try
                {
                    fileStream = new FileStream(fileFullName, FileMode.Open, FileAccess.Read);
                    // Each file becomes its own accessory with content type "Unknown" and the
                    // fixed remark.
                    int accessoryID = InsertAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, stateCodeID, Path.GetFileNameWithoutExtension(fileFullName), Path.GetFileName(fileFullName),
                        "Unknown", fileStream, 0, account, "系统导入", verNo, pathFormatCodeID);
                    // InsertAccessoryRule has already closed the stream on its return paths. This
                    // second Close has no effect.
                    fileStream.Close();
                    if (accessoryID == 0) //发生错误
                        throw new ArgumentException("批量导入附件出错");

                    // The source file is deleted only after its import succeeded. The first
                    // failure returns false, and files imported earlier stay imported (and deleted
                    // if deleteFlag is set).
                    if (deleteFlag)
                        File.Delete(fileFullName);
                }
                catch(Exception e)
                {
                    ExceptionHelper.Handle(e);
					if (fileStream != null)
						fileStream.Close();
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// 批量导入附件
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="serverPath">服务器路径</param>
        /// <param name="deleteFlag">是否删除源数据</param>
        /// <param name="verNo">版本号</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool BatchImportAccessoryRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int stateCodeID, string account, string serverPath, bool deleteFlag, int verNo)
        {
            return BatchImportAccessoryRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, stateCodeID, account, serverPath, deleteFlag, verNo, 0);
        }

        /// <summary>
        /// 批量导入附件版本
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <param name="stateCodeID">状态ID编码</param>
        /// <param name="account">帐号</param>
        /// <param name="serverPath">服务器路径</param>
        /// <param name="deleteFlag">是否删除源数据</param>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
        public bool BatchImportAccessoryVerRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int pathFormatCodeID, int stateCodeID, string account, string serverPath, bool deleteFlag, int accessoryID, int initialVerNo, int maxVerNo)
        {
            //参数判断
            try
            {
                if (account == null || account.Length == 0)
                    throw new ArgumentNullException("account");
                if (serverPath == null || serverPath.Length == 0)
                    throw new ArgumentNullException("serverPath");
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                return false;
            }

            //业务逻辑处理
            string[] fileFullNameArray = Directory.GetFiles(serverPath); //得到所有文件的完全文件名（包含路径）
            FileStream fileStream = null;
            // An ID of 0 creates one new header with a fixed name, and every file becomes a
            // version of it. A nonzero ID adds the files as versions of that existing accessory.
            if (accessoryID == 0)
                accessoryID = InsertAccessoryNameRule(accessoryTypeCodeID, "批量上传附件", pathFormatCodeID);
            if (accessoryID == 0)
                return false;
            foreach (string fileFullName in fileFullNameArray)
            {
                try
                {
                    fileStream = new FileStream(fileFullName, FileMode.Open, FileAccess.Read);
                    //2. 增加附件版本
                    int flag = InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, stateCodeID,
                        Path.GetFileName(fileFullName), "unknown", fileStream, 0, account, "系统批量导入", initialVerNo, maxVerNo);
                    fileStream.Close();
                    if (flag == 0) //发生错误
                        throw new ArgumentException("批量导入附件版本出错");
                    if (flag == 2) //版本号已存在
                        throw new ArgumentException("附件版本已存在，批量导入附件版本出错");
                    if (flag == 3) //附件版本超出最大版本号
                        throw new ArgumentException("附件版本已超出最大版本号范围，批量导入附件版本出错");

                    if (deleteFlag)
                        File.Delete(fileFullName);
                }
                catch (Exception e)
                {
                    ExceptionHelper.Handle(e);
                    if (fileStream != null)
                        fileStream.Close();
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 批量导入附件版本
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="pathFormatCodeID">路径格式化ID编号</param>
        /// <param name="serverPath">服务器路径</param>
        /// <param name="deleteFlag">是否删除源数据</param>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>TRUE：成功 FALSE：失败</returns>
		public bool BatchImportAccessoryVerRule(int accessoryTypeCodeID, int accessModeCodeID, int storageModeCodeID, int pathFormatCodeID, string serverPath, bool deleteFlag, int accessoryID, int initialVerNo, int maxVerNo)
        {
            return BatchImportAccessoryVerRule(accessoryTypeCodeID, accessModeCodeID, storageModeCodeID, pathFormatCodeID, 1, "unknownUser", serverPath, deleteFlag, accessoryID, initialVerNo, maxVerNo);
        }
        #endregion

        #region 获取附件的完全文件名
        #region 通过附件版本ID编码获取附件的完全文件名
        /// <summary>
        /// 获取附件的完全文件名
        /// </summary>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="accessoryTypeCode">附件类型编码</param>
        /// <param name="pathFormatValue">路径格式化字符串值</param>
        /// <param name="accessoryGUIDFileName">附件全球唯一的文件名</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <returns>附件的完全文件名</returns>
        public string GetAccessoryFullFileNameRule(int storageModeCodeID, int accessModeCodeID, string accessoryTypeCode, string pathFormatValue, string accessoryGUIDFileName, string accessoryFileName)
        {
            // Example with folder "...\Doc\12000": VirtualOriginalAccess gives
            // "...\Doc\12000\<guid stem>\plan.docx", while the other modes give
            // "...\Doc\12000\<guid>.docx".
            string path = GetAccessoryDirectoryRule(storageModeCodeID, accessModeCodeID, accessoryTypeCode, pathFormatValue, accessoryGUIDFileName);
            if (accessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess)
            {
                return path + "\\" + accessoryFileName;
            }
            else
            {
                return path + "\\" + accessoryGUIDFileName;
            }
        }

        /// <summary>
        /// 获取附件的完全文件名
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>附件的完全文件名</returns>
        public string GetAccessoryFullFileNameRule(string searchCondition)
        {
            AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow = FillAccessoryVerDataRowRule(searchCondition);
            // If no version matches the condition, the key column stays null and an empty name is
            // returned.
            if (objDataRow.IsNull("AccessoryVerID"))
                return "";
            // A snapshot has no file of its own, so the lookup follows ReferenceID to the seed's
            // file.
            if (objDataRow.ReferenceID > 0)
                return GetAccessoryFullFileNameRule("AccessoryVerID = " + objDataRow.ReferenceID);
            //得到物理文件名路径格式值
            string pathFormatValue = GetAccessoryPathFormatValueRule(objDataRow.CreateDateTime, objDataRow.AccessoryVerID, objDataRow.PathFormatCodeID);
            //得到物理文件名
            string fileFullName = GetAccessoryFullFileNameRule(objDataRow.StorageModeCodeID, objDataRow.AccessModeCodeID, objDataRow.AccessoryTypeCode, pathFormatValue, objDataRow.AccessoryGUIDFileName, objDataRow.AccessoryFileName);
            // A missing file triggers caching of the matching rows. The name is returned even if
            // caching failed. Rows that are not stored in the database are skipped by
            // IniCacheRule, so their files are not recreated.
            if (!File.Exists(fileFullName))
            {
                IniCacheRule(searchCondition);
            }
            return fileFullName;
        }
        #endregion
        #endregion

        #region 获取附件虚拟路径

        #region GetAccessoryURLRule(int storageModeCodeID, int accessModeCodeID, string accessoryTypeCode, string pathFormatValue, string accessoryGUIDFileName, string accessoryFileName, int accessoryVerID, bool isDownloadUrl)
        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="storageModeCodeID">存储方式ID编码</param>
        /// <param name="accessModeCodeID">访问方式ID编码</param>
        /// <param name="accessoryTypeCode">附件类型编码</param>
        /// <param name="pathFormatValue">路径格式化字符串值</param>
        /// <param name="accessoryGUIDFileName">附件全球唯一的文件名</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <param name="accessoryVerID">附件版本ID编码</param>
        /// <param name="isDownloadUrl">是否为下载URL</param>
        /// <returns>附件的虚拟路径</returns>
        public string GetAccessoryURLRule(int storageModeCodeID, int accessModeCodeID, string accessoryTypeCode, string pathFormatValue, string accessoryGUIDFileName, string accessoryFileName, int accessoryVerID, bool isDownloadUrl)
        {
            string url = "";
            string basePath = "";
            // Physical access and download requests both go through the download handler by
            // version ID, so the returned URL contains no file path.
            if (accessModeCodeID == (int)AccessModeCode.PhysicalAccess || isDownloadUrl)
            {
                url = SysVariable.ApplicationPath + "/Handler/DownLoadAccessory.aspx?AccessoryVerID=" + accessoryVerID;
                return url;
            }

            // Virtual URLs follow the same layout as GetAccessoryDirectoryRule but with forward
            // slashes, for example "<base>/Doc/12000/<guid>.docx". VirtualOriginalAccess adds the
            // "<guid stem>/" folder and uses the original file name.
            if (accessModeCodeID == (int)AccessModeCode.VirtualAccess || accessModeCodeID == (int)AccessModeCode.VirtualOriginalAccess)
            {
                if (storageModeCodeID == (int)StorageModeCode.DataBase)
                {
                    basePath = ApplicationConfiguration.VirtualCachePath;
                }
                else if (storageModeCodeID == (int)StorageModeCode.Directory)
                {
                    basePath = ApplicationConfiguration.VirtualStoragePath;
                }
                else
                {
                    LoggerHelper.WriteWarning("未知的附件存储方式， 该操作被停止！", "未知的附件存储方式");
                    return "";
                }

                if (pathFormatValue != "")
                {
                    if (accessModeCodeID == (int)AccessModeCode.VirtualAccess)
                    {
                        url = basePath + "/" + accessoryTypeCode + "/" + pathFormatValue + "/" + accessoryGUIDFileName;
                    }
                    else
                    {
                        url = basePath + "/" + accessoryTypeCode + "/" + pathFormatValue + "/" + Path.GetFileNameWithoutExtension(accessoryGUIDFileName) + "/" + accessoryFileName;
                    }
                }
                else
                {
                    if (accessModeCodeID == (int)AccessModeCode.VirtualAccess)
                    {
                        url = basePath + "/" + accessoryTypeCode + "/" + accessoryGUIDFileName;
                    }
                    else
                    {
                        url = basePath + "/" + accessoryTypeCode + "/" + Path.GetFileNameWithoutExtension(accessoryGUIDFileName) + "/" + accessoryFileName;
                    }
                }
            }
            else
            {
                LoggerHelper.WriteWarning("未知的附件访问方式， 该操作被停止！", "未知的附件访问方式");
                return "";
            }
            return url;
        }

        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="defaultUrl">默认URL（在虚拟路径为空的情况下返回的默认URL）</param>
        /// <param name="isIncreaseClickCount">是否增加下载量</param>
		/// <param name="isEnableCache">是否启用缓存</param>
        /// <param name="isDownloadUrl">是否为下载URL</param>
        /// <returns>附件的虚拟路径</returns>
		public string GetAccessoryURLRule(int accessoryID, int verNo, string defaultUrl, bool isIncreaseClickCount, bool isEnableCache, bool isDownloadUrl)
        {
            // Download URLs get a ":Download" suffix so both forms are cached separately.
            // UpdateAccessoryVerRule and RemoveAccessoryVerRule clear keys in this same format.
            string accessoryURLKey = "AccessoryURL:" + accessoryID + ":" + verNo + (isDownloadUrl ? ":Download" : "");
            string url = defaultUrl;
            if (accessoryID == 0)
                return defaultUrl;

            // The row is loaded even when the URL is cached, because the click counters need its
            // type.
            AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow = FillAccessoryVerDataRowRule("AccessoryID = " + accessoryID + " AND VerNo = " + verNo);
            if (objDataRow.IsNull("AccessoryVerID"))
                return defaultUrl;
            // For a snapshot the seed's row replaces it, so the path and URL come from the seed.
            // The click counters below are still raised on the requested accessory and version.
            if (objDataRow.ReferenceID > 0)
                objDataRow = FillAccessoryVerDataRowRule(objDataRow.ReferenceID);
            string pathFormatValue = GetAccessoryPathFormatValueRule(objDataRow.CreateDateTime, objDataRow.AccessoryVerID, objDataRow.PathFormatCodeID);
            if (isEnableCache && SysVariable.CurrentContext != null && SysVariable.CurrentContext.Cache[accessoryURLKey] != null)
            {
                url = SysVariable.CurrentContext.Cache[accessoryURLKey].ToString();
            }
            else
            {
                // Database-stored content must exist as a file under the cache path before a
                // virtual URL can point at it. FileCacheRule writes the file when it is missing,
                // and 0 ends with the default URL.
                if (objDataRow.StorageModeCodeID == (int)StorageModeCode.DataBase)
                {
                    string fileName = GetAccessoryFullFileNameRule(objDataRow.StorageModeCodeID, objDataRow.AccessModeCodeID, objDataRow.AccessoryTypeCode, pathFormatValue, objDataRow.AccessoryGUIDFileName, objDataRow.AccessoryFileName);
                    if (FileCacheRule(fileName, objDataRow.AccessoryDataID, (int)objDataRow.AccessorySize) == 0)
                        return defaultUrl;
                }
                url = GetAccessoryURLRule(objDataRow.StorageModeCodeID, objDataRow.AccessModeCodeID, objDataRow.AccessoryTypeCode, pathFormatValue, objDataRow.AccessoryGUIDFileName, objDataRow.AccessoryFileName, objDataRow.AccessoryVerID, isDownloadUrl);
                if (SysVariable.CurrentContext != null)
                    SysVariable.CurrentContext.Cache.Insert(accessoryURLKey, url, null, DateTime.MaxValue, TimeSpan.FromMinutes(30));
            }

            // Adds one to the version's ClickCount and to the header's SumClickCount. If either
            // update fails, the default URL is returned even though a URL was built.
            if (isIncreaseClickCount)
            {
                this.AccessoryTypeCodeID = objDataRow.AccessoryTypeCodeID;
                bool flag = true;
                //对下载量加1
                flag = flag && objDictionary.IncreaseIntScalarRule(AccessoryVerTBTableCode, "ClickCount", "AccessoryID = " + accessoryID + " AND VerNo = " + verNo, 1);
                //对总的下载量加1
                flag = flag && objDictionary.IncreaseIntScalarRule(AccessoryTBTableCode, "SumClickCount", "AccessoryID = " + accessoryID, 1);
                if (!flag) //如果更新失败则返回默认值
                    return defaultUrl;
            }

            return url;
        }

        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="defaultUrl">默认URL（在虚拟路径为空的情况下返回的默认URL）</param>
        /// <param name="isIncreaseClickCount">是否增加下载量</param>
		/// <param name="isEnableCache">是否启用缓存</param>
        /// <returns>附件的虚拟路径</returns>
		public string GetAccessoryURLRule(int accessoryID, int verNo, string defaultUrl, bool isIncreaseClickCount, bool isEnableCache)
		{
            return GetAccessoryURLRule(accessoryID, verNo, defaultUrl, isIncreaseClickCount, isEnableCache, false);
		}

        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="defaultUrl">默认URL（在虚拟路径为空的情况下返回的默认URL）</param>
        /// <param name="isIncreaseClickCount">是否增加下载量</param>
        /// <returns>附件的虚拟路径</returns>
        public string GetAccessoryURLRule(int accessoryID, int verNo, string defaultUrl, bool isIncreaseClickCount)
        {
			return GetAccessoryURLRule(accessoryID, verNo, defaultUrl, isIncreaseClickCount, true);
        }

        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <param name="isIncreaseClickCount">是否增加下载量</param>
        /// <returns>附件的虚拟路径</returns>
        public string GetAccessoryURLRule(int accessoryID, int verNo, bool isIncreaseClickCount)
        {
            return GetAccessoryURLRule(accessoryID, verNo, "", isIncreaseClickCount);
        }

        /// <summary>
        /// 获取附件的虚拟路径
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="verNo">版本号</param>
        /// <returns>附件的虚拟路径</returns>
        public string GetAccessoryURLRule(int accessoryID, int verNo)
        {
            // The chain of shorter overloads ends here with an empty default URL, no click
            // counting, the cache turned on and a view URL rather than a download URL.
            return GetAccessoryURLRule(accessoryID, verNo, false);
        }
        #endregion
        #endregion

        #region 获取附件内容（二进制数据）
        #region 通过附件数据ID编码获取附件内容
        /// <summary>
        /// 获取附件内容
        /// </summary>
        /// <param name="accessoryDataID">附件数据ID编码</param>
        /// <param name="accessorySize">附件大小</param>
        /// <returns>附件内容</returns>
        public byte[] GetAccessoryBytesRule(int accessoryDataID, int accessorySize)
        {
            // The buffer takes the stored AccessorySize. If no row matches, the array still has
            // that size and holds only zeros.
            byte[] accessoryData = new byte[accessorySize];
            IDataReader dataReader = objDictionary.GetScalarDataReaderRule("Sys_AccessoryDataTB", "AccessoryData", "AccessoryDataID = " + accessoryDataID);
            // The loop reads at most the first row, so it works as a single if. GetBytes copies up
            // to accessorySize bytes from offset 0 of the first column.
            while (dataReader.Read())
            {
                dataReader.GetBytes(0, 0, accessoryData, 0, accessorySize);
                break;
            }
            dataReader.Close();
            return accessoryData;
        }
        #endregion
        #endregion

        #region 获取附件内容（二进制数据）
        /// <summary>
        /// 获取附件内容
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>附件内容</returns>
        public byte[] GetAccessoryBytesRule(string searchCondition)
        {
            AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow = FillAccessoryVerDataRowRule(searchCondition);
            // Directory-stored versions have no data ID because their content lives only in a
            // file, so an empty array is returned for them.
            if (objDataRow.IsAccessoryDataIDNull())
                return new byte[0];
            return GetAccessoryBytesRule(objDataRow.AccessoryDataID, (int)objDataRow.AccessorySize);
        }
        #endregion

        #region 附件缓冲到本地

        #region 根据附件类型编码和访问方式编号缓冲附件到本地,返回缓冲文件已存在的附件列表
        /// <summary>
        /// 根据附件类型编码和访问方式编号缓冲附件到本地
        /// </summary>
        /// <param name="accessoryTypeCodeID">附件类型编码</param>
        /// <param name="accessModeCodeID">访问方式编号</param>
        /// <returns>附件列表</returns>
        public string IniCacheRule(int accessoryTypeCodeID, int accessModeCodeID)
        {
            IDataReader dr = GetAccessoryDataReaderRule("AccessoryTypeCodeID = " + accessoryTypeCodeID, "Sys_AccessoryVerVW");
            string accessoryList = "";
            // accessModeCodeID only picks the heading of the report. Each row's own
            // AccessModeCodeID decides where its file goes.
            if (accessModeCodeID == (int)AccessModeCode.VirtualAccess)
                accessoryList = "\n\n------------------------------虚拟缓冲区------------------------------\n\n";
            else
                accessoryList = "\n\n------------------------------物理缓冲区------------------------------\n\n";

            try
            {
                while (dr.Read())
                {
                    // Only versions stored in the database that are not snapshots are cached.
                    // Seeds (ReferenceID -1) are included, because snapshots resolve to them.
                    if ((int)dr["ReferenceID"] <= 0 && (int)dr["StorageModeCodeID"] == (int)StorageModeCode.DataBase)
                    {
                        string pathFormatValue = GetAccessoryPathFormatValueRule((DateTime)dr["CreateDateTime"], (int)dr["AccessoryVerID"], (int)dr["PathFormatCodeID"]);
                        string fileName = GetAccessoryFullFileNameRule((int)dr["StorageModeCodeID"], (int)dr["AccessModeCodeID"], (string)dr["AccessoryTypeCode"], pathFormatValue, (string)dr["AccessoryGUIDFileName"], (string)dr["AccessoryFileName"]);
                        // AccessorySize comes from a long stream length, so it is parsed through
                        // ToString instead of being cast. Casting a boxed long to int would throw.
                        int flag = FileCacheRule(fileName, (int)dr["AccessoryDataID"], int.Parse(dr["accessorySize"].ToString()));
                        //如果缓冲文件已存在则略过
                        if (flag == 2) //跳过
                        {
                            accessoryList = accessoryList + "缓冲 ... " + dr["AccessoryFileName"].ToString() + "\n";
                            accessoryList = accessoryList + "..............................................................[已跳过]\n\n";
                        }
                        if (flag == 1) //成功
                        {
                            accessoryList = accessoryList + "缓冲 ... " + dr["AccessoryFileName"].ToString() + "\n";
                            accessoryList = accessoryList + "..............................................................[已成功]\n\n";
                        }
                        // The first failure ends the run and returns the report so far. The
                        // finally block still closes the reader.
                        if (flag == 0) //错误
                        {
                            accessoryList = accessoryList + "缓冲 ... " + dr["AccessoryFileName"].ToString() + "\n";
                            accessoryList = accessoryList + "..............................................................[已失败]\n\n";
                            return accessoryList;
                        }
                    }
                }
            }
            finally
            {
                dr.Close();
            }
            return accessoryList;
        }
        #endregion

        #region 通过指定的搜索条件对附件进行缓冲
        /// <summary>
        /// 通过指定的搜索条件对附件进行缓冲
        /// </summary>
        /// <param name="searchCondition">搜索条件</param>
        public void IniCacheRule(string searchCondition)
        {
            IDataReader dr = GetAccessoryDataReaderRule(searchCondition, "Sys_AccessoryVerVW");
            try
            {
                while (dr.Read())
                {
                    // The same selection as the report version above. Here the first failure ends
                    // the loop silently.
                    if ((int)dr["ReferenceID"] <= 0 && (int)dr["StorageModeCodeID"] == (int)StorageModeCode.DataBase)
                    {
                        string pathFormatValue = GetAccessoryPathFormatValueRule((DateTime)dr["CreateDateTime"], (int)dr["AccessoryVerID"], (int)dr["PathFormatCodeID"]);
                        string fileName = GetAccessoryFullFileNameRule((int)dr["StorageModeCodeID"], (int)dr["AccessModeCodeID"], (string)dr["AccessoryTypeCode"], pathFormatValue, (string)dr["AccessoryGUIDFileName"], (string)dr["AccessoryFileName"]);
                        int flag = FileCacheRule(fileName, (int)dr["AccessoryDataID"], int.Parse(dr["accessorySize"].ToString()));
                        //如果缓冲文件失败则退出
                        if (flag == 0)
                            break;
                    }
                }
            }
            finally
            {
                dr.Close();
            }
        }
        #endregion

        #endregion

        #region 获取附件列表
        #region 获取附件最大版本号
        /// <summary>
        /// 获取附件最大版本号
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <returns>附件最大版本号</returns>
        public int GetAccessoryMaxVerNoRule(int accessoryID)
        {
            // Gives -1 when the accessory has no versions, so adding one yields 0 for a first
            // version.
            return (int)objDictionary.GetScalarRule("Sys_AccessoryVerTB", "ISNULL(MAX(VerNo),-1)", "AccessoryID = " + accessoryID);
        }

        /// <summary>
        /// 获取附件最大版本号
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <param name="initialVerNo">起始版本号</param>
        /// <param name="maxVerNo">最大版本号</param>
        /// <returns>附件最大版本号</returns>
        public int GetAccessoryMaxVerNoRule(int accessoryID, int initialVerNo, int maxVerNo)
        {
            // -1 means no upper bound. Example with range 5 to 7: versions 5 and 6 return 6, so
            // the caller inserts 7. An existing 7 is above 7 - 1 and returns int.MaxValue. No
            // version in the range gives -1, which becomes 4, so the caller inserts 5.
            if (maxVerNo == -1)
                maxVerNo = int.MaxValue;
            int verNo = (int)objDictionary.GetScalarRule("Sys_AccessoryVerTB", "ISNULL(MAX(VerNo), -1)", "AccessoryID = " + accessoryID + " AND VerNo BETWEEN " + initialVerNo + " AND " + maxVerNo);
            if (verNo == -1)
                verNo += initialVerNo;
            if (verNo < initialVerNo - 1 || verNo > maxVerNo - 1)
                verNo = int.MaxValue;
            return verNo;
        }
        #endregion

        #region 获取附件总行数
        /// <summary>
        /// 获取附件总行数
        /// </summary>
        /// <param name="searchCondition">SQL语句where子句中的搜索条件</param>
        /// <returns>返回附件总行数</returns>
        public int GetAccessoryCountRule(string searchCondition)
        {
            return objAccessory.GetAccessoryCount(searchCondition);
        }
        #endregion

        #region 更新附件DataRow
        /// <summary>
        /// 更新附件DataRow
        /// </summary>
        /// <param name="accessoryID">附件ID编码</param>
        /// <returns>附件DataRow</returns>
        public AccessoryDataSet.Sys_AccessoryVWRow FillAccessroyDataRowRule(int accessoryID)
        {
            AccessoryDataSet objDataSet = new AccessoryDataSet();
            AccessoryDataSet.Sys_AccessoryVWRow objDataRow = objDataSet.Sys_AccessoryVW.NewSys_AccessoryVWRow();
			// The row comes from NewRow and is never added to its table. It only carries the
			// values that FillDataTableDataRowRule loads for this ID.
			objDictionary.FillDataTableDataRowRule(objDataRow, accessoryID);
            return objDataRow;
        }
        #endregion

        #region 获取指定搜索条件下的附件，并显示在指定的页中
        /// <summary>
        /// 获取指定搜索条件下的附件，并显示在指定的页中
        /// </summary>
        /// <param name="pageSize">一个页显示的记录条数</param>
        /// <param name="currentPageIndex">当前页</param>
        /// <param name="descFlag">TRUE：降序 FALSE：升序</param>
        /// <param name="searchCondition">搜索条件</param>
        /// <returns>附件DataReader</returns>
        public IDataReader GetAccessoryByPageDataReaderRule(int pageSize, int currentPageIndex, bool descFlag, string searchCondition)
        {
            // The condition is passed through SysFunction.StringParse before the paged query.
            searchCondition = SysFunction.StringParse(searchCondition);
            return objAccessory.GetAccessoryByPageDataReader(pageSize, currentPageIndex, descFlag, searchCondition);
        }
        #endregion
        #endregion

        #region 操作
        #region 1. 复制附件
        /// <summary>
        /// 复制附件
        /// </summary>
        /// <param name="seedAccessoryID">种子附件ID编码</param>
        /// <returns>返回新增附件的ID编码</returns>
        public int CopyAccessoryRule(int seedAccessoryID)
        {
            // The copy gets a new header with the seed's type, name and format. Each version is
            // inserted again from its file with a new GUID name and content row, so, unlike a
            // snapshot, the copy shares no content with the seed. Version numbers are kept, and
            // creation times are new.
            bool flag = true;
            if (seedAccessoryID == 0)
                return 0;
            AccessoryDataSet.Sys_AccessoryVWRow objAccessoryRow = FillAccessroyDataRowRule(seedAccessoryID);
            int accessoryID = InsertAccessoryNameRule(objAccessoryRow.AccessoryTypeCodeID, objAccessoryRow.AccessoryName, objAccessoryRow.PathFormatCodeID);
            if (accessoryID == 0)
                return accessoryID;
            AccessoryDataSet objDataSet = FillAccessoryDataSetRule("AccessoryID = " + seedAccessoryID, "Sys_AccessoryVerVW");
            foreach (AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow in objDataSet.Sys_AccessoryVerVW.Rows)
            {
                string pathFormatValue = GetAccessoryPathFormatValueRule(objDataRow.CreateDateTime, objDataRow.AccessoryVerID, objDataRow.PathFormatCodeID);
                //得到物理文件名
                string fileName = GetAccessoryFullFileNameRule(objDataRow.StorageModeCodeID, objDataRow.AccessModeCodeID, objDataRow.AccessoryTypeCode, pathFormatValue, objDataRow.AccessoryGUIDFileName, objDataRow.AccessoryFileName);
                //下载附件，如果本地缓存失效则从数据库中读取到缓存
                if (!objDataRow.IsAccessoryDataIDNull())
                    FileCacheRule(fileName, objDataRow.AccessoryDataID, int.Parse(objDataRow.AccessorySize.ToString()));
                //得到附件文件流
                Stream objStream = null;
                try
                {
                    objStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    //2. 增加附件版本
                    if (!flag || InsertAccessoryVerRule(accessoryID, objDataRow.AccessModeCodeID, objDataRow.StorageModeCodeID, objDataRow.StateCodeID,
                        objDataRow.AccessoryFileName, objDataRow.ContentType, objStream, objDataRow.DataTypeCodeID, objDataRow.Account, objDataRow.Remark, objDataRow.VerNo) != 1)
                        flag = false;
                    else
                        flag = true;
                    // InsertAccessoryVerRule has already closed the stream on its return paths.
                    // This second Close has no effect.
                    objStream.Close();
                }
                catch(Exception e)
                {
                    if(objStream != null)
                        objStream.Close();
                    ExceptionHelper.Handle(e);
                    flag = false;
                    break;
                }
            }
            if (flag)
                return accessoryID;
            // Any failure removes the new accessory and the versions already inserted, and the
            // method returns 0.
            RemoveAccessoryRule(accessoryID.ToString());
            return 0;
        }
        #endregion

        #region 2. 快照附件
        /// <summary>
        /// 快照附件
        /// </summary>
        /// <param name="accessoryID">种子附件ID编码</param>
        /// <returns>返回新增附件的ID编码</returns>
        public int SnapShotAccessoryRule(int accessoryID)
        {
            bool flag = true;
            if (accessoryID == 0)
                return 0;
            AccessoryDataSet.Sys_AccessoryVWRow objAccessoryRow = FillAccessroyDataRowRule(accessoryID);
            int snapShotAccessoryID = InsertAccessoryNameRule(objAccessoryRow.AccessoryTypeCodeID, objAccessoryRow.AccessoryName, objAccessoryRow.PathFormatCodeID);
            if (snapShotAccessoryID == 0)
                return snapShotAccessoryID;
            AccessoryDataSet objDataSet = FillAccessoryDataSetRule("AccessoryID = " + accessoryID, "Sys_AccessoryVerVW");
            foreach (AccessoryDataSet.Sys_AccessoryVerVWRow objDataRow in objDataSet.Sys_AccessoryVerVW.Rows)
            {
                // Each snapshot version copies the seed's GUID name, size and storage fields, so
                // path lookups through ReferenceID land on the seed's existing file. No content is
                // copied.
                AccessoryDataSet.Sys_AccessoryVerTBRow objAccessoryVerRow = objDataSet.Sys_AccessoryVerTB.NewSys_AccessoryVerTBRow();
                objAccessoryVerRow.AccessoryVerID = objDictionary.GetDataTableMaxIDRule("Sys_AccessoryVerTB");
                objAccessoryVerRow.AccessoryID = snapShotAccessoryID;
                objAccessoryVerRow.AccessoryGUIDFileName = objDataRow.AccessoryGUIDFileName;
                objAccessoryVerRow.AccessorySize = objDataRow.AccessorySize;
                objAccessoryVerRow.Account = objDataRow.Account;
                objAccessoryVerRow.VerNo = objDataRow.VerNo;
                objAccessoryVerRow.CreateDateTime = DateTime.Now;
                objAccessoryVerRow.UpdateDateTime = DateTime.Now;
                objAccessoryVerRow.AccessDateTime = DateTime.Now;
                objAccessoryVerRow.AccessModeCodeID = objDataRow.AccessModeCodeID;
                objAccessoryVerRow.StorageModeCodeID = objDataRow.StorageModeCodeID;
                objAccessoryVerRow.AccessoryFileName = objDataRow.AccessoryFileName;
                objAccessoryVerRow.ContentType = objDataRow.ContentType;
                objAccessoryVerRow.DataTypeCodeID = objDataRow.DataTypeCodeID;
                objAccessoryVerRow.StateCodeID = objDataRow.StateCodeID;
                objAccessoryVerRow.Remark = objDataRow.Remark;
                objAccessoryVerRow.ClickCount = 0;
                // A snapshot of a snapshot points to the original seed, so every chain is at most
                // one level deep.
                objAccessoryVerRow.ReferenceID = objDataRow.ReferenceID > 0 ? objDataRow.ReferenceID : objDataRow.AccessoryVerID; //快照的快照引用真正的种子
                objAccessoryVerRow.ReferenceCount = 0;
                this.AccessoryTypeCodeID = objDataRow.AccessoryTypeCodeID;
                flag = flag && objDictionary.InsertDataTableRule(objAccessoryVerRow, AccessoryVerTBTableCode);
                // Setting the seed's ReferenceID to -1 marks it as a seed. The value is nonzero,
                // so UpdateAccessoryVerRule refuses to change it, and at most 0, so removal and
                // caching still treat it as the owner of its file.
                flag = flag && objDictionary.UpdateScalarRule(AccessoryVerTBTableCode, "ReferenceID", "AccessoryVerID = " + objAccessoryVerRow.ReferenceID, -1);
                flag = flag && UpdateAccessoryReferenceCountRule(1, objAccessoryVerRow.ReferenceID);
                // The snapshot header's VerCount goes up by one for each version row added.
                flag = flag && objDictionary.UpdateScalarRule(AccessoryTBTableCode, "VerCount", "AccessoryID = " + snapShotAccessoryID, "VerCount + 1", true);
            }
            if (flag)
                return snapShotAccessoryID;
			// Rolls back through RemoveAccessoryRule, which removes each snapshot version already
			// added and lowers its seed's ReferenceCount.
			RemoveAccessoryRule(snapShotAccessoryID.ToString());
			return 0;
        }
        #endregion
        #endregion
    }
}
#endregion
