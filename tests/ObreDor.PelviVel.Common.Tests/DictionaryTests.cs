/*
 * Exercises the generic table helpers of DictionaryAppI and the export and import rules of
 * DictionaryRule against the live test database. Each test inserts rows that only its own
 * condition can match, using names from TestDatabase.Unique or random or fixed high parent IDs. It
 * then reads those rows back through scalars, readers, data sets and pages, and removes what it
 * made. New keys come from GetDataTableMaxID, which the ID test shows handing out increasing
 * numbers per table, so the tests assume no other writer allocates IDs on the same table at the
 * same time.
 */
using System;
using System.Data;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonRule;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    public class DictionaryTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test method, so the database setup runs before
        /// each test, not once per class.
        /// </summary>
        public DictionaryTests()
        {
            TestDatabase.Initialize();
        }

        /// <summary>
        /// Builds a detached field-dictionary row with every column the insert needs already set.
        /// The field code is the same as the name, so a lookup by either one finds the row. The row
        /// comes from a throwaway DictionaryDataSet and is never added to its table, so it can go
        /// straight to InsertDataTable or BatchExecSql.
        /// </summary>
        private static DictionaryDataSet.Sys_DataFieldDictTBRow NewField(int tableDictID, string name)
        {
            DictionaryDataSet.Sys_DataFieldDictTBRow row = new DictionaryDataSet().Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();
            // Each call reserves the next key, so two rows built one after the other get different
            // keys; the batch test copies one key onto the other to force a duplicate.
            row.DataFieldDictID = DictionaryAppI.GetDataTableMaxID("Sys_DataFieldDictTB");
            row.DataTableDictID = tableDictID;
            row.DataFieldName = name;
            row.DataFieldCode = name;
            row.FieldTypeCode = "VARCHAR";
            row.FieldSize = 50;
            row.FieldIsNull = false;
            row.Remark = "";
            return row;
        }

        [Fact]
        public void GenericTableAccess_InsertFillUpdateReadRemove()
        {
            // Failing here reports an unreachable database directly, rather than as a failed
            // insert.
            Assert.True(DictionaryAppI.TestConnection());
            DictionaryDataSet.Sys_DataFieldDictTBRow row = NewField(900001, TestDatabase.Unique("F"));
            Assert.True(DictionaryAppI.InsertDataTable(row));

            // Filling a new row by key shows that the values came from the database, not from the
            // inserted object.
            DictionaryDataSet.Sys_DataFieldDictTBRow filled = new DictionaryDataSet().Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();
            DictionaryAppI.FillDataTableDataRow(filled, row.DataFieldDictID);
            Assert.Equal(row.DataFieldName, filled.DataFieldName);
            Assert.Equal(50, filled.FieldSize);

            // The rename is written back by the row's own key, and GetScalar then reads it from
            // the table rather than from memory.
            row.DataFieldName = "renamed";
            Assert.True(DictionaryAppI.UpdateDataTable(row));
            string condition = "DataFieldDictID = " + row.DataFieldDictID;
            Assert.Equal("renamed", DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "DataFieldName", condition));

            // A top-1 reader over the same key condition; the using block disposes it before the
            // next query runs.
            using (IDataReader reader = DictionaryAppI.GetDataTableDataReader(1, condition, "Sys_DataFieldDictTB"))
            {
                Assert.True(reader.Read());
                Assert.Equal("renamed", reader["DataFieldName"]);
            }
            DictionaryDataSet dataSet = new DictionaryDataSet();
            // The condition names one key, so exactly one row is expected in the typed table.
            DictionaryAppI.FillDataTableDataSet(dataSet, condition, "Sys_DataFieldDictTB");
            Assert.Single(dataSet.Sys_DataFieldDictTB.Rows);

            // A count of zero after removal confirms that the delete applied the same condition.
            Assert.True(DictionaryAppI.RemoveDataTable("Sys_DataFieldDictTB", condition));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount(condition, "Sys_DataFieldDictTB"));
        }

        [Fact]
        public void DataDictionary_ExportThenImportUnderNewIDs()
        {
            DictionaryRule rule = new DictionaryRule();
            string code = TestDatabase.Unique("Sys_T");
            // The insert returns only success, so the generated ID is looked up afterwards by the
            // unique table code.
            Assert.True(DictionaryAppI.InsertDataTableDict("测试表", code, 0, 0, "备注"));
            int tableID = (int)DictionaryAppI.GetScalar("Sys_DataTableDictTB", "DataTableDictID", "DataTableCode = '" + code + "'");
            // One child field makes the export carry rows that an import must re-point at whatever
            // new table ID it assigns.
            Assert.True(rule.InsertDataFieldDictRule(tableID, "名称", "Name", "VARCHAR", 50, true, "字段"));

            // A second table, created after the first, is exported together with it to build a
            // file whose later entry still exists.
            string laterCode = TestDatabase.Unique("Sys_T");
            Assert.True(DictionaryAppI.InsertDataTableDict("其后", laterCode, 0, 0, ""));
            int laterTableID = (int)DictionaryAppI.GetScalar("Sys_DataTableDictTB", "DataTableDictID", "DataTableCode = '" + laterCode + "'");

            string xml = rule.ExportDataTableRule(tableID.ToString());
            string xmlWithLaterTable = rule.ExportDataTableRule(tableID + "," + laterTableID);
            // Importing while the table code still exists is refused with -1, and XML that is cut
            // off returns -2.
            Assert.Equal(-1, rule.ImportDataTableRule(xml));
            Assert.Equal(-2, rule.ImportDataTableRule("<DictionaryDataSet><Sys_DataTableDictTB>"));

            // After the first table is removed, the two-table file is still refused with -1
            // because of the later table. The count of zero shows that not even the removed first
            // table was brought back.
            Assert.True(rule.RemoveDataTableDictRule(tableID.ToString()));
            Assert.Equal(-1, rule.ImportDataTableRule(xmlWithLaterTable));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("DataTableCode = '" + code + "'", "Sys_DataTableDictTB"));
            // Now the single-table file imports (1) under a fresh ID, and its field and remark
            // come back attached to that new ID.
            Assert.Equal(1, rule.ImportDataTableRule(xml));
            int newID = (int)DictionaryAppI.GetScalar("Sys_DataTableDictTB", "DataTableDictID", "DataTableCode = '" + code + "'");
            Assert.NotEqual(tableID, newID);
            Assert.Equal("Name", DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "DataFieldCode", "DataTableDictID = " + newID));
            Assert.Equal("备注", rule.FillDataTableDictDataRowRule(newID).Remark);
        }

        [Fact]
        public void NextIDs_AreConsecutiveAndHonourTheStep()
        {
            // A step of 5 reserves a block, so if this call returns 100, the next plain call
            // returns 105.
            int first = DictionaryAppI.GetDataTableMaxID("Sys_DataFieldDictTB", 5);
            int second = DictionaryAppI.GetDataTableMaxID("Sys_DataFieldDictTB");
            Assert.Equal(first + 5, second);
            // Element 0 is again the next key, one past second. Element 1 is a sort index, and the
            // following GetDataTableMaxSortIndexID call returns one more than it.
            int[] both = DictionaryAppI.GetDataTableAllMaxID("Sys_DataFieldDictTB");
            Assert.Equal(second + 1, both[0]);
            Assert.Equal(both[1] + 1, DictionaryAppI.GetDataTableMaxSortIndexID("Sys_DataFieldDictTB"));
        }

        [Fact]
        public void FillByCondition_PagingAndCount()
        {
            // A random parent ID between 1000000 and 1999999 keeps this test's three rows apart
            // from the fields of other tests.
            int tableDictID = new Random().Next(1000000, 2000000);
            string fieldName = TestDatabase.Unique("P");
            for (int i = 0; i < 3; i++)
                Assert.True(DictionaryAppI.InsertDataTable(NewField(tableDictID, fieldName + i)));
            string condition = "DataTableDictID = " + tableDictID;

            DictionaryDataSet.Sys_DataFieldDictTBRow row = new DictionaryDataSet().Sys_DataFieldDictTB.NewSys_DataFieldDictTBRow();
            // Fills by an arbitrary condition instead of by key, selecting the row with suffix 1.
            DictionaryAppI.FillDataTableDataRow(row, condition + " AND DataFieldName = '" + fieldName + "1'");
            Assert.Equal(fieldName + "1", row.DataFieldCode);

            Assert.Equal(3, DictionaryAppI.GetDataTableItemCount(condition, "Sys_DataFieldDictTB"));
            // With the flag true, rows are sorted by key descending, so pages of two are [suffix
            // 2, suffix 1] and [suffix 0].
            DataTable page0 = DictionaryAppI.GetDataTableDataSetByPage(2, 0, "Sys_DataFieldDictTB", "DataFieldDictID", true, condition).Tables[0];
            DataTable page1 = DictionaryAppI.GetDataTableDataSetByPage(2, 1, "Sys_DataFieldDictTB", "DataFieldDictID", true, condition).Tables[0];
            Assert.Equal(2, page0.Rows.Count);
            Assert.Single(page1.Rows);
            Assert.Equal(fieldName + "2", page0.Rows[0]["DataFieldName"]);
            Assert.Equal(fieldName + "0", page1.Rows[0]["DataFieldName"]);
            // With the flag false the order is ascending, so page 1 of size 2 holds only the row
            // with suffix 2, and a second Read returns false.
            using (IDataReader reader = DictionaryAppI.GetDataTableDataReaderByPage(2, 1, "Sys_DataFieldDictTB", "DataFieldDictID", false, condition))
            {
                Assert.True(reader.Read());
                Assert.Equal(fieldName + "2", reader["DataFieldName"]);
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void Scalar_IsCachedOnlyWithinARequest_AndUpdateScalarWritesBoolAsNumber()
        {
            DictionaryDataSet.Sys_DataFieldDictTBRow row = NewField(900002, TestDatabase.Unique("C"));
            Assert.True(DictionaryAppI.InsertDataTable(row));
            string condition = "DataFieldDictID = " + row.DataFieldDictID;

            // A bool passed to UpdateScalar is expected to be stored as 1; the raw SQL read checks
            // the stored value, not a converted one.
            Assert.True(DictionaryAppI.UpdateScalar("Sys_DataFieldDictTB", "FieldIsNull", condition, true));
            Assert.Equal(1, Convert.ToInt32(TestDatabase.Scalar("SELECT FieldIsNull FROM Sys_DataFieldDictTB WHERE " + condition)));

            // Inside a simulated request, a read with true caches the value 50. After the update,
            // a cached read still returns 50, while an uncached read returns 60. Once the request
            // ends, a cached read sees 60, so the cache lasts only for that request.
            using (TestDatabase.Request(""))
            {
                Assert.Equal(50, DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "FieldSize", condition, true));
                Assert.True(DictionaryAppI.UpdateScalar("Sys_DataFieldDictTB", "FieldSize", condition, 60));
                Assert.Equal(50, DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "FieldSize", condition, true));
                Assert.Equal(60, DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "FieldSize", condition, false));
            }
            Assert.Equal(60, DictionaryAppI.GetScalar("Sys_DataFieldDictTB", "FieldSize", condition, true));
        }

        [Fact]
        public void Batch_InATransaction_RollsBackWhenOneRowFails()
        {
            DictionaryDataSet.Sys_DataFieldDictTBRow good = NewField(900003, TestDatabase.Unique("B"));
            DictionaryDataSet.Sys_DataFieldDictTBRow duplicate = NewField(900003, "dup");
            // Giving the second row the first row's key makes its insert fail on the duplicate
            // key.
            duplicate.DataFieldDictID = good.DataFieldDictID;
            SqlActionCode[] actions = { SqlActionCode.INSERT, SqlActionCode.INSERT };

            // With the transaction flag true, that failure also undoes the good insert, leaving a
            // count of 0. With false, the call still returns false, but the first insert stays,
            // leaving a count of 1.
            Assert.False(DictionaryAppI.BatchExecSql(new DataRow[] { good, duplicate }, actions, true));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("DataFieldDictID = " + good.DataFieldDictID, "Sys_DataFieldDictTB"));

            Assert.False(DictionaryAppI.BatchExecSql(new DataRow[] { good, duplicate }, actions, false));
            Assert.Equal(1, DictionaryAppI.GetDataTableItemCount("DataFieldDictID = " + good.DataFieldDictID, "Sys_DataFieldDictTB"));
        }

        [Fact]
        public void UpdateTreePath_RewritesThePrefixOfTheSubtreeOnly()
        {
            // A scratch tree table is created on demand; IF NOT EXISTS lets repeated runs reuse
            // it.
            TestDatabase.Scalar("CREATE TABLE IF NOT EXISTS Test_TreeTB (TreeID INT PRIMARY KEY, IDPath VARCHAR(200), NamePath VARCHAR(200), SortIndexPath VARCHAR(200))");
            // Multiplying by 10 makes each run's root key end in 0, so one run's id+1 and id+2
            // cannot clash with another run's root key.
            int id = new Random().Next(1000, 100000) * 10;
            // The rows are a root at id with IDPath "id/", a child id+1 under it, and an unrelated
            // node id+2 whose name path is C.
            TestDatabase.Scalar("INSERT INTO Test_TreeTB VALUES (" + id + ", '" + id + "/', 'A', '001'), (" + (id + 1) + ", '" + id + "/" + (id + 1) + "/', 'A/B', '001/001'), ("
                + (id + 2) + ", '" + (id + 2) + "/', 'C', '002')");

            // The old prefixes are replaced in all three path columns. For example, the child's
            // IDPath "id/id+1/" becomes "9/id/id+1/", NamePath A/B becomes X/A/B, and
            // SortIndexPath 001/001 becomes 003/001/001. The node named C is outside the prefix
            // and stays unchanged.
            Assert.True(DictionaryAppI.UpdateTreePath(id + "/", "9/" + id + "/", "A", "X/A", "001", "003/001", "Test_TreeTB"));

            Assert.Equal("9/" + id + "/" + (id + 1) + "/", DictionaryAppI.GetScalar("Test_TreeTB", "IDPath", "TreeID = " + (id + 1)));
            Assert.Equal("X/A/B", DictionaryAppI.GetScalar("Test_TreeTB", "NamePath", "TreeID = " + (id + 1)));
            Assert.Equal("003/001/001", DictionaryAppI.GetScalar("Test_TreeTB", "SortIndexPath", "TreeID = " + (id + 1)));
            Assert.Equal("C", DictionaryAppI.GetScalar("Test_TreeTB", "NamePath", "TreeID = " + (id + 2)));
        }
    }
}
