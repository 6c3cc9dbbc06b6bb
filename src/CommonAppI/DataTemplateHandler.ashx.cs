/*
 * Returns the content of one data template, chosen by type code ID and template code ID, as the
 * whole response body encoded in GB2312.
 */
using System.Web;
using System.Web.SessionState;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.Common.CommonAppI;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	/// <summary>
	/// DataTemplateHandler 的摘要说明
	/// </summary>
	public class DataTemplateHandler : IHttpHandler
	{

		public void ProcessRequest(HttpContext context)
		{
			int templateTypeCodeID = context.Request["TemplateTypeCodeID"].IntParse();
			int templateCodeID = context.Request["TemplateCodeID"].IntParse();

			// E.g. type 2 and template 5 give "TemplateTypeCodeID = 2 AND TemplateCodeID = 5".
			string searchCondition = "TemplateTypeCodeID = " + templateTypeCodeID.ToString() + " AND TemplateCodeID = " + templateCodeID.ToString();

			string templateContent =  DictionaryAppI.GetScalar("Sys_DataTemplateTB", "TemplateContent", searchCondition).StringParse();

			context.Response.Clear();
			context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
			context.Response.Write(templateContent);
			// Ends the response so nothing more is written after the template text.
			context.Response.End();
		}

		public bool IsReusable {
			get {
				return false;
			}
		}
	}
}
