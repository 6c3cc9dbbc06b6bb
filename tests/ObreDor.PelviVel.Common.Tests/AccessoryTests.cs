using System;
using System.Data;
using System.IO;
using System.Text;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.SystemFramework;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    /// <summary>
    /// Runs against the test database, which is initialized before each test because xUnit builds a
    /// new instance per test.
    /// </summary>
    public class AccessoryTests
    {
        public AccessoryTests()
        {
            TestDatabase.Initialize();
        }

        private readonly AccessoryAppI objAppI = new AccessoryAppI();
        private readonly AccessoryRule objRule = new AccessoryRule();

        private static Stream Data(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Gives the new accessory ID, or 0 when the insert is refused. The file name is always
        /// a.txt.
        /// </summary>
        private int Insert(StorageModeCode storage, AccessModeCode access, string content, string name = "名称")
        {
            return objAppI.InsertAccessory(1, access, storage, 1, name, "a.txt", "text/plain", Data(content), DataTypeCode.FILE, "tester", "", 0);
        }

        private static int VerID(int accessoryID, int verNo)
        {
            // The unboxing cast throws when no such version row exists.
            return (int)DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "AccessoryVerID", "AccessoryID = " + accessoryID + " AND VerNo = " + verNo);
        }

        [Fact]
        public void DatabaseStorage_BytesCacheFileOnDemandAndDownloadURL()
        {
            int id = Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, "hello 数据库");
            Assert.NotEqual(0, id);
            string condition = "AccessoryID = " + id + " AND VerNo = 0";

            Assert.Equal("hello 数据库", Encoding.UTF8.GetString(objAppI.GetAccessoryBytes(condition)));
            // A version stored in the database gets a cache file on demand that holds the same
            // bytes.
            string file = objAppI.GetAccessoryFullFileName(condition);
            // Slashes are unified before comparing with the configured prefix.
            Assert.StartsWith(ApplicationConfiguration.PhysicalCachePath, file.Replace('\\', '/'));
            Assert.Equal("hello 数据库", File.ReadAllText(file));
            // Physical access downloads through the handler, keyed by the version's row ID.
            Assert.Equal("/Handler/DownLoadAccessory.aspx?AccessoryVerID=" + VerID(id, 0), objAppI.GetAccessoryURL(id, 0));
        }

        [Fact]
        public void IniCache_WritesTheCacheFilesOfAType()
        {
            int typeCodeID = TestDatabase.NextCodeID();
            // A fresh type code keeps this test's cache run to its own accessory.
            TestDatabase.Scalar("INSERT INTO Sys_AccessoryTypeTB VALUES (" + typeCodeID + ", 1, '缓存', 'T" + typeCodeID + "', " + typeCodeID + ", '')");
            int id = objAppI.InsertAccessory(typeCodeID, AccessModeCode.PhysicalAccess, StorageModeCode.DataBase, 1, "缓存", "cache.txt", "text/plain",
                Data("warm"), DataTypeCode.FILE, "tester", "", 0);
            string file = objAppI.GetAccessoryFullFileName("AccessoryID = " + id + " AND VerNo = 0");
            // Deleting the cache file makes IniCache write it again. A second run finds the file
            // and reports it as skipped.
            File.Delete(file);

            Assert.Contains("cache.txt", objAppI.IniCache(typeCodeID, AccessModeCode.PhysicalAccess));
            Assert.Equal("warm", File.ReadAllText(file));
            Assert.Contains("[已跳过]", objAppI.IniCache(typeCodeID, AccessModeCode.PhysicalAccess));
        }

        [Fact]
        public void DiskStorage_KeepsTheFileWhereTheFullFileNameSays_AndRemovingTheVersionRemovesIt()
        {
            int id = Insert(StorageModeCode.Directory, AccessModeCode.PhysicalAccess, "on disk");
            string file = objAppI.GetAccessoryFullFileName("AccessoryID = " + id + " AND VerNo = 0");
            Assert.StartsWith(ApplicationConfiguration.PhysicalStoragePath, file.Replace('\\', '/'));
            Assert.Equal("on disk", File.ReadAllText(file));
            // Directory storage keeps no data row, only the file.
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("AccessoryDataID IS NOT NULL AND AccessoryID = " + id, "Sys_AccessoryVerTB"));

            Assert.True(objAppI.RemoveAccessoryVer(VerID(id, 0).ToString()));   // outside a request, as a batch job does
            Assert.False(File.Exists(file));
            Assert.Equal(0, DictionaryAppI.GetScalar("Sys_AccessoryTB", "VerCount", "AccessoryID = " + id));
        }

        [Fact]
        public void DiskVersionUpdate_WritesTheFileWhereItIsLookedFor_OrFailsAndKeepsItWhenTheRowIsRefused()
        {
            int originalID = Insert(StorageModeCode.Directory, AccessModeCode.VirtualOriginalAccess, "original");
            // An update of VerNo 0 writes the new content where the full file name points.
            Assert.True(objRule.UpdateAccessoryVerRule(originalID, 0, "b.md", "text/markdown", Data("# new"), 0, "tester", ""));
            Assert.Equal("# new", File.ReadAllText(objAppI.GetAccessoryFullFileName("AccessoryID = " + originalID + " AND VerNo = 0")));

            int id = Insert(StorageModeCode.Directory, AccessModeCode.PhysicalAccess, "on disk");
            string file = objAppI.GetAccessoryFullFileName("AccessoryID = " + id + " AND VerNo = 0");
            // While the row update is refused, the call fails and the file keeps its old content.
            using (TestDatabase.Refuse("UPDATE", "Sys_AccessoryVerTB", "NEW.AccessoryVerID = " + VerID(id, 0)))
                Assert.False(objRule.UpdateAccessoryVerRule(id, 0, "a.txt", "text/plain", Data("new"), 0, "tester", ""));
            Assert.Equal("on disk", File.ReadAllText(file));
        }

        [Fact]
        public void VersionNumbers_FollowTheRange_ThreeWhenFull_TwoWhenTaken()
        {
            int id = Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, "v0");
            // The last two arguments give the version range 1 to 2.
            Func<int> insertInRange = () => objAppI.InsertAccessoryVer(id, AccessModeCode.PhysicalAccess, StorageModeCode.DataBase, 1,
                "b.txt", "text/plain", Data("v"), DataTypeCode.FILE, "tester", "", 1, 2);
            // Inserts into the range return 1, 1 and then 3; the highest VerNo is then 2.
            Assert.Equal(1, insertInRange());
            Assert.Equal(1, insertInRange());
            Assert.Equal(3, insertInRange());
            Assert.Equal(2, objAppI.GetAccessoryMaxVerNo(id));
            Assert.Equal(2, objAppI.InsertAccessoryVer(id, AccessModeCode.PhysicalAccess, StorageModeCode.DataBase, 1,
                "c.txt", "text/plain", Data("v"), DataTypeCode.FILE, "tester", "", 0));
            Assert.Equal(3, DictionaryAppI.GetScalar("Sys_AccessoryTB", "VerCount", "AccessoryID = " + id));

            // Moving to a free number returns 1. Moving onto the taken VerNo 0 returns 2 and
            // leaves the row at 5.
            Assert.Equal(1, objAppI.UpdateAccessoryVerNo("AccessoryID = " + id + " AND VerNo = 2", 5));
            Assert.Equal(2, objAppI.UpdateAccessoryVerNo("AccessoryID = " + id + " AND VerNo = 5", 0));
            Assert.True(objAppI.UpdateAccessoryVerState("AccessoryID = " + id + " AND VerNo = 5", 3));
            Assert.True(objAppI.UpdateAccessoryName(id, "新名称"));
            Assert.Equal("新名称", DictionaryAppI.GetScalar("Sys_AccessoryTB", "AccessoryName", "AccessoryID = " + id));
            Assert.Equal(3, DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "StateCodeID", "AccessoryID = " + id + " AND VerNo = 5"));

            // GetScalarStr joins matching rows with commas, so "0" means exactly one version,
            // VerNo 0, is left.
            using (TestDatabase.Request(""))
                Assert.True(objRule.ClearAccessoryVerRule(id));
            Assert.Equal("0", DictionaryAppI.GetScalarStr("Sys_AccessoryVerTB", "VerNo", "AccessoryID = " + id));
        }

        [Fact]
        public void URLs_ForEachAccessMode_AndTheClickCount()
        {
            int virtualID = Insert(StorageModeCode.DataBase, AccessModeCode.VirtualAccess, "virtual");
            int originalID = Insert(StorageModeCode.Directory, AccessModeCode.VirtualOriginalAccess, "original");
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            string guidName = (string)DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "AccessoryGUIDFileName", "AccessoryID = " + virtualID);
            string originalGuid = Path.GetFileNameWithoutExtension((string)DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "AccessoryGUIDFileName", "AccessoryID = " + originalID));

            // Virtual access copies the data to a dated cache folder and links there under the
            // GUID file name.
            Assert.Equal("/Cache/Common/" + day + "/" + guidName, objAppI.GetAccessoryURL(virtualID, 0, "", true, false));
            Assert.Equal("virtual", File.ReadAllText(Path.Combine(ApplicationConfiguration.VirtualCachePathMap, "Common", day, guidName)));
            // Original access keeps the stored file name inside a folder named after the GUID.
            Assert.Equal("/Storage/Common/" + day + "/" + originalGuid + "/a.txt", objAppI.GetAccessoryURL(originalID, 0, "", false, false));
            // A sixth argument of true gives the handler URL. A missing version gives the default
            // text.
            Assert.Equal("/Handler/DownLoadAccessory.aspx?AccessoryVerID=" + VerID(virtualID, 0), objAppI.GetAccessoryURL(virtualID, 0, "", true, false, true));
            Assert.Equal("none", objAppI.GetAccessoryURL(virtualID, 9, "none", false, false));

            // Only the two calls for this accessory with true as the fourth argument are counted.
            // The call for missing version 9 is not counted.
            Assert.Equal(2, DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "ClickCount", "AccessoryID = " + virtualID));
            Assert.Equal(2, DictionaryAppI.GetScalar("Sys_AccessoryTB", "SumClickCount", "AccessoryID = " + virtualID));

            using (TestDatabase.Request(""))
            {
                // Inside a request, the URL takes the extension of the current file name, which
                // follows an update.
                Assert.EndsWith(".txt", objAppI.GetAccessoryURL(virtualID, 0, "", false, true));
                Assert.True(objRule.UpdateAccessoryVerRule(virtualID, 0, "a.md", "text/markdown", Data("# md"), 0, "tester", ""));
                Assert.EndsWith(".md", objAppI.GetAccessoryURL(virtualID, 0, "", false, true));
            }
        }

        [Fact]
        public void CopyAndSnapshot_ShareTheSeedsData()
        {
            int seed = Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, "seed data");
            int copy = objAppI.CopyAccessory(seed);
            Assert.NotEqual(0, copy);
            Assert.Equal("seed data", Encoding.UTF8.GetString(objAppI.GetAccessoryBytes("AccessoryID = " + copy + " AND VerNo = 0")));
            int diskCopy = objAppI.CopyAccessory(Insert(StorageModeCode.Directory, AccessModeCode.PhysicalAccess, "disk seed"));
            Assert.NotEqual(0, diskCopy);
            Assert.Equal("disk seed", File.ReadAllText(objAppI.GetAccessoryFullFileName("AccessoryID = " + diskCopy + " AND VerNo = 0")));

            int snapshot = objAppI.SnapShotAccessory(seed);
            Assert.NotEqual(0, snapshot);
            // A snapshot shares the seed's file and raises its ReferenceCount. A referenced
            // version can no longer be updated.
            Assert.Equal(objAppI.GetAccessoryFullFileName("AccessoryID = " + seed + " AND VerNo = 0"),
                objAppI.GetAccessoryFullFileName("AccessoryID = " + snapshot + " AND VerNo = 0"));
            Assert.Equal(1, DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "ReferenceCount", "AccessoryID = " + seed));
            Assert.False(objRule.UpdateAccessoryVerRule(seed, 0, "x.txt", "text/plain", Data("x"), 0, "tester", ""));

            Assert.NotEqual(0, objAppI.SnapShotAccessory(snapshot));   // refers to the seed, not to the snapshot
            Assert.Equal(2, DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "ReferenceCount", "AccessoryID = " + seed));
            // ReferenceID points at the seed's version row, so snapshots of snapshots stay one
            // level deep.
            Assert.Equal(VerID(seed, 0), DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "ReferenceID", "AccessoryID = " + snapshot));
        }

        [Fact]
        public void BatchImport_CountPageAndKeywordSearch()
        {
            string folder = Path.Combine(Path.GetTempPath(), TestDatabase.Unique("import"));
            Directory.CreateDirectory(folder);
            string word = TestDatabase.Unique("w"), other = TestDatabase.Unique("o");
            // Unique words and names keep other tests' rows out of the counts and the search.
            string first = TestDatabase.Unique("F"), second = TestDatabase.Unique("S");
            File.WriteAllText(Path.Combine(folder, first + ".txt"), word + " and " + other);
            File.WriteAllText(Path.Combine(folder, second + ".txt"), word + " alone");

            Assert.True(objAppI.BatchImportAccessory(1, 1, 0, 1, "tester", folder, true, 0));
            // The import empties the folder.
            Assert.Empty(Directory.GetFiles(folder));
            string condition = "AccessoryName IN ('" + first + "', '" + second + "')";
            Assert.Equal(2, objAppI.GetAccessoryCount(condition));
            int firstID = (int)DictionaryAppI.GetScalar("Sys_AccessoryTB", "AccessoryID", "AccessoryName = '" + first + "'");
            int secondID = (int)DictionaryAppI.GetScalar("Sys_AccessoryTB", "AccessoryID", "AccessoryName = '" + second + "'");
            // Page 1 of size 1 with false returns the higher of the two IDs.
            using (IDataReader reader = objAppI.GetAccessoryByPageDataReader(1, 1, false, condition))
            {
                Assert.True(reader.Read());
                Assert.Equal(Math.Max(firstID, secondID), reader["AccessoryID"]);
                Assert.False(reader.Read());
            }

            // The upper-cased word still matches, and only the first file holds both words.
            using (IDataReader reader = objRule.GetAccessoryDataIDDataReaderByFullIndexRule(word.ToUpperInvariant() + " " + other))
            {
                Assert.True(reader.Read());
                Assert.Equal(DictionaryAppI.GetScalar("Sys_AccessoryVerTB", "AccessoryDataID", "AccessoryID = " + firstID), reader["AccessoryDataID"]);
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void Insert_WithoutNameOrWithAnEmptyStream_ReturnsZero()
        {
            Assert.Equal(0, Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, "x", ""));
            Assert.Equal(0, Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, ""));
        }

        [Fact]
        public void UploadHandler_CreatesFromTwoFilesThenRemovesOneByName()
        {
            string[] fields = { "AccessoryTypeCodeID=1", "AccessoryName=上传", "AccessoryID=0", "AccessModeCodeID=1", "StorageModeCodeID=0", "InitialVerNo=0", "MaxVerNo=-1" };
            // The answer is the new accessory ID, and each file becomes a version in upload order.
            string answer = TestDatabase.Handle(new AccessoryUploadHandler(), "", TestDatabase.Multipart(fields,
                Tuple.Create("InsertFiles", "one.txt", Encoding.UTF8.GetBytes("first file")),
                Tuple.Create("InsertFiles", "two.txt", Encoding.UTF8.GetBytes("second file")))).Text;
            int id = int.Parse(answer);
            Assert.Equal("one.txt,two.txt", DictionaryAppI.GetScalarStr("Sys_AccessoryVerTB", "AccessoryFileName", "AccessoryID = " + id + " ORDER BY VerNo"));

            fields[2] = "AccessoryID=" + id;
            // Removing by file name keeps two.txt at VerNo 1; numbers are not closed up.
            TestDatabase.Handle(new AccessoryUploadHandler(), "", TestDatabase.Multipart(new[] { fields[2], "RemoveFiles=one.txt" }));
            Assert.Equal("two.txt", DictionaryAppI.GetScalarStr("Sys_AccessoryVerTB", "AccessoryFileName", "AccessoryID = " + id));
            Assert.Equal("second file", Encoding.UTF8.GetString(objAppI.GetAccessoryBytes("AccessoryID = " + id + " AND VerNo = 1")));

            // An empty file is refused, and the handler answers "0".
            Assert.Equal("0", TestDatabase.Handle(new AccessoryUploadHandler(), "", TestDatabase.Multipart(new[] { fields[2] },
                Tuple.Create("InsertFiles", "empty.txt", new byte[0]))).Text);
        }

        [Fact]
        public void A20MBFileStoredInTheDatabase_IsDownloadedByteForByte()
        {
            // 20 << 20 is 20,971,520 bytes. Seed 7 makes the data the same on every run.
            byte[] data = new byte[20 << 20];
            new Random(7).NextBytes(data);
            int id = objAppI.InsertAccessory(1, AccessModeCode.PhysicalAccess, StorageModeCode.DataBase, 1, "大文件", "big.bin", "application/octet-stream",
                new MemoryStream(data), DataTypeCode.FILE, "tester", "", 0);
            Assert.Equal(data, TestDatabase.Handle(new AccessoryHandler(), "AccessoryID=" + id + "&VerNo=0").Body.ToArray());
        }

        [Fact]
        public void DownloadHandler_SendsTheBytesWithTheFileName_OrSaysTheAttachmentIsMissing()
        {
            int id = Insert(StorageModeCode.DataBase, AccessModeCode.PhysicalAccess, "download me");
            TestDatabase.TestWorkerRequest response = TestDatabase.Handle(new AccessoryHandler(), "AccessoryVerID=" + VerID(id, 0));
            Assert.Equal("download me", Encoding.UTF8.GetString(response.Body.ToArray()));
            Assert.Equal("Attachment; FileName=a.txt", response.Headers["Content-Disposition"]);
            Assert.Equal("download me", Encoding.UTF8.GetString(TestDatabase.Handle(new AccessoryHandler(), "AccessoryID=" + id + "&VerNo=0").Body.ToArray()));

            // An unknown version ID is answered with the missing-attachment text rather than an
            // error.
            Assert.Equal("该附件不存在", TestDatabase.Handle(new AccessoryHandler(), "AccessoryVerID=999999999").Text);

            string attachment = objAppI.GetAccessoryFullFileName("AccessoryID = " + id + " AND VerNo = 0");
            Assert.Equal("download me", Encoding.UTF8.GetString(TestDatabase.Handle(new AccessoryHandler(),
                "fullFileName=" + Uri.EscapeDataString(attachment) + "&accessoryFileName=a.txt").Body.ToArray()));
            string other = Path.GetTempFileName();
            File.WriteAllText(other, "not an attachment");
            // fullFileName serves only files that are attachments. Any other file gets the
            // missing-attachment answer.
            Assert.Equal("该附件不存在", TestDatabase.Handle(new AccessoryHandler(), "fullFileName=" + Uri.EscapeDataString(other) + "&accessoryFileName=b.txt").Text);
        }

        [Fact]
        public void FileTemplate_StoredWithItsFileAndFoundByItsFullFileName()
        {
            int typeCodeID = TestDatabase.NextCodeID();
            FileTemplateRule rule = new FileTemplateRule();
            // A fresh type code keeps the lookup below to this template.
            Assert.True(rule.InsertFileTemplateTypeRule(1, "合同", TestDatabase.Unique("FT"), typeCodeID, null));
            using (TestDatabase.RequestScope scope = new TestDatabase.RequestScope(new TestDatabase.TestWorkerRequest("",
                TestDatabase.Multipart(new string[0], Tuple.Create("File", "contract.doc", Encoding.UTF8.GetBytes("template body"))),
                "multipart/form-data; boundary=" + TestDatabase.Boundary)))
            {
                Assert.True(rule.InsertFileTemplateRule(typeCodeID, 1, "C1", "合同模板", 3, null, null, scope.Context.Request.Files["File"]));
            }

            // 3 is the number given at insert.
            string file = new FileTemplateAppI().GetFileTemplateFullFileName(typeCodeID, 3);
            Assert.EndsWith("contract.doc", file);
            Assert.Contains("FileTemplate", file);
            Assert.Equal("template body", File.ReadAllText(file));
            int templateID = (int)DictionaryAppI.GetScalar("Sys_FileTemplateTB", "FileTemplateID", "FileTemplateTypeCodeID = " + typeCodeID);
            Assert.Equal("合同", rule.FillFileTemplateDataRowRule(templateID).FileTemplateTypeName);

            Assert.False(rule.RemoveFileTemplateRule("," + templateID));   // an empty item fails, the template after it goes
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("FileTemplateID = " + templateID, "Sys_FileTemplateTB"));
            Assert.False(File.Exists(file));
        }
    }
}
