/*
 * Reads Windows performance counters and records their values in the database. The first three
 * methods list counter categories, counter names and instance names on the local machine, sorted
 * alphabetically, so a counter can be chosen for monitoring. Chosen counters are stored as
 * Sys_PerformanceTB rows. InsertMonitorResultRule() walks those rows and samples each enabled one
 * through GetMonitorValueRule, which caches PerformanceCounter objects for ten minutes, then
 * writes one Sys_PerformanceMonitorTB row per sample. Removal deletes monitor rows before their
 * counter rows, and other methods toggle, read or clear a counter's monitoring data or delegate
 * statistics to PerformanceDAL.
 */
using System;
using System.Data;
using System.Collections;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonDAL;
using ObreDor.PelviVel.SystemFramework.Helper;
namespace ObreDor.PelviVel.Common.CommonRule
{
	/// <summary>
	/// 性能监控相关业务规则类。
	/// </summary>
	public class PerformanceRule
	{
		#region 获取可供性能监控的计数器分类名称相关
		/// <summary>
		/// 获取机器上可供性能监控的计数器分类名称。
		/// </summary>
		/// <returns>机器上可供性能监控的计数器分类名称。</returns>
		public ArrayList GetCategoryNamesRule()
		{
			ArrayList alCategoryNames = new ArrayList();
			PerformanceCounterCategory[] categories = PerformanceCounterCategory.GetCategories();

			foreach (PerformanceCounterCategory category in categories)
			{	
				alCategoryNames.Add(category.CategoryName);
			}

			// ArrayList.Sort uses the default comparer, so the names are ordered by
			// culture-sensitive string comparison.
			alCategoryNames.Sort();
			return alCategoryNames;
		}
		#endregion

		#region 获取性能监控计数器相关
		/// <summary>
		/// 获取机器上指定的计数器分类中的可供性能监控的性能计数器。
		/// </summary>
		/// <param name="categoryName">计数器分类名称。</param>
		/// <returns>机器上指定的计数器分类中的可供性能监控的性能计数器。</returns>
		public ArrayList GetCountersRule(string categoryName)
		{
			ArrayList alCounters = new ArrayList();
			PerformanceCounterCategory category = new PerformanceCounterCategory(categoryName);
			string[] instances = category.GetInstanceNames();

			// A single-instance category reports no instance names, so its counters are read with
			// the parameterless GetCounters. A multi-instance category needs an instance name,
			// which the else branch supplies.
			if (instances.Length == 0) 
			{
				foreach (PerformanceCounter counter in category.GetCounters())
				{
					alCounters.Add(counter.CounterName);
				}
			}
			else
			{
				//当前不对性能计数器的实例信息读取，以便快速加载性能计数器信息
				for (int i = 0; i < 1; i++) 
				{
					foreach (PerformanceCounter counter in category.GetCounters(instances[i])) 
					{
						alCounters.Add(counter.CounterName);
					}
				}
			}

			alCounters.Sort();
			return alCounters;
		}
		#endregion

		#region 获取计数器实例相关
		/// <summary>
		/// 获取机器上指定的计数器分类中的计数器所有实例
		/// </summary>
		/// <param name="categoryName">计数器分类名称</param>
		/// <returns>机器上指定的计数器分类中的计数器所有实例</returns>
		public ArrayList GetInstancesRule(string categoryName)
		{
			ArrayList alInstances = new ArrayList();
			PerformanceCounterCategory category = new PerformanceCounterCategory(categoryName);
			// A single-instance category yields no instance names, so the returned list is empty
			// in that case.
			string[] instances = category.GetInstanceNames();

			foreach (string instance in instances)
			{
				alInstances.Add(instance);
			}

			alInstances.Sort();
			return alInstances;
		}
		#endregion

		/// <summary>
		/// Created per PerformanceRule instance. objDictionary serves every generic table read and
		/// write below, objHashParameter supplies the configuration switch, and objPerformance
		/// serves statistics.
		/// </summary>
		private DictionaryRule objDictionary = new DictionaryRule();
		private HashParameterRule objHashParameter = new HashParameterRule();
		private PerformanceDAL objPerformance = new PerformanceDAL();

