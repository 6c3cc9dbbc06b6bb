/*
 * A static entry point for parameter records: every method forwards its arguments unchanged to one
 * ParameterRule instance and returns that result, so the checks and data access all sit in the
 * rule class.
 */
using System.Data;

using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	public static class ParameterAppI
	{
		
		#region 参数操作公共方法

		/// <summary>
		/// Created once, when the class is first used, and shared by all callers, since the static
		/// class holds no other state.
		/// </summary>
		private static ParameterRule objParameter  = new ParameterRule();
		
		//获取参数数据集
		public static IDataReader GetParameterDataReader(string searchCondition)
		{
			return objParameter.GetParameterDataReaderRule(searchCondition);
		}

		//读取参数信息
		public static ParameterDataSet.Sys_ParameterTBRow FillParameterDataRow(string searchCondition)
		{
			return objParameter.FillParameterDataRowRule(searchCondition);
		}
		//插入参数
		public static bool InsertParameter(int parameterTypeCodeID,string stateCode,string parameterName,int parameterCodeID,string parameterCode,string remark)
		{
			return objParameter.InsertParameterRule(parameterTypeCodeID,stateCode,parameterName,parameterCodeID,parameterCode,remark);
		}
		//修改参数
		public static bool UpdateParameter(int parameterID,string stateCode,string parameterName,int parameterCodeID,string parameterCode,string remark)
		{
			return objParameter.UpdateParameterRule(parameterID,stateCode,parameterName,parameterCodeID,parameterCode,remark);
		}
		//删除参数
		public static bool RemoveParameter(string parameterIDString)
		{
			// The ID string is passed through as given; turning it into an ID list is left to
			// ParameterRule.
			return objParameter.RemoveParameterRule(parameterIDString);
		}
		#endregion
	}
}
