/*
 * Maintains the Sys_ComplexParameterTB tree: it moves a node under a new parent and reads a
 * subtree in display order. Each node carries a level, a HasChild flag and three materialized
 * paths (IDPath, NamePath, SortIndexPath). A move rewrites these for the moved node and its
 * descendants in one transaction, then re-sorts the sibling groups it touched. Reading uses a
 * SortIndexPath prefix to pick a subtree and its ordering to list the rows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonEntity;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ObreDor.PelviVel.Common.CommonDAL
{
	public class ComplexParameterTreeDAL
	{
		private DictionaryDAL objDictionary = new DictionaryDAL();
		
		//复杂参数数据树移动节点
		public bool MoveComplexParameter(int movedComplexParameterID,int targetComplexParameterID)
		{
			bool executeResult = false;

			Database db = DatabaseFactory.CreateDatabase();

			ComplexParameterDataSet objComplexParameterDataSet =new ComplexParameterDataSet();

			ComplexParameterDataSet.Sys_ComplexParameterTBRow movedRow = objComplexParameterDataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();

			ComplexParameterDataSet.Sys_ComplexParameterTBRow targetRow = objComplexParameterDataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();
			
			// Both rows are loaded into detached rows of a fresh dataset. For a root move the
			// target row is never loaded, so every use of targetRow below is guarded by the 0
			// check.
			objDictionary.FillDataTableDataRow(movedRow,movedComplexParameterID,"","Default");
			if(targetComplexParameterID != 0)
			{
				objDictionary.FillDataTableDataRow(targetRow,targetComplexParameterID,"","Default");
			}

			int movedOldComplexParameterLevel = movedRow.ComplexParameterLevel;
			int targetNewComplexParameterLevel = (targetComplexParameterID == 0 ) ? 0 : (targetRow.ComplexParameterLevel);
			
			string hasChildSqlString = @"UPDATE 
								Sys_ComplexParameterTB 
							SET 
								HasChild = 1 
							WHERE 
								ComplexParameterID = @ComplexParameterID";
			
			DbCommand hasChildCommand = db.GetSqlStringCommand(hasChildSqlString);
			db.AddInParameter(hasChildCommand,"ComplexParameterID",DbType.Int32,targetComplexParameterID);
			
			string parentSqlString = @"UPDATE 
								Sys_ComplexParameterTB 
							SET 
								ParentComplexParameterID = @ParentComplexParameterID 
							WHERE 
								ComplexParameterID = @ComplexParameterID";
			
			DbCommand parentCommand = db.GetSqlStringCommand(parentSqlString);
			db.AddInParameter(parentCommand,"ParentComplexParameterID",DbType.Int32,targetComplexParameterID);
			db.AddInParameter(parentCommand,"ComplexParameterID",DbType.Int32,movedComplexParameterID);

			// Shifts the moved node and each row whose IDPath starts with the moved node's IDPath,
			// as loaded before the move, by one delta so that the node lands one level below the
			// target. E.g. target level 2 and moved level 4 give 2 - 4 + 1 = -1, so the node
			// becomes level 3 and a grandchild at 6 becomes 5; for a root move the target counts
			// as level 0, so a level-4 node becomes 1.
			string levelSqlString = "UPDATE Sys_ComplexParameterTB SET ComplexParameterLevel = ComplexParameterLevel + " + (targetNewComplexParameterLevel - movedOldComplexParameterLevel + 1).ToString() + 
								" WHERE IDPath LIKE '" + movedRow.IDPath + "%'";

			// 目标树的父结点及个数,用于判断移动后的父结点处理
			int parentIDOfMovedRow = SysFunction.IntParse(objDictionary.GetScalar("Sys_ComplexParameterTB","ParentComplexParameterID","ComplexParameterID = " + movedComplexParameterID.ToString(),"Default"));
			int oldChildNodeCount = objDictionary.GetDataTableItemCount("ParentComplexParameterID = " + parentIDOfMovedRow.ToString(),"Sys_ComplexParameterTB","Default");
			
			using (DbConnection connection = db.CreateConnection())
			{
				
				connection.Open();
				DbTransaction transaction = connection.BeginTransaction();

				try
				{
					db.ExecuteNonQuery(hasChildCommand,transaction);
					db.ExecuteNonQuery(parentCommand,transaction);
					db.ExecuteNonQuery(transaction,CommandType.Text,levelSqlString);

					//移动结点表的树关系
					string targetIDPath = movedRow.IDPath;
					// IDPath segments end in '/': node 9 moved under IDPath 1/5/ gets 1/5/9/, and
					// moved to the root gets 9/. NamePath and SortIndexPath are joined with '/'
					// and have no trailing one. SortIndex is zero-padded to three digits, so index
					// 7 under 001/002 becomes 001/002/007, which keeps text order equal to numeric
					// order up to 999.
					string targetTreeIDPath = (targetComplexParameterID == 0)?
						movedRow.ComplexParameterID + "/" : targetRow.IDPath + movedRow.ComplexParameterID + "/";
					string targetNamePath = movedRow.NamePath;
					string targetTreeNamePath = (targetComplexParameterID == 0)?
						movedRow.ComplexParameterName : targetRow.NamePath + "/" + movedRow.ComplexParameterName;	
					string targetSortIndexPath = movedRow.SortIndexPath;
					string targetTreeSortIndexPath = (targetComplexParameterID == 0)? 
						movedRow.SortIndex.ToString().PadLeft(3,'0') : targetRow.SortIndexPath + "/" + movedRow.SortIndex.ToString().PadLeft(3,'0');
					
					// Receives the old and new value of each path and the transaction, so it
					// commits or rolls back together with the updates above.
					objDictionary.UpdateTreePath(targetIDPath,targetTreeIDPath,targetNamePath,targetTreeNamePath,targetSortIndexPath,targetTreeSortIndexPath,"Sys_ComplexParameterTB",transaction);
					
					//对目标结点的排序
					objDictionary.Sort("Sys_ComplexParameterTB","ComplexParameterID","","ComplexParameterTypeCodeID = " + movedRow.ComplexParameterTypeCodeID.ToString()+ " AND ParentComplexParameterID = " + targetComplexParameterID.ToString(),transaction);
					//对原父结点的排序
					if(oldChildNodeCount > 1)
					{
						objDictionary.Sort("Sys_ComplexParameterTB","ComplexParameterID","","ComplexParameterTypeCodeID = " + movedRow.ComplexParameterTypeCodeID.ToString()+ " AND ParentComplexParameterID = " + parentIDOfMovedRow.ToString(),transaction);
					}
					//原结点无子节点时将原父结点设置为无子结点
					if(oldChildNodeCount == 1 && parentIDOfMovedRow !=0)
					{
						string orgSQLString = "UPDATE Sys_ComplexParameterTB SET HasChild = 0 WHERE ComplexParameterID = " + parentIDOfMovedRow;
						db.ExecuteNonQuery(transaction,CommandType.Text,orgSQLString);
					}

					executeResult = true;
					transaction.Commit();
				}
				catch(Exception ex)
				{
					transaction.Rollback();
					executeResult =  false;
					ExceptionHelper.Handle(ex);
				}
				
				return(executeResult);

			}
		}

		//查询数据树（为空则查询根节点）
		public IDataReader GetComplexParameterTreeDataReader(int parentComplexParameterID,int complexParameterTypeCodeID,bool enableFilter)
		{
			string whereCondition = "";
			if(parentComplexParameterID == 0)
			{
				whereCondition = "WHERE ComplexParameterTypeCodeID = " + complexParameterTypeCodeID.ToString();
			}
			else
			{
				whereCondition = "WHERE ComplexParameterTypeCodeID = " + complexParameterTypeCodeID.ToString() + " AND SortIndexPath LIKE '" + SysFunction.StringParse(objDictionary.GetScalar("Sys_ComplexParameterTB","SortIndexPath","ComplexParameterID = " + parentComplexParameterID.ToString(),"Default")) + "%'";
			}
			
			if(enableFilter)
			{
				whereCondition += " AND StateCodeID = 1";
			}

			string sqlCommand = @"
				SELECT 
					ComplexParameterID,
					ParentComplexParameterID,
					REPLICATE('　',ComplexParameterLevel-1) + ComplexParameterName AS ComplexParameterName,
					ComplexParameterCode,
					ComplexParameterCodeID,					
					ComplexParameterLevel,
					HasChild,
					NamePath,
					IDPath					
				FROM
					Sys_ComplexParameterTB " + whereCondition +@"
				ORDER BY 
					SortIndexPath
				";

			Database db = DatabaseFactory.CreateDatabase();
			IDataReader returnDataReader;
			
			try
			{
				returnDataReader = db.ExecuteReader(CommandType.Text, sqlCommand);
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				returnDataReader = null;
			}
			
			return returnDataReader;
		}
	}
}
