/*
 * Resolves file templates stored in Sys_FileTemplateTB to the full file names of their attached
 * files, and reads template rows by a search condition. A path lookup takes two steps: first the
 * template row's FileTemplateAccessoryID is read as a scalar and parsed to an int, then
 * AccessoryAppI is asked for that accessory's file name. The integer overloads only build a
 * condition string and forward it to the string overloads, so every lookup goes through the same
 * DictionaryAppI query.
 */
using System.Data;

using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	public class FileTemplateAppI
	{
		private FileTemplateRule objFileTemplate  = new FileTemplateRule();
		
		/// <summary>
		/// 根据查询条件获取文件模板的全路径
		/// </summary>
		/// <param name="searchCondition">获取文件模板数据行的查询条件</param>
		/// <returns>文件的全路径</returns>
		public string GetFileTemplateFullFileName(string searchCondition)
		{
			//获取文件模板对应附件的ID
			int fileTemplateAccessoryID = SysFunction.IntParse(DictionaryAppI.GetScalar("Sys_FileTemplateTB","FileTemplateAccessoryID",searchCondition));
			//获取附件的全路径文件名
			AccessoryAppI objAccessory = new AccessoryAppI();

			// Only the accessory row with VerNo = 0 is used; e.g. accessory 15 gives the condition
			// AccessoryID = 15 AND VerNo = 0.
			return objAccessory.GetAccessoryFullFileName("AccessoryID = " + fileTemplateAccessoryID.ToString() + " AND VerNo = 0");
		}

		/// <summary>
		/// 根据文件模板目录类型代码ID和文件模板代码ID获取文件模板的全路径
		/// </summary>
		/// <param name="fileTemplateTypeCodeID">文件模板目录类型代码ID</param>
		/// <param name="fileTemplateCodeID">文件模板代码ID</param>
		/// <returns>文件的全路径</returns>
		public string GetFileTemplateFullFileName(int fileTemplateTypeCodeID,int fileTemplateCodeID)
		{
			// For type 3 and code 12 this yields FileTemplateTypeCodeID = 3 AND FileTemplateCodeID
			// = 12.
			string searchCondition = "FileTemplateTypeCodeID = " + fileTemplateTypeCodeID.ToString() + " AND FileTemplateCodeID = " + fileTemplateCodeID;
			return GetFileTemplateFullFileName(searchCondition);
		}

		/// <summary>
		/// 根据查询条件获得文件模板数据集
		/// </summary>
		/// <param name="searchCondition">查询条件</param>
		/// <returns>文件模板数据集</returns>
		public IDataReader GetFileTemplateDataReader(string searchCondition)
		{
			return DictionaryAppI.GetDataTableDataReader(searchCondition,"Sys_FileTemplateTB");
		}

		/// <summary>
		/// 获取某一目录下的文件模板数据集
		/// </summary>
		/// <param name="fileTemplateTypeCodeID">文件模析目录类型代码ID</param>
		/// <returns>返回文件模板数据集</returns>
		public IDataReader GetFileTemplateDataReader(int fileTemplateTypeCodeID)
		{
			return GetFileTemplateDataReader("FileTemplateTypeCodeID = " + fileTemplateTypeCodeID.ToString());
		}
	}
}
