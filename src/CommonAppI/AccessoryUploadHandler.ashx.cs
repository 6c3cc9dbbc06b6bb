/*
 * Handles an accessory upload post: it creates the accessory record when no ID is given, deletes
 * the listed existing files, then stores each uploaded file as a version. The response body is the
 * accessory ID when every step succeeded, or "0" if creation, any removal or any insert failed.
 */
using System;
using System.Web;
using System.Web.SessionState;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	/// <summary>
	/// AccessoryUploadHandler 的摘要说明
	/// </summary>
	public class AccessoryUploadHandler : IHttpHandler
	{
		/// <summary>
		/// IsReusable returns true, so ASP.NET may reuse one handler, and this one rule object,
		/// across requests.
		/// </summary>
		private AccessoryRule objAccessory = new AccessoryRule();

		public void ProcessRequest(HttpContext context)
		{
			bool flag = true;
			int accessoryTypeCodeID = context.Request["AccessoryTypeCodeID"].IntParse();
			int pathFormatCodeID = context.Request["PathFormatCodeID"].IntParse();
			string accessoryName = context.Request["AccessoryName"].StringParse();
			int accessoryID = context.Request["AccessoryID"].IntParse();
			int accessModeCodeID = context.Request["AccessModeCodeID"].IntParse();
			int storageModeCodeID = context.Request["StorageModeCodeID"].IntParse();

			int initialVerNo = context.Request["InitialVerNo"].IntParse();
			int maxVerNo = context.Request["MaxVerNo"].IntParse();

			//参数正确性检查
			if(accessoryID == 0)
			{
				// An AccessoryID of 0 means a new accessory; the created ID replaces it, and a
				// result of 0 ends the request below with "0".
				accessoryID = objAccessory.InsertAccessoryNameRule(accessoryTypeCodeID, accessoryName, pathFormatCodeID);
			}

			if(accessoryID == 0)
			{
				context.Response.Write("0");				
				return;
			}
			//查找删除文件列表
			string[] removeFileNames = context.Request.Form.GetValues("RemoveFiles");
			if(removeFileNames != null)
			{
				foreach(string fileName in removeFileNames)
				{
					// The removal call comes before && flag, so every listed file is removed even
					// after an earlier failure; flag only records that one failed. Quotes in the
					// name are doubled for the SQL literal.
					flag = objAccessory.RemoveAccessoryVerByConditionRule("AccessoryID = " + accessoryID + " AND AccessoryFileName = '" + fileName.Replace("'", "''") + "'") && flag;
				}
			}

			//查找最新上传文件列表
			HttpFileCollection files = context.Request.Files;
			for (int i = 0; i < files.Count; i++)
			{
				// Only file fields named InsertFiles become versions; other uploaded fields are
				// ignored.
				if(files.GetKey(i) == "InsertFiles")
				{
					flag = (objAccessory.InsertAccessoryVerRule(accessoryID, accessModeCodeID, storageModeCodeID, 
						files[i], initialVerNo, maxVerNo) != 0) && flag;
				}
			}
			context.Response.Write(flag ? accessoryID.ToString() : "0");
		}

		public bool IsReusable 
		{
			get {
				return true;
			}
		}
	}
}
