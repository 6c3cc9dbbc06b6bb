/*
 * Reads accessory data through Enterprise Library: a row count and one page of rows from stored
 * procedures, and the IDs matching a full-text search from a raw query. Each method sends a
 * database failure to ExceptionHelper and returns 0 or null instead of throwing, so callers cannot
 * tell a failed count from an empty one.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework.Helper;

namespace ObreDor.PelviVel.Common.CommonDAL
{
    public class AccessoryDAL
    {
		
		public int GetAccessoryCount(string searchCondition)
		{
			Database db = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = db.GetStoredProcCommand("Sys_Accessory_GetAccessoryCountPR");
			db.AddInParameter(dbCommand, "SearchCondition", DbType.String, searchCondition);
			// Output parameter read back after execution; declared 4 bytes to hold the Int32
			// count.
			db.AddOutParameter(dbCommand, "RowCount", DbType.Int32,4);

			try
			{
				db.ExecuteNonQuery(dbCommand);

				return (int)db.GetParameterValue(dbCommand, "RowCount");
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return 0;
			}
    	}
    	
    	public IDataReader GetAccessoryByPageDataReader(int pageSize,int currentPageIndex,bool descFlag,string searchCondition)
    	{
    		Database db = DatabaseFactory.CreateDatabase();
    
    		DbCommand dbCommand = db.GetStoredProcCommand("Sys_Accessory_GetAccessoryDataTableByPagePR");
    		db.AddInParameter(dbCommand, "PageSize", DbType.Int32, pageSize);
    		db.AddInParameter(dbCommand, "CurrentPageIndex", DbType.Int32,currentPageIndex); 
    		db.AddInParameter(dbCommand, "DESCFlag", DbType.Boolean,descFlag); 
    		db.AddInParameter(dbCommand, "SearchCondition", DbType.String,searchCondition); 
    
    		try
    		{
    			// The reader is returned open; the caller must close it when done.
    			return db.ExecuteReader(dbCommand);  
    		}
    		catch(Exception e)
    		{
    			ExceptionHelper.Handle(e);
    			return null;
    		}
    	}
    
        
		public IDataReader GetAccessoryDataIDDataReaderByFullIndex(string keyWord)
		{
			string sqlCommand;
			// keyWord goes into CONTAINS unchanged, so the caller must pass it as a complete
			// full-text condition, with its own quotes.
			sqlCommand="Select AccessoryDataID from Sys_AccessoryDataTB where Contains(AccessoryData,"+keyWord+")";

			Database db=DatabaseFactory.CreateDatabase();
			try
			{
				return db.ExecuteReader(CommandType.Text,sqlCommand);
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return null;
			}
		}
    }
}
