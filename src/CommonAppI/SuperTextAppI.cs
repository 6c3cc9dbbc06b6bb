/*
 * Exposes super-text operations to callers as a pass-through layer: every public method forwards
 * its arguments unchanged to one SuperTextRule instance and returns that rule's result without
 * checking or altering it. The overload families cover insert, update, approval, reordering, type
 * change, recycling, deletion and retrieval. The longer variants add the isMix, isImgSerial and
 * sortIndex flags. The only state kept is the rule object, so any validation, caching and database
 * behaviour lives in SuperTextRule, and the meaning of the returned int and bool values is defined
 * there.
 */
using System;
using System.Data;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	public class SuperTextAppI
	{
		/// <summary>
		/// Created once per facade object and reused by every method, so all calls made through one
		/// SuperTextAppI instance share this same rule object and whatever state it holds.
		/// </summary>
		SuperTextRule objSuperText = new SuperTextRule();

		#region 插入新的超文本数据
		public int InsertSuperText(int superTextTypeCodeID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int stateCodeID, int contentPage, int contentPageSize, string extData, string remark)
		{
			// The creator identity is passed as three separate values (account, user ID, user
			// name). The next overload takes a UserInfo instead, and the rule receives whichever
			// form the caller chose.
			return this.objSuperText.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				stateCodeID, contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// Takes the creator as a single UserInfo object and hands it to the rule as-is, so
		/// whatever the caller passes, null included, reaches InsertSuperTextRule unchanged.
		/// </summary>
		public int InsertSuperText(int superTextTypeCodeID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, UserInfo creatorUserInfo, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int stateCodeID, int contentPage, int contentPageSize, string extData, string remark)
		{
			return this.objSuperText.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord,
				summary, creatorUserInfo,
				institutionID, institutionName, textData, accessoryID,
				stateCodeID, contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// Same as the first insert overload plus isMix, which is forwarded for the rule to
		/// interpret. The returned int is whatever InsertSuperTextRule produces.
		/// </summary>
		public int InsertSuperText(int superTextTypeCodeID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int stateCodeID, int contentPage, int contentPageSize, string extData, string remark, bool isMix)
		{
			return this.objSuperText.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				stateCodeID, contentPage, contentPageSize, extData, remark, isMix);
		}

		/// <summary>
		/// Adds isImgSerial after isMix. Both flags are bools passed by position, so swapping the
		/// two arguments at a call site still compiles but changes their meaning.
		/// </summary>
		public int InsertSuperText(int superTextTypeCodeID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int stateCodeID, int contentPage, int contentPageSize, string extData, string remark, bool isMix, bool isImgSerial)
		{
			return this.objSuperText.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				stateCodeID, contentPage, contentPageSize, extData, remark, isMix, isImgSerial);
		}

		/// <summary>
		/// Longest insert form, appending sortIndex to the isMix and isImgSerial flags and
		/// forwarding all twenty values in the order the rule overload declares them.
		/// </summary>
		public int InsertSuperText(int superTextTypeCodeID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int stateCodeID, int contentPage, int contentPageSize, string extData, string remark, bool isMix, bool isImgSerial, int sortIndex)
		{
			return this.objSuperText.InsertSuperTextRule(superTextTypeCodeID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				stateCodeID, contentPage, contentPageSize, extData, remark, isMix, isImgSerial, sortIndex);
		}

		/// <summary>
		/// Inserts from prepared typed rows of SuperTextDataSet. The caller fills the header row
		/// and its text-data row and passes them together with the two flags.
		/// </summary>
		public int InsertSuperText(SuperTextDataSet.Sys_SuperTextTBRow drowSuperText, SuperTextDataSet.Sys_SuperTextDataTBRow drowSuperTextData, bool isMix, bool isImgSerial)
		{
			return this.objSuperText.InsertSuperTextRule(drowSuperText, drowSuperTextData, isMix, isImgSerial);
		}
		#endregion

		#region 更新超文本数据
		/// <summary>
		/// The update overloads mirror the insert ones, but they identify the record by
		/// superTextID, return bool and take no stateCodeID. Within this class, a state code for an
		/// existing item is passed only through ApproveSuperText.
		/// </summary>
		public bool UpdateSuperText(int superTextID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int contentPage, int contentPageSize, string extData, string remark)
		{
			return this.objSuperText.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// UserInfo variant of the update. The creator fields come from that one object rather than
		/// from three separate arguments.
		/// </summary>
		public bool UpdateSuperText(int superTextID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, UserInfo creatorUserInfo, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int contentPage, int contentPageSize, string extData, string remark)
		{
			return this.objSuperText.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord,
				summary, creatorUserInfo,
				institutionID, institutionName, textData, accessoryID,
				contentPage, contentPageSize, extData, remark);
		}

		/// <summary>
		/// Adds isMix to the basic update and forwards it in the same position as on insert.
		/// </summary>
		public bool UpdateSuperText(int superTextID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int contentPage, int contentPageSize, string extData, string remark, bool isMix)
		{
			return this.objSuperText.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				contentPage, contentPageSize, extData, remark, isMix);
		}

		/// <summary>
		/// Adds isImgSerial after isMix. As with insert, the two bools are positional and easy to
		/// swap by mistake.
		/// </summary>
		public bool UpdateSuperText(int superTextID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int contentPage, int contentPageSize, string extData, string remark, bool isMix, bool isImgSerial)
		{
			return this.objSuperText.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				contentPage, contentPageSize, extData, remark, isMix, isImgSerial);
		}

		/// <summary>
		/// Longest update form, appending sortIndex after both flags.
		/// </summary>
		public bool UpdateSuperText(int superTextID, int contentClassCodeID, string textTitle, string keyWord,
			string summary, string creatorAccount, int creatorUserID, string creatorUserName, 
			int institutionID, string institutionName, string textData, int accessoryID, 
			int contentPage, int contentPageSize, string extData, string remark, bool isMix, bool isImgSerial, int sortIndex)
		{
			return this.objSuperText.UpdateSuperTextRule(superTextID, contentClassCodeID, textTitle, keyWord,
				summary, creatorAccount, creatorUserID, creatorUserName,
				institutionID, institutionName, textData, accessoryID,
				contentPage, contentPageSize, extData, remark, isMix, isImgSerial, sortIndex);
		}
		#endregion

		#region 超文本数据审批
		/// <summary>
		/// Approval comes in single-ID and string-of-IDs forms, each with either separate approver
		/// fields or a UserInfo. updateDateTime and isMoveUpTop are forwarded untouched.
		/// </summary>
		public bool ApproveSuperText(int superTextID, int stateCodeID, string approveAccount, int approveUserID, string approveUserName, DateTime updateDateTime, bool isMoveUpTop)
		{
			return this.objSuperText.ApproveSuperTextRule(superTextID, stateCodeID, approveAccount, approveUserID, approveUserName, updateDateTime, isMoveUpTop);
		}

		/// <summary>
		/// rowIDString is not parsed here. Its accepted format is whatever ApproveSuperTextRule
		/// handles.
		/// </summary>
		public bool ApproveSuperText(string rowIDString, int stateCodeID, string approveAccount, int approveUserID, string approveUserName, DateTime updateDateTime, bool isMoveUpTop)
		{
			return this.objSuperText.ApproveSuperTextRule(rowIDString, stateCodeID, approveAccount, approveUserID, approveUserName, updateDateTime, isMoveUpTop);
		}

		public bool ApproveSuperText(int superTextID, int stateCodeID, UserInfo approveUserInfo, DateTime updateDateTime, bool isMoveUpTop)
		{
			return this.objSuperText.ApproveSuperTextRule(superTextID, stateCodeID, approveUserInfo, updateDateTime, isMoveUpTop);
		}

		public bool ApproveSuperText(string rowIDString, int stateCodeID, UserInfo approveUserInfo, DateTime updateDateTime, bool isMoveUpTop)
		{
			return this.objSuperText.ApproveSuperTextRule(rowIDString, stateCodeID, approveUserInfo, updateDateTime, isMoveUpTop);
		}

		public bool MoveUpTop(int superTextID)
		{
			return this.objSuperText.MoveUpTopRule(superTextID);
		}

		/// <summary>
		/// searchCondition is forwarded as a raw string to the rule. The two MoveUp overloads
		/// differ only by the added dataViewCode.
		/// </summary>
		public bool MoveUp(int superTextID, string searchCondition)
		{
			return this.objSuperText.MoveUpRule(superTextID, searchCondition);
		}

		public bool MoveUp(int superTextID, string searchCondition, string dataViewCode)
		{
			return this.objSuperText.MoveUpRule(superTextID, searchCondition, dataViewCode);
		}

		/// <summary>
		/// Mirror of MoveUp with the same two overloads, the second adding dataViewCode.
		/// </summary>
		public bool MoveDown(int superTextID, string searchCondition)
		{
			return this.objSuperText.MoveDownRule(superTextID, searchCondition);
		}

		public bool MoveDown(int superTextID, string searchCondition, string dataViewCode)
		{
			return this.objSuperText.MoveDownRule(superTextID, searchCondition, dataViewCode);
		}

		/// <summary>
		/// 更改文档类型。
		/// </summary>
		/// <param name="superTextID">超文本编号。</param>
		/// <param name="newSuperTextTypeCodeID">新的文档类型编号。</param>
		/// <returns>更改文档类型是否操作成功。</returns>
		public bool UpdateSuperTextType(int superTextID, int newSuperTextTypeCodeID)
		{
			return this.objSuperText.UpdateSuperTextTypeRule(superTextID, newSuperTextTypeCodeID);
		}
		#endregion
		
		#region 回收超文本数据
		/// <summary>
		/// Passes the ID string to the rule unchanged. Recycling here is a separate operation from
		/// RemoveSuperText below.
		/// </summary>
		public bool RecycleSuperText(string rowIDString)
		{
			return this.objSuperText.RecycleSuperTextRule(rowIDString);
		}
		#endregion

		#region 删除超文本数据
		public bool RemoveSuperTextDataCache(int superTextID, bool isImgSerial)
		{
			// Delegates cache removal to a rule method of the same name, with isImgSerial
			// selecting which cached data the rule clears.
			return this.objSuperText.RemoveSuperTextDataCache(superTextID, isImgSerial);
		}

		public bool RemoveSuperText(string itemString)
		{
			// Convenience overload that fixes isImgSerial to false and calls the two-argument
			// version, so it behaves exactly like RemoveSuperText(itemString, false).
			return RemoveSuperText(itemString, false);
		}

		public bool RemoveSuperText(string itemString, bool isImgSerial)
		{
			return this.objSuperText.RemoveSuperTextRule(itemString, isImgSerial);
		}
		#endregion

		#region 获取超文本数据
		public SuperTextDataSet.Sys_SuperTextDataTBRow FillSuperTextDataDataRow(int itemID)
		{
			return this.objSuperText.FillSuperTextDataDataRowRule(itemID);
		}

		public SuperTextDataSet.Sys_SuperTextTBRow FillSuperTextDataRow(int itemID)
		{
			return this.objSuperText.FillSuperTextDataRowRule(itemID);
		}

		public IDataReader GetSuperTextDataReader(string searchCondition)
		{
			// Unlike the other getters, this one supplies the table name "Sys_SuperTextTB" itself,
			// so through this method callers can read only that table. The returned IDataReader is
			// IDisposable, so it should be disposed by whoever receives it.
			return this.objSuperText.GetSuperTextDataReaderRule(searchCondition, "Sys_SuperTextTB");
		}

		public SuperTextDataSet FillSuperTextDataSet(string searchCondition)
		{
			return this.objSuperText.FillSuperTextDataSetRule(searchCondition);
		}

		/// <summary>
		/// GetSuperTextData, ShowSuperTextData and GetSuperTextDataCache each forward to a distinct
		/// rule method. Any difference in what text they return is decided in SuperTextRule.
		/// </summary>
		public string GetSuperTextData(int superTextID)
		{
			return this.objSuperText.GetSuperTextDataRule(superTextID);
		}

		public string ShowSuperTextData(int superTextID)
		{
			return this.objSuperText.ShowSuperTextDataRule(superTextID);
		}

		public string ShowSuperTextData(int superTextID, bool isMix)
		{
			return this.objSuperText.ShowSuperTextDataRule(superTextID, isMix);
		}

		public string GetSuperTextDataCache(int superTextID)
		{
			return this.objSuperText.GetSuperTextDataCacheRule(superTextID);
		}

		/// <summary>
		/// 获取缓存的超文本数据
		/// </summary>
		/// <param name="superTextID">超文本编号</param>
		/// <param name="isMix">超文本数据是否为混合格式</param>
		/// <returns>缓存的超文本数据</returns>
		public string GetSuperTextDataCache(int superTextID, bool isMix)
		{
			// The two-argument cache read forwards isMix so the rule can pick the matching cached
			// format.
			return this.objSuperText.GetSuperTextDataCacheRule(superTextID, isMix);
		}

		/// <summary>
		/// 获取缓存的超文本数据
		/// </summary>
		/// <param name="superTextID">超文本编号</param>
		/// <param name="isMix">超文本数据是否为混合格式</param>
		/// <param name="isImgSerial">是否读取图片轮播数据</param>
		/// <returns>缓存的超文本数据</returns>
		public string GetSuperTextDataCache(int superTextID, bool isMix, bool isImgSerial)
		{
			// Adds isImgSerial, which the rule receives alongside isMix when reading cached data.
			return this.objSuperText.GetSuperTextDataCacheRule(superTextID, isMix, isImgSerial);
		}
		#endregion
	}
}
