/*
 * Business rules for the trace log: rows are inserted into Sys_TraceTB, deleted by ID list or all
 * at once, and read back through the Sys_TraceVW view, all through one DictionaryRule. Invalid
 * arguments go to ExceptionHelper.Handle and yield false instead of an exception.
 */
using System;

using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.SystemFramework;

namespace ObreDor.PelviVel.Common.CommonRule
{
	public class TraceRule
	{
		private DictionaryRule objDictionary = new DictionaryRule();

		//添加跟踪信息
		public bool InsertTraceRule(int traceType,string traceAction,string description,Guid dataGuid,string textData,DateTime startDateTime,DateTime finishDateTime,string extData,string remark)
		{
			try
			{
				if(traceAction == null || traceAction.Length == 0)
				{
					throw new ArgumentNullException("traceAction");
				}
				if(textData == null || textData.Length == 0)
				{
					throw new ArgumentNullException("textData");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}

			TraceDataSet objDataSet = new TraceDataSet();
			TraceDataSet.Sys_TraceTBRow objRow = objDataSet.Sys_TraceTB.NewSys_TraceTBRow();
			objRow.TraceID = objDictionary.GetDataTableMaxIDRule("Sys_TraceTB");
			objRow.TraceTypeCodeID = traceType;
			objRow.TraceAction = traceAction;
			objRow.Description = description;
			objRow.DataGuid = dataGuid;
			objRow.TextData = textData;
			objRow.StartDateTime = startDateTime;
			objRow.FinishDateTime = finishDateTime;
			objRow.ExtData = extData;
			objRow.Remark = remark;
			
			return objDictionary.InsertDataTableRule(objRow);
		}
		//删除跟踪信息
		public bool RemoveTraceRule(string rowIDString)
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
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}

			return objDictionary.RemoveDataTableRule("Sys_TraceTB","TraceID IN(" + rowIDString + ")");
		}
		//清除跟踪信息
		public bool ClearTraceRule()
		{
			// An empty condition is passed, so the delete is not restricted by this method; which
			// rows it reaches is up to RemoveDataTableRule.
			return objDictionary.RemoveDataTableRule("Sys_TraceTB","");
		}
		//读取跟踪信息
		public TraceDataSet.Sys_TraceVWRow FillTraceDataRowRule(int rowID)
		{
			TraceDataSet objDataSet = new TraceDataSet();
			TraceDataSet.Sys_TraceVWRow objRow = objDataSet.Sys_TraceVW.NewSys_TraceVWRow();
			objDictionary.FillDataTableDataRowRule(objRow,rowID);
			
			return objRow;
		}
		//获取跟踪信息数据集
		public TraceDataSet FillTraceDataSetRule(string searchCondition)
		{
			TraceDataSet objDataSet = new TraceDataSet();
			objDictionary.FillDataTableDataSetRule(objDataSet,searchCondition,"Sys_TraceVW");
			return objDataSet;
		}
	}
}
