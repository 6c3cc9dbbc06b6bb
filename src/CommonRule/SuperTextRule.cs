/*
 * Stores rich-text articles as a header row in Sys_SuperTextTB, or in a per-type table
 * Sys_SuperTextTB_<type> when the SuperTextPartition setting is nonzero, plus a body row in
 * Sys_SuperTextDataTB that shares the same ID. Table work goes through the shared DictionaryRule
 * field. Insert and update write both rows, then rebuild a cached .txt file that holds the
 * rendered body wrapped in a JavaScript document.write call. GetSuperTextDataCacheRule builds that
 * file only when it is missing. Rendering fetches the body, rewrites relative resource paths,
 * converts UBB markup and can append per-paragraph random filler. Ordering methods swap SortIndex
 * values between neighbouring rows, and delete removes the cache file, accessory, body and header
 * in that order.
 */
namespace ObreDor.PelviVel.Common.CommonRule
{
	using System;
	using System.IO;
	using System.Data;
	using System.Data.Common;
	using System.Text.RegularExpressions;
	using Microsoft.Practices.EnterpriseLibrary.Caching;
	using ObreDor.PelviVel.SystemFramework;
	using ObreDor.PelviVel.SystemFramework.Helper;
	using ObreDor.PelviVel.Common.CommonEntity;

	/// <summary>
	/// （超文本）规则层。
	/// </summary>
	public class SuperTextRule
	{
		/// <summary>
		/// Gateway for table reads and writes in this class, created once per SuperTextRule
		/// instance and reused by every method.
		/// </summary>
		private DictionaryRule objDictionary = new DictionaryRule();

		public SuperTextRule()
		{
		}

		#region 属性域：超文本分区(SuperTextPartition)
		/// <summary>
		/// 超文本分区
		/// </summary>
		/// <remarks>
		/// <list type="ReadOnly">
		///		<item>
		///			所读取的内容来自：公共参数 SysConfig，键：SuperTextPartition
		///		</item>
		/// </list>
		/// </remarks>
		public int SuperTextPartition
		{
			// Nonzero means headers live in per-type tables named Sys_SuperTextTB_<type code>,
			// e.g. type 7 gives Sys_SuperTextTB_7; zero keeps them all in Sys_SuperTextTB. The
			// methods below test this to pick the header table.
			get
			{
				// A new HashParameterRule is created and the setting read on every access, so a
				// loop such as the one in RecycleSuperTextRule reads it once per ID.
				HashParameterRule hashParameterRule = new HashParameterRule();
				return SysFunction.IntParse(hashParameterRule.GetValueRule("SysConfig", "SuperTextPartition", true));
			}
		}
		#endregion


