/*
 * Business rules over Sys_CollectionTB, which holds named collections, and Sys_CollectionItemTB,
 * which holds their items; the two are linked by CollectionCodeID. Writes check their required
 * strings first, and a failure goes to ExceptionHelper.Handle and ends in false, an empty string
 * or 0 rather than a thrown exception. Each write builds a detached typed row and hands it to
 * DictionaryRule. Collections can be exported to and imported from DataSet XML. The item table
 * also acts as a stored FIFO queue per CollectionCodeID, with ItemIndex as the queue number.
 * Overloads without a connection code use "Default".
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.SystemFramework;

namespace ObreDor.PelviVel.Common.CommonRule
{
	public class CollectionRule
	{

		/// <summary>
		/// Every database call in this class goes through this one DictionaryRule instance.
		/// </summary>
		private DictionaryRule objDictionary = new DictionaryRule();
		
		#region 通用集合操作存储过程相关函数

		//添加通用集合
		public bool InsertCollectionRule(string collectionName,string collectionCode,int collectionCodeID,int bufferTypeCodeID,int bufferSize,int stateCodeID,string extData,string remark)
		{
			// Throwing and catching at once sends each rejected argument through
			// ExceptionHelper.Handle; an empty string is rejected just like null.
			try
			{
				if(collectionName == null || collectionName.Length == 0)
				{
					throw new ArgumentNullException("collectionName");
				}
				
				if(collectionCode == null || collectionCode.Length == 0)
				{
					throw new ArgumentNullException("collectionCode");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionTBRow objRow = objDataSet.Sys_CollectionTB.NewSys_CollectionTBRow();
			
			// The key is obtained through GetDataTableMaxIDRule and set on the row before the
			// insert is made.
			objRow.CollectionID = objDictionary.GetDataTableMaxIDRule("Sys_CollectionTB");
			objRow.CollectionName = collectionName;
			objRow.CollectionCode = collectionCode;
			objRow.CollectionCodeID = collectionCodeID;
			objRow.BufferTypeCodeID = bufferTypeCodeID;
			objRow.BufferSize = bufferSize;
			objRow.StateCodeID = stateCodeID;
			objRow.ExtData = extData;
			objRow.Remark = remark;
			
			return objDictionary.InsertDataTableRule(objRow);
		}

		//修改通用集合
		public bool UpdateCollectionRule(int collectionID,string collectionName,string collectionCode,int collectionCodeID,int bufferTypeCodeID,int bufferSize,int stateCodeID,string extData,string remark)
		{
			try
			{
				if(collectionName == null || collectionName.Length == 0)
				{
					throw new ArgumentNullException("collectionName");
				}
				
				if(collectionCode == null || collectionCode.Length == 0)
				{
					throw new ArgumentNullException("collectionCode");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionTBRow objRow = objDataSet.Sys_CollectionTB.NewSys_CollectionTBRow();
			
			objRow.CollectionID = collectionID;
			objRow.CollectionName = collectionName;
			objRow.CollectionCode = collectionCode;
			objRow.CollectionCodeID = collectionCodeID;
			objRow.BufferTypeCodeID = bufferTypeCodeID;
			objRow.StateCodeID = stateCodeID;
			objRow.BufferSize = bufferSize;
			objRow.ExtData = extData;
			objRow.Remark = remark;
			
			return objDictionary.UpdateDataTableRule(objRow);
		}

		//删除通用集合
		public bool RemoveCollectionRule(string rowIDString)
		{
			try
			{
				if(rowIDString == null || rowIDString.Length == 0)
				{
					throw new ArgumentNullException("rowIDString");
				}
				// The ID list is rebuilt by DictionaryRule.BuildIDListString; a null result is
				// rejected the same way as an empty string.
				rowIDString = DictionaryRule.BuildIDListString(rowIDString);
				if(rowIDString == null)
				{
					throw new ArgumentException("rowIDString");
				}
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return false;
			}
			
			string condition = "CollectionID IN (" + rowIDString + ")";

			return objDictionary.RemoveDataTableRule("Sys_CollectionTB",condition);
		}

		//读取公共操作集合信息
		public CollectionDataSet.Sys_CollectionTBRow FillCollectionDataRowRule(int collectionID)
		{
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionTBRow objRow = objDataSet.Sys_CollectionTB.NewSys_CollectionTBRow();
			

			objDictionary.FillDataTableDataRowRule(objRow,collectionID);
			return objRow;
		}

		//导出通用集合
		public string ExportCollectionRule(string rowIDString)
		{
			try
			{
				if(rowIDString == null || rowIDString.Length == 0)
				{
					throw new ArgumentNullException("rowIDString");
				}
				rowIDString = DictionaryRule.BuildIDListString(rowIDString);
				if(rowIDString == null)
				{
					throw new ArgumentException("rowIDString");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return "";
			}
						
			CollectionDataSet objDataSet = new CollectionDataSet();			

			objDictionary.FillDataTableDataSetRule(objDataSet,"CollectionCodeID IN(" + rowIDString + ")","Sys_CollectionTB");
			objDictionary.FillDataTableDataSetRule(objDataSet,"CollectionCodeID IN(" + rowIDString + ")","Sys_CollectionItemTB");
			
			return objDataSet.GetXml();
		}

		//导入通用集合
		public int ImportCollectionRule(string xmlString)
		{
			try
			{
				if(xmlString == null || xmlString.Length == 0)
				{
					throw new ArgumentNullException("xmlString");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return 0;
			}
			
			CollectionDataSet objDataSet = new CollectionDataSet();
			
			StringReader stringReader;
			XmlTextReader xmlReader;
			
			try
			{
				stringReader = new StringReader(xmlString);
				xmlReader = new XmlTextReader(stringReader);
				// DTDs are refused and no resolver is set, so no external content is fetched while
				// parsing.
				xmlReader.DtdProcessing = DtdProcessing.Prohibit;
				xmlReader.XmlResolver = null;

				objDataSet.ReadXml(xmlReader);
				xmlReader.Close();
				
				objDataSet.Sys_CollectionTB.AcceptChanges();
				objDataSet.Sys_CollectionItemTB.AcceptChanges();
				
			}
			catch
			{
				return (-2);
			}
			

			bool executeResult = true;

			string condition = "";
			int existedRowID;

			//任一集合已存在则不导入任何数据
			foreach(CollectionDataSet.Sys_CollectionTBRow collectionRow in objDataSet.Sys_CollectionTB.Rows)
			{
				condition = "CollectionCode = '" + collectionRow.CollectionCode.Replace("'","''") + "' OR CollectionCodeID = " + collectionRow.CollectionCodeID;
				if(SysFunction.IntParse(objDictionary.GetScalarRule("Sys_CollectionTB","CollectionID",condition)) != 0)
				{
					return (-1);
				}
			}

			// The check is repeated just before each insert, so a code that appears twice in the
			// same XML is caught at its second row, which returns -1 after the first row was
			// already inserted.
			foreach(CollectionDataSet.Sys_CollectionTBRow collectionRow in objDataSet.Sys_CollectionTB.Rows)
			{
				condition = "CollectionCode = '" + collectionRow.CollectionCode.Replace("'","''") + "' OR CollectionCodeID = " + collectionRow.CollectionCodeID;
				
				existedRowID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_CollectionTB","CollectionID",condition));
				if( existedRowID == 0)
				{
					// Because && short-circuits, once any insert has failed no later collection or
					// item insert is attempted, and the result becomes 0. Each collection gets a
					// new CollectionID; its code ID is kept from the XML.
					executeResult = executeResult && this.InsertCollectionRule(collectionRow.CollectionName,collectionRow.CollectionCode,collectionRow.CollectionCodeID,collectionRow.BufferTypeCodeID,collectionRow.BufferSize,collectionRow.StateCodeID,collectionRow.ExtData,collectionRow.Remark);
				}
				else
				{
					return (-1);
				}
			}

			// Items attach through the CollectionCodeID taken from the XML, so they line up with
			// the collections inserted above. An item with an empty ItemObject fails validation
			// and turns the result into 0.
			foreach(CollectionDataSet.Sys_CollectionItemTBRow itemRow in objDataSet.Sys_CollectionItemTB.Rows)
			{
				executeResult = executeResult && this.InsertCollectionItemRule(itemRow.CollectionCodeID,itemRow.ItemIndex,itemRow.ItemObject);
			}

			if(!executeResult)
			{
				return 0;
			}

			return 1;
		}
		#endregion

		#region 通用集合操作存储过程相关子表函数
		
		//插入项
		public bool InsertCollectionItemRule(int collectionCodeID,int itemIndex,string itemObject)
		{
			return this.InsertCollectionItemRule(collectionCodeID,itemIndex,itemObject,"Default");
		}

		public bool InsertCollectionItemRule(int collectionCodeID,int itemIndex,string itemObject,string connectionStringCode)
		{
			try
			{
				if(itemObject == null || itemObject.Length == 0)
				{
					throw new ArgumentNullException("itemObject");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionItemTBRow objRow = objDataSet.Sys_CollectionItemTB.NewSys_CollectionItemTBRow();
			
			objRow.CollectionItemID = objDictionary.GetDataTableMaxIDRule("Sys_CollectionItemTB",1,connectionStringCode);
			objRow.CollectionCodeID = collectionCodeID;
			objRow.ItemIndex = itemIndex;
			objRow.ItemObject = itemObject;
			
			return objDictionary.InsertDataTableRule(objRow,"Sys_CollectionItemTB",connectionStringCode);
		}
		
		//修改项
		public bool UpdateCollectionItemRule(int collectionItemID,int itemIndex,string itemObject)
		{
			return UpdateCollectionItemRule(collectionItemID,itemIndex,itemObject,"Default");
		}

		/// <summary>
		/// Only ItemIndex and ItemObject get new values; the item's collection is not among the
		/// arguments.
		/// </summary>
		public bool UpdateCollectionItemRule(int collectionItemID,int itemIndex,string itemObject,string connectionStringCode)
		{
			try
			{
				if(itemObject == null || itemObject.Length == 0)
				{
					throw new ArgumentNullException("itemObject");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionItemTBRow objRow = objDataSet.Sys_CollectionItemTB.NewSys_CollectionItemTBRow();
			
			objRow.CollectionItemID = collectionItemID;
			objRow.ItemIndex = itemIndex;
			objRow.ItemObject = itemObject;

			return objDictionary.UpdateDataTableRule(objRow,"Sys_CollectionItemTB",connectionStringCode);
		}

		//删除项
		public bool RemoveCollectionItemRule(string rowIDString)
		{
			return RemoveCollectionItemRule(rowIDString,"Default");
		}

		public bool RemoveCollectionItemRule(string rowIDString,string connectionStringCode)
		{
			try
			{
				if(rowIDString == null || rowIDString.Length == 0)
				{
					throw new ArgumentNullException("rowIDString");
				}
				// Same list handling as RemoveCollectionRule, applied to CollectionItemID.
				rowIDString = DictionaryRule.BuildIDListString(rowIDString);
				if(rowIDString == null)
				{
					throw new ArgumentException("rowIDString");
				}
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return false;
			}

			string condition = "CollectionItemID IN (" + rowIDString + ")";
			return objDictionary.RemoveDataTableRule("Sys_CollectionItemTB",condition,connectionStringCode);
		}

		//读取项信息
		public CollectionDataSet.Sys_CollectionItemTBRow FillCollectionItemDataRowRule(int collectionItemID)
		{
			return FillCollectionItemDataRowRule(collectionItemID,"Default");
		}

		public CollectionDataSet.Sys_CollectionItemTBRow FillCollectionItemDataRowRule(int collectionItemID,string connectionStringCode)
		{
			CollectionDataSet objDataSet = new CollectionDataSet();
			CollectionDataSet.Sys_CollectionItemTBRow objRow = objDataSet.Sys_CollectionItemTB.NewSys_CollectionItemTBRow();
			
			objDictionary.FillDataTableDataRowRule(objRow,collectionItemID,"Sys_CollectionItemTB",connectionStringCode);
			
			return objRow;
		}

		//获取所有项信息
		public CollectionDataSet FillCollectionDataSetRule(string searchCondition,string dataTableCode)
		{
			return FillCollectionDataSetRule(searchCondition,dataTableCode,"Default");
		}

		/// <summary>
		/// searchCondition may end in an ORDER BY clause, as FillQueueRule passes, and
		/// dataTableCode chooses which table of the dataset is filled.
		/// </summary>
		public CollectionDataSet FillCollectionDataSetRule(string searchCondition,string dataTableCode,string connectionStringCode)
		{
			CollectionDataSet objDataSet = new CollectionDataSet();
			objDictionary.FillDataTableDataSetRule(objDataSet,searchCondition,dataTableCode,connectionStringCode);
			
			return objDataSet;
		}

		#endregion

		#region 队列操作函数

		//推送队列元素，将序列化后的串插入队列数据库表中
		public bool PushQueueObjectRule(int collectionCodeID,string serializeResult)
		{
			return PushQueueObjectRule(collectionCodeID,serializeResult,"Default");
		}

		/// <summary>
		/// MAX over an empty queue is NULL, which ISNull turns into -1, so the first item gets
		/// index 0. With indexes 0, 1 and 4 present, the next item gets 5.
		/// </summary>
		public bool PushQueueObjectRule(int collectionCodeID,string serializeResult,string connectionStringCode)
		{
			//获取本队列中当前的最大的序号
			int maxItemIndex = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_CollectionItemTB","ISNull(MAX(ItemIndex),-1)","CollectionCodeID = " + collectionCodeID,connectionStringCode)) + 1;
			
			//推送一个队列对象并修改排队号码
			return InsertCollectionItemRule(collectionCodeID,maxItemIndex,serializeResult,connectionStringCode);

		}

		//POP队列头,将对象从队列数据库表中删除
		public bool PopQueueObjectRule(int collectionCodeID)
		{
			return PopQueueObjectRule(collectionCodeID,"Default");
		}

		/// <summary>
		/// The condition carries ORDER BY ItemIndex so that the item with the lowest queue number
		/// is taken as the head; its ID is then removed as a one-item ID list.
		/// </summary>
		public bool PopQueueObjectRule(int collectionCodeID,string connectionStringCode)
		{
			int collectionItemID = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_CollectionItemTB","CollectionItemID","CollectionCodeID = " + collectionCodeID + " ORDER BY ItemIndex",connectionStringCode));

			return RemoveCollectionItemRule(collectionItemID.ToString(),connectionStringCode);
		}

		//检验队列头,返回排号最小的元素对应的ItemObject(对象的序列化结果)
		public string PeekQueueObjectRule(int collectionCodeID)
		{
			return PeekQueueObjectRule(collectionCodeID,"Default");
		}

		/// <summary>
		/// Finds the head the same way as pop, but leaves the row in place and returns the stored
		/// ItemObject text.
		/// </summary>
		public string PeekQueueObjectRule(int collectionCodeID,string connectionStringCode)
		{
			return SysFunction.StringParse(objDictionary.GetScalarRule("Sys_CollectionItemTB","ItemObject","CollectionCodeID = " + collectionCodeID + " ORDER BY ItemIndex",connectionStringCode));
		}

		//清除队列,将本队列中的所有元素全部删除
		public bool ClearQueueRule(int collectionCodeID)
		{
			return this.ClearQueueRule(collectionCodeID,"Default");
		}

		public bool ClearQueueRule(int collectionCodeID,string connectionStringCode)
		{
			string condition = "CollectionCodeID = " + collectionCodeID;

			return objDictionary.RemoveDataTableRule("Sys_CollectionItemTB",condition,connectionStringCode);			
		}

		//装入队列中的所有的对象（将队数据库表中相应的记录反串行化后全部装入队列对象中）
		public Queue FillQueueRule(int collectionCodeID)
		{
			return FillQueueRule(collectionCodeID,"Default");
		}

		/// <summary>
		/// Items are enqueued in ItemIndex order as the stored strings, so callers receive
		/// serialized text, not objects.
		/// </summary>
		public Queue FillQueueRule(int collectionCodeID,string connectionStringCode)
		{
			//返回的队列对象
			Queue queue = new Queue();

			string dataTableSearchCondition = "CollectionCodeID = " + collectionCodeID + " ORDER BY ItemIndex ";
			CollectionDataSet objCollectionDataSet = FillCollectionDataSetRule(dataTableSearchCondition,"Sys_CollectionItemTB",connectionStringCode);
				
			foreach(CollectionDataSet.Sys_CollectionItemTBRow itemRow in objCollectionDataSet.Sys_CollectionItemTB.Rows)
			{
				queue.Enqueue(itemRow.ItemObject);
			}

			return queue;
		}

		#endregion
	}
}
