/*
 * Reads and writes arbitrary tables through Enterprise Library's Database, either by concatenating
 * table names, column lists and caller-supplied WHERE text into SQL, or by calling stored
 * procedures. Insert, update and row-fill work from a DataRow; when no table name is given they
 * derive it from the row's runtime type name and, for update and fill, derive a key column name
 * from the table name. Methods that take an IDbTransaction run on it when one is given and rethrow
 * on failure, so a caller such as BatchExecSql can roll back; without one, errors go to
 * ExceptionHelper.Handle and a sentinel value is returned. Each method creates its own Database
 * object from a connection string code, except Sort, UpdateTreePath and ReCalculateMaxID, which
 * use the default one.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Data;

using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;

namespace ObreDor.PelviVel.Common.CommonDAL 
{
	/// <summary>
	/// 字典表数据访问层
	/// </summary>
	public class DictionaryDAL 
	{

		#region 常规操作

		/// <summary>
		/// 新增数据表记录
		/// </summary>
		/// <param name="objRow">要保存的数据行</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <param name="transaction">事务对象</param>
		/// <returns>影响的行数</returns>
		public int InsertDataTable(DataRow objRow, string dataTableCode, string connectionStringCode, IDbTransaction transaction) 
		{
			// An empty table code means "derive it from the row": the row's runtime type name
			// loses its last three characters, so a type named "AbcRow" gives the table "Abc".
			if (dataTableCode == "") 
			{
				dataTableCode = objRow.GetType().Name;
				dataTableCode = dataTableCode.Substring(0, dataTableCode.Length - 3);
			}

			// Columns are read from the row's table, so every column of that table is a candidate,
			// not only the properties of a typed row.
			DataColumnCollection objColumns = objRow.Table.Columns;

			string columnsString = "";
			string valuesString = "";
			// Columns holding DBNull and auto-increment columns are left out of the INSERT, so the
			// database supplies their defaults or identity values; for columns A (set), B (DBNull)
			// and C (set), this yields "(A,C) VALUES(@A,@C)".
			for (int i = 0; i < objColumns.Count; i++) 
			{
				if (objRow[i] != DBNull.Value && objColumns[i].AutoIncrement == false) 
				{
					columnsString = columnsString + objColumns[i].ColumnName + ",";
					valuesString = valuesString + "@" + objColumns[i].ColumnName + ",";
				}
			}

			// TrimEnd removes the trailing comma left by the loop; if every column is skipped, the
			// statement ends up with empty column and value lists.
			string sqlString = "INSERT INTO " + dataTableCode + "(" + columnsString.TrimEnd(',') + ") VALUES(" + valuesString.TrimEnd(',') + ")";

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建sql命令对象
			DbCommand sqlCommand = objDatabase.GetSqlStringCommand(sqlString);

			// 匹配参数
			for (int i = 0; i < objColumns.Count; i++) 
			{
				// This filter must match the one that built the column list, so each @name
				// placeholder gets exactly one parameter.
				if (objRow[i] != DBNull.Value && objColumns[i].AutoIncrement == false) 
				{
					// The SQL type is chosen by passing the CLR type name of the value, such as
					// "Int32" or "String", to SysFunction.StringToDbType.
					objDatabase.AddInParameter(sqlCommand, objColumns[i].ColumnName, SysFunction.StringToDbType(objRow[i].GetType().Name), objRow[i]);
				}
			}

			int objRowsAffected = 0;

			try 
			{
				// Without a transaction the Database opens and closes its own connection; with
				// one, the command runs on the transaction's connection.
				if (transaction == null) 
				{
					objRowsAffected = objDatabase.ExecuteNonQuery(sqlCommand);
				}
				else 
				{
					objRowsAffected = objDatabase.ExecuteNonQuery(sqlCommand, (DbTransaction)transaction);
				}
			}
			// 抛出异常
			catch(Exception objException) 
			{
				// The command text and every parameter name and value are gathered so the log
				// entry shows exactly what was sent.
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", sqlCommand.CommandText);
				foreach (DbParameter obj in sqlCommand.Parameters)
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				LoggerHelper.WriteError(sqlCommand, "异常相关属性(command)", member);

				// Outside a transaction the error is handled here and 0 rows is returned; inside
				// one it is rethrown wrapped, so BatchExecSql's catch can roll the whole batch
				// back.
				if (transaction == null) 
				{
					ExceptionHelper.Handle(objException);
					return 0;
				}
				else
				{
					throw new Exception("新增数据表事务失败", objException);
				}
			}

			return objRowsAffected;
		}


		/// <summary>
		/// 修改数据表记录
		/// </summary>
		/// <param name="objRow">要保存的数据行</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <param name="transaction">事务对象</param>
		/// <returns>是否成功</returns>
		public int UpdateDataTable(DataRow objRow, string dataTableCode, string connectionStringCode, IDbTransaction transaction) 
		{
			// Same table-name derivation as InsertDataTable: the row type name minus its last
			// three characters.
			if (dataTableCode == "") 
			{
				dataTableCode = objRow.GetType().Name;
				dataTableCode = dataTableCode.Substring(0, dataTableCode.Length - 3);
			}

			// The key name is cut from the table code: take the part after the first '_' minus its
			// last character, then trim further. Trace for "A_Bcdef" (length 7, '_' at 1):
			// Substring(2, 4) gives "Bcde". With no '_' at all, IndexOf is -1 and the first cut
			// just drops the last character.
			string keyCode = dataTableCode.Substring(dataTableCode.IndexOf('_') + 1, dataTableCode.Length - dataTableCode.IndexOf('_') - 2);

			// If the remainder still contains '_', it is cut two characters before that '_'. For
			// "A_Bcd_Efgh", the remainder "Bcd_Efg" has '_' at 3, so Substring(0, 1) gives "BID".
			// An '_' at position 0 or 1 makes the length negative, and Substring throws.
			if (keyCode.IndexOf('_') != -1) 
			{
				keyCode = keyCode.Substring(0, keyCode.IndexOf('_') - 2) + "ID";
			}
			else 
			{
				// With no further '_', the last character is dropped: "Bcde" becomes "Bcd" and
				// then "BcdID".
				keyCode = keyCode.Substring(0, keyCode.Length - 1) + "ID";
			}

			DataColumnCollection objColumns = objRow.Table.Columns;

			string columnsString = "";
			for (int i = 0; i < objColumns.Count; i++) 
			{
				// The key column is excluded from SET and used only in WHERE; DBNull columns are
				// left unchanged rather than set to NULL.
				if (objRow[i] != DBNull.Value && objColumns[i].ColumnName != keyCode) 
				{
					columnsString = columnsString + objColumns[i].ColumnName + " = @" + objColumns[i].ColumnName + ",";
				}
			}
			string sqlString = "UPDATE " + dataTableCode + " SET " + columnsString.TrimEnd(',') + " WHERE " + keyCode + " = @" + keyCode;

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建sql命令对象
			DbCommand sqlCommand = objDatabase.GetSqlStringCommand(sqlString);

			// 匹配参数
			for (int i = 0; i < objColumns.Count; i++) 
			{
				// Unlike the SET loop, this one does not skip the key column, so @keyCode is bound
				// for the WHERE clause as long as the row's key value is not DBNull.
				if (objRow[i] != DBNull.Value) 
				{
					objDatabase.AddInParameter(sqlCommand, objColumns[i].ColumnName, SysFunction.StringToDbType(objRow[i].GetType().Name), objRow[i]);
				}
			}

			int objRowsAffected = 0;
			try 
			{
				// The result is fixed at 1 once ExecuteNonQuery returns, whatever the affected row
				// count, so an update that matches no row still counts as success in BatchExecSql.
				if (transaction == null) 
				{
					objDatabase.ExecuteNonQuery(sqlCommand);
					objRowsAffected = 1;
				}
				else 
				{
					objDatabase.ExecuteNonQuery(sqlCommand, (DbTransaction)transaction);
					objRowsAffected = 1;
				}
				
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", sqlCommand.CommandText);
				foreach (DbParameter obj in sqlCommand.Parameters)
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				LoggerHelper.WriteError(sqlCommand, "异常相关属性(command)", member);
				// Same split as insert: handled and 0 without a transaction, wrapped and rethrown
				// with one.
				if (transaction == null)
				{
					ExceptionHelper.Handle(objException);
					return 0;
				}
				else
				{
					throw new Exception("修改数据表事务失败", objException);
				}
			}

			return objRowsAffected;
		}


		/// <summary>
		/// 删除数据表记录
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <param name="transaction">事务对象</param>
		/// <returns>影响的行数，如果出错则返回 -1</returns>
		public int RemoveDataTable(string dataTableCode, string searchCondition, string connectionStringCode, IDbTransaction transaction) 
		{
			// searchCondition is raw SQL appended after WHERE; an empty string deletes every row
			// in the table.
			string sqlString = "";

			if (searchCondition != "") 
			{
				sqlString =  "DELETE FROM " + dataTableCode + " WHERE " + searchCondition;
			}
			else 
			{
				sqlString =  "DELETE FROM " + dataTableCode;
			}
			
			// 创建数据库连接对象
			Database objDataBase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 执行 sql 语句
			try 
			{
				if (transaction == null) 
				{
					// Returns the affected row count; -1 is returned only after a handled failure
					// outside a transaction.
					return objDataBase.ExecuteNonQuery(CommandType.Text, sqlString);
				}
				else 
				{
					return objDataBase.ExecuteNonQuery((DbTransaction)transaction, CommandType.Text, sqlString);
				}
			}
			// 入库失败抛出异常
			catch(Exception objException) 
			{
				// Only the SQL text is logged here, since there are no parameters.
				LoggerHelper.WriteError(sqlString, "异常相关属性(sqlString)");

				if (transaction == null) 
				{
					ExceptionHelper.Handle(objException);
					return -1;
				}
				else
				{
					throw new Exception("删除数据表记录事务失败", objException);
				}
			}
		}


		/// <summary>
		/// 填充数据行
		/// </summary>
		/// <param name="objRow">要填充的数据行</param>
		/// <param name="itemID">记录项 ID</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		public void FillDataTableDataRow(DataRow objRow, int itemID, string dataTableCode, string connectionStringCode) 
		{
			// Table name derived as in InsertDataTable when none is supplied.
			if (dataTableCode == "") 
			{
				dataTableCode = objRow.GetType().Name;
				dataTableCode = dataTableCode.Substring(0, dataTableCode.Length - 3);
			}

			// Key name derived as in UpdateDataTable, giving a condition such as "BcdID = 42" for
			// itemID 42.
			string keyCode = dataTableCode.Substring(dataTableCode.IndexOf('_') + 1, dataTableCode.Length - dataTableCode.IndexOf('_') - 2);

			if (keyCode.IndexOf('_') != -1) 
			{
				keyCode = keyCode.Substring(0, keyCode.IndexOf('_') - 2) + "ID";
			}
			else 
			{
				keyCode = keyCode.Substring(0, keyCode.Length - 1) + "ID";
			}

			// 初始化数据读取器
			IDataReader objDataReader = GetDataTableDataReader(1, keyCode + " = " + itemID.ToString(), dataTableCode, connectionStringCode);
			
			// 读取失败时数据行保持为空
			if (objDataReader == null)
			{
				// GetDataTableDataReader returns null after a handled failure, and the row is then
				// left untouched.
				return;
			}

			// 循环读取数据
			try
			{
				while(objDataReader.Read()) 
				{
					// DeclaredOnly limits the copy to properties declared on the row's own class,
					// which leaves out inherited DataRow members such as Table or ItemArray.
					PropertyInfo[] propertyArray = objRow.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
					for( int i=0; i<propertyArray.Length; i++ )
					{
						// Properties whose type belongs to the ObreDor namespaces are skipped, so
						// only properties of other types are copied; each copied property name
						// must also exist as a reader column, or the reader indexer throws.
						if( !propertyArray[i].PropertyType.FullName.StartsWith("ObreDor") )
						{
							objRow[propertyArray[i].Name] = objDataReader[propertyArray[i].Name];
						}
					}

					// Only the first record is copied; the loop acts as "if a row was read".
					break;
				}
			}
			finally
			{
				// The reader holds an open connection, so it is closed even if a column copy
				// throws.
				objDataReader.Close();
			}
		}


		/// <summary>
		/// 填充数据行
		/// </summary>
		/// <param name="objRow">要填充的数据行</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		public void FillDataTableDataRow(DataRow objRow, string searchCondition, string dataTableCode, string connectionStringCode) 
		{
			// Same as the item ID overload, but the caller supplies the whole WHERE text, and no
			// key name is derived.
			if (dataTableCode == "") 
			{
				dataTableCode = objRow.GetType().Name;
				dataTableCode = dataTableCode.Substring(0, dataTableCode.Length - 3);
			}

			// If the condition matches several records, only the first one returned by the
			// procedure fills the row.
			IDataReader objDataReader = GetDataTableDataReader(1, searchCondition, dataTableCode, connectionStringCode);
			
			// 读取失败时数据行保持为空
			if (objDataReader == null)
			{
				return;
			}

			try
			{
				while(objDataReader.Read()) 
				{
					PropertyInfo[] propertyArray = objRow.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
					for( int i=0; i<propertyArray.Length; i++ )
					{
						if( !propertyArray[i].PropertyType.FullName.StartsWith("ObreDor") )
						{
							objRow[propertyArray[i].Name] = objDataReader[propertyArray[i].Name];
						}
					}

					break;
				}
			}
			finally
			{
				// The reader is closed whether or not a record was found.
				objDataReader.Close();
			}
		}


		/// <summary>
		/// 填充数据集
		/// </summary>
		/// <param name="topNum">限定查询结果行数</param>
		/// <param name="objDataSet">要填充的数据集对象</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		public void FillDataTableDataSet(int topNum, DataSet objDataSet, string searchCondition, string dataTableCode, string connectionStringCode) 
		{
			// topNum -1 means no limit. For example, 5 with the condition "X=1" gives "SELECT Top
			// 5 * FROM T WHERE X=1", while -1 gives "SELECT  * FROM T".
			string sqlString = "";
			string topString = (topNum == -1 ? "" : "Top " + topNum);

			// A null or empty condition both mean no WHERE clause.
			if(searchCondition == null || searchCondition.Length == 0)
                sqlString = "SELECT " + topString + " * FROM " + dataTableCode;
			else		
				sqlString = "SELECT " + topString + " * FROM " + dataTableCode + " WHERE " +  searchCondition;
			
			// 创建数据库连接对象
			Database objDataBase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// The table code is also the name of the DataSet table that LoadDataSet fills, so
			// callers read the results under that name.
			try 
			{
				// 执行 sql 语句并填充数据集
				objDataBase.LoadDataSet(CommandType.Text, sqlString, objDataSet, new string[] { dataTableCode });
				
			}
			// 抛出异常
			catch(Exception objException) 
			{
				// On failure the error is handled with the SQL attached, and the DataSet keeps
				// whatever it held before.
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);
			}
		}


		/// <summary>
		/// 获取指定数据表分页后含有指定字符指定数目记录的记录集
		/// </summary>
		/// <param name="pageSize">分页大小</param>
		/// <param name="currentPageIndex">当前页索引</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="dataKeyCode">数据主键编号</param>
		/// <param name="descFlag">排序形式 true 为 desc，false 为 asc</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="isDateTimeFlag">排序依据是否为日期型</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>数据读取器</returns>
		public IDataReader GetDataTableDataReaderByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode) 
		{
			// Both procedures take the same parameters; isDateTimeFlag only chooses which
			// procedure runs.
			string procedureName = "Sys_Dictionary_GreatPagingPR";
			if(isDateTimeFlag) 
			{
                procedureName = "Sys_Dictionary_GreatPagingByDateTimePR";
			}

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建存储过程命令对象
			DbCommand procedureCommand = objDatabase.GetStoredProcCommand(procedureName);
			
			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "PageSize", DbType.Int32, pageSize);
			// The page size, page index, table, key column, sort direction and filter are all
			// passed to the procedure, which does the paging.
			objDatabase.AddInParameter(procedureCommand, "CurrentPageIndex", DbType.Int32, currentPageIndex);
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			objDatabase.AddInParameter(procedureCommand, "DataKeyCode", DbType.String, dataKeyCode);
			objDatabase.AddInParameter(procedureCommand, "DESCFlag", DbType.Boolean, descFlag);
			objDatabase.AddInParameter(procedureCommand, "SearchCondition", DbType.String, searchCondition);

			// The caller owns the returned reader and must close it to release the connection.
			try 
			{
				// 返回带有所有记录的数据集
				return objDatabase.ExecuteReader(procedureCommand);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);

				// null signals a handled failure, so callers must check for it before reading.
				return null;
			}
		}
 
        
		/// <summary>
		/// 获取指定数据表分页后含有指定字符指定数目记录的记录集
		/// </summary>
		/// <param name="pageSize">分页大小</param>
		/// <param name="currentPageIndex">当前页索引</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="dataKeyCode">数据主键编号</param>
		/// <param name="descFlag">排序形式 true 为 desc，false 为 asc</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="isDateTimeFlag">排序依据是否为日期型</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>数据集</returns>
		public DataSet GetDataTableDataSetByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode) 
		{
			// Same procedure choice and parameters as GetDataTableDataReaderByPage, but the
			// results are buffered into a DataSet.
			string procedureName = "Sys_Dictionary_GreatPagingPR";
			if(isDateTimeFlag) 
			{
                procedureName = "Sys_Dictionary_GreatPagingByDateTimePR";
			}

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建存储过程命令对象
			DbCommand procedureCommand = objDatabase.GetStoredProcCommand(procedureName);
			
			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "PageSize", DbType.Int32, pageSize);
			// Parameter names must match the stored procedure's parameters.
			objDatabase.AddInParameter(procedureCommand, "CurrentPageIndex", DbType.Int32, currentPageIndex);
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			objDatabase.AddInParameter(procedureCommand, "DataKeyCode", DbType.String, dataKeyCode);
			objDatabase.AddInParameter(procedureCommand, "DESCFlag", DbType.Boolean, descFlag);
			objDatabase.AddInParameter(procedureCommand, "SearchCondition", DbType.String, searchCondition);

			// ExecuteDataSet reads all results before returning, so no connection stays open.
			try 
			{
				// 返回带有所有记录的数据集
				return objDatabase.ExecuteDataSet(procedureCommand);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);

				// An empty DataSet, not null, is returned on failure, so callers can't tell an
				// error from a page with no tables.
				return new DataSet();
			}
		}


		/// <summary>
		/// 获取指定数据表含有指定字符的指定记录集(read-only)
		/// </summary>
		/// <param name="topNum">限定查询结果行数</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>数据读取器</returns>
		public IDataReader GetDataTableDataReader(int topNum, string searchCondition, string dataTableCode, string connectionStringCode) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建存储过程命令对象
			DbCommand procedureCommand = objDatabase.GetStoredProcCommand("Sys_Dictionary_GetDataTablePR");
			
			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "TopNum", DbType.Int32, topNum);
			// The filtering and row limit are left to Sys_Dictionary_GetDataTablePR;
			// FillDataTableDataRow relies on this method with TopNum 1.
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			objDatabase.AddInParameter(procedureCommand, "SearchCondition", DbType.String, searchCondition);

			// On success the caller must close the reader.
			try 
			{
				// 返回符合条件的数据读取器
				return objDatabase.ExecuteReader(procedureCommand);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);

				// null after a handled failure; both FillDataTableDataRow overloads check for it.
				return null;
			}
		}


		/// <summary>
		/// 获取指定数据表含有指定字符的指定记录集(read-only)
		/// </summary>
		/// <param name="topNum">限定查询结果行数</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>数据集</returns>
		public DataSet GetDataTableDataSet(int topNum, string searchCondition, string dataTableCode, string connectionStringCode) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建存储过程命令对象
			DbCommand procedureCommand = objDatabase.GetStoredProcCommand("Sys_Dictionary_GetDataTablePR");
			
			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "TopNum", DbType.Int32, topNum);
			// Same procedure and parameters as GetDataTableDataReader.
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			objDatabase.AddInParameter(procedureCommand, "SearchCondition", DbType.String, searchCondition);

			// Results are buffered, so the connection is released here.
			try 
			{
				// 返回符合条件的数据集
				return objDatabase.ExecuteDataSet(procedureCommand);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);

				// Returns an empty DataSet on failure rather than null.
				return new DataSet();
			}
		}


		/// <summary>
		/// 批量执行 SQL 语句
		/// </summary>
		/// <param name="objRows">数据行数组</param>
		/// <param name="sqlActions">要执行的事件动作编号数组</param>
		/// <param name="dataTableCodes">操作的数据表名数组</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <param name="isTransSupport">是否使用事务支持</param>
		/// <returns>是否成功</returns>
		public bool BatchExecSql(DataRow[] objRows, SqlActionCode[] sqlActions, string[] dataTableCodes, string connectionStringCode, bool isTransSupport) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);
			
			// objRows, sqlActions and dataTableCodes are parallel arrays indexed by i, so
			// sqlActions and any non-null dataTableCodes must have at least objRows.Length
			// entries.
			if (isTransSupport) 
			{
				// The connection is opened here and shared through the transaction, so every
				// insert and update in the batch commits or rolls back together.
				using(DbConnection objConnection = objDatabase.CreateConnection())
				{
					objConnection.Open();
				
					// 开启一个事务
					DbTransaction objTransaction = objConnection.BeginTransaction();

					try
					{
						for (int i=0; i<objRows.Length; i++) 
						{
							string dataTableCode = "";
							// A null dataTableCodes array passes "" for every row, and each row's
							// table is then derived from its type name.
							if(dataTableCodes != null) 
							{
								dataTableCode = dataTableCodes[i];
							}

							// sqlResult starts at 1 and is ANDed with the step's result; an action
							// other than INSERT or UPDATE executes nothing and keeps 1.
							int sqlResult = 1;
							if(sqlActions[i] == SqlActionCode.INSERT) 
							{
								// An insert count above zero maps to 1. With a transaction, the
								// insert throws on a database error, so this path is reached after
								// the statement has run.
								sqlResult = sqlResult & (this.InsertDataTable(objRows[i], dataTableCode, connectionStringCode, objTransaction) > 0 ? 1 : 0);
							}
							else if(sqlActions[i] == SqlActionCode.UPDATE) 
							{
								// UpdateDataTable returns 1 whenever execution succeeds, so this
								// check fails only on a 0 result.
								sqlResult = sqlResult & this.UpdateDataTable(objRows[i], dataTableCode, connectionStringCode, objTransaction);
							}

							if(sqlResult == 0) 
							{	
								// Throwing sends control to the catch, which rolls back every
								// earlier step in the batch.
								throw new InvalidOperationException("批量执行SQL出错");
							}
						}

						// 提交事务
						objTransaction.Commit();

						return true;
					}
					catch (Exception objException)
					{
						// 出错则回滚事务
						objTransaction.Rollback();

						// The error is handled here and false returned, so callers see only the
						// result flag.
						ExceptionHelper.Handle(objException);
						return false;
					}
				}
			}
			else 
			{
				// Without a transaction each row runs on its own connection and commits
				// immediately; a failure stops the loop, but earlier rows stay saved.
				for(int i=0; i<objRows.Length; i++) 
				{
					string dataTableCode = "";
					if(dataTableCodes != null) 
					{
						dataTableCode = dataTableCodes[i];
					}

					int sqlResult = 1;
					if(sqlActions[i] == SqlActionCode.INSERT) 
					{
						// null makes InsertDataTable handle its own errors and return 0, which
						// becomes a false result here.
						sqlResult = sqlResult & (this.InsertDataTable(objRows[i], dataTableCode, connectionStringCode, null) > 0 ? 1 : 0);
					}
					else if(sqlActions[i] == SqlActionCode.UPDATE) 
					{
						sqlResult = sqlResult & this.UpdateDataTable(objRows[i], dataTableCode, connectionStringCode, null);
					}

					// Returns false at the first failing row; later rows are not attempted.
					if(sqlResult == 0) 
					{
						return false;
					}
				}

				// An empty objRows array returns true without touching the database.
				return true;
			}
		}


		/// <summary>
		/// 测试数据库连接
		/// </summary>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>是否连接</returns>
		public bool TestConnection(string connectionStringCode) 
		{
			// A trivial statement: any exception, whether from configuration, connection or
			// execution, reports the database as unreachable.
			string sqlString = "SELECT 1";

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 执行 sql 语句并测试是否抛出异常，如果抛出异常则无法连接
			try 
			{
				objDatabase.ExecuteNonQuery(CommandType.Text, sqlString);
				return true;
			}
			catch 
			{
				// The exception is swallowed without logging.
				return false;
			}
		}

		#endregion


		#region 扩展操作

		/// <summary>
		/// 获取指定数据表指定记录集第一个记录的指定字段的值
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="fieldCode">查询的字段编号</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>指定值</returns>
		public object GetScalar(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode) 
		{
			// Top 1 returns at most one value; which record supplies it depends on the condition
			// and the database's row order.
			string sqlString = "";
			if(searchCondition != null && searchCondition.Length != 0)
				sqlString = "Select Top 1 " + fieldCode + " from " + dataTableCode + " where " + searchCondition;
			else
				sqlString = "Select Top 1 " + fieldCode + " from " + dataTableCode;

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			object objReturnValue;

			// 执行 sql 语句
			try 
			{
				// ExecuteScalar returns null when no row matches, and DBNull when the field itself
				// is NULL.
				objReturnValue = objDatabase.ExecuteScalar(CommandType.Text, sqlString);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);

				// On failure a new plain object is returned instead of null, so callers can't use
				// a null check to detect the error.
				objReturnValue =  new object();
			}

			return objReturnValue;
		}


		/// <summary>
		/// 获取指定数据表指定记录集第一个记录的指定字段的值
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="fieldCode">查询的字段编号</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>数据读取器</returns>
		public IDataReader GetScalarDataReader(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode) 
		{
			// Unlike GetScalar, there is no Top limit, so the reader can return the field from
			// every matching record.
			string sqlString = "";
			if(searchCondition != null && searchCondition.Length != 0)
				sqlString = "Select " + fieldCode + " from " + dataTableCode + " where " + searchCondition;
			else
				sqlString = "Select " + fieldCode + " from " + dataTableCode;

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			IDataReader objDataReader;

			// 执行 sql 语句
			try 
			{
				// The caller must close the reader.
				objDataReader = objDatabase.ExecuteReader(CommandType.Text, sqlString);
			}
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);

				// null signals a handled failure.
				objDataReader = null;
			}

			return objDataReader;
		}


		/// <summary>
		/// 更新指定数据表记录的字段值
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="fieldCode">更新的字段编号</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="scalarValue">要更新的值</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <param name="isTSQL">是否为 TSQL 语句</param>
		/// <returns>影响的行数</returns>
		public int UpdateScalar(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, string connectionStringCode, bool isTSQL) 
		{
			// scalarValue must not be null: GetType runs outside the try, so a null throws to the
			// caller.
			string scalarString = "";
			string dataTypeName = scalarValue.GetType().Name;
			// Booleans are written as the literals 1 or 0.
			if(dataTypeName == "Boolean") 
			{
				if((bool)scalarValue) 
				{
					scalarString = "1";
				}
				else 
				{
					scalarString = "0";
				}
			}
			
			else if(dataTypeName == "Int16" || dataTypeName == "Int32" || dataTypeName == "Int64") 
			{
				scalarString = scalarValue.ToString();
			}
			else if(isTSQL) 
			{
				scalarString = scalarValue.ToString();
			}
			else 
			{
				// Any other value becomes a quoted string literal with single quotes doubled, so
				// O'Neil becomes 'O''Neil'.
				scalarString = "'" + scalarValue.ToString().Replace("'", "''") + "'";
			}

			// 处理参数生成 SQL 语句
			string sqlString = "";
			// Without a condition, the field is set on every row of the table.
			if(searchCondition != null && searchCondition.Length != 0)
			{
				sqlString = "Update  " + dataTableCode + " Set " + fieldCode + " = " + scalarString + " where " + searchCondition;
			}
			else
			{
				sqlString = "Update  " + dataTableCode + " Set " + fieldCode + " = " + scalarString;
			}

			// 创建数据库连接对象
			Database objDataBase = DatabaseFactory.CreateDatabase(connectionStringCode);

			int objReturnValue;

			// 执行 sql 语句
			try 
			{
				objReturnValue = objDataBase.ExecuteNonQuery(CommandType.Text, sqlString);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);

				// -1 marks a handled failure, as distinct from 0 rows matched.
				objReturnValue = -1;
			}

			return objReturnValue;
		}


		/// <summary>
		/// 递增更新指定数据表记录的字段值
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="fieldCode">自动递增的字段编号</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="pIncreaseNumber">递增的数目</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>影响的行数</returns>
		public int IncreaseIntScalar(string dataTableCode, string fieldCode, string searchCondition, int pIncreaseNumber, string connectionStringCode) 
		{
			// 处理参数生成 SQL 语句
			string sqlString = "";
			// The increment is applied in SQL, so the read and the add happen in one statement.
			// For field Hits and 3 this gives "Hits = Hits+3"; a negative number gives "Hits+-2",
			// which subtracts.
			if(searchCondition != null && searchCondition.Length != 0)
			{
				sqlString = "Update  " + dataTableCode + " Set " + fieldCode + " = " + fieldCode + "+" + pIncreaseNumber + " where " + searchCondition;
			}
			else
			{
				sqlString = "Update  " + dataTableCode + " Set " + fieldCode + " = " + fieldCode + "+" + pIncreaseNumber;
			}

			// 创建数据库连接对象
			Database objDataBase = DatabaseFactory.CreateDatabase(connectionStringCode);

			int objReturnValue;

			// 执行 sql 语句
			try 
			{
				objReturnValue = objDataBase.ExecuteNonQuery(CommandType.Text, sqlString);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);

				// This method returns 0 on failure, unlike UpdateScalar's -1, so a failure looks
				// the same as no rows matched.
				objReturnValue = 0;
			}

			return objReturnValue;
		}


		/// <summary>
		///  获取指定记录集的数目
		/// </summary>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>指定记录集的数目</returns>
		public int GetDataTableItemCount(string searchCondition, string dataTableCode, string connectionStringCode) 
		{
			// An empty or null condition counts every row.
			string sqlString = "";
			// 生成查询语句
			if(searchCondition != null && searchCondition.Length != 0)
				sqlString = "Select count(1) from " + dataTableCode + " where " + searchCondition;
			else
				sqlString = "Select count(1) from " + dataTableCode;

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			try 
			{
				// The unboxing cast assumes the database returns count(1) as a 32-bit int; any
				// other type throws and ends in the catch.
				return (int)objDatabase.ExecuteScalar(CommandType.Text, sqlString);
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);
				// 0 after a handled error can't be told apart from an empty result.
				return 0;
			}
		}


		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="idCode">ID编号</param>
		/// <param name="rowIDString">数据行 ID 字符串</param>
		/// <param name="searchCondition">记录集过滤条件</param>
		/// <param name="transaction">事务对象</param>
		/// <returns>影响的行数，如果出错则返回 -1</returns>
		public int Sort(string dataTableCode, string idCode, string rowIDString, string searchCondition, IDbTransaction transaction) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase();

			// 创建存储过程命令对象
			System.Data.Common.DbCommand procedureCommand = objDatabase.GetStoredProcCommand("Sys_Dictionary_IDReSortPR");

			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "IDCode", DbType.String, idCode);
			// rowIDString carries the IDs to reorder as one string, and the procedure interprets
			// it together with the table, ID column and filter.
			objDatabase.AddInParameter(procedureCommand, "StrID", DbType.String, rowIDString);
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			objDatabase.AddInParameter(procedureCommand, "SearchCondition", DbType.String, searchCondition);
			// An output parameter must be declared so the call matches the procedure's signature.
			objDatabase.AddOutParameter(procedureCommand, "ReturnValue", DbType.Int32, 8);

			// 执行存储过程
			try 
			{
				// With a transaction, the command runs on its connection even though objDatabase
				// comes from the default configuration.
				if (transaction == null ) //不带事务
				{
					return objDatabase.ExecuteNonQuery(procedureCommand);
				}
				else
				{
					return objDatabase.ExecuteNonQuery(procedureCommand, (DbTransaction)transaction);
				}
				
			}
			// 入库失败抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				LoggerHelper.WriteError(procedureCommand, "异常相关属性(command)", member);

				if (transaction == null) 
				{
					ExceptionHelper.Handle(objException);
					// -1 marks a handled failure outside a transaction.
					return -1;
				}
				else
				{
                    // With a transaction, the error is rethrown wrapped so the caller can roll
                    // back.
                    throw new Exception("排序事务失败", objException);
				}
			}
		}


		/// <summary>
		/// 更新树路径
		/// </summary>
		/// <param name="oldIDPath">老的 ID 路径</param>
		/// <param name="idPath">新的 ID 路径</param>
		/// <param name="oldNamePath">老的 Combine 路径</param>
		/// <param name="namePath">新的 Combine 路径</param>
		/// <param name="oldSortIndexPath">老的 SortIndex 路径</param>
		/// <param name="sortIndexPath">新的 SortIndex 路径</param>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="transaction">事务对象</param>
		/// <returns>影响的行数，如果出错则返回 -1</returns>
		public int UpdateTreePath(string oldIDPath, string idPath, string oldNamePath, string namePath, string oldSortIndexPath, string sortIndexPath, string dataTableCode, IDbTransaction transaction) 
		{
			// 替换 IDPath, NamePath, SortIndexPath 的前缀
			string sqlString = @"
					UPDATE	" + dataTableCode + @"						
					SET
						IDPath			= STUFF(IDPath, 1, LEN(@OldIDPath), @IDPath),
						NamePath		= STUFF(NamePath, 1, LEN(@OldNamePath), @NamePath),
						SortIndexPath	= STUFF(SortIndexPath, 1, LEN(@OldSortIndexPath), @SortIndexPath)
					WHERE
						IDPath like @OldIDPath + '%'
				";

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase();

			// 创建sql语句命令对象
			System.Data.Common.DbCommand sqlCommand = objDatabase.GetSqlStringCommand(sqlString);

			// 匹配参数
			objDatabase.AddInParameter(sqlCommand, "IDPath", System.Data.DbType.String, idPath);
			// The paths travel as parameters. STUFF replaces the first LEN(old) characters of each
			// path with the new prefix, so IDPath "/1/5/9/" with old "/1/5/" and new "/3/" becomes
			// "/3/9/".
			objDatabase.AddInParameter(sqlCommand, "OldIDPath", System.Data.DbType.String, oldIDPath);
			objDatabase.AddInParameter(sqlCommand, "NamePath", System.Data.DbType.String, namePath);
			objDatabase.AddInParameter(sqlCommand, "OldNamePath", System.Data.DbType.String, oldNamePath);
			objDatabase.AddInParameter(sqlCommand, "SortIndexPath", System.Data.DbType.String, sortIndexPath);
			// Every row whose IDPath starts with the old ID prefix is updated, which moves a node
			// together with all its descendants; the name and sort paths are assumed to share the
			// same prefix structure.
			objDatabase.AddInParameter(sqlCommand, "OldSortIndexPath", System.Data.DbType.String, oldSortIndexPath);

			// 执行 sql 语句
			try 
			{
				if(transaction == null) 
				{
					// Returns the number of rows whose paths were rewritten.
					return objDatabase.ExecuteNonQuery(sqlCommand);
				}
				else 
				{
					return objDatabase.ExecuteNonQuery(sqlCommand, (DbTransaction)transaction);
				}
			}
			// 入库失败抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", sqlCommand.CommandText);
				foreach( DbParameter obj in sqlCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				LoggerHelper.WriteError(sqlCommand, "异常相关属性(command)", member);

				if(transaction == null) 
				{
					ExceptionHelper.Handle(objException);
					// -1 marks a handled failure; with a transaction, the error is wrapped and
					// rethrown instead.
					return -1;
				}
				else
				{
					throw new Exception("更新树路径失败", objException);
				}
			}
		}


		/// <summary>
		/// 获取指定数据表的最大 ID 及其步长
		/// </summary>
		/// <param name="dataTableCode">数据表编号</param>
		/// <param name="maxIDType">ID类型</param>
		/// <param name="stepLength">步长</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>最大 ID</returns>
		public int[] GetDataTableMaxID(string dataTableCode, MaxIDTypeCode maxIDType, int stepLength, string connectionStringCode) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 创建存储过程命令对象
			System.Data.Common.DbCommand procedureCommand = objDatabase.GetStoredProcCommand("Sys_Dictionary_GetMaxIDPR");

			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "DataTableCode", DbType.String, dataTableCode);
			// The enum member's name, not its number, is sent to the procedure.
			objDatabase.AddInParameter(procedureCommand, "MaxIDType", DbType.String, maxIDType.ToString());
			objDatabase.AddInParameter(procedureCommand, "StepLength", DbType.Int32, stepLength);
			// Both results come back through output parameters, not a result set, so
			// ExecuteNonQuery is enough.
			objDatabase.AddOutParameter(procedureCommand, "MaxID", DbType.Int32, 4);
			objDatabase.AddOutParameter(procedureCommand, "MaxSortIndexID", DbType.Int32, 4);

			// 创建返回值数组
			int[] maxIDList = new int[2];

			// 执行存储过程
			try 
			{
				objDatabase.ExecuteNonQuery(procedureCommand);
				// Output values are read only after execution; a DBNull output makes the cast
				// throw, which ends in the catch.
				maxIDList[0] = (int)objDatabase.GetParameterValue(procedureCommand, "MaxID");
				maxIDList[1] = (int)objDatabase.GetParameterValue(procedureCommand, "MaxSortIndexID");
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);
				// On any failure both entries fall back to 1, so callers always get a two-element
				// array.
				maxIDList[0] = 1;
				maxIDList[1] = 1;
			}

			return maxIDList;
		}


		/// <summary>
		/// 重算选择 ID 后面所有数据行的 MaxID
		/// </summary>
		/// <param name="rowIDString">数据行 ID 字符串</param>
		/// <returns>影响的行数，如果出错则返回 1</returns>
		public int ReCalculateMaxID(string rowIDString) 
		{
			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase();

			// 创建存储过程命令对象
			System.Data.Common.DbCommand procedureCommand = objDatabase.GetStoredProcCommand("Sys_Dictionary_ReCalculateMaxIDPR");

			// 匹配参数
			objDatabase.AddInParameter(procedureCommand, "strID", DbType.String, rowIDString);

			// 执行存储过程
			try 
			{
				// Returns the procedure's affected row count.
				return objDatabase.ExecuteNonQuery(procedureCommand);
			}
			// 入库失败抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("CommandText", procedureCommand.CommandText);
				foreach( DbParameter obj in procedureCommand.Parameters )
				{
					member.Add(obj.ParameterName, obj.Value);
				}
				ExceptionHelper.Handle(objException, member);
				// 1 is returned on failure, which is also a possible success count.
				return 1;
			}
		}

		#endregion


		#region 数据库对象操作

		/// <summary>
		/// 删除数据表对象（注意：这是高度危险性的操作！）
		/// </summary>
		/// <param name="dataTableName">数据表名</param>
		/// <param name="connectionStringCode">连接字符串编号</param>
		/// <returns>是否成功</returns>
		public bool RemoveDataTableObject(string dataTableName, string connectionStringCode) 
		{
			// The table name is put into the statement unquoted, and the table is dropped with its
			// data.
			string sqlString = "DROP Table " + dataTableName;

			// 创建数据库连接对象
			Database objDatabase = DatabaseFactory.CreateDatabase(connectionStringCode);

			// 执行 sql 语句
			try 
			{
				objDatabase.ExecuteNonQuery(CommandType.Text, sqlString);

				// true once the statement runs without an exception.
				return true;
			}
			// 抛出异常
			catch(Exception objException) 
			{
				Dictionary<string,object> member = new Dictionary<string,object>();
				member.Add("SqlString", sqlString);
				ExceptionHelper.Handle(objException, member);
				// false after the error is handled with the SQL attached.
				return false;
			}
		}

		#endregion


		/// <summary>
		/// 获取数据行的所有属性值
		/// </summary>
		/// <param name="objRow">数据行</param>
		/// <returns>数据行的所有属性及属性值</returns>
		public IDictionary<string, object> GetDataRowMembers(DataRow objRow)
		{
			// Maps each column name to the row's current value, DBNull included, in column order.
			IDictionary<string, object> member = new Dictionary<string, object>();
			
			DataColumnCollection columnCollection = objRow.Table.Columns;
			for( int i=0; i<columnCollection.Count; i++ )
			{
				// Column names are unique within a DataTable, so Add never meets a duplicate key
				// here.
				member.Add(columnCollection[i].ColumnName, objRow[columnCollection[i].ColumnName]);
			}

			return member;
		}
	}
}
