/*
 * Answers an HTTP request with a parent complex parameter's child rows as one comma-separated line
 * of name and ID pairs. The parent ID and filter flag are read from the request and built into a
 * filter, which DictionaryAppI runs against Sys_ComplexParameterTB sorted by SortIndexPath.
 */
using System.Data;
using System.Web;
using System.Text;

using ObreDor.PelviVel.SystemFramework;

namespace ObreDor.PelviVel.Common.CommonAppI
{
	public class ComplexParameterHandler : IHttpHandler
	{
		public void ProcessRequest(HttpContext context)
		{
			int parentComplexParameterID = SysFunction.IntParse ( context.Request["ParentComplexParameterID"] );
			bool isEnableFilter = SysFunction.BoolParse ( context.Request["EnableFilter"] );

			string strFilter = "ParentComplexParameterID = " + parentComplexParameterID.ToString ();
			// When EnableFilter parses true, only rows with StateCodeID 1 are kept.
			if ( isEnableFilter ) strFilter += " AND StateCodeID = 1";

			string strComplexParameter = "";
			IDataReader dr = DictionaryAppI.GetDataTableDataReader ( strFilter + " ORDER BY SortIndexPath", "Sys_ComplexParameterTB" );

			try
			{
				while ( dr.Read () )
				{
					strComplexParameter += dr["ComplexParameterName"] + "," + dr["ComplexParameterID"] + ",";
				}
			}
			finally
			{
				// Runs in finally so the reader is closed even if reading throws.
				dr.Close ();
			}

			// Drops the trailing comma, so rows A,1 and B,2 give "A,1,B,2". With no rows, the
			// response body is empty.
			if ( strComplexParameter != "" )
				strComplexParameter = strComplexParameter.Substring ( 0, strComplexParameter.Length - 1 );
			
			context.Response.Clear();
			context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
			context.Response.Write( strComplexParameter );
			context.Response.End ();
		}
		
		public bool IsReusable
		{
			get
			{
				// False tells ASP.NET not to reuse this handler instance across requests.
				return false;
			}
		}
	}
}
