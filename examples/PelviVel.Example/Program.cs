/*
 * Runs the common services once each in a fixed order and prints what each call returns. A system
 * parameter is set then read back, a data template is inserted then fetched, a queue item is
 * pushed then peeked, a root parameter node and two children are inserted, and an attachment is
 * stored in the database and its URL printed. Each read follows its write so that the printed
 * value can reflect it. The tree and attachment steps reuse IDs produced earlier in the run.
 */
using System;
using System.IO;
using System.Text;
using ObreDor.PelviVel.Common;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Example
{
    /// <summary>
    /// 示例：以与 Web 应用程序相同的配置调用几个公共服务，并打印结果
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // 系统变量
            Console.WriteLine("HashParameterAppI.SetValue(SysConfig, PerformanceMonitorTimeSpan, 60000) -> "
                + HashParameterAppI.SetValue("SysConfig", "PerformanceMonitorTimeSpan", "60000"));
            Console.WriteLine("HashParameterAppI.GetValue(SysConfig, PerformanceMonitorTimeSpan) -> "
                + HashParameterAppI.GetValue("SysConfig", "PerformanceMonitorTimeSpan"));

            // 数据模板：类型 1 的第一个模板编号为 0
            DataTemplateAppI objTemplate = new DataTemplateAppI();
            Console.WriteLine("DataTemplateAppI.InsertDataTemplate(1, 欢迎, ...) -> " + objTemplate.InsertDataTemplate(1, "欢迎", "欢迎使用 PelviVel"));
            Console.WriteLine("DataTemplateAppI.GetDataTemplate(1, 0) -> " + objTemplate.GetDataTemplate(1, 0));

            // 队列
            Console.WriteLine("CollectionAppI.PushQueueObject(1, ...) -> " + CollectionAppI.PushQueueObject(1, "任务 " + DateTime.Now.ToString("HH:mm:ss")));
            Console.WriteLine("CollectionAppI.PeekQueueObject(1) -> " + CollectionAppI.PeekQueueObject(1));

            // 复杂参数树：根节点及两个子节点
            ComplexParameterTreeRule objTree = new ComplexParameterTreeRule();
            // rootID is read once, before any insert, and used three times. It is the first
            // argument of the root insert and the second argument of each child insert, and it is
            // the value the output line reports as ParentComplexParameterID.
            int rootID = DictionaryAppI.GetDataTableMaxID("Sys_ComplexParameterTB");
            objTree.InsertComplexParameterRule(rootID, 1, 0, "中国", "CN", 0, 1, "", "");
            objTree.InsertComplexParameterRule(1, rootID, "北京", "BJ", 1, 1, "", "");
            objTree.InsertComplexParameterRule(1, rootID, "上海", "SH", 2, 1, "", "");
            Console.WriteLine("ComplexParameterTreeRule.InsertComplexParameterRule -> ParentComplexParameterID " + rootID);

            // 附件：存于数据库，按虚拟路径访问
            AccessoryAppI objAccessory = new AccessoryAppI();
            int accessoryID = objAccessory.InsertAccessory(1, AccessModeCode.VirtualAccess, StorageModeCode.DataBase, 1, "示例", "example.txt",
                "text/plain", new MemoryStream(Encoding.UTF8.GetBytes("PelviVel example attachment")), DataTypeCode.FILE, "example", "", 0);
            Console.WriteLine("AccessoryAppI.InsertAccessory -> " + accessoryID);
            Console.WriteLine("AccessoryAppI.GetAccessoryURL(" + accessoryID + ", 0) -> " + objAccessory.GetAccessoryURL(accessoryID, 0));
        }
    }
}