		#region 获取性能监控的实时值相关
		/// <summary>
		/// 获取性能监控的实时值
		/// </summary>
		/// <param name="performanceID">数据行编号</param>
		/// <returns>性能监控的实时值</returns>
		public float GetMonitorValueRule(int performanceID)
		{
			#region 根据性能数据行编号获取相关信息
			//计数器分类
			string categoryName = "";
			//计数器名称
			string counterName = "";
			//计数器实例名称
			string instanceName = "";

			// The condition is built from an int, so it contains only digits. If no row matches,
			// all three names stay empty strings; if several match, the last row read wins.
			using (IDataReader reader = objDictionary.GetDataTableDataReaderRule(1, "PerformanceID = " + performanceID, "Sys_PerformanceTB"))
			{
				while (reader.Read())
				{
					categoryName = reader["CategoryName"].ToString();
					counterName = reader["Counter"].ToString();
					instanceName = reader["Instance"].ToString();
				}
			}
			#endregion

			#region 获取性能计数器对象，成功获取后进行缓存

			// The key joins the three names with colons, e.g. "Processor:% Processor Time:_Total",
			// so each combination gets its own counter object. Keeping that object between calls
			// matters because NextValue computes rate counters from two successive samples and
			// returns 0 on the first call of a fresh object.
			CacheManager cacheManager = CacheFactory.GetCacheManager();
			//缓存键
			string key = categoryName + ":" + counterName + ":" + instanceName;
			//性能计数器对象
			PerformanceCounter objCounter;

			if (cacheManager.Contains(key))
			{
				objCounter = (PerformanceCounter)cacheManager.GetData(key);
			}
			else
			{
				objCounter = new PerformanceCounter(categoryName, counterName, instanceName);

				// Absolute expiry removes the item ten minutes after it was added, regardless of
				// use. The next call then creates a new counter, whose first NextValue starts
				// over.
				AbsoluteTime absTime = new AbsoluteTime(new System.TimeSpan(0, 10, 0));

				//加入缓存类，默认10分钟
				cacheManager.Add(key, objCounter, CacheItemPriority.Normal, null, absTime);
			}
			#endregion
	
			#region 获取性能计数器值
			//性能计数器值，默认为-1，表示错误状态
			float counterValue = -1.0f;

			// Only NextValue is guarded here. Any exception it throws is swallowed and reported as
			// -1, and InsertMonitorResultRule stores that value as passed.
			try
			{
				counterValue = objCounter.NextValue();
			}
			catch
			{
				counterValue = -1.0f;
			}
			#endregion

			return counterValue;
		}
		#endregion

