namespace ObreDor.PelviVel.Common
{
    #region 附件存储方式枚举[StorageModeCode]
    /// <summary>
    /// 附件存储方式枚举
    /// </summary>
    public enum StorageModeCode
    { 
        /// <summary>
        /// Values are stored as ints in StorageModeCodeID and compared by cast, so DataBase = 0 and
        /// Directory = 1. Reordering or inserting members changes the meaning of existing rows.
        /// </summary>
        DataBase,
        Directory
    }
    #endregion 附件存储方式枚举[StorageModeCode]

    #region 存储路径格式枚举[PathFormatCode]
    /// <summary>
	/// 存储路径格式枚举
	/// </summary>
	public enum PathFormatCode 
	{
		/// <summary>
		/// ByDate = 0 is also what the overloads without pathFormatCodeID pass. ByDate and
		/// ByDateAndHour name folders by creation time, and ByID buckets by version ID.
		/// </summary>
		ByDate,
        ByDateAndHour,
		ByID,
        ByNone
	}
    #endregion 存储路径格式枚举[PathFormatCode]

    #region 附件访问方式枚举[AccessModeCode]
	/// <summary>
	/// 附件访问方式枚举
	/// </summary>
	public enum AccessModeCode
	{
        /// <summary>
        /// Stored as ints in AccessModeCodeID. VirtualOriginalAccess keeps the original file name
        /// inside a folder named after the GUID stem.
        /// </summary>
        VirtualAccess,
        PhysicalAccess,
		VirtualOriginalAccess
	}
    #endregion 附件访问方式枚举[AccessModeCode]

    #region 附件数据类型枚举[DataTypeCode]
    /// <summary>
    /// 附件数据类型枚举
    /// </summary>
    public enum DataTypeCode
    {
        FILE
    }
    #endregion 附件数据类型枚举[DataTypeCode]

    #region 监控状态枚举[MonitorStateCode]
    /// <summary>
    /// 监控状态枚举
    /// </summary>
    public enum MonitorStateCode
    {
        Stop,
        Running
    }
    #endregion 监控状态枚举[MonitorStateCode]

    #region Sql操作枚举[SqlActionCode]
    /// <summary>
    /// Sql操作枚举
    /// </summary>
    public enum SqlActionCode
    {
        /// <summary>
        /// BatchExecSqlRule pairs each action with the row and table at the same array index.
        /// </summary>
        INSERT,
        UPDATE,
        DELETE
    }
    #endregion Sql操作枚举[SqlActionCode]

    #region 字段类型枚举[FieldTypeCode]
    /// <summary>
    /// 字段类型枚举
    /// </summary>
    public enum FieldTypeCode
    {
        INT,
        VARCHAR,
        IMAGE,
        BOOL,
        DATETIME
    }
    #endregion 字段类型枚举[FieldTypeCode]

    #region
    /// <summary>
    /// 最大ID枚举
    /// </summary>
    public enum MaxIDTypeCode
    {
        /// <summary>
        /// 最大ID加一
        /// </summary>
        MaxID,
        /// <summary>
        /// 最大排序ID加一
        /// </summary>
        MaxSortIndexID,
        /// <summary>
        /// 最大ID加一和最大排序ID加一
        /// </summary>
        AllMaxID
    }
    #endregion

    #region 软件增强版常量除主题中的枚举
    /// <summary>
    /// 级别枚举
    /// </summary>
    public enum BugErrorLevelCode
    {
        /// <summary>
        /// 建议性错误
        /// </summary>
        Suggestion,
        /// <summary>
        /// 较为严重错误
        /// </summary>
        CommonlyError,
        /// <summary>
        /// 比较严重错误
        /// </summary>
        MiddlingError,
        /// <summary>
        /// 严重错误
        /// </summary>
        SeriousError
    }

    /// <summary>
    /// 状态枚举
    /// </summary>
    public enum BugStateCode
    {
        /// <summary>
        /// 未接受
        /// </summary>
        UnActived,
        /// <summary>
        /// 被回绝
        /// </summary>
        Rejected,
        /// <summary>
        /// 已修缮
        /// </summary>
        Fixed
    }
#endregion 软件增强版常量除主题中的枚举

}
