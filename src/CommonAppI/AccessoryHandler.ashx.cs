/*
 * Streams a stored attachment to the browser as a download. ProcessRequest finds the file by
 * version ID, by attachment ID plus version number, or by an explicit path and display name. The
 * ID routes look up both the path and the display name through AccessoryRule and
 * Sys_AccessoryVerTB. The path route is accepted only when IsAccessoryFile places the file inside
 * a configured cache or storage folder.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using ObreDor.PelviVel.SystemFramework.Helper;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;

namespace ObreDor.PelviVel.Common.CommonAppI
{
    /// <summary>
    /// 修改编码方式，增加Response.HeaderEncoding,防止中文乱码
    /// </summary>
    public class AccessoryHandler : IHttpHandler
    { 
        public void ProcessRequest(HttpContext context)
        {
            // The branches are tried in order, so a request carrying AccessoryVerID ignores any
            // other parameters.
            string strSearchCondition = "";
            string strFullFileName = "";
            string strAccessoryFileName = "";
            if (context.Request["AccessoryVerID"] != null)
            {
                // Each ID is parsed and turned back into text, so AccessoryVerID=12 gives
                // "AccessoryVerID = 12".
                strSearchCondition = "AccessoryVerID = " + SysFunction.IntParse(context.Request["AccessoryVerID"]).ToString();
            }
            else if (context.Request["AccessoryID"] != null && context.Request["VerNo"] != null)
            {
                strSearchCondition = "AccessoryID = " + SysFunction.IntParse(context.Request["AccessoryID"]).ToString() + " AND VerNo = " + SysFunction.IntParse(context.Request["VerNo"]).ToString();
            }
            else if (context.Request["fullFileName"] != null && context.Request["accessoryFileName"] != null)
            {
                strFullFileName = context.Request["fullFileName"];
                strAccessoryFileName = context.Request["accessoryFileName"];
                // A rejected path is blanked, so it falls through to the "not found" reply below.
                if (!IsAccessoryFile(strFullFileName)) //只下载附件目录中的文件
                    strFullFileName = "";
            }
            
            // Only the ID branches set a condition, and both lookups reuse it.
            if (strSearchCondition != "")
            {
                AccessoryRule rule = new AccessoryRule();
                strFullFileName = rule.GetAccessoryFullFileNameRule(strSearchCondition);
                strAccessoryFileName = SysFunction.StringParse(DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "accessoryFileName", strSearchCondition));
            }

            // Response.End stops the request here, so FileInfo is never built from an empty name.
            if (strFullFileName == "" || strAccessoryFileName == "")
            {
                context.Response.Write("该附件不存在");
                context.Response.End();
            }
            FileInfo file = new FileInfo(strFullFileName);
            try
            {
                context.Response.Clear();
                context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                context.Response.Charset = "GB2312";
                context.Response.HeaderEncoding = Encoding.GetEncoding("GB2312");
                context.Response.AddHeader("Accept-Ranges", "bytes");
                // The length is read from disk, so a missing file fails here and the general catch
                // reports it.
                context.Response.AddHeader("Content-Length", file.Length.ToString());
                context.Response.AddHeader("Content-Type", "Application/ms-download");
                context.Response.AddHeader("Content-Disposition", "Attachment; FileName=" + strAccessoryFileName);
                context.Response.TransmitFile(file.FullName);
                context.Response.Flush();
            }
            catch (HttpException e)
            {
                // HttpExceptions with this one code are neither logged nor answered; any other
                // code is handled like the general catch.
                if (e.ErrorCode != -2147014842)
                {
                    ExceptionHelper.Handle(e);
                    context.Response.Clear();
                    context.Response.Write(SysFunction.FormateScriptMessage("下载文件失败"));
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Handle(e);
                context.Response.Clear();
                context.Response.Write(SysFunction.FormateScriptMessage("下载文件失败"));
            }
            context.Response.Close();
            context.Response.End();
        }

        /// <summary>
        /// 文件是否在附件的缓存或存储目录中
        /// </summary>
        /// <param name="fullFileName">完全带路径的文件名</param>
        private static bool IsAccessoryFile(string fullFileName)
        {
            // Backslashes become the platform separator and the path is made absolute, so ".."
            // segments resolve before the prefix check.
            string fullPath = Path.GetFullPath(fullFileName.Replace('\\', Path.DirectorySeparatorChar));
            foreach (string folder in new string[] { ApplicationConfiguration.PhysicalCachePath, ApplicationConfiguration.PhysicalStoragePath,
                ApplicationConfiguration.VirtualCachePathMap, ApplicationConfiguration.VirtualStoragePathMap })
            {
                // The trailing separator stops a sibling folder sharing the prefix from matching:
                // D:\Cache does not admit D:\Cache2\a.doc. Case is ignored.
                if (fullPath.StartsWith(Path.GetFullPath(folder) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        
        public bool IsReusable
        {
            get
            {
                // No per-request fields are kept, so one instance can serve many requests.
                return true;
            }
        }
    }
}