		#region 方法：初始化超文本数据缓存(InitialSuperTextDataCache(superTextID, isRemoveOld, isMix, isImgSerial))
		/// <summary>
		/// 初始化超文本数据缓存
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		private bool InitialSuperTextDataCache(int superTextID, bool isRemoveOld, bool isMix, bool isImgSerial)
		{
			// Cache files are bucketed by thousands of IDs: ID 12345 gives (12345 / 1000) * 1000 =
			// 12000, so its file is SuperTextData\12000\12345.txt; integer division puts IDs 12000
			// to 12999 in one folder.
			string directoryName_SuperTextData = ((superTextID / 1000) * 1000).ToString();

			// 虚拟文件地址
			string virtualFilePath_SuperTextData = ApplicationConfiguration.VirtualCachePathMap+"\\SuperTextData\\"+directoryName_SuperTextData+"\\"+superTextID+".txt";
			// Forward-slash form of the per-article accessory folder, passed to EncryptText
			// together with the backslash form below; the backslash form is the folder
			// RemoveSuperTextDataCache deletes.
			string virtualFilePathSuperTextDataAccessory_SuperTextData = ApplicationConfiguration.VirtualCachePath+"/SuperTextDataAccessory/"+directoryName_SuperTextData+"/"+superTextID+"/";
			string virtualFilePathSuperTextDataAccessoryMap_SuperTextData = ApplicationConfiguration.VirtualCachePathMap+"\\SuperTextDataAccessory\\"+directoryName_SuperTextData+"\\"+superTextID+"\\";

			// 物理文件地址
			string physicalFilePath_SuperTextData = ApplicationConfiguration.PhysicalCachePath+"\\SuperTextData\\"+directoryName_SuperTextData+"\\"+superTextID+".txt";
			
			// Starts true so that, when no old cache is removed, the result depends only on the
			// write below.
			bool returnValue = true;
			// Image-serial output goes under PhysicalCachePath, other output under
			// VirtualCachePathMap; RemoveSuperTextDataCache and GetSuperTextDataCacheRule choose
			// by the same flag, so an article must be handled with the same flag throughout.
			string filePath = isImgSerial?physicalFilePath_SuperTextData:virtualFilePath_SuperTextData;

			// 写文件
			StreamWriter objStreamWriter = null;

			// 如果删除旧数据缓存
			if(isRemoveOld)
			{
				// Deleting first forces the write below, since a file is only generated when
				// absent; a failed delete makes the method return false even if regeneration then
				// succeeds.
				returnValue = returnValue && this.RemoveSuperTextDataCache(superTextID, isImgSerial);
			}
			// An existing file is kept untouched, which is what lets GetSuperTextDataCacheRule
			// reuse the cache by passing isRemoveOld as false.
			try
			{
				// 如果文件物理地址不存在
				if(!File.Exists(filePath))
				{
					// 如果文件上级目录也不存在
					if(!Directory.Exists(Path.GetDirectoryName(filePath)))
					{
						// CreateDirectory also builds missing intermediate folders, so a new
						// thousand-bucket folder needs no separate step.
						Directory.CreateDirectory(Path.GetDirectoryName(filePath));
					}
					// Rendering happens only when a file is to be written, so a cache hit costs no
					// database read.
					string output_SuperTextData = this.ShowSuperTextDataRule(superTextID, isMix);
					if( !isImgSerial)
					{
						// The body is escaped for a JavaScript string and wrapped as
						// document.write(' ... '), so the file can be loaded by the script tag
						// GetSuperTextDataCacheRule returns; the writer overwrites (append false)
						// using the system default encoding.
						output_SuperTextData = SysFunction.TextConvertToJavaScriptScriptCode(output_SuperTextData);
						objStreamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Default);
						objStreamWriter.Write("document.write(' "+output_SuperTextData+" ');");
						objStreamWriter.Flush();
						objStreamWriter.Close();
					}
					else
					{
						// Line breaks and encoded quotes are turned back into plain text before
						// EncryptText runs, e.g. "a<br>&quot;b&quot;" becomes "a", a CRLF, then
						// "b" in plain double quotes.
						output_SuperTextData = output_SuperTextData.Replace("<br>", "\r\n");
						output_SuperTextData = output_SuperTextData.Replace("&quot;", "\"");
						// Passes the accessory folder in both path forms and three fixed numbers
						// straight to SysFunction.EncryptText; its output is then escaped and
						// wrapped in document.write the same way as in the plain branch.
						output_SuperTextData = SysFunction.EncryptText(output_SuperTextData, virtualFilePathSuperTextDataAccessoryMap_SuperTextData, virtualFilePathSuperTextDataAccessory_SuperTextData, 15, 226, 21);
						output_SuperTextData = SysFunction.TextConvertToJavaScriptScriptCode(output_SuperTextData);
						objStreamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Default);
						objStreamWriter.Write("document.write(' "+output_SuperTextData+" ');");
						objStreamWriter.Flush();
						objStreamWriter.Close();
					}
				}
			}
			catch(Exception e)
			{
				// A failure creating the folder, rendering or writing is reported through
				// ExceptionHelper and becomes false; the writer is closed here because the normal
				// path closes it only after a successful write.
				ExceptionHelper.Handle(e);
				if(objStreamWriter != null)
					objStreamWriter.Close();
				return false;
			}
			// True only when the optional removal succeeded and nothing threw; a file that already
			// existed also yields true.
			return returnValue; 
		}
		#endregion

		/// <summary>
		/// 生成随机字符串。
		/// </summary>
		private string RandText(int pSeed)
		{
			string charSet="abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789[]*&$中任命赵明机器猫公主得家里米那幸福生活啦批哦坚强陈文涛华刘志国";
			string s="";
			int p;
			// Each call yields exactly 14 characters.
			int num = 14;

			// Seeding Random with pSeed makes the output repeat for the same seed, so
			// ShowSuperTextDataRule gives paragraph i the same filler on every render within the
			// same runtime.
			Random random=new Random(pSeed);
			for(int i=0;i<num;i++) 
			{ 
				// Next(charSet.Length) returns 0 to Length - 1, so each pick is a valid index into
				// the set.
				p=random.Next(charSet.Length);
				s+=charSet[p];
			} 
			return s;
		}

		#region 方法：新增超文本(InsertSuperTextRule.)
		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="superTextTypeCodeID">超文本类型代码标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(int superTextTypeCodeID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int stateCodeID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark)
		{
			// Defaults isMix to false and continues down the overload chain, which ends at the
			// overload taking sortIndex.
			return this.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, stateCodeID, contentPage, contentPageSize, extData, remark, false);
		}

		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="superTextTypeCodeID">超文本类型代码标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorUserInfo">创建者</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(int superTextTypeCodeID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			UserInfo creatorUserInfo, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int stateCodeID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark)
		{
			// Unpacks account, ID and name from the UserInfo; a null creatorUserInfo throws
			// NullReferenceException here, before any validation.
			return this.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord, summary, creatorUserInfo.Account, creatorUserInfo.UserID, creatorUserInfo.UserName, institutionID, institutionName, textData, accessoryID, stateCodeID, contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="superTextTypeCodeID">超文本类型代码标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(int superTextTypeCodeID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int stateCodeID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix)
		{
			// Defaults isImgSerial to false, so the plain document.write cache is produced.
			return this.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, stateCodeID, contentPage, contentPageSize, extData, remark, isMix, false);
		}

		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="superTextTypeCodeID">超文本类型代码标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(int superTextTypeCodeID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int stateCodeID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix, 
			bool isImgSerial)
		{
			// A new article takes as its SortIndex the value GetDataTableMaxSortIndexIDRule
			// returns for Sys_SuperTextTB, the same value MoveUpTopRule uses to put an article on
			// top.
			return this.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, stateCodeID, contentPage, contentPageSize, extData, remark, isMix, isImgSerial, objDictionary.GetDataTableMaxSortIndexIDRule("Sys_SuperTextTB"));
		}

		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="superTextTypeCodeID">超文本类型代码标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <param name="sortIndex">排序号</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(int superTextTypeCodeID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int stateCodeID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix, 
			bool isImgSerial, 
			int sortIndex)
		{
			// The throw-and-catch routes a missing title through ExceptionHelper and returns 0,
			// the failure value callers must check, before anything is written. Only the title is
			// checked; an empty textData is accepted here, unlike in UpdateSuperTextRule.
			try
			{
				if(textTitle == null || textTitle.Length == 0)
				{
					throw new ArgumentNullException("textTitle");
				}
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return 0;
			}

			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				// With partitioning on, the header goes into the table for its type, e.g. type 3
				// writes to Sys_SuperTextTB_3.
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+superTextTypeCodeID.ToString();
			}

			// 超文本数据源
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			// 超文本
			SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = superTextDataSet.Sys_SuperTextTB.NewSys_SuperTextTBRow();
			// The new ID is drawn from GetDataTableMaxIDRule on the base table name whatever the
			// partition setting, and the body row below reuses it.
			drowSuperText.SuperTextID = objDictionary.GetDataTableMaxIDRule("Sys_SuperTextTB");
			drowSuperText.SuperTextTypeCodeID = superTextTypeCodeID;
			drowSuperText.ContentClassCodeID = contentClassCodeID;
			drowSuperText.TextTitle = textTitle;
			drowSuperText.KeyWord = keyWord;
			drowSuperText.Summary = summary;
			drowSuperText.CreatorAccount = creatorAccount;
			drowSuperText.CreatorUserID = creatorUserID;
			drowSuperText.CreatorUserName = creatorUserName;
			drowSuperText.InstitutionID = institutionID;
			drowSuperText.InstitutionName = institutionName;
			// Approval fields start blank and zero; ApproveSuperTextRule fills them later.
			drowSuperText.ApproveAccount = "";
			drowSuperText.ApproveUserID = 0;
			drowSuperText.ApproveUserName = "";
			// Both timestamps get the same local time at creation.
			drowSuperText.CreateDateTime = DateTime.Now;
			drowSuperText.UpdateDateTime = DateTime.Now;
			drowSuperText.AccessoryID = accessoryID;
			drowSuperText.StateCodeID = stateCodeID;
			drowSuperText.ContentPage = contentPage;
			drowSuperText.ContentPageSize = contentPageSize;
			// ContentPageCount always starts at 0 for a new article.
			drowSuperText.ContentPageCount = 0;
			drowSuperText.SortIndex = sortIndex;
			drowSuperText.ExtData = extData;
			drowSuperText.Remark = remark;

			// 超文本数据
			SuperTextDataSet.Sys_SuperTextDataTBRow drowSuperTextData = superTextDataSet.Sys_SuperTextDataTB.NewSys_SuperTextDataTBRow();
			// The body row's own ID and its SuperTextID both equal the header ID, so one number
			// addresses header, body and cache file.
			drowSuperTextData.SuperTextDataID = drowSuperText.SuperTextID;
			drowSuperTextData.SuperTextID = drowSuperText.SuperTextID;
			drowSuperTextData.TextData = textData;

			// Header first, then body, then cache; the && chain skips later steps once one fails,
			// and any failure makes the method return 0 even when earlier inserts were already
			// stored.
			bool returnValue = objDictionary.InsertDataTableRule(drowSuperText, dataTableCode_SuperText, "Default");
			returnValue = returnValue && objDictionary.InsertDataTableRule(drowSuperTextData);

			// isRemoveOld true clears any cache file left under this ID before a fresh one is
			// rendered.
			returnValue = returnValue && this.InitialSuperTextDataCache(drowSuperText.SuperTextID, true, isMix, isImgSerial);
			if(!returnValue)
			{
				return 0;
			}
			// On success the caller gets the ID assigned above.
			return drowSuperText.SuperTextID;
		}
		#endregion

		#region 方法：新增超文本(InsertSuperTextRule(SuperTextDataSet.Sys_SuperTextTBRow, SuperTextDataSet.Sys_SuperTextDataTBRow, isMix, isImgSerial))
		/// <summary>
		/// 新增超文本。
		/// </summary>
		/// <param name="drowSuperText">超文本行</param>
		/// <param name="drowSuperTextData">超文本数据行</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>新增的超文本标识</returns>
		public int InsertSuperTextRule(SuperTextDataSet.Sys_SuperTextTBRow drowSuperText, 
										SuperTextDataSet.Sys_SuperTextDataTBRow drowSuperTextData, 
										bool isMix, 
										bool isImgSerial)
		{
			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			// The caller supplies fully filled rows including SuperTextID; nothing is validated or
			// assigned here, and the partition table comes from the row's SuperTextTypeCodeID.
			if(this.SuperTextPartition != 0)
			{
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+drowSuperText.SuperTextTypeCodeID.ToString();
			}

			// Same insert-header, insert-body, rebuild-cache sequence as the field-based overload,
			// returning 0 on any failure.
			bool returnValue = objDictionary.InsertDataTableRule(drowSuperText, dataTableCode_SuperText, "Default");
			returnValue = returnValue && objDictionary.InsertDataTableRule(drowSuperTextData);

			returnValue = returnValue && this.InitialSuperTextDataCache(drowSuperText.SuperTextID, true, isMix, isImgSerial);
			if(!returnValue)
			{
				return 0;
			}
			return drowSuperText.SuperTextID;
		}
		#endregion


		#region 方法：更新超文本(UpdateSuperTextRule)
		/// <summary>
		/// 更新超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextRule(int superTextID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark)
		{
			// Defaults isMix to false.
			return this.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, contentPage, contentPageSize, extData, remark, false);
		}

		/// <summary>
		/// 更新超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorUserInfo">创建者</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextRule(int superTextID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			UserInfo creatorUserInfo, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark)
		{
			// Unpacks account, ID and name from the UserInfo; a null creatorUserInfo throws
			// NullReferenceException.
			return this.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord, summary, creatorUserInfo.Account, creatorUserInfo.UserID, creatorUserInfo.UserName, institutionID, institutionName, textData, accessoryID, contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// 更新超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextRule(int superTextID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix)
		{
			// Defaults isImgSerial to false.
			return this.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, contentPage, contentPageSize, extData, remark, isMix, false);
		}

		/// <summary>
		/// 更新超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextRule(int superTextID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix, 
			bool isImgSerial)
		{
			// Reads the stored SortIndex so a plain update keeps the article in its place; the
			// cast expects the column value to be an int.
			int sortIndex = (int)objDictionary.GetScalarRule("Sys_SuperTextTB", "SortIndex", "SuperTextID = "+superTextID);
			return this.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord, summary, creatorAccount, creatorUserID, creatorUserName, institutionID, institutionName, textData, accessoryID, contentPage, contentPageSize, extData, remark, isMix, isImgSerial, sortIndex);
		}

		/// <summary>
		/// 更新超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="contentClassCodeID">内容种类代码标识</param>
		/// <param name="textTitle">文本标题</param>
		/// <param name="keyWord">关键词</param>
		/// <param name="summary">摘要</param>
		/// <param name="creatorAccount">创建者账户</param>
		/// <param name="creatorUserID">创建者用户标识</param>
		/// <param name="creatorUserName">创建者用户名称</param>
		/// <param name="institutionID">机构标识</param>
		/// <param name="institutionName">机构名称</param>
		/// <param name="textData">文本数据</param>
		/// <param name="accessoryID">附件标识</param>
		/// <param name="contentPage">内容页类型</param>
		/// <param name="contentPageSize">内容页类型扩充大小</param>
		/// <param name="extData">扩展数据</param>
		/// <param name="remark">备注</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <param name="sortIndex">排序号</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextRule(int superTextID, 
			int contentClassCodeID, 
			string textTitle, 
			string keyWord, 
			string summary, 
			string creatorAccount, 
			int creatorUserID, 
			string creatorUserName, 
			int institutionID, 
			string institutionName, 
			string textData, 
			int accessoryID, 
			int contentPage, 
			int contentPageSize, 
			string extData, 
			string remark, 
			bool isMix, 
			bool isImgSerial, 
			int sortIndex)
		{
			// Unlike insert, both title and body must be non-empty; either one missing returns
			// false with nothing written.
			try
			{
				if(textTitle == null || textTitle.Length == 0)
				{
					throw new ArgumentNullException("textTitle");
				}
				if(textData == null || textData.Length == 0)
				{
					throw new ArgumentNullException("textData");
				}
			}
			catch(Exception e)
			{
				ExceptionHelper.Handle(e);
				return false;
			}

			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				// This overload takes no type code, so the partition table is found from the type
				// stored in the base Sys_SuperTextTB row; the type is not changed here,
				// UpdateSuperTextTypeRule handles that.
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+objDictionary.GetScalarRule("Sys_SuperTextTB", "SuperTextTypeCodeID", "SuperTextID = "+superTextID.ToString()).ToString();
			}

			// 超文本数据源
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			// 超文本
			SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = superTextDataSet.Sys_SuperTextTB.NewSys_SuperTextTBRow();
			// StateCodeID, the approval fields, CreateDateTime and UpdateDateTime are not assigned
			// on this row.
			drowSuperText.SuperTextID = superTextID;
			drowSuperText.ContentClassCodeID = contentClassCodeID;
			drowSuperText.TextTitle = textTitle;
			drowSuperText.KeyWord = keyWord;
			drowSuperText.Summary = summary;
			drowSuperText.CreatorAccount = creatorAccount;
			drowSuperText.CreatorUserID = creatorUserID;
			drowSuperText.CreatorUserName = creatorUserName;
			drowSuperText.InstitutionID = institutionID;
			drowSuperText.InstitutionName = institutionName;
			drowSuperText.AccessoryID = accessoryID;
			drowSuperText.ContentPage = contentPage;
			drowSuperText.ContentPageSize = contentPageSize;
			// ContentPageCount is set back to 0 on every update.
			drowSuperText.ContentPageCount = 0;
			drowSuperText.ExtData = extData;
			drowSuperText.SortIndex = sortIndex;
			drowSuperText.Remark = remark;

			// 超文本数据
			SuperTextDataSet.Sys_SuperTextDataTBRow drowSuperTextData = superTextDataSet.Sys_SuperTextDataTB.NewSys_SuperTextDataTBRow();
			// Only SuperTextDataID and TextData are set on the body row; its SuperTextID is left
			// unassigned.
			drowSuperTextData.SuperTextDataID = drowSuperText.SuperTextID;
			drowSuperTextData.TextData = textData;

			// Header, then body, then cache rebuild, each step run only if the previous one
			// succeeded.
			bool returnValue = objDictionary.UpdateDataTableRule(drowSuperText, dataTableCode_SuperText, "Default");
			returnValue = returnValue && objDictionary.UpdateDataTableRule(drowSuperTextData);

			// isRemoveOld true deletes the old cache file so the changed body is rendered again.
			returnValue = returnValue && this.InitialSuperTextDataCache(superTextID, true, isMix, isImgSerial);
			
			return returnValue;
		}
		#endregion


		#region 方法：批准超文本(ApproveSuperTextRule)
		/// <summary>
		/// 批准超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="approveAccount">批准者账户</param>
		/// <param name="approveUserID">批准者用户标识</param>
		/// <param name="approveUserName">批准者用户名称</param>
		/// <param name="updateDateTime">更新日期时间</param>
		/// <param name="isMoveUpTop">是否将该文章置顶</param>
		/// <returns>是否成功</returns>
		public bool ApproveSuperTextRule(int superTextID, 
			int stateCodeID, 
			string approveAccount, 
			int approveUserID, 
			string approveUserName, 
			DateTime updateDateTime, 
			bool isMoveUpTop)
		{
			// 超文本数据源
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			// 超文本
			SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = superTextDataSet.Sys_SuperTextTB.NewSys_SuperTextTBRow();
			// Only the ID, state, approver fields, update time and, when moving to top, SortIndex
			// are assigned on this new row.
			drowSuperText.SuperTextID = superTextID;
			drowSuperText.StateCodeID = stateCodeID;
			drowSuperText.ApproveAccount = approveAccount;
			drowSuperText.ApproveUserID = approveUserID;
			drowSuperText.ApproveUserName = approveUserName;
			drowSuperText.UpdateDateTime = updateDateTime;
			if(isMoveUpTop)
			{
				// Moving to top uses the same GetDataTableMaxSortIndexIDRule value given to new
				// articles and by MoveUpTopRule.
				drowSuperText.SortIndex = objDictionary.GetDataTableMaxSortIndexIDRule("Sys_SuperTextTB");
			}
			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				// The partition table is found from the type stored in the base table, as in
				// UpdateSuperTextRule.
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+objDictionary.GetScalarRule("Sys_SuperTextTB", "SuperTextTypeCodeID", "SuperTextID = "+drowSuperText.SuperTextID.ToString()).ToString();
			}

			// Unlike insert and update, approval does not rebuild the cache file.
			return objDictionary.UpdateDataTableRule(drowSuperText, dataTableCode_SuperText, "Default");
		}

		/// <summary>
		/// 批准超文本。
		/// </summary>
		/// <param name="rowIDString">行标识串</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="approveAccount">批准者账户</param>
		/// <param name="approveUserID">批准者用户标识</param>
		/// <param name="approveUserName">批准者用户名称</param>
		/// <param name="updateDateTime">更新日期时间</param>
		/// <param name="isMoveUpTop">是否将该文章置顶</param>
		/// <returns>是否成功</returns>
		public bool ApproveSuperTextRule(string rowIDString, 
			int stateCodeID, 
			string approveAccount, 
			int approveUserID, 
			string approveUserName, 
			DateTime updateDateTime, 
			bool isMoveUpTop)
		{
			bool returnValue = true;
			// IDs are comma-separated, e.g. "4,9,15"; an empty piece, such as one after a trailing
			// comma or an empty input string, makes int.Parse throw FormatException, since this
			// overload has no empty-string guard.
			string[] rowIDArray = rowIDString.Split(',');
			foreach(string rowID in rowIDArray)
			{
				// The && short-circuit means that once one approval returns false the remaining
				// IDs are not approved and the result stays false.
				returnValue = returnValue && ApproveSuperTextRule(int.Parse(rowID), stateCodeID, approveAccount, approveUserID, approveUserName, updateDateTime, isMoveUpTop);
			}
			return returnValue;
		}

		/// <summary>
		/// 批准超文本。
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="approveUserInfo">批准者</param>
		/// <param name="updateDateTime">更新日期时间</param>
		/// <param name="isMoveUpTop">是否将该文章置顶</param>
		/// <returns>是否成功</returns>
		public bool ApproveSuperTextRule(int superTextID, 
			int stateCodeID, 
			UserInfo approveUserInfo, 
			DateTime updateDateTime, 
			bool isMoveUpTop)
		{
			// Unpacks the approver's account, ID and name from the UserInfo.
			return ApproveSuperTextRule(superTextID, stateCodeID, approveUserInfo.Account, approveUserInfo.UserID, approveUserInfo.UserName, updateDateTime, isMoveUpTop);
		}

		/// <summary>
		/// 批准超文本。
		/// </summary>
		/// <param name="rowIDString">行标识串</param>
		/// <param name="stateCodeID">状态代码标识</param>
		/// <param name="approveUserInfo">批准者</param>
		/// <param name="updateDateTime">更新日期时间</param>
		/// <param name="isMoveUpTop">是否将该文章置顶</param>
		/// <returns>是否成功</returns>
		public bool ApproveSuperTextRule(string rowIDString, 
			int stateCodeID, 
			UserInfo approveUserInfo, 
			DateTime updateDateTime, 
			bool isMoveUpTop)
		{
			// Unpacks the approver's account, ID and name, then approves each ID in the
			// comma-separated list.
			return ApproveSuperTextRule(rowIDString, stateCodeID, approveUserInfo.Account, approveUserInfo.UserID, approveUserInfo.UserName, updateDateTime, isMoveUpTop);
		}
		#endregion


		#region 方法：上移置顶(MoveUpTopRule)
		/// <summary>
		/// 上移置顶
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <returns>是否成功</returns>
		public bool MoveUpTopRule(int superTextID)
		{
			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				// Partition table chosen from the type stored in the base table.
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+objDictionary.GetScalarRule("Sys_SuperTextTB", "SuperTextTypeCodeID", "SuperTextID = "+superTextID);
			}
			// The new SortIndex is whatever GetDataTableMaxSortIndexIDRule returns for the base
			// table name; only this article's row changes, other rows keep their values.
			int sortIndex = objDictionary.GetDataTableMaxSortIndexIDRule("Sys_SuperTextTB");

			return objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SortIndex", "SuperTextID = "+superTextID, sortIndex);
		}
		#endregion

		#region 方法：上移(MoveUpRule(superTextID, searchCondition))
		/// <summary>
		/// 上移
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="searchCondition">查询条件</param>
		/// <returns>是否成功</returns>
		public bool MoveUpRule(int superTextID, string searchCondition)
		{
			// Defaults the neighbour search to the Sys_SuperTextTB table itself.
			return this.MoveUpRule(superTextID, searchCondition, "Sys_SuperTextTB");
		}
		#endregion

		#region 方法：上移(MoveUpRule(superTextID, searchCondition, dataViewCode))
		/// <summary>
		/// 上移
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="searchCondition">查询条件</param>
		/// <param name="dataViewCode">数据表或视图编码</param>
		/// <returns>是否成功</returns>
		public bool MoveUpRule(int superTextID, string searchCondition, string dataViewCode)
		{
			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+objDictionary.GetScalarRule("Sys_SuperTextTB", "SuperTextTypeCodeID", "SuperTextID = "+superTextID);
			}
			// The current SortIndex is read from the base table; the cast expects an int.
			int sortIndex = (int)objDictionary.GetScalarRule("Sys_SuperTextTB", "SortIndex", "SuperTextID = "+superTextID);

			// Moving up means toward higher SortIndex: with this article at 5 and others at 7 and
			// 9, ascending order makes 7 the first match, and the swap leaves this article at 7
			// and the other at 5.
			string searchCondition_Prev = "SortIndex > "+sortIndex;
			// searchCondition is appended after AND as a raw condition, so it must be valid for
			// dataViewCode, e.g. "SuperTextTypeCodeID = 3" limits swapping to that type; an empty
			// string adds no filter.
			if(searchCondition != "")
			{
				searchCondition_Prev += " AND "+searchCondition;
			}
			searchCondition_Prev += " ORDER BY SortIndex";
			// The neighbour is looked up in dataViewCode, which must expose SuperTextID, SortIndex
			// and any column searchCondition names.
			int superTextID_Prev = SysFunction.IntParse(objDictionary.GetScalarRule(dataViewCode, "SuperTextID", searchCondition_Prev));
			// A neighbour ID of 0 is treated as no neighbour, meaning the article is already first
			// in the filtered list; this counts as success and nothing changes.
			if(superTextID_Prev == 0)
			{
				return true;
			}
			// The neighbour's SortIndex is read again from the base table, not from the view.
			int sortIndex_Prev = (int)objDictionary.GetScalarRule("Sys_SuperTextTB", "SortIndex", "SuperTextID = "+superTextID_Prev);

			// The two updates swap the values; if the first succeeds and the second fails, both
			// rows hold sortIndex_Prev and false is returned.
			bool returnValue = objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SortIndex", "SuperTextID = "+superTextID, sortIndex_Prev);
			returnValue = returnValue && objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SortIndex", "SuperTextID = "+superTextID_Prev, sortIndex);
			
			return returnValue;
		}
		#endregion

		#region 方法：下移(MoveDownRule(superTextID, searchCondition))
		/// <summary>
		/// 下移
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="searchCondition">查询条件</param>
		/// <returns>是否成功</returns>
		public bool MoveDownRule(int superTextID, string searchCondition)
		{
			// Defaults the neighbour search to the Sys_SuperTextTB table itself.
			return this.MoveDownRule(superTextID, searchCondition, "Sys_SuperTextTB");
		}
		#endregion

		#region 方法：下移(MoveDownRule(superTextID, searchCondition, dataViewCode))
		/// <summary>
		/// 下移
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="searchCondition">查询条件</param>
		/// <param name="dataViewCode">数据表或视图编码</param>
		/// <returns>是否成功</returns>
		public bool MoveDownRule(int superTextID, string searchCondition, string dataViewCode)
		{
			// 超文本数据表
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			if(this.SuperTextPartition != 0)
			{
				dataTableCode_SuperText = dataTableCode_SuperText+"_"+objDictionary.GetScalarRule("Sys_SuperTextTB", "SuperTextTypeCodeID", "SuperTextID = "+superTextID);
			}
			// The current SortIndex is read from the base table; the cast expects an int.
			int sortIndex = (int)objDictionary.GetScalarRule("Sys_SuperTextTB", "SortIndex", "SuperTextID = "+superTextID);

			// Mirror of MoveUpRule: the neighbour is the nearest lower SortIndex, first in
			// descending order, e.g. this article at 5 with others at 3 and 1 swaps with 3.
			string searchCondition_Next = "SortIndex < "+sortIndex;
			if(searchCondition != "")
			{
				searchCondition_Next += " AND "+searchCondition;
			}
			searchCondition_Next += " ORDER BY SortIndex DESC";
			int superTextID_Next = SysFunction.IntParse(objDictionary.GetScalarRule(dataViewCode, "SuperTextID", searchCondition_Next));
			// A neighbour ID of 0 means the article is already last in the filtered list; success
			// with no change.
			if(superTextID_Next == 0)
			{
				return true;
			}
			int sortIndex_Next = (int)objDictionary.GetScalarRule("Sys_SuperTextTB", "SortIndex", "SuperTextID = "+superTextID_Next);

			// Swaps the two values; a failed second update leaves both rows at sortIndex_Next and
			// returns false.
			bool returnValue = objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SortIndex", "SuperTextID = "+superTextID, sortIndex_Next);
			returnValue = returnValue && objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SortIndex", "SuperTextID = "+superTextID_Next, sortIndex);
			
			return returnValue;
		}
		#endregion

		#region 方法：更新超文本类型(UpdateSuperTextTypeRule)
		/// <summary>
		/// 更新超文本类型
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="newSuperTextTypeCodeID">新超文本类型代码标识</param>
		/// <returns>是否成功</returns>
		public bool UpdateSuperTextTypeRule(int superTextID, int newSuperTextTypeCodeID)
		{
			string dataTableCode_SuperText = "Sys_SuperTextTB";
			// With partitioning the table name contains the type code, so a type change moves the
			// row between tables; without it a single column update is enough.
			if(this.SuperTextPartition != 0)
			{
				//条目源
				SuperTextDataSet superTextDataSet = new SuperTextDataSet();
				
				//当前条目
				SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = superTextDataSet.Sys_SuperTextTB.NewSys_SuperTextTBRow();
				//传递数据
				objDictionary.FillDataTableDataRowRule(drowSuperText, superTextID);
				//类型未变，记录已在该分区中
				if(drowSuperText.SuperTextTypeCodeID == newSuperTextTypeCodeID)
				{
					// Same type means the row already sits in the right partition, so nothing is
					// done.
					return true;
				}
				// Any row with this ID already in the target partition is deleted first, so the
				// insert below leaves a single copy there.
				bool returnValue = objDictionary.RemoveDataTableRule(dataTableCode_SuperText+"_"+newSuperTextTypeCodeID.ToString(), "SuperTextID = "+superTextID.ToString());
				// The old type is kept to know which partition to delete from once the copy
				// exists.
				int oldSuperTextTypeCodeID = drowSuperText.SuperTextTypeCodeID;
				drowSuperText.SuperTextTypeCodeID = newSuperTextTypeCodeID;
				// Inserting into the new partition comes before deleting from the old one, so a
				// failed insert leaves the article in its old table.
				returnValue = returnValue && objDictionary.InsertDataTableRule(drowSuperText, dataTableCode_SuperText+"_"+drowSuperText.SuperTextTypeCodeID.ToString(), "Default");
				return returnValue && objDictionary.RemoveDataTableRule(dataTableCode_SuperText+"_"+oldSuperTextTypeCodeID.ToString(), "SuperTextID = "+superTextID.ToString());
			}
			// Unpartitioned: the type column is rewritten in place.
			return objDictionary.UpdateScalarRule(dataTableCode_SuperText, "SuperTextTypeCodeID", "SuperTextID = "+superTextID.ToString(), newSuperTextTypeCodeID);
			
		}
		#endregion

		#region 方法：回收超文本(RecycleSuperTextRule)
		/// <summary>
		/// 回收超文本
		/// </summary>
		/// <param name="rowIDString">行标识串</param>
		/// <returns>是否成功</returns>
		public bool RecycleSuperTextRule(string rowIDString)
		{
			// Empty input is a successful no-op; any other string is split on commas and each
			// piece parsed with int.Parse.
			if(rowIDString == "")
			{
				return true;
			}
			bool returnValue = true;
			string[] rowIDArray = rowIDString.Split(',');
			foreach(string rowID in rowIDArray)
			{
				// Loads the header to learn its type code for the partition table; a row whose
				// SuperTextID is still null after loading is skipped without affecting the result.
				SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = this.FillSuperTextDataRowRule(int.Parse(rowID));
				if(!drowSuperText.IsNull("SuperTextID"))
				{
					string dataTableCode_SuperText = "Sys_SuperTextTB";
					if(this.SuperTextPartition != 0)
					{
						dataTableCode_SuperText = dataTableCode_SuperText+"_"+drowSuperText.SuperTextTypeCodeID.ToString();
					}
					// Recycling only sets StateCodeID to 3 on the header; body, accessory and
					// cache file stay in place, unlike RemoveSuperTextRule. After a failure the &&
					// skips later updates, but each remaining row is still loaded.
					returnValue = returnValue && objDictionary.UpdateScalarRule(dataTableCode_SuperText, "StateCodeID", "SuperTextID = "+rowID, 3);
				}
			}
			return returnValue; 
		}
		#endregion

		#region 方法：删除超文本(RemoveSuperTextRule)
		/// <summary>
		/// 删除超文本
		/// </summary>
		/// <param name="rowIDString">行标识串</param>
		/// <returns>是否成功</returns>
		public bool RemoveSuperTextRule(string rowIDString)
		{
			// Defaults isImgSerial to false, so only the plain cache file location is cleared.
			return this.RemoveSuperTextRule(rowIDString,  false);
		}

		/// <summary>
		/// 删除超文本
		/// </summary>
		/// <param name="rowIDString">行标识串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>是否成功</returns>
		public bool RemoveSuperTextRule(string rowIDString, bool isImgSerial)
		{
			// Empty input is a successful no-op; otherwise every comma-separated piece must parse
			// as an int.
			if(rowIDString == "")
			{
				return true;
			}
			bool returnValue = true;
			AccessoryRule accessoryRule = new AccessoryRule();
			string[] rowIDArray = rowIDString.Split(',');
			foreach(string rowID in rowIDArray)
			{
				// Cache removal runs first for each ID, even one with no header row; once
				// returnValue is false the && skips this and all later deletes, though each
				// remaining row is still loaded.
				returnValue = returnValue && this.RemoveSuperTextDataCache(int.Parse(rowID), isImgSerial);
				SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = this.FillSuperTextDataRowRule(int.Parse(rowID));
				if(!drowSuperText.IsNull("SuperTextID"))
				{
					string dataTableCode_SuperText = "Sys_SuperTextTB";
					if(this.SuperTextPartition != 0)
					{
						dataTableCode_SuperText = dataTableCode_SuperText+"_"+drowSuperText.SuperTextTypeCodeID.ToString();
					}
					// The accessory is removed using the AccessoryID stored on the header.
					returnValue = returnValue && accessoryRule.RemoveAccessoryRule(drowSuperText.AccessoryID.ToString());
					// Body rows go before the header and are matched by SuperTextID in the single
					// Sys_SuperTextDataTB table, which has no partitions.
					returnValue = returnValue && objDictionary.RemoveDataTableRule("Sys_SuperTextDataTB", "SuperTextID = "+drowSuperText.SuperTextID.ToString());
					// The header is deleted last, from the partition table chosen from its type.
					returnValue = returnValue && objDictionary.RemoveDataTableRule(dataTableCode_SuperText, "SuperTextID = "+drowSuperText.SuperTextID.ToString());
				}
			}
			return returnValue; 
		}
		#endregion

		#region 方法：删除超文本数据缓存(RemoveSuperTextDataCache)
		/// <summary>
		/// 删除超文本数据缓存
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>是否成功</returns>
		public bool RemoveSuperTextDataCache(int superTextID, bool isImgSerial)
		{
			// Same thousand bucket as InitialSuperTextDataCache, e.g. ID 12345 uses folder 12000.
			string directoryName_SuperTextData = ((superTextID / 1000) * 1000).ToString();

			// 虚拟文件地址
			string virtualFilePath_SuperTextData = ApplicationConfiguration.VirtualCachePathMap+"\\SuperTextData\\"+directoryName_SuperTextData+"\\"+superTextID+".txt";
			string virtualFilePathSuperTextDataAccessory_SuperTextData = ApplicationConfiguration.VirtualCachePathMap+"\\SuperTextDataAccessory\\"+directoryName_SuperTextData+"\\"+superTextID+"\\";

			// 物理文件地址
			string physicalFilePath_SuperTextData = ApplicationConfiguration.PhysicalCachePath+"\\SuperTextData\\"+directoryName_SuperTextData+"\\"+superTextID+".txt";

			try
			{
				// The flag decides which location is cleared; a file created under the other flag
				// stays on disk.
				if(isImgSerial)
				{
					// 如果物理文件存在
					if(File.Exists(physicalFilePath_SuperTextData))
					{
						File.Delete(physicalFilePath_SuperTextData);
					}
					// 如果物理附件目录存在
					if(Directory.Exists(virtualFilePathSuperTextDataAccessory_SuperTextData))
					{
						// Recursive delete removes the article's accessory folder with its
						// contents; only the image-serial branch touches it.
						Directory.Delete(virtualFilePathSuperTextDataAccessory_SuperTextData, true);
					}
				}
				else
				{
					// 如果虚拟文件存在
					if(File.Exists(virtualFilePath_SuperTextData))
					{
						// The plain branch deletes only the document.write file; there is no
						// accessory folder for it.
						File.Delete(virtualFilePath_SuperTextData);
					}
				}
			}
			catch(Exception e)
			{
				// Missing files are not errors, since each delete is guarded by an existence
				// check; only an exception from the file system gives false.
				ExceptionHelper.Handle(e);
				return false;
			}
			return true; 
		}
		#endregion


		#region 方法：填充超文本数据行(FillSuperTextDataDataRowRule)
		/// <summary>
		/// 填充超文本数据行
		/// </summary>
		/// <param name="itemID">超文本数据标识</param>
		/// <returns>超文本数据行</returns>
		public SuperTextDataSet.Sys_SuperTextDataTBRow FillSuperTextDataDataRowRule(int itemID)
		{
			//数据源
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			//当前数据行
			SuperTextDataSet.Sys_SuperTextDataTBRow drowSuperTextData = superTextDataSet.Sys_SuperTextDataTB.NewSys_SuperTextDataTBRow();

			// Loads the body row matching itemID into a new row that was never added to its table;
			// because SuperTextDataID equals SuperTextID for rows created here, an article ID can
			// be passed.
			objDictionary.FillDataTableDataRowRule(drowSuperTextData, itemID);

			return drowSuperTextData;
		}

		/// <summary>
		/// 填充超文本数据行
		/// </summary>
		/// <param name="itemID">超文本数据标识</param>
		/// <returns>超文本数据行</returns>
		public SuperTextDataSet.Sys_SuperTextTBRow FillSuperTextDataRowRule(int itemID)
		{
			//数据源
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			//当前数据行
			SuperTextDataSet.Sys_SuperTextTBRow drowSuperText = superTextDataSet.Sys_SuperTextTB.NewSys_SuperTextTBRow();

			//传递数据
			objDictionary.FillDataTableDataRowRule(drowSuperText, itemID);

			// Callers such as RecycleSuperTextRule test IsNull("SuperTextID") on the result to
			// detect an ID with no header.
			return drowSuperText;
		}
		#endregion


		#region 方法：获取数据库链接读取器(GetSuperTextDataReaderRule)
		/// <summary>
		/// 取得数据库链接读取器
		/// </summary>
		/// <param name="searchCondition">查询条件</param>
		/// <param name="dataTableCode">数据表编码</param>
		/// <returns>数据库链接读取器</returns>
		public IDataReader GetSuperTextDataReaderRule(string searchCondition, string dataTableCode)
		{
			// The caller owns the returned reader and must close it, as GetSuperTextDataRule does
			// in its finally block.
			return objDictionary.GetDataTableDataReaderRule(-1, searchCondition, dataTableCode);
		}
		#endregion

		#region 方法：填充数据集(FillSuperTextDataSetRule)
		/// <summary>
		/// 填充数据集
		/// </summary>
		/// <param name="searchCondition">查询条件</param>
		/// <returns>数据集</returns>
		public SuperTextDataSet FillSuperTextDataSetRule(string searchCondition)
		{
			//数据集
			SuperTextDataSet superTextDataSet = new SuperTextDataSet();
			
			//传递数据
			objDictionary.FillDataTableDataSetRule(superTextDataSet, searchCondition, "Sys_SuperTextVW");

			// Filled from the view Sys_SuperTextVW using the caller's raw condition.
			return superTextDataSet;
		}
		#endregion


		#region 方法：获取超文本数据(GetSuperTextDataRule)
		/// <summary>
		/// 获取超文本数据
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <returns>超文本数据</returns>
		public string GetSuperTextDataRule(int superTextID)
		{
			string returnValue = "";
			// Reads from the view Sys_SuperTextDataVW, which must expose AccessoryID and TextData.
			IDataReader objIDataReader = this.GetSuperTextDataReaderRule("SuperTextID = "+superTextID.ToString(), "Sys_SuperTextDataVW");
			try
			{
				// Only the first matching row is used; an unknown ID leaves the empty string.
				if(objIDataReader.Read())
				{
					AccessoryRule accessoryRule = new AccessoryRule();
					// Before the body is returned, IniCacheRule runs for the article's
					// AccessoryID.
					accessoryRule.IniCacheRule("AccessoryID = "+objIDataReader["AccessoryID"].ToString());
					// The cast expects TextData to be a string; a DBNull value throws
					// InvalidCastException.
					returnValue = (string)objIDataReader["TextData"];
				}
			}
			finally
			{
				// Closing in finally releases the reader even when the cast or the accessory call
				// throws.
				objIDataReader.Close();
			}
			
			return returnValue;
		}
		#endregion

		#region 方法：显示超文本数据(ShowSuperTextDataRule)
		/// <summary>
		/// 显示超文本数据
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <returns>超文本数据</returns>
		public string ShowSuperTextDataRule(int superTextID)
		{
			// Defaults isMix to false, so no filler is added.
			return this.ShowSuperTextDataRule(superTextID, false);
		}

		/// <summary>
		/// 显示超文本数据
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <returns>超文本数据</returns>
		public string ShowSuperTextDataRule(int superTextID, bool isMix)
		{
			// An unknown ID yields an empty string, which passes through the steps below
			// unchanged.
			string returnValue = this.GetSuperTextDataRule(superTextID);

			// Each Replace prefixes every occurrence, e.g. src="Storage/a.jpg" becomes
			// ApplicationPath + "/Storage/a.jpg", so bodies stored with relative paths resolve
			// under the application path.
			returnValue = returnValue.Replace("Cache/", SysVariable.ApplicationPath+"/Cache/");
			returnValue = returnValue.Replace("Storage/", SysVariable.ApplicationPath+"/Storage/");
			returnValue = returnValue.Replace("ComponentLayer/HtmlEditor/editor/", SysVariable.ApplicationPath+"/ComponentLayer/HtmlEditor/editor/");
				
			// UBB conversion runs after the path rewrite, so paths inside UBB tags are rewritten
			// too.
			returnValue = SysFunction.UBBToHTML(returnValue);

			if(isMix)
			{
				// Splits on <p>, <br> and </p> in any case, then follows each piece with a filler
				// font tag of class Random and a <br>. For example, "A<br>B" becomes "A" +
				// filler(RandText(0)) + "<br>B" + filler(RandText(1)) + "<br>". The original <p>
				// tags are dropped, and empty pieces also get filler.
				string[] paragraphs = Regex.Split(returnValue, @"<p>|<br>|<\/p>", RegexOptions.IgnoreCase);
				returnValue = "";
				for(int i=0;i<paragraphs.Length;i++)
				{ 
					returnValue = returnValue+paragraphs[i]+"<font class=\"Random\">"+this.RandText(i)+"</font><br>";
				} 
			}
			return returnValue;
		}
		#endregion

		#region 方法：获取超文本数据缓存(GetSuperTextDataCacheRule)
		/// <summary>
		/// 获取超文本数据缓存
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <returns>超文本数据缓存</returns>
		public string GetSuperTextDataCacheRule(int superTextID)
		{
			// Defaults isMix to false.
			return this.GetSuperTextDataCacheRule(superTextID, false);
		}

		/// <summary>
		/// 获取超文本数据缓存
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <returns>超文本数据缓存</returns>
		public string GetSuperTextDataCacheRule(int superTextID, bool isMix)
		{
			// Defaults isImgSerial to false, so a script tag is returned.
			return this.GetSuperTextDataCacheRule(superTextID, isMix, false);
		}

		/// <summary>
		/// 获取超文本数据缓存
		/// </summary>
		/// <param name="superTextID">超文本标识</param>
		/// <param name="isMix">是否将超文本数据混入伪随机字符串</param>
		/// <param name="isImgSerial">是否将超文本数据以图片流方式传输</param>
		/// <returns>超文本数据缓存</returns>
		public string GetSuperTextDataCacheRule(int superTextID, bool isMix, bool isImgSerial)
		{
			// isRemoveOld false reuses an existing cache file and renders only a missing one; any
			// failure yields an empty string.
			if(!this.InitialSuperTextDataCache(superTextID, false, isMix, isImgSerial))
			{
				return "";
			}
			// Same thousand bucket as the cache writer, e.g. 12345 maps to 12000.
			string directoryName_SuperTextData = ((superTextID / 1000) * 1000).ToString();

			// 虚拟文件地址
			string virtualFilePath_SuperTextData = directoryName_SuperTextData+"/"+superTextID+".txt";
			// 物理文件地址
			string physicalFilePath_SuperTextData = ApplicationConfiguration.PhysicalCachePath+"/SuperTextData/"+directoryName_SuperTextData+"/"+superTextID+".txt";
			
			// Image-serial callers get the physical file path; others get a script tag pointing at
			// VirtualCachePath/SuperTextData/<bucket>/<id>.txt, e.g.
			// .../SuperTextData/12000/12345.txt, which runs the stored document.write when loaded.
			return isImgSerial?physicalFilePath_SuperTextData:("<Script Src=\""+ApplicationConfiguration.VirtualCachePath+"/SuperTextData/"+virtualFilePath_SuperTextData+"\"></Script>");
		}
		#endregion


	}
}
