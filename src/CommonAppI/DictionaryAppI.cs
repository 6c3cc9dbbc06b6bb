using System.Collections.Generic;
using System.Data;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	/// <summary>
	/// DictionaryAppI provides many easy-to-use methods to let developers to manage database 
    /// table rows such as Insert/Update/Remove,etc. Dictionary APPI have many advantages,
    /// all operations are used unified logic,that can reduce the risk of project. On the other hand,
    /// Dictionary API use 'SourceCode-Driven' interface to provide framework foundation language operations
    /// that can reduce the size of project code,and upgrade is easy and quick. 
	/// </summary>
	public static class DictionaryAppI
	{	
        /// <summary>
        /// This one instance is created the first time the class is used and serves every call in
        /// the process. Every method below only forwards to it and adds no checks of its own.
        /// Nulls, empty strings, negative numbers and mismatched arrays therefore reach
        /// DictionaryRule exactly as the caller gave them, and any state that instance keeps is
        /// shared by all callers and threads.
        /// </summary>
        private static DictionaryRule objDictionary = new DictionaryRule();

        #region InsertDataTableDict
        /// <summary>
        /// Insert a row to Sys_DataTableDictTB.
        /// </summary>
        /// <paramtype name="pDataTableName">the name of inserted table</paramtype>
        /// <paramtype name="dataTableCode">the code of inserted table</paramtype>
        /// <paramtype name="pMaxID">maximum ID of inserted table</paramtype>
        /// <paramtype name="pMaxSortIndexID">maxmum SortIndexID of inserted table</paramtype>
        /// <paramtype name="remark">the remark</paramtype>
        /// <returns>if success,return true;else the orthers is return false.</returns>  
        public static bool InsertDataTableDict(string pDataTableName, string dataTableCode, int pMaxID, int pMaxSortIndexID, string remark)
        {
            return objDictionary.InsertDataTableDictRule(pDataTableName, dataTableCode, pMaxID, pMaxSortIndexID, remark);
        }
        #endregion
 

        #region InsertDataTable
        #region InsertDataTable
        /// <summary>
        /// Insert a database row with the special table code and connetion string code.
        /// </summary>
        /// <param name="objRow">inserted row</param>
        /// <param name="dataTableCode">inserted table code</param>
        /// <param name="connectionStringCode">inserted table connection string code</param>
        /// <param name="transaction">transaction object</param>
        /// <returns>if success,return true;else the orthers is return false</returns>
        public static bool InsertDataTable(DataRow objRow,string dataTableCode,string connectionStringCode,IDbTransaction transaction)
        {
            // The transaction is handed on as it is. This method never commits, rolls back or
            // disposes it, so the outcome and lifetime of the whole unit of work stay with the
            // caller.
            return objDictionary.InsertDataTableRule(objRow, dataTableCode, connectionStringCode, transaction);
        }

        /// <summary>
        /// Insert a database row with the special table code and connetion string code.
        /// </summary>
        /// <param name="objRow">inserted row</param>
        /// <param name="dataTableCode">inserted table code</param>
        /// <param name="connectionStringCode">inserted table connection string code</param>
        /// <returns>if success,return true;else the orthers is return false</returns>
        public static bool InsertDataTable(DataRow objRow,string dataTableCode,string connectionStringCode)
        {
            // No transaction goes out from here, so this insert cannot be grouped with other
            // writes through this overload. Use the IDbTransaction overload when it must succeed
            // or fail together with them.
            return objDictionary.InsertDataTableRule(objRow,dataTableCode,connectionStringCode);
        }        
        #endregion

        #region InsertDataTable
        /// <summary>
        /// Insert a database row with the real table and connetion string code.If handle tansaction mechnism,
        /// you must aceept the database transaction from framework layer.
        /// </summary>
        /// <param name="objRow">inserted row</param>
        /// <param name="transaction">transaction object</param>
        /// <returns>if success,return true;else the orthers is return false</returns>
        public static bool InsertDataTable(DataRow objRow,IDbTransaction transaction)
        {
            // Table and connection come from the row itself rather than from codes. The
            // transaction is only passed on; committing, rolling back and disposing it stay with
            // the caller.
            return objDictionary.InsertDataTableRule(objRow,transaction);
        }

        /// <summary>
        /// Insert a database row with the real table and connetion string code.If handle tansaction mechnism,
        /// you must aceept the database transaction from framework layer.
        /// </summary>
        /// <param name="objRow">inserted row</param>
        /// <returns>if success,return true;else the orthers is return false</returns> 
        public static bool InsertDataTable(DataRow objRow)
        {
            // No codes and no transaction are passed. The rule alone decides which table and
            // connection the row goes to, and the insert stands on its own.
            return objDictionary.InsertDataTableRule(objRow);
        }  
        #endregion
        #endregion


        #region UpdateDataTable
        #region UpdateDataTable
        /// <summary>
        /// Update a database row with the special table code and connetion string code.
        /// </summary>
        /// <param name="objRow">updated row object</param>
        /// <param name="dataTableCode">updated table code</param>
        /// <param name="connectionStringCode">updated table connection code</param>
        /// <param name="transaction">transaction object</param>
        /// <returns>if success,return true;else the orthers is return false</returns>  
        public static bool UpdateDataTable(DataRow objRow,string dataTableCode,string connectionStringCode,IDbTransaction transaction)
        {
            // The caller's transaction is passed unchanged and is not ended here. If this returns
            // false, the caller decides whether to roll back the other work in the same
            // transaction.
            return objDictionary.UpdateDataTableRule(objRow, dataTableCode, connectionStringCode, transaction);
        }

        /// <summary>
        /// Update a database row with the special table code and connetion string code.
        /// </summary>
        /// <param name="objRow">updated row object</param>
        /// <param name="dataTableCode">updated table code</param>
        /// <param name="connectionStringCode">updated table connection code</param>
        /// <returns>if success,return true;else the orthers is return false</returns>  
        public static bool UpdateDataTable(DataRow objRow,string dataTableCode,string connectionStringCode)
        {
            // Without a transaction argument this update cannot join the caller's other writes.
            // Use the overload above when several updates must land together.
            return objDictionary.UpdateDataTableRule(objRow, dataTableCode, connectionStringCode);
        }
        #endregion

        #region UpdateDataTable
        /// <summary>
        /// Update a database row with the real table and connetion string code.If handle tansaction mechnism,
        /// you must aceept the database transaction from framework layer.
        /// </summary>
        /// <param name="objRow">updated row object</param>
        /// <param name="transaction">transaction object</param>
        /// <returns>if success,return true;else the orthers is return false</returns> 
        public static bool UpdateDataTable(DataRow objRow,IDbTransaction transaction)
        {
            // Only the row and transaction are passed, so table and connection are resolved by the
            // rule from the row. The transaction remains the caller's to finish.
            return objDictionary.UpdateDataTableRule(objRow,transaction);
        }

        /// <summary>
        /// Update a database row with the real table and connetion string code.
        /// </summary>
        /// <param name="objRow">updated row object</param>
        /// <returns>if success,return true;else the orthers is return false</returns>   
        public static bool UpdateDataTable(DataRow objRow)
        {
            // Neither codes nor a transaction are passed; the update is resolved entirely from the
            // row and stands on its own.
            return objDictionary.UpdateDataTableRule(objRow);
        }  
        #endregion        
        #endregion


        #region RemoveDataTable
        #region RemoveDataTable
        /// <summary>
        /// Remove from database row with the special search condition,table code,connection code and transaction.
        /// </summary>
        /// <param name="dataTableCode">the removed table code in Sys_DictionaryTB</param>
        /// <param name="searchCondition">the query condition of removed row</param>
        /// <param name="connectionStringCode">the connection string code that will connect<br />
        /// in Sys_ConnectionStringTB</param>
        /// <param name="transaction">the transaction object</param>
        /// <returns>if success ,return true;else the orthers is return false </returns>
        public static bool RemoveDataTable(string dataTableCode, string searchCondition, string connectionStringCode, System.Data.IDbTransaction transaction)
        {
            // searchCondition is forwarded as given, so an empty or overly broad condition is not
            // narrowed here. The transaction is passed on and never ended by this method.
            return objDictionary.RemoveDataTableRule(dataTableCode, searchCondition, connectionStringCode, transaction);
        }

        /// <summary>
        /// Remove from database row with the special search condition,table code and connection code.
        /// </summary>
        /// <param name="dataTableCode">the removed table code in Sys_DictionaryTB</param>
        /// <param name="searchCondition">the query condition of removed row</param>
        /// <param name="connectionStringCode">the connection string code that will connect<br />
        /// in Sys_ConnectionStringTB</param>
        /// <returns>if success ,return true;else the orthers is return false </returns>
        public static bool RemoveDataTable(string dataTableCode, string searchCondition, string connectionStringCode)
        {
            // With no transaction argument, this delete cannot be grouped with other writes
            // through this overload.
            return objDictionary.RemoveDataTableRule(dataTableCode, searchCondition, connectionStringCode);
        }  
        #endregion
        #region RemoveDataTable
        /// <summary>
        /// Remove from database row with the special search condition and transaction.
        /// </summary>
        /// <param name="dataTableCode">the removed table code in Sys_DictionaryTB</param>
        /// <param name="searchCondition">the query condition of removed row</param>
        /// <param name="transaction">the transaction object</param>
        /// <returns>if success ,return true;else the orthers is return false </returns>
        public static bool RemoveDataTable(string dataTableCode, string searchCondition, IDbTransaction transaction)
        {
            // No connection string code is passed, so the connection is chosen by the rule from
            // dataTableCode. The transaction still belongs to the caller.
            return objDictionary.RemoveDataTableRule(dataTableCode, searchCondition, transaction);
        }

        /// <summary>
        /// Remove from database row with the special search condition.
        /// </summary>
        /// <param name="dataTableCode">the removed table code in Sys_DictionaryTB</param>
        /// <param name="searchCondition">the query condition of removed row</param>
        /// <returns>if success ,return true;else the orthers is return false </returns>
        public static bool RemoveDataTable(string dataTableCode, string searchCondition)
        {
            // Only the table code and condition are passed. The rule decides the connection, and
            // the delete is not part of any caller transaction.
            return objDictionary.RemoveDataTableRule(dataTableCode, searchCondition);
        }
        #endregion
        #endregion


        #region RemoveDataTableReturnRowCount
        #region RemoveDataTableReturnRowCount
        /// <summary>
        /// If remove is success,it will be return removed num.
        /// Remove from database with searchCondition,dataTableCode,connectionStringCode,transaction.
        /// </summary>
        /// <param name="dataTableCode">remove dataTableCode</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <param name="transaction">a transaction object</param>
        /// <returns>if remove is success,return a num;else return -1.</returns> 
        public static int RemoveDataTableReturnRowCount(string dataTableCode, string searchCondition, string connectionStringCode, IDbTransaction transaction)
        {
            // The count comes back from the rule unchanged. This method adds no mapping between
            // zero rows and failure, and it does not end the transaction.
            return objDictionary.RemoveDataTableReturnRowCountRule(dataTableCode, searchCondition, connectionStringCode, transaction);
        }
        #endregion
        #endregion


        #region FillDataTableDataRow
        #region FillDataTableDataRow
        /// <summary>
        /// Fill DataRow with the special dataTableCode,searchCondition and connecton string code.
        /// </summary>
        /// <param name="objRow">fill of object</param>
        /// <param name="itemID">ID</param>
        /// <param name="dataTableCode">the table code in Sys_Dictionary</param>
        /// <param name="connectionStringCode">the connection string code in Sys_ConnectionString</param>
        public static void FillDataTableDataRow(DataRow objRow,int itemID,string dataTableCode,string connectionStringCode)
        {
            // objRow is both input and output: the rule writes into the caller's row and nothing
            // is returned. A caller that must know whether itemID was found has to inspect the row
            // afterwards.
            objDictionary.FillDataTableDataRowRule(objRow,itemID,dataTableCode,connectionStringCode);
        }

        /// <summary>
        /// Fill DataRow with the special dataTableCode,searchCondition.
        /// </summary>
        /// <param name="objRow">fill of object</param>
        /// <param name="itemID">ID</param>
        public static void FillDataTableDataRow(DataRow objRow,int itemID)
        {
            // Same contract as above, without table or connection codes. The rule resolves both,
            // and the result lands only in objRow.
            objDictionary.FillDataTableDataRowRule(objRow,itemID);
        }

        /// <summary>
        /// Fill DataRow with the special dataTableCode and connecton string code.
        /// </summary>
        /// <param name="objRow">fill of object</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the table code in Sys_Dictionary</param>
        /// <param name="connectionStringCode">the connection string code in Sys_ConnectionString</param>
        public static void FillDataTableDataRow(DataRow objRow,string searchCondition,string dataTableCode,string connectionStringCode)
        {
            // Fills the caller's row from searchCondition instead of an ID. If the condition
            // matches more than one row, which one lands in objRow is up to the rule, not this
            // method.
            objDictionary.FillDataTableDataRowRule(objRow,searchCondition,dataTableCode,connectionStringCode);
        }

        /// <summary>
        /// Fill DataRow with the special dataTableCode.
        /// </summary>
        /// <param name="objRow">fill of object</param>
        /// <param name="searchCondition">searchCondition</param>
        public static void FillDataTableDataRow(DataRow objRow,string searchCondition)
        {
            // Only the condition is passed; the rule chooses table and connection, and objRow is
            // the only place the result appears.
            objDictionary.FillDataTableDataRowRule(objRow,searchCondition); 
        } 
        #endregion
        #endregion


        #region FillDataTableDataSet
        #region FillDataTableDataSet
        /// <summary>
        /// Fill DataSet with the special search condition,dataTableCode and connection string code.
        /// </summary>
        /// <param name="topNum">the return topNum</param>
        /// <param name="objDataSet">filled dataset</param>
        /// <param name="searchCondition">the query condition of filled dataset</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <param name="connectionStringCode">the connection string code in Sys_ConnectionStringTB</param>
        public static void FillDataTableDataSet(int topNum, DataSet objDataSet, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // The caller's DataSet receives the result and nothing is returned. topNum and
            // searchCondition are forwarded without any range or content check.
            objDictionary.FillDataTableDataSetRule(topNum, objDataSet, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// Fill DataSet with the special search condition and dataTableCode.
        /// </summary>
        /// <param name="topNum">the return topNum</param>
        /// <param name="objDataSet">filled dataset</param>
        /// <param name="searchCondition">the query condition of filled dataset</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        public static void FillDataTableDataSet(int topNum, DataSet objDataSet, string searchCondition, string dataTableCode)
        {
            // Same as above without a connection string code, so the rule picks the connection.
            // The DataSet passed in is the only output.
            objDictionary.FillDataTableDataSetRule(topNum, objDataSet, searchCondition, dataTableCode);
        }

        /// <summary>
        /// Fill DataSet with the special search condition,dataTableCode and connection string code.
        /// </summary>
        /// <param name="objDataSet">filled dataset</param>
        /// <param name="searchCondition">the query condition of filled dataset</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <param name="connectionStringCode">the connection string code in Sys_ConnectionStringTB</param>
        public static void FillDataTableDataSet(DataSet objDataSet, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Carries no topNum and calls a different rule overload, rather than passing a fixed
            // value in its place like the GetDataTableDataSet overloads do.
            objDictionary.FillDataTableDataSetRule(objDataSet, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// Fill DataSet with the special search condition and dataTableCode.
        /// </summary>
        /// <param name="objDataSet">filled dataset</param>
        /// <param name="searchCondition">the query condition of filled dataset</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        public static void FillDataTableDataSet(DataSet objDataSet, string searchCondition, string dataTableCode)
        {
            // No topNum and no connection code. The rule decides both, and objDataSet is filled in
            // place.
            objDictionary.FillDataTableDataSetRule(objDataSet,searchCondition,dataTableCode);
        }
        #endregion
        #endregion


        #region GetDataTableDataReaderByPage
        #region GetDataTableDataReaderByPage
        /// <summary>
        /// Return a dataReader by **page.You must specify pageSize,currentPageIndex,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="isDateTimeFlag">the type of dataKeyCode,true is Datetime type otherwise is not Datetime type</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>DataReader</returns> 
        public static IDataReader GetDataTableDataReaderByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode)
        {
            // The returned IDataReader is IDisposable and is not closed here, so the caller must
            // close or dispose it. pageSize and currentPageIndex are forwarded without any range
            // check.
            return objDictionary.GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, connectionStringCode);
        }

        /// <summary>
        /// Return a dataReader by **page.You must specify pageSize,currentPageIndex,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="isDateTimeFlag">the type of dataKeyCode,true is Datetime type otherwise is not Datetime type</param>
        /// <returns>DataReader</returns> 
        public static IDataReader GetDataTableDataReaderByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag)
        {
            // Same as above, but no connection code is passed, so the rule chooses the connection.
            // The reader still has to be closed by the caller.
            return objDictionary.GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag);
        }


        /// <summary>
        /// Return a dataReader by **page.You must specify pageSize,currentPageIndex,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>DataReader</returns>  
        public static IDataReader GetDataTableDataReaderByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, string connectionStringCode)
        {
            // isDateTimeFlag is not passed and this calls a different rule overload, so how
            // dataKeyCode is treated is left entirely to that overload. Close the returned reader
            // when done.
            return objDictionary.GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// Return a dataReader by **page.You must specify pageSize,currentPageIndex,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <returns>DataReader</returns>  
        public static IDataReader GetDataTableDataReaderByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition)
        {
            // Neither isDateTimeFlag nor a connection code is passed; both are left to the rule.
            // The caller owns the returned reader.
            return objDictionary.GetDataTableDataReaderByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition);
        } 
        #endregion
        #endregion


        #region GetDataTableDataSetByPage
        #region GetDataTableDataSetByPage
        /// <summary>
        /// If query is success,it will be return the dataset with the special query condition and dataTableCode.
        ///  pageSize specify max rows number of query dataset,currentPageIndex specify current pageCode,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="isDateTimeFlag">is Datetime type or not;true, the type is Datetime,otherwise not.</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if query is success,return dataset;else return null.</returns>          
        public static DataSet GetDataTableDataSetByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag, string connectionStringCode)
        {
            // The rule's DataSet is returned unchanged, so a null from it reaches the caller as
            // null. Page numbers and size are not range-checked here.
            return objDictionary.GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag, connectionStringCode);
        }

        /// <summary>
        /// If query is success,it will be return the dataset with the special query condition and dataTableCode.
        ///  pageSize specify max rows number of query dataset,currentPageIndex specify current pageCode,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="isDateTimeFlag">is Datetime type or not;true, the type is Datetime,otherwise not.</param>
        /// <returns>if query is success,return dataset;else return null.</returns>         
        public static DataSet GetDataTableDataSetByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, bool isDateTimeFlag)
        {
            // Same as above, with the connection left to the rule; a null result is passed
            // straight back.
            return objDictionary.GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, isDateTimeFlag);
        }


        /// <summary>
        /// If query is success,it will be return the dataset with the special query condition and dataTableCode.
        ///  pageSize specify max rows number of query dataset,currentPageIndex specify current pageCode,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if query is success,return dataset;else return null.</returns>  
        public static DataSet GetDataTableDataSetByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition, string connectionStringCode)
        {
            // No isDateTimeFlag is passed, so the rule's own overload decides how dataKeyCode is
            // ordered and compared.
            return objDictionary.GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// If query is success,it will be return the dataset with the special query condition and dataTableCode.
        ///  pageSize specify max rows number of query dataset,currentPageIndex specify current pageCode,data table code and dataKeyCode.
        /// </summary>
        /// <param name="pageSize">pageSize</param>
        /// <param name="currentPageIndex">currentPageIndex</param>
        /// <param name="dataTableCode">data table code</param>
        /// <param name="dataKeyCode">query key code,if you have not key code,please use the table primary key code</param>
        /// <param name="descFlag">true,focusing the query result:desc;false,focusing the query result:asc</param>
        /// <param name="searchCondition">the query condition</param>
        /// <returns>if query is success,return dataset;else return null.</returns>   
        public static DataSet GetDataTableDataSetByPage(int pageSize, int currentPageIndex, string dataTableCode, string dataKeyCode, bool descFlag, string searchCondition)
        {
            // Only paging, key, direction and condition are passed. Connection and key type are
            // left to the rule, and its result, null included, is returned as is.
            return objDictionary.GetDataTableDataSetByPageRule(pageSize, currentPageIndex, dataTableCode, dataKeyCode, descFlag, searchCondition);
        } 
        #endregion
        #endregion

        #region GetDataTableDataReader
        #region GetDataTableDataReader
        /// <summary>
        /// Return a data reader object with the special query condition and table code.
        /// </summary>
        /// <param name="topNum">topNum</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns></returns>
        public static IDataReader GetDataTableDataReader(int topNum, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // The reader is handed to the caller open and must be closed or disposed by the
            // caller. Nothing here does that, even on an exception thrown while reading.
            return objDictionary.GetDataTableDataReaderRule(topNum, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// Return a data reader object with the special query condition and table code.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns></returns>
        public static IDataReader GetDataTableDataReader(string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // With no topNum from the caller, -1 is passed in its place. The other topNum-less
            // overloads here and in GetDataTableDataSet pass the same -1, so change all four
            // together or they will stop agreeing.
            return objDictionary.GetDataTableDataReaderRule(-1, searchCondition, dataTableCode, connectionStringCode);
        }


        /// <summary>
        /// Return a data reader object with the special query condition and table code.
        /// </summary>
        /// <param name="topNum">topNum</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <returns></returns>
        public static IDataReader GetDataTableDataReader(int topNum, string searchCondition, string dataTableCode)
        {
            // This overload fixes the connection string code to the literal "Default". Its sibling
            // without topNum instead calls the rule's three-argument overload and leaves the
            // connection choice to the rule. The two overloads decide the connection in different
            // places, so check both before changing either or folding one into the other.
            return objDictionary.GetDataTableDataReaderRule(topNum, searchCondition, dataTableCode, "Default");
        }

        /// <summary>
        /// Return a data reader object with the special query condition and table code.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <returns></returns>
        public static IDataReader GetDataTableDataReader(string searchCondition, string dataTableCode)
        {
            // Passes -1 for topNum like its siblings, but names no connection string code. Unlike
            // the topNum overload above, which passes "Default", the choice of connection rests
            // with the rule's three-argument overload.
            return objDictionary.GetDataTableDataReaderRule(-1, searchCondition, dataTableCode);
        }
        #endregion
        #endregion

 
        #region GetDataTableDataSet
        #region GetDataTableDataSet
        /// <summary>
        /// Return a dataset with the sepcial data table code and searchCondition if query is success;otherwise return null .
        /// </summary>
        /// <param name="topNum">topNum</param>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>a dataSet object</returns>
        public static DataSet GetDataTableDataSet(int topNum, string searchCondition, string dataTableCode, string connectionStringCode)
        {
            return objDictionary.GetDataTableDataSetRule(topNum, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// Return a dataset with the sepcial data table code and searchCondition if query is success;otherwise return null .
        /// </summary>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>a dataSet object</returns>
        public static DataSet GetDataTableDataSet(string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // Same -1 in place of topNum as the reader overloads, so the DataSet and reader paths
            // receive the same value when no limit is given.
            return objDictionary.GetDataTableDataSetRule(-1, searchCondition, dataTableCode, connectionStringCode);
        }

        /// <summary>
        /// Return a dataset with the sepcial data table code and searchCondition if query is success;otherwise return null .
        /// </summary>
        /// <param name="topNum">topNum</param>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <returns>a dataSet object</returns>
        public static DataSet GetDataTableDataSet(int topNum, string searchCondition, string dataTableCode)
        {
            // Calls the rule's three-argument overload with no connection string code. The reader
            // overload of the same shape passes "Default" instead, so the two families do not pick
            // their connection the same way here.
            return objDictionary.GetDataTableDataSetRule(topNum, searchCondition, dataTableCode);
        }

        /// <summary>
        /// Return a dataset with the sepcial data table code and searchCondition if query is success;otherwise return null .
        /// </summary>
        /// <param name="searchCondition">the query condition</param>
        /// <param name="dataTableCode">the dataTableCode in Sys_DictionaryTB</param>
        /// <returns>a dataSet object</returns>
        public static DataSet GetDataTableDataSet(string searchCondition, string dataTableCode)
        {
            // Same -1 in place of topNum, and no connection string code, which matches the reader
            // overload of the same shape.
            return objDictionary.GetDataTableDataSetRule(-1, searchCondition, dataTableCode);
        }
        #endregion
        #endregion


        #region BatchExecSql
        /// <summary>
        /// Batch exec sql.
        /// </summary>
        /// <param name="objRows">objRows</param>
        /// <param name="sqlActions">sqlActions</param>
        /// <param name="dataTableCodes">dataTableCodes</param>
        /// <param name="connectionStringCode">connectionStringCode</param>
        /// <param name="isTransSupport">isTransSupport</param>
        /// <returns>if success,return true;else return false.</returns>
        public static bool BatchExecSql(DataRow[] objRows, SqlActionCode[] sqlActions, string[] dataTableCodes, string connectionStringCode, bool isTransSupport)
        {
            // The three arrays and the flag go to the rule as they are. Their lengths, order and
            // null entries are not checked here, so any pairing between them is the rule's
            // contract.
            return objDictionary.BatchExecSqlRule(objRows,sqlActions,dataTableCodes,connectionStringCode,isTransSupport);
        }

        /// <summary>
        /// Batch exec sql.
        /// </summary>
        /// <param name="objRows">objRows</param>
        /// <param name="sqlActions">sqlActions</param>
        /// <param name="isTransSupport">isTransSupport</param>
        /// <returns>if success,return true;else return false.</returns>
        public static bool BatchExecSql(DataRow[] objRows, SqlActionCode[] sqlActions,bool isTransSupport)
        {
            // Table codes and connection are not passed, so the rule resolves them from the rows.
            // Array lengths and nulls are again left unchecked.
            return objDictionary.BatchExecSqlRule(objRows,sqlActions, isTransSupport);
        }
        #endregion


        #region TestConnection.
        /// <summary>
        /// Test the database connection.
        /// </summary>
        /// <param name="connectionStringCode">the connection string code!</param>
        /// <returns>true is connection is ok!otherwise return false.</returns>
        public static bool TestConnection(string connectionStringCode)
        {
            // Returns only the rule's answer; no exception handling is added here.
            return objDictionary.TestConnectionRule( connectionStringCode);
        }

        /// <summary>
        /// Test the database connection.
        /// </summary>
        /// <returns>true is connection is ok!otherwise return false.</returns>
        public static bool TestConnection()
        {
            // Calls the parameterless rule overload, so which connection gets tested is decided
            // there.
            return objDictionary.TestConnectionRule()
                ;
        }
        #endregion


        #region GetScalar
        #region GetScalar
        /// <summary>
        /// If query is success,it will return object Scalar ,otherwise return null object.
        /// </summary>
        /// <param name="dataTableCode">query dataTableCode code</param>
        /// <param name="fieldCode">fieldCode desiring query </param>
        /// <param name="searchCondition">query condition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <param name="enableCache">enableCache </param>
        /// <param name="absoluteCacheMinutes">absoluteCacheMinutes</param>
        /// <param name="relativeCacheMinutes">relativeCacheMinutes</param>
        /// <returns>if success,return object Scalar;else return null.</returns> 
        public static object GetScalar(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode, bool enableCache,
            int absoluteCacheMinutes, int relativeCacheMinutes)
        {
            // Both cache durations are forwarded unchanged. Zero or negative minutes are not
            // rejected here, and what they do is the rule's concern.
            return objDictionary.GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode, enableCache, absoluteCacheMinutes, relativeCacheMinutes);
        }

        /// <summary>
        /// If query is success,it will return object Scalar ,otherwise return null object.
        /// </summary>
        /// <param name="dataTableCode">query dataTableCode code</param>
        /// <param name="fieldCode">fieldCode desiring query </param>
        /// <param name="searchCondition">query condition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <param name="enableCache">enableCache </param>
        /// <returns>if success,return object Scalar;else return null.</returns>  
        public static object GetScalar(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode, bool enableCache)
        {
            // enableCache is passed without durations, so the rule's own default lifetimes apply
            // when caching is on.
            return objDictionary.GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode,enableCache);
        }


        /// <summary>
        /// If query is success,it will return object Scalar ,otherwise return null object.
        /// </summary>
        /// <param name="dataTableCode">query dataTableCode code</param>
        /// <param name="fieldCode">fieldCode desiring query </param>
        /// <param name="searchCondition">query condition</param>
        /// <param name="enableCache">enableCache </param>
        /// <returns>if success,return object Scalar;else return null.</returns>
        public static object GetScalar(string dataTableCode, string fieldCode, string searchCondition, bool enableCache)
        {
            // No connection code is passed; the rule chooses the connection, and caching follows
            // enableCache.
            return objDictionary.GetScalarRule(dataTableCode, fieldCode, searchCondition, enableCache);
        }

        /// <summary>
        /// If query is success,it will return object Scalar ,otherwise return null object.
        /// </summary>
        /// <param name="dataTableCode">query dataTableCode code</param>
        /// <param name="fieldCode">fieldCode desiring query </param>
        /// <param name="searchCondition">query condition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if success,return object Scalar;else return null.</returns>        
        public static object GetScalar(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode)
        {
            // No cache flag is passed, so whether this result is cached is the rule's default.
            return objDictionary.GetScalarRule(dataTableCode, fieldCode, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// If query is success,it will return object Scalar ,otherwise return null object.
        /// </summary>
        /// <param name="dataTableCode">query dataTableCode code</param>
        /// <param name="fieldCode">fieldCode desiring query </param>
        /// <param name="searchCondition">query condition</param>
        /// <returns>if success,return object Scalar;else return null.</returns>  
        public static object GetScalar(string dataTableCode, string fieldCode, string searchCondition)
        {
            // Only table, field and condition are given. Connection and caching both follow the
            // rule's defaults, and a null result is returned as is.
            return objDictionary.GetScalarRule(dataTableCode, fieldCode, searchCondition);
        }
        #endregion
        #endregion


        #region GetScalarDataReader
        #region GetScalarDataReader
        /// <summary>
        /// Return a data reader object with the special query condition,table code and fieldCode.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>a data reader object</returns>   
        public static IDataReader GetScalarDataReader(string dataTableCode, string fieldCode, string searchCondition, string connectionStringCode)
        {
            // The returned reader stays open until the caller closes or disposes it.
            return objDictionary.GetScalarDataReaderRule(dataTableCode, fieldCode, searchCondition, connectionStringCode);
        }

        /// <summary>
        /// Return a data reader object with the special query condition,table code and fieldCode.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <returns>a data reader object</returns>        
        public static IDataReader GetScalarDataReader(string dataTableCode, string fieldCode, string searchCondition)
        {
            // Same as above with the connection chosen by the rule; the caller still owns the
            // reader.
            return objDictionary.GetScalarDataReaderRule(dataTableCode, fieldCode, searchCondition);
        }
        #endregion
        #endregion


        #region GetScalarStr.
        #region GetScalarStr.
        /// <summary>
        /// Return a string -- format : [startSplitChar][FieldValue1][endSplitChar][startSplitChar][FieldValue2][endSplitChar]...[startSplitChar][FieldValueN][endSplitChar]
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="startSplitChar">startSplitChar</param>
        /// <param name="endSplitChar">endSplitChar</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>a  string</returns>  
        public static string GetScalarStr(string dataTableCode, string fieldCode, string searchCondition, string startSplitChar, string endSplitChar, string connectionStringCode)
        {
            // Both split strings are forwarded as given, so null or empty separators reach the
            // rule unchanged.
            return objDictionary.GetScalarStrRule(dataTableCode, fieldCode, searchCondition, startSplitChar, endSplitChar, connectionStringCode);
        }

        /// <summary>
        /// Return a string -- format : [','][FieldValue1][','][','][FieldValue2][',']...[','][FieldValueN][','].
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <returns>a  string</returns>
        public static string GetScalarStr(string dataTableCode, string fieldCode, string searchCondition)
        {
            // No separators are passed here, so the rule's own defaults are used.
            return objDictionary.GetScalarStrRule(dataTableCode, fieldCode, searchCondition);
        }
        #endregion
        #endregion


        #region UpdateScalar
        #region UpdateScalar.
        /// <summary>
        /// Update database row 's fieldCode with the special searchCondition.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="scalarValue">fieldCode value</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <param name="isTSQL">true is TSQL otherwise is not TSQL </param>
        /// <returns>true is update successfully otherwise not.</returns>  
        public static bool UpdateScalar(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, string connectionStringCode, bool isTSQL)
        {
            // scalarValue is typed object and is not converted or checked here. isTSQL is
            // forwarded unchanged, so how the value is written depends on the rule.
            return objDictionary.UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue, connectionStringCode, isTSQL);
        }

        /// <summary>
        /// Update database row 's fieldCode with the special searchCondition.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="scalarValue">fieldCode value</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>true is update successfully otherwise not.</returns>  
        public static bool UpdateScalar(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, string connectionStringCode)
        {
            // isTSQL is not passed, so the rule's default treatment of scalarValue applies.
            return objDictionary.UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue, connectionStringCode);
        }


        /// <summary>
        /// Update database row 's fieldCode with the special searchCondition.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="scalarValue">fieldCode value</param>
        /// <param name="isTSQL">true is TSQL otherwise is not TSQL </param>
        /// <returns>true is update successfully otherwise not.</returns> 
        public static bool UpdateScalar(string dataTableCode, string fieldCode, string searchCondition, object scalarValue, bool isTSQL)
        {
            // No connection code is passed; the rule chooses it, and isTSQL still goes through as
            // given.
            return objDictionary.UpdateScalarRule(dataTableCode, fieldCode, searchCondition, scalarValue,isTSQL);
        }

        /// <summary>
        /// Update database row 's fieldCode with the special searchCondition.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="scalarValue">fieldCode value</param>
        /// <returns>true is update successfully otherwise not.</returns>        
        public static bool UpdateScalar(string dataTableCode, string fieldCode, string searchCondition, object scalarValue)
        {
            // Only the value and location are passed; connection and value treatment are both the
            // rule's defaults.
            return objDictionary.UpdateScalarRule(dataTableCode,fieldCode,searchCondition,scalarValue);
        }
        #endregion
        #endregion


        #region IncreaseIntScalar
        #region IncreaseIntScalar
        /// <summary>
        /// Automatically updated fieldCode value with the special searchCondition
        /// (IncreaseNumber is positive digital otherwise it is negative num).
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="pIncreaseNumber">pIncreaseNumber</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if success,return true;otherwise return false.</returns>     
        public static bool IncreaseIntScalar(string dataTableCode, string fieldCode, string searchCondition, int pIncreaseNumber, string connectionStringCode)
        {
            // pIncreaseNumber may be negative to decrease the field and is not bounded here. Any
            // overflow of the stored int is left to the rule and database.
            return objDictionary.IncreaseIntScalarRule(dataTableCode, fieldCode, searchCondition, pIncreaseNumber,connectionStringCode);
        }

        /// <summary>
        /// Automatically updated fieldCode value with the special searchCondition
        /// (IncreaseNumber is positive digital otherwise it is negative num).
        /// </summary>
        /// <param name="dataTableCode">dataTableCode code</param>
        /// <param name="fieldCode">fieldCode code</param>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="pIncreaseNumber">pIncreaseNumber</param>
        /// <returns>if success,return true;otherwise return false.</returns> 
        public static bool IncreaseIntScalar(string dataTableCode, string fieldCode, string searchCondition, int pIncreaseNumber)
        {
            // Same increment contract, with the connection chosen by the rule.
            return objDictionary.IncreaseIntScalarRule(dataTableCode,fieldCode,searchCondition,pIncreaseNumber);
        }
        #endregion
        #endregion



        #region GetDataTableItemCount
        #region GetDataTableItemCount
        /// <summary>
        /// Get table items count with the special searchCondition and dataTableCode.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="enableCache">if enableCache value is true ,function will search data from cache at first.otherwise function will search data from database!</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <param name="absoluteCacheMinutes">absoluteCacheMinutes</param>
        /// <param name="relativeCacheMinutes">relativeCacheMinutes</param>
        /// <returns></returns>
        public static int GetDataTableItemCount(string searchCondition, string dataTableCode, bool enableCache, string connectionStringCode, int absoluteCacheMinutes,
            int relativeCacheMinutes)
        {
            // The cache durations go through unchanged; zero or negative values are not rejected
            // here.
            return objDictionary.GetDataTableItemCountRule(searchCondition, dataTableCode, enableCache,connectionStringCode, absoluteCacheMinutes, relativeCacheMinutes);
        }

        /// <summary>
        /// Get table items count with the special searchCondition and dataTableCode.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="enableCache">if enableCache value is true ,function will search data from cache at first.otherwise function will search data from database!</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns></returns>
        public static int GetDataTableItemCount(string searchCondition, string dataTableCode, bool enableCache, string connectionStringCode)
        {
            // Cache flag without durations, so the rule's default lifetimes apply.
            return objDictionary.GetDataTableItemCountRule(searchCondition,dataTableCode,enableCache,connectionStringCode);
        }

        /// <summary>
        /// Get table items count with the special searchCondition and dataTableCode.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="enableCache">if enableCache value is true ,function will search data from cache at first.otherwise function will search data from database!</param>
        /// <returns></returns>
        public static int GetDataTableItemCount(string searchCondition, string dataTableCode, bool enableCache)
        {
            // The connection is left to the rule; with enableCache true, a cached count may be
            // returned instead of a fresh one.
            return objDictionary.GetDataTableItemCountRule(searchCondition, dataTableCode, enableCache);
        }

        /// <summary>
        /// Get table items count with the special searchCondition and dataTableCode.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns></returns>
        public static int GetDataTableItemCount(string searchCondition, string dataTableCode, string connectionStringCode)
        {
            // No cache flag is passed, so whether the count is cached is the rule's default.
            return objDictionary.GetDataTableItemCountRule(searchCondition,dataTableCode,connectionStringCode);
        }

        /// <summary>
        /// Get table items count with the special searchCondition and dataTableCode.
        /// </summary>
        /// <param name="searchCondition">searchCondition</param>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <returns></returns>
        public static int GetDataTableItemCount(string searchCondition, string dataTableCode)
        {
            // Only condition and table code are passed; caching and connection follow the rule's
            // defaults.
            return objDictionary.GetDataTableItemCountRule(searchCondition, dataTableCode);
        }
        #endregion
        #endregion


        #region GetDataTableMaxID
        #region GetDataTableMaxID
        /// <summary>
        /// Return gennerate max ID with the special dataTableCode.
        /// </summary>
        /// <param name="dataTableCode">the data table code</param>
        /// <returns>if success ,return MaxID;else the orthers is return -1</returns>
        public static int GetDataTableMaxID(string dataTableCode)
        {
            // No stepLength is passed, so the rule's default step applies. Failure is reported
            // only through the returned value, not an exception added here.
            return objDictionary.GetDataTableMaxIDRule(dataTableCode);
        }

        /// <summary>
        /// Get table MaxID with the special dataTableCode and stepLength.
        /// </summary>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="stepLength">the data step of max ID </param>
        /// <returns>if success ,return MaxID;else the orthers is return -1</returns>
        public static int GetDataTableMaxID(string dataTableCode, int stepLength)
        {
            // stepLength is forwarded without a check for zero or negative values.
            return objDictionary.GetDataTableMaxIDRule(dataTableCode,stepLength);
        }

        /// <summary>
        /// Get table MaxID with the special dataTableCode and stepLength.
        /// </summary>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="stepLength">the data step of max ID </param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if success ,return MaxID;else the orthers is return -1</returns>
        public static int GetDataTableMaxID(string dataTableCode, int stepLength, string connectionStringCode)
        {
            // Same as above, with an explicit connection code instead of the rule's choice.
            return objDictionary.GetDataTableMaxIDRule(dataTableCode, stepLength, connectionStringCode);
        }
        #endregion
        #endregion


        #region GetDataTableMaxSortIndexID
        #region GetDataTableMaxSortIndexID
        /// <summary>
        /// Return gennerate SortIndexID with the special dataTableCode.
        /// </summary>
        /// <param name="dataTableCode">the data table code</param>
        /// <returns>if success ,return SortIndexID;else the orthers is return -1</returns>
        public static int GetDataTableMaxSortIndexID(string dataTableCode)
        {
            // No stepLength is passed, so the rule's default step for SortIndexID applies.
            return objDictionary.GetDataTableMaxSortIndexIDRule(dataTableCode);
        }

        /// <summary>
        /// Get table SortIndexID with the special dataTableCode and stepLength.
        /// </summary>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="stepLength">the data step of SortIndexID </param>
        /// <returns>if success ,return SortIndexID;else the orthers is return -1</returns>
        public static int GetDataTableMaxSortIndexID(string dataTableCode, int stepLength)
        {
            // stepLength is forwarded without any bounds check.
            return objDictionary.GetDataTableMaxSortIndexIDRule(dataTableCode,stepLength);
        }

        /// <summary>
        /// Get table SortIndexID with the special dataTableCode and stepLength.
        /// </summary>
        /// <param name="dataTableCode">the dataitem code of data table</param>
        /// <param name="stepLength">the data step of SortIndexID </param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if success ,return SortIndexID;else the orthers is return -1</returns>
        public static int GetDataTableMaxSortIndexID(string dataTableCode, int stepLength, string connectionStringCode)
        {
            // Same as above, with the connection named by the caller.
            return objDictionary.GetDataTableMaxSortIndexIDRule(dataTableCode, stepLength, connectionStringCode);
        }
        #endregion
        #endregion

 
        #region GetDataTableAllMaxID
        #region GetDataTableAllMaxID
        /// <summary>
        /// Return gennerate ids with the special dataTableCode.
        /// </summary>
        /// <param name="dataTableCode">the data table code</param>
        /// <returns>if success ,return ids;else the orthers is return null</returns>
        public static int[] GetDataTableAllMaxID(string dataTableCode)
        {
            // The array comes back from the rule as is and may be null. Callers must check it
            // before indexing.
            return objDictionary.GetDataTableAllMaxIDRule(dataTableCode);
        }

        /// <summary>
        /// Return gennerate ids with the special dataTableCode and stepLength.
        /// </summary>
        /// <param name="dataTableCode">the data table code</param>
        /// <param name="stepLength">the step data row</param>
        /// <returns>if success ,return ids;else the orthers is return null</returns>
        public static int[] GetDataTableAllMaxID(string dataTableCode, int stepLength)
        {
            // stepLength is forwarded unchecked; the length and contents of the returned array are
            // the rule's.
            return objDictionary.GetDataTableAllMaxIDRule(dataTableCode, stepLength);
        }

        /// <summary>
        /// Return gennerate ids with the special dataTableCode , stepLength and connecostringCode.
        /// </summary>
        /// <param name="dataTableCode">the data table code</param>
        /// <param name="stepLength">the step data row</param>
        /// <param name="connectionStringCode">the connection string code in Sys_ConnectionStringTB</param>
        /// <returns>if success ,return ids;else the orthers is return null</returns>
        public static int[] GetDataTableAllMaxID(string dataTableCode, int stepLength,string connectionStringCode)
        {
            // Same as above with an explicit connection code; a null result reaches the caller
            // unchanged.
            return objDictionary.GetDataTableAllMaxIDRule(dataTableCode, stepLength, connectionStringCode);
        }  
        #endregion
        #endregion
        #region Sort
        #region Sort
        /// <summary>
        /// Sort ,if sort is success,it will return true otherwise return false.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode need  sort</param>
        /// <param name="idCode">idCode code</param>
        /// <param name="rowIDString">current  rowIDString</param>
        /// <param name="searchCondition">current  searchCondition </param>
        /// <param name="transaction">if you want to set transaction</param>
        /// <returns>if success,return true;otherwise return false.</returns>   
        public static bool Sort(string dataTableCode, string idCode, string rowIDString, string searchCondition, IDbTransaction transaction)
        {
            // rowIDString and searchCondition are forwarded unparsed. The transaction is only
            // handed on and stays with the caller to finish.
            return objDictionary.SortRule(dataTableCode,idCode,rowIDString,searchCondition,transaction);
        }

        /// <summary>
        /// Sort ,if sort is success,it will return true otherwise return false.
        /// </summary>
        /// <param name="dataTableCode">dataTableCode need  sort</param>
        /// <param name="idCode">idCode code</param>
        /// <param name="rowIDString">current  rowIDString</param>
        /// <param name="searchCondition">current  searchCondition </param>
        /// <returns>if success,return true;otherwise return false.</returns>  
        public static bool Sort(string dataTableCode, string idCode, string rowIDString, string searchCondition)
        {
            // Without a transaction, this reordering cannot be grouped with other writes through
            // this overload.
            return objDictionary.SortRule(dataTableCode, idCode, rowIDString, searchCondition);
        }      
        #endregion
        #endregion


        #region UpdateTreePath
        #region UpdateTreePath
        /// <summary>
        /// Update treePath values for the special datatable.If transaction is specific by your self,
        /// you can use the function.
        /// </summary>
        /// <param name="oldIDPath">the old ID treePath</param>
        /// <param name="idPath">the ID treePath</param>
        /// <param name="oldNamePath">the old name treePath</param>
        /// <param name="namePath">the old name treePath</param>
        /// <param name="oldSortIndexPath">the old sortIndex treePath</param>
        /// <param name="sortIndexPath">the sortIndex treePath</param>
        /// <param name="dataTableCode">the dataTableCode</param>
        /// <param name="transaction">the transaction object.</param>
        /// <returns>if success,return true;otherwise return false.</returns>  
        public static bool UpdateTreePath(string oldIDPath, string idPath, string oldNamePath, string namePath, string oldSortIndexPath,string sortIndexPath, string dataTableCode,IDbTransaction transaction)
        {
            // All six path strings are forwarded in this order: old ID, ID, old name, name, old
            // sort index, sort index. Swapping arguments compiles silently because every one is a
            // string. The transaction is not ended here.
            return objDictionary.UpdateTreePathRule(oldIDPath,idPath,oldNamePath,namePath,oldSortIndexPath,sortIndexPath,dataTableCode,transaction);
        }

        /// <summary>
        /// Update treePath values for the special datatable.
        /// </summary>
        /// <param name="oldIDPath">the old ID treePath</param>
        /// <param name="idPath">the ID treePath</param>
        /// <param name="oldNamePath">the old name treePath</param>
        /// <param name="namePath">the old name treePath</param>
        /// <param name="oldSortIndexPath">the old sortIndex treePath</param>
        /// <param name="sortIndexPath">the sortIndex treePath</param>
        /// <param name="dataTableCode">the dataTableCode</param>
        /// <returns>if success,return true;otherwise return false.</returns>  
        public static bool UpdateTreePath(string oldIDPath, string idPath, string oldNamePath, string namePath, string oldSortIndexPath, string sortIndexPath, string dataTableCode)
        {
            // Same argument order as above, with no transaction, so the path update cannot join
            // the caller's other writes.
            return objDictionary.UpdateTreePathRule(oldIDPath,idPath,oldNamePath,namePath,oldSortIndexPath,sortIndexPath,dataTableCode);
        }      
        #endregion
        #endregion


        #region RemoveDataTableObject
        #region RemoveDataTableObject
        /// <summary>
        /// Delete dataTableObject that key is dataTableName from dataTableObject dictionary.
        /// </summary>
        /// <param name="dataTableName">the key of dataTableObject dictionary</param>
        /// <returns>if success,return true;otherwise return false.</returns>  
        public static bool RemoveDataTableObject(string dataTableName)
        {
            // Only the name is passed; the rule decides which connection's entry is affected.
            return objDictionary.RemoveDataTableObjectRule(dataTableName);
        }

        /// <summary>
        /// Delete dataTableObject that key is dataTableName from dataTableObject dictionary.
        /// </summary>
        /// <param name="dataTableName">the key of dataTableObject dictionary</param>
        /// <param name="connectionStringCode">the connection string code,if is null ,the function will use Sys_DictionaryTB.ConnectionStringCode</param>
        /// <returns>if success,return true;otherwise return false.</returns>  
        public static bool RemoveDataTableObject(string dataTableName, string connectionStringCode)
        {
            // The connection code is forwarded with the name, so the entry removed is chosen by
            // both values together.
            return objDictionary.RemoveDataTableObjectRule(dataTableName,connectionStringCode);
        }
        #endregion
        #endregion


        #region GetDataRowMembers
        /// <summary>
        /// Return a dictionary of datarow fields and values
        /// </summary>
        /// <param name="objRow">objRow</param>
        /// <returns>the dictionary of datarow fields and values.</returns>
        public static IDictionary<string, object> GetDataRowMembers(DataRow objRow)
        {
            // The dictionary comes from the rule; whether it is a fresh copy or tied to the row is
            // not decided here.
            return objDictionary.GetDataRowMembersRule(objRow);
        }
        #endregion
    }
}