		#region 插入性能监控相关
		/// <summary>
		/// 插入性能监控
		/// </summary>
		/// <param name="machineName">机器名称</param>
		/// <param name="categoryName">计数器分类名称</param>
		/// <param name="counter">计数器名称</param>
		/// <param name="instance">实例</param>
		/// <param name="isEnableMonitor">是否启用性能监控</param>
		/// <returns>插入操作是否成功</returns>
		public bool InsertPerformanceCounterRule(string machineName, string categoryName, string counter, string instance, bool isEnableMonitor)
		{
			#region 检查参数合法性
			// Each check throws inside this try so that ExceptionHelper.Handle processes the
			// ArgumentNullException and the caller gets false instead of an exception. instance is
			// not checked, so an empty instance name is accepted, as the batch overload passes for
			// single-instance categories.
			try
			{
				if (machineName == null || machineName.Length == 0)
				{
					throw new ArgumentNullException("machineName");
				}

				if (categoryName == null || categoryName.Length == 0)
				{
					throw new ArgumentNullException("categoryName");
				}

				if (counter == null || counter.Length == 0)
				{
					throw new ArgumentNullException("counter");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			#endregion

			PerformanceDataSet.Sys_PerformanceTBRow drowPerformance = new PerformanceDataSet().Sys_PerformanceTB.NewSys_PerformanceTBRow();

			// The row ID comes from GetDataTableMaxIDRule for Sys_PerformanceTB, read before the
			// insert.
			drowPerformance.PerformanceID = objDictionary.GetDataTableMaxIDRule("Sys_PerformanceTB");
			drowPerformance.MachineName = machineName;
			drowPerformance.CategoryName = categoryName;
			drowPerformance.Counter = counter;
			drowPerformance.Instance = instance;
			drowPerformance.IsEnableMonitor = isEnableMonitor;
			drowPerformance.ExtData = "";
			drowPerformance.Remark = "";

			return objDictionary.InsertDataTableRule(drowPerformance);
		}

		/// <summary>
		/// 插入性能监控
		/// </summary>
		/// <param name="machineName">机器名称</param>
		/// <param name="categoryName">计数器分类名称</param>
		/// <param name="counters">计数器名称集合</param>
		/// <param name="instances">实例集合</param>
		/// <param name="isEnableMonitor">是否启用性能监控</param>
		/// <returns>插入操作是否成功</returns>
		public bool InsertPerformanceCounterRule(string machineName, string categoryName, ArrayList counters, ArrayList instances, bool isEnableMonitor)
		{
			// Inserts one row per counter, or one per counter and instance pair. Counters {A, B}
			// with no instances give rows (A, "") and (B, ""); with instances {x, y} they give
			// four rows. Because isSuccessful is evaluated first in each &&, the first failed
			// insert stops every later insert from running, and the method returns false.
			bool isSuccessful = true;

			foreach (string counter in counters)
			{
				if (instances.Count == 0)
				{
					isSuccessful = isSuccessful && InsertPerformanceCounterRule(machineName, categoryName, counter, "", isEnableMonitor);
				}
				else
				{
					foreach (string instance in instances)
					{
						isSuccessful = isSuccessful && InsertPerformanceCounterRule(machineName, categoryName, counter, instance, isEnableMonitor);
					}
				}
			}

			return isSuccessful;
		}
		#endregion

		#region 删除性能监控相关
		/// <summary>
		/// 删除性能监控
		/// </summary>
		/// <param name="performanceIDString">删除的性能监控的数据行编号集合，以逗号分割</param>
		/// <returns>删除操作是否成功</returns>
		public bool RemovePerformanceCounterRule(string performanceIDString)
		{
			#region 检查参数合法性
			try
			{
				if (performanceIDString == null || 
					performanceIDString.Length == 0)
				{
					throw new ArgumentNullException("performanceIDString");
				}
			}
			catch(Exception ex)
			{
				ExceptionHelper.Handle(ex);
				return false;
			}
			#endregion

			// Each comma-separated part is trimmed, parsed as an int and written back in
			// normalized form, so "3, 7" becomes "PerformanceID IN (3,7)". Any part that is not an
			// integer, including an empty one from "3,,7", makes the method return false before
			// anything is deleted.
			string[] idParts = performanceIDString.Split(',');
			for (int i = 0; i < idParts.Length; i++)
			{
				int id;
				if (!int.TryParse(idParts[i].Trim(), out id))
				{
					return false;
				}
				idParts[i] = id.ToString();
			}

			string condition = "PerformanceID IN (" + string.Join(",", idParts) + ")";

			// Monitor results are deleted before the counter rows they refer to. If that first
			// delete fails, the second is skipped and false is returned.
			bool isSuccessful = objDictionary.RemoveDataTableRule("Sys_PerformanceMonitorTB", condition);
			isSuccessful = isSuccessful && objDictionary.RemoveDataTableRule("Sys_PerformanceTB", condition);

			return isSuccessful;
		}
		#endregion
				
		#region 更改性能监控状态相关
		/// <summary>
		/// 更改性能监控状态
		/// </summary>
		/// <param name="performanceID">数据行编号</param>
		/// <returns>更改性能监控状态是否成功</returns>
		public bool ChangeMonitorStateRule(int performanceID)
		{
			string performanceIDCondition = "PerformanceID = " + performanceID;

			// The new value is computed in SQL: 0 becomes 1 and any other value becomes 0. Each
			// call therefore flips the flag without reading it first.
			return objDictionary.UpdateScalarRule("Sys_PerformanceTB", "IsEnableMonitor", performanceIDCondition, 
				"(SELECT CASE IsEnableMonitor WHEN 0 THEN 1 ELSE 0 END)", true);
		}
		#endregion

		#region 获取性能监控状态相关
		/// <summary>
		/// 获取性能监控状态
		/// </summary>
		/// <param name="performanceID">数据行编号</param>
		/// <returns>性能监控状态</returns>
		public bool GetMonitorStateRule(int performanceID)
		{
			string performanceIDCondition = "PerformanceID = " + performanceID;

			// The scalar is unboxed straight to bool, so a missing row or a null column value
			// makes the cast throw rather than return false.
			return (bool)objDictionary.GetScalarRule("Sys_PerformanceTB", "IsEnableMonitor", performanceIDCondition);
		}
		#endregion
				
		#region 清除性能监控数据
		/// <summary>
		/// 清除性能监控数据
		/// </summary>
		/// <param name="performanceID">数据行编号</param>
		/// <returns>清除性能监控数据是否成功</returns>
		public bool ClearPerformanceCounterDataRule(int performanceID)
		{
			string performanceIDCondition = "PerformanceID = " + performanceID;

			// Only the collected samples are deleted; the counter definition in Sys_PerformanceTB
			// is kept.
			return objDictionary.RemoveDataTableRule("Sys_PerformanceMonitorTB", performanceIDCondition);
		}
		#endregion


		#region 向监控结果表插入数据——循环插入启用了监控的项目
		/// <summary>
		/// 向监控结果表插入数据(已获取监控值)_循环插入启用了监控的项目
		/// </summary>
		/// <returns>操作是否成功</returns>
		public bool InsertMonitorResultRule()
		{
			//系统配置未启用性能监控时不采集
			if (!SysFunction.BoolParse(objHashParameter.GetValueRule("SysConfig", "EnablePerformanceMonitor", true)))
			{
				// When the EnablePerformanceMonitor setting parses as false, nothing is sampled
				// and success is reported, so a disabled configuration is not treated as an error.
				return true;
			}

			bool isSuccessful = true;

			// Reads Sys_PerformanceTB rows and samples only those whose IsEnableMonitor is true.
			using (IDataReader reader = objDictionary.GetDataTableDataReaderRule(-1, "", "Sys_PerformanceTB"))
			{
				while (reader.Read())
				{
					if ((bool)reader["IsEnableMonitor"])
					{
						// The call comes before "&& isSuccessful", so every enabled counter is
						// still sampled and stored after an earlier failure, unlike the batch
						// insert above. A read error arrives here as -1 from GetMonitorValueRule.
						isSuccessful = this.InsertMonitorResultRule((int)reader["PerformanceID"],
							this.GetMonitorValueRule((int)reader["PerformanceID"])) && isSuccessful;
					}
				}
			}

			return isSuccessful;
		}
		
		/// <summary>
		/// 向监控结果表插入数据
		/// </summary>
		/// <param name="performanceID">数据行编号</param>
		/// <param name="monitorValue">监控值</param>
		/// <returns>操作是否成功</returns>
		public bool InsertMonitorResultRule(int performanceID, float monitorValue)
		{
			PerformanceDataSet.Sys_PerformanceMonitorTBRow drowPerformanceMonitor = new PerformanceDataSet().Sys_PerformanceMonitorTB.NewSys_PerformanceMonitorTBRow();

			// The sample time is split into year-to-minute fields from the local clock, and
			// seconds are not kept. Two samples taken in the same minute therefore carry identical
			// time fields.
			drowPerformanceMonitor.PerformanceMonitorID = objDictionary.GetDataTableMaxIDRule("Sys_PerformanceMonitorTB");
			drowPerformanceMonitor.PerformanceID = performanceID;
			drowPerformanceMonitor.MonitorValue = monitorValue;
			drowPerformanceMonitor.CreateYear = System.DateTime.Now.Year;
			drowPerformanceMonitor.CreateMonth = System.DateTime.Now.Month;
			drowPerformanceMonitor.CreateDay = System.DateTime.Now.Day;
			drowPerformanceMonitor.CreateHour = System.DateTime.Now.Hour;
			drowPerformanceMonitor.CreateMinute = System.DateTime.Now.Minute;

			return objDictionary.InsertDataTableRule(drowPerformanceMonitor);
		}
		#endregion

		#region 执行性能统计
		/// <summary>
		/// 执行性能统计。
		/// </summary>
		/// <param name="searchCondition">统计数据的范围条件。</param>
		/// <param name="statisticType">统计数据类型</param>
		/// <returns>性能统计的数据读取器。</returns>
		public IDataReader GetPerformanceStatisticDataReaderRule(string searchCondition, string statisticType)
		{
			// Passes the range condition and statistic type straight to PerformanceDAL and returns
			// its reader.
			return this.objPerformance.GetPerformanceStatisticDataReader(searchCondition, statisticType);
		}
		#endregion
	}
}
