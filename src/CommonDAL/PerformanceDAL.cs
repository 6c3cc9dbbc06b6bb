/*
 * Builds an averaged performance query over Sys_PerformanceMonitorTB and returns a reader over its
 * rows. The caller's condition text goes straight into the WHERE clause, and the statistic type
 * picks hourly or per-minute grouping.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ObreDor.PelviVel.SystemFramework.Helper;

namespace ObreDor.PelviVel.Common.CommonDAL
{
	/// <summary>
	/// 绩效统计数据存取类。
	/// </summary>
	public class PerformanceDAL
	{
		/// <summary>
		/// 根据各个维度数据的组合条件取得绩效统计分析数据集
		/// </summary>
		/// <param name="searchCondition">搜索条件</param>
		/// <param name="statisticType">统计类型</param>
		/// <returns>绩效统计分析数据集</returns>
		public IDataReader GetPerformanceStatisticDataReader( string searchCondition, string statisticType )
		{
			Database database = DatabaseFactory.CreateDatabase();
			
			string sql = "";

			// Only "D" gives hourly averages; any other value, null included, groups by minute.
			if ( statisticType == "D" )
			{
				// Averages are rounded to two decimals and ordered by the grouping column.
				sql = "SELECT CreateHour, ROUND(AVG(MonitorValue),2) AS MonitorValue FROM "
					+ "Sys_PerformanceMonitorTB WHERE "
					+ searchCondition + " GROUP BY CreateHour ORDER BY CreateHour";
			}
			else
			{
				sql = "SELECT CreateMinute, ROUND(AVG(MonitorValue),2) AS MonitorValue FROM "
					+ "Sys_PerformanceMonitorTB WHERE "
					+ searchCondition + " GROUP BY CreateMinute ORDER BY CreateMinute";
			}

			try
			{
				return database.ExecuteReader( CommandType.Text, sql );
			}
			catch (Exception ex)
			{
				ExceptionHelper.Handle( ex );
				// Callers get null after the failure is handled, so they must check for it.
				return null;
			}
		}
	}
}
