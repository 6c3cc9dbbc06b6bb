/*
 * Looks up, adds, removes and lists data templates in Sys_DataTemplateTB, each call building a
 * filter on template type and template code. Single reads and deletes go through static
 * DictionaryAppI calls. Inserts and dataset fills go through one shared DataTemplateRule instance.
 * An insert numbers the new template from the highest code already stored for its type.
 */
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;

namespace ObreDor.PelviVel.Common.CommonAppI
{
    /// <summary>
    /// 描述：数据模板应用逻辑层(仅仅是简单的调用其它的类，不能有修改数据库动作)，
    /// 功能：1.根据模版类型得到模板数据集；2.根据模板类型和模板代码得到模板，3.根据模版类型添加模版，
    /// 4.根据模版类型删除指定的模板
    /// </summary>
    public class DataTemplateAppI
    {
        //数据模版逻辑层
        private DataTemplateRule objTemplate = new DataTemplateRule();

        /// <summary>
        /// 描述：得到指定的模板内容
        /// </summary>
        /// <param name="templateTypeCodeID">模板类型ID</param>
        /// <param name="templateCodeID">模板代码</param>
        /// <returns>模板内容</returns>
        public string GetDataTemplate(int templateTypeCodeID, int templateCodeID)
        {
            // The filter matches one type and code pair, and the scalar content is passed through
            // SysFunction.StringParse to produce the returned string.
            return SysFunction.StringParse(DictionaryAppI.GetScalar("Sys_DataTemplateTB", "TemplateContent"
                , "TemplateTypeCodeID = " + templateTypeCodeID.ToString()
                + " AND TemplateCodeID = " + templateCodeID.ToString()));
        }

        /// <summary>
        /// 描述：保存指定的模板
        /// </summary>
        /// <param name="templateTypeCodeID">模板所属的类型ID</param>
        /// <param name="templateName">模板名称</param>
        /// <param name="templateContent">模板内容</param>
        /// <returns>布尔值，true－保存成功,false-保存失败</returns>
        public bool InsertDataTemplate(int templateTypeCodeID, string templateName, string templateContent)
        {
            // The new code is the type's highest existing code plus one. ISNULL turns the MAX of
            // an empty type into -1, so the first template gets 0, and codes 0, 1, 2 give 3.
            int templateCodeID = (int)DictionaryAppI.GetScalar("Sys_DataTemplateTB", "ISNULL(MAX(TemplateCodeID),-1)"
                , "TemplateTypeCodeID = " + templateTypeCodeID) + 1;//从0开始计数

            // The same code is passed both as text and as a number; the row is stored as "Enable"
            // with the fixed label "用户自定义".
            return objTemplate.InsertDataTemplateRule(templateTypeCodeID, "Enable"
                , templateCodeID.ToString(), templateName, templateCodeID, templateContent, "用户自定义");
        }

        /// <summary>
        /// 描述：根据指定的类型和模板ID，删除指定的模板
        /// </summary>
        /// <param name="templateTypeCodeID">模板类型ID</param>
        /// <param name="templateCodeID">模板代码</param>
        /// <returns>布尔值，true－删除成功,false-删除失败</returns>
        public bool RemoveDataTemplate(int templateTypeCodeID, int templateCodeID)
        {
            // Only rows matching both the type and the code are deleted.
            return DictionaryAppI.RemoveDataTable("Sys_DataTemplateTB"
                        , "TemplateTypeCodeID = " + templateTypeCodeID + " AND TemplateCodeID = " + templateCodeID);
        }

        /// <summary>
        /// 描述：得到指定模板类型表中的数据
        /// </summary>
        /// <param name="templateTypeCodeID">模板类型ID</param>
        /// <returns>数据模板数据集</returns>
        public DataTemplateDataSet FillDataTemplateDataSet(int templateTypeCodeID)
        {
            // Every template of the given type is loaded.
            return objTemplate.FillDataTemplateDataSetRule("TemplateTypeCodeID = " + templateTypeCodeID, "Sys_DataTemplateTB");
        }
    }
}
