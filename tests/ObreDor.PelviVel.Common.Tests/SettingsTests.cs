/*
 * Tests hash parameters, parameters, data templates, queue-backed collections and the trace log
 * against the live test database. Each test takes a fresh numeric code from
 * TestDatabase.NextCodeID and, where needed, a unique text code, so its rows can be selected by
 * condition. ID reads one key for such a condition, and AssertRoundTrip holds the shared export
 * and import check. Four tests run that check, each supplying its own export, import, remove and
 * current-ID lookup.
 */
using System;
using System.Data;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonRule;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    /// <summary>Hash parameters, parameters, data templates, queues and the trace log.</summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestDatabase.Initialize();
        }

        private readonly HashParameterRule objHash = new HashParameterRule();
        private readonly ParameterRule objParameter = new ParameterRule();
        private readonly DataTemplateRule objTemplate = new DataTemplateRule();
        private readonly CollectionRule objCollection = new CollectionRule();

        /// <summary>
        /// AssertRoundTrip expects this to return 0 once the type row is gone, which relies on
        /// Convert.ToInt32 treating a null scalar as 0.
        /// </summary>
        private static int ID(string table, string field, string condition)
        {
            return Convert.ToInt32(DictionaryAppI.GetScalar(table, field, condition));
        }

        /// <summary>
        /// Export, then: -1 while the code exists, -2 for bad XML, after removal -1 and nothing imported from a file whose later
        /// type still exists, and a round trip under new IDs.
        /// </summary>
        private static void AssertRoundTrip(Func<string> export, Func<string> exportWithLaterType, Func<string, int> import, Action remove, Func<int> currentID)
        {
            // The ID is read before removal, so the later import can be shown to have assigned a
            // different one.
            int oldID = currentID();
            string xml = export();
            // Both exports are taken before removal, because removal deletes the rows they read.
            string xmlWithLaterType = exportWithLaterType();
            Assert.Equal(-1, import(xml));
            Assert.Equal(-2, import("<NotClosed>"));
            remove();
            Assert.Equal(0, currentID());
            // The two-type file is refused because its later type still exists, and the current ID
            // stays 0, so nothing from the file was imported.
            Assert.Equal(-1, import(xmlWithLaterType));
            Assert.Equal(0, currentID());
            Assert.Equal(1, import(xml));
            Assert.NotEqual(0, currentID());
            Assert.NotEqual(oldID, currentID());
        }

        [Fact]
        public void HashParameter_SetThenGet()
        {
            int codeID = TestDatabase.NextCodeID();
            string code = TestDatabase.Unique("H");
            // A type and one key are stored under the fresh code ID. GetValue then finds the key
            // through the type code, and SetValue overwrites it.
            Assert.True(objHash.InsertHashParameterTypeRule("测试", code, codeID, "Enable", null));
            Assert.True(objHash.InsertHashParameterRule(codeID, "Enable", "Key", "v1", null));
            Assert.Equal("v1", HashParameterAppI.GetValue(code, "Key"));
            Assert.True(HashParameterAppI.SetValue(code, "Key", "v2"));
            Assert.Equal("v2", HashParameterAppI.GetValue(code, "Key"));
            // Reads a built-in SysConfig key that the test database is expected to hold with the
            // value "0".
            Assert.Equal("0", HashParameterAppI.GetValue("SysConfig", "AccessoryPartition"));
        }

        [Fact]
        public void QuotesPlusAndBackslashes_AreStoredFoundAndReadVerbatim()
        {
            int codeID = TestDatabase.NextCodeID();
            string code = TestDatabase.Unique("H");
            objHash.InsertHashParameterTypeRule("路径", code, codeID, "Enable", null);
            // Both the key and the value contain backslashes, and the value also contains an
            // apostrophe, so the write and the lookup by key must keep them as they are.
            Assert.True(objHash.InsertHashParameterRule(codeID, "Enable", @"路径\默认", @"C:\it's\", null));
            Assert.Equal(@"C:\it's\", HashParameterAppI.GetValue(code, @"路径\默认"));
            foreach (string value in new[] { "alert('你好，' + name);", @"D:\PelviVel\附件\new", @"C:\临时\" })
            {
                Assert.True(HashParameterAppI.SetValue(code, @"路径\默认", value));
                // The false argument skips the cache, so each comparison checks the stored text
                // and not the value just written.
                Assert.Equal(value, HashParameterAppI.GetValue(code, @"路径\默认", false));
            }
            // Quotes and plus signs written by UpdateScalar must come back unchanged from
            // GetScalar.
            Assert.True(DictionaryAppI.UpdateScalar("Sys_HashParameterTB", "Remark", "HashParameterTypeCodeID = " + codeID, "他说'你好' + '再见'"));
            Assert.Equal("他说'你好' + '再见'", DictionaryAppI.GetScalar("Sys_HashParameterTB", "Remark", "HashParameterTypeCodeID = " + codeID));

            int typeCodeID = TestDatabase.NextCodeID();
            objParameter.InsertParameterTypeRule("Enable", "地区", TestDatabase.Unique("P"), typeCodeID, "");
            // A parameter code containing a backslash must be found again by a condition that
            // contains the same literal.
            ParameterAppI.InsertParameter(typeCodeID, "Enable", "香港", 1, @"HK\SAR", "");
            Assert.Equal("香港", ParameterAppI.FillParameterDataRow(@"ParameterCode = 'HK\SAR'").ParameterName);
        }

        [Fact]
        public void HashValue_StaysCachedUntilSetValueEvictsIt()
        {
            int codeID = TestDatabase.NextCodeID();
            string code = TestDatabase.Unique("H");
            objHash.InsertHashParameterTypeRule("缓存", code, codeID, "Enable", "");
            objHash.InsertHashParameterRule(codeID, "Enable", "Key", "v1", "");

            // Reads with true use the cache. An UpdateScalar straight to v9 bypasses it, so the
            // cached read still returns v1 while the uncached read returns v9. SetValue evicts the
            // entry, so the next cached read sees v3.
            Assert.Equal("v1", HashParameterAppI.GetValue(code, "Key", true));
            DictionaryAppI.UpdateScalar("Sys_HashParameterTB", "HashValue", "HashParameterTypeCodeID = " + codeID, "v9");
            Assert.Equal("v1", HashParameterAppI.GetValue(code, "Key", true));
            Assert.Equal("v9", HashParameterAppI.GetValue(code, "Key", false));
            HashParameterAppI.SetValue(code, "Key", "v3");
            Assert.Equal("v3", HashParameterAppI.GetValue(code, "Key", true));
        }

        [Fact]
        public void HashParameterTypes_ExportImport()
        {
            int codeID = TestDatabase.NextCodeID();
            objHash.InsertHashParameterTypeRule("导出", TestDatabase.Unique("H"), codeID, "Enable", null);
            objHash.InsertHashParameterRule(codeID, "Enable", "Key", "exported", null);
            int laterCodeID = TestDatabase.NextCodeID();
            objHash.InsertHashParameterTypeRule("其后", TestDatabase.Unique("H"), laterCodeID, "Enable", null);
            string condition = "HashParameterTypeCodeID = " + codeID;
            // The remove step deletes both the type and its parameter. The later type is left in
            // place so that the two-type file is refused.
            AssertRoundTrip(() => objHash.ExportHashParameterRule(codeID.ToString()), () => objHash.ExportHashParameterRule(codeID + "," + laterCodeID),
                objHash.ImportHashParameterRule,
                () =>
                {
                    objHash.RemoveHashParameterTypeRule(ID("Sys_HashParameterTypeTB", "HashParameterTypeID", condition).ToString());
                    objHash.RemoveHashParameterRule(ID("Sys_HashParameterTB", "HashParameterID", condition).ToString());
                },
                () => ID("Sys_HashParameterTypeTB", "HashParameterTypeID", condition));
            // After the reimport, the value is readable through the view under the same code ID,
            // so the import keeps code IDs while assigning new row IDs.
            Assert.Equal("exported", DictionaryAppI.GetScalar("Sys_HashParameterVW", "HashValue", condition));
        }

        [Fact]
        public void Parameters_KeptAndReadThroughTheView()
        {
            int typeCodeID = TestDatabase.NextCodeID();
            Assert.True(objParameter.InsertParameterTypeRule("Enable", "性别", TestDatabase.Unique("P"), typeCodeID, ""));
            Assert.True(ParameterAppI.InsertParameter(typeCodeID, "Enable", "男", 1, "M", ""));
            string condition = "ParameterTypeCodeID = " + typeCodeID;

            // The row is filled by condition, but the update is addressed by its ParameterID.
            ParameterDataSet.Sys_ParameterTBRow row = ParameterAppI.FillParameterDataRow(condition);
            Assert.Equal("男", row.ParameterName);
            Assert.True(ParameterAppI.UpdateParameter(row.ParameterID, "Enable", "女", 2, "F", ""));
            // The view is expected to return the type name alongside the parameter, under the same
            // condition.
            using (IDataReader reader = ParameterAppI.GetParameterDataReader(condition))
            {
                Assert.True(reader.Read());
                Assert.Equal("女", reader["ParameterName"]);
                Assert.Equal("性别", reader["ParameterTypeName"]);
            }
            Assert.True(ParameterAppI.RemoveParameter(row.ParameterID.ToString()));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount(condition, "Sys_ParameterTB"));
        }

        [Fact]
        public void ParameterTypes_ExportImport()
        {
            int codeID = TestDatabase.NextCodeID();
            objParameter.InsertParameterTypeRule("Enable", "导出", TestDatabase.Unique("P"), codeID, null);
            objParameter.InsertParameterRule(codeID, "Enable", "项", 1, "I", null);
            int laterCodeID = TestDatabase.NextCodeID();
            objParameter.InsertParameterTypeRule("Enable", "其后", TestDatabase.Unique("P"), laterCodeID, null);
            string condition = "ParameterTypeCodeID = " + codeID;
            AssertRoundTrip(() => objParameter.ExportParameterRule(codeID.ToString()), () => objParameter.ExportParameterRule(codeID + "," + laterCodeID),
                objParameter.ImportParameterRule,
                () =>
                {
                    objParameter.RemoveParameterTypeRule(ID("Sys_ParameterTypeTB", "ParameterTypeID", condition).ToString());
                    objParameter.RemoveParameterRule(ID("Sys_ParameterTB", "ParameterID", condition).ToString());
                },
                () => ID("Sys_ParameterTypeTB", "ParameterTypeID", condition));
            Assert.Equal("项", objParameter.FillParameterDataRowRule(condition).ParameterName);
        }

        [Fact]
        public void DataTemplates_InsertNumbersCodeIDsFromZero_GetFillRemove()
        {
            int typeCodeID = TestDatabase.NextCodeID();
            Assert.True(objTemplate.InsertDataTemplateTypeRule("Enable", "通知", TestDatabase.Unique("D"), typeCodeID, ""));
            DataTemplateAppI appI = new DataTemplateAppI();
            // Templates are numbered per type starting at 0, so the first insert gets code 0 and
            // the second code 1, which GetDataTemplate takes as its second argument.
            Assert.True(appI.InsertDataTemplate(typeCodeID, "甲", "内容0"));
            Assert.True(appI.InsertDataTemplate(typeCodeID, "乙", "内容1"));

            Assert.Equal("内容0", appI.GetDataTemplate(typeCodeID, 0));
            Assert.Equal("内容1", appI.GetDataTemplate(typeCodeID, 1));
            Assert.Equal(2, appI.FillDataTemplateDataSet(typeCodeID).Sys_DataTemplateTB.Rows.Count);
            int templateID = ID("Sys_DataTemplateTB", "DataTemplateID", "TemplateTypeCodeID = " + typeCodeID + " AND TemplateCodeID = 1");
            Assert.Equal("通知", objTemplate.FillDataTemplateDataRowRule(templateID).TemplateTypeName);

            // Once the template is removed, the lookup returns an empty string instead of the old
            // content.
            Assert.True(appI.RemoveDataTemplate(typeCodeID, 0));
            Assert.Equal("", appI.GetDataTemplate(typeCodeID, 0));
        }

        [Fact]
        public void DataTemplateTypes_ExportImport()
        {
            int codeID = TestDatabase.NextCodeID();
            objTemplate.InsertDataTemplateTypeRule("Enable", "导出", TestDatabase.Unique("D"), codeID, null);
            new DataTemplateAppI().InsertDataTemplate(codeID, "甲", "导出内容");
            int laterCodeID = TestDatabase.NextCodeID();
            objTemplate.InsertDataTemplateTypeRule("Enable", "其后", TestDatabase.Unique("D"), laterCodeID, null);
            string condition = "TemplateTypeCodeID = " + codeID;
            AssertRoundTrip(() => objTemplate.ExportDataTemplateRule(codeID.ToString()), () => objTemplate.ExportDataTemplateRule(codeID + "," + laterCodeID),
                objTemplate.ImportDataTemplateRule,
                () =>
                {
                    objTemplate.RemoveDataTemplateTypeRule(ID("Sys_DataTemplateTypeTB", "DataTemplateTypeID", condition).ToString());
                    objTemplate.RemoveDataTemplateRule(ID("Sys_DataTemplateTB", "DataTemplateID", condition).ToString());
                },
                () => ID("Sys_DataTemplateTypeTB", "DataTemplateTypeID", condition));
            // After the round trip, the template content is reachable again under code 0 of the
            // same type code.
            Assert.Equal("导出内容", new DataTemplateAppI().GetDataTemplate(codeID, 0));
        }

        [Fact]
        public void DataTemplateHandler_AnswersTheContentOrNothing()
        {
            int typeCodeID = TestDatabase.NextCodeID();
            // The template is inserted under a fresh code with no type row. The handler receives
            // both codes as a query string and answers with the content, or with empty text when
            // code 7 does not exist.
            new DataTemplateAppI().InsertDataTemplate(typeCodeID, "甲", "模板<b>内容</b>");

            Assert.Equal("模板<b>内容</b>", TestDatabase.Handle(new DataTemplateHandler(), "TemplateTypeCodeID=" + typeCodeID + "&TemplateCodeID=0").Text);
            Assert.Equal("", TestDatabase.Handle(new DataTemplateHandler(), "TemplateTypeCodeID=" + typeCodeID + "&TemplateCodeID=7").Text);
        }

        [Fact]
        public void Queue_KeepsFirstInFirstOutOrder()
        {
            int codeID = TestDatabase.NextCodeID();
            // Popping an empty queue still returns true, and peeking at an empty queue returns "".
            Assert.True(CollectionAppI.PopQueueObject(codeID));
            Assert.Equal("", CollectionAppI.PeekQueueObject(codeID));

            Assert.True(CollectionAppI.PushQueueObject(codeID, "first"));
            Assert.True(CollectionAppI.PushQueueObject(codeID, "second"));
            Assert.Equal("first", CollectionAppI.PeekQueueObject(codeID));
            Assert.True(CollectionAppI.PushQueueObject(codeID, "third"));
            // FillQueue lists the items oldest first, matching push order.
            Assert.Equal(new object[] { "first", "second", "third" }, CollectionAppI.FillQueue(codeID).ToArray());

            // A pop removes only the head, so the peek then shows the second item pushed.
            Assert.True(CollectionAppI.PopQueueObject(codeID));
            Assert.Equal("second", CollectionAppI.PeekQueueObject(codeID));
            Assert.True(CollectionAppI.ClearQueue(codeID));
            Assert.Empty(CollectionAppI.FillQueue(codeID));
        }

        [Fact]
        public void Collections_KeptAndExportImport()
        {
            int codeID = TestDatabase.NextCodeID();
            // The buffer size of 100 is what the end of the test checks after the round trip.
            Assert.True(objCollection.InsertCollectionRule("队列", TestDatabase.Unique("C"), codeID, 0, 100, 1, null, null));
            CollectionAppI.PushQueueObject(codeID, "item");
            int laterCodeID = TestDatabase.NextCodeID();
            objCollection.InsertCollectionRule("其后", TestDatabase.Unique("C"), laterCodeID, 0, 100, 1, null, null);
            string condition = "CollectionCodeID = " + codeID;
            AssertRoundTrip(() => objCollection.ExportCollectionRule(codeID.ToString()), () => objCollection.ExportCollectionRule(codeID + "," + laterCodeID),
                objCollection.ImportCollectionRule,
                () =>
                {
                    objCollection.RemoveCollectionRule(ID("Sys_CollectionTB", "CollectionID", condition).ToString());
                    // Clearing the queue as part of removal means the "item" peeked afterwards
                    // must have come from the imported file.
                    CollectionAppI.ClearQueue(codeID);
                },
                () => ID("Sys_CollectionTB", "CollectionID", condition));
            Assert.Equal("item", CollectionAppI.PeekQueueObject(codeID));
            Assert.Equal(100, objCollection.FillCollectionDataRowRule(ID("Sys_CollectionTB", "CollectionID", condition)).BufferSize);
        }

        [Fact]
        public void Trace_WrittenReadBackRemovedCleared()
        {
            Guid dataGuid = Guid.NewGuid();
            // A non-zero millisecond part checks that the start and finish times come back with
            // millisecond precision.
            DateTime start = new DateTime(2026, 12, 1, 8, 0, 0, 250);
            Assert.True(TraceAppI.Write(3, "登录", "用户登录", dataGuid, "text", start, start.AddMilliseconds(480), null, null));

            TraceDataSet dataSet = new TraceRule().FillTraceDataSetRule("DataGuid = '" + dataGuid + "'");
            Assert.Single(dataSet.Sys_TraceVW.Rows);
            TraceDataSet.Sys_TraceVWRow row = (TraceDataSet.Sys_TraceVWRow)dataSet.Sys_TraceVW.Rows[0];
            Assert.Equal("登录", row.TraceAction);
            Assert.Equal(dataGuid, row.DataGuid);
            Assert.Equal(start, row.StartDateTime);
            // The finish time, 480 ms after the start, is read through the single-row fill by
            // TraceID, not through the data set.
            Assert.Equal(start.AddMilliseconds(480), new TraceRule().FillTraceDataRowRule(row.TraceID).FinishDateTime);

            Assert.True(new TraceRule().RemoveTraceRule(row.TraceID.ToString()));
            Assert.Empty(new TraceRule().FillTraceDataSetRule("DataGuid = '" + dataGuid + "'").Sys_TraceVW.Rows);
            // With an empty action and name, Write is expected to return false.
            Assert.False(TraceAppI.Write(3, "", "", dataGuid, "text", start, start, "", ""));
        }
    }
}
