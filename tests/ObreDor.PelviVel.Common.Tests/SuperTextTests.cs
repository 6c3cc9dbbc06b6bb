/*
 * xUnit tests that drive SuperTextAppI against the test database and the cache folder. Each test
 * inserts rows through one helper and then checks several things: the stored text, its rendered
 * HTML, the cached script or image files on disk, state changes, sort order and removal. Every
 * test instance takes a fresh content class code, so scoped queries such as MoveUp only see that
 * instance's own rows.
 */
using System;
using System.Drawing;
using System.IO;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.SystemFramework;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    public class SuperTextTests
    {
        /// <summary>
        /// Touching TestDatabase runs its static constructor, which has to run before anything here
        /// uses System.Web.
        /// </summary>
        public SuperTextTests()
        {
            TestDatabase.Initialize();
        }

        private readonly SuperTextAppI objAppI = new SuperTextAppI();
        /// <summary>
        /// Unique within the run, so the rows inserted by one test instance share a scope that
        /// holds no other test's rows.
        /// </summary>
        private readonly int contentClassCodeID = TestDatabase.NextCodeID();

        /// <summary>
        /// Only the title and text vary, and every other argument is fixed. The result is the new
        /// SuperTextID, or 0 when nothing is inserted, as the empty-title case below shows.
        /// </summary>
        private int Insert(string title, string text)
        {
            return objAppI.InsertSuperText(1, contentClassCodeID, title, "关键字", "摘要", "tester", 7, "测试者", 0, "机构", text, 0, 1, 0, 0, null, null);
        }

        private static string CacheFile(int superTextID)
        {
            // Files are bucketed by thousands through integer division: id 12345 gives folder
            // "12000" and file "12345.txt".
            return Path.Combine(ApplicationConfiguration.VirtualCachePathMap, "SuperTextData", (superTextID / 1000 * 1000).ToString(), superTextID + ".txt");
        }

        private static string ImageFolder(int superTextID)
        {
            // The same bucketing as CacheFile: id 12345 gives SuperTextDataAccessory/12000/12345.
            return Path.Combine(ApplicationConfiguration.VirtualCachePathMap, "SuperTextDataAccessory", (superTextID / 1000 * 1000).ToString(), superTextID.ToString());
        }

        [Fact]
        public void Insert_ThenRawShownAndCachedScript()
        {
            int id = Insert("标题", "第一行\r\n[b]粗体[/b] it's \"quoted\"");
            Assert.NotEqual(0, id);

            // The stored text comes back exactly as inserted, with CRLF and UBB tags untouched.
            Assert.Equal("第一行\r\n[b]粗体[/b] it's \"quoted\"", objAppI.GetSuperTextData(id));
            // Rendering turns CRLF into <br> and [b] into <b>, and leaves the apostrophe and
            // quotes as they are.
            Assert.Equal("第一行<br><b>粗体</b> it's \"quoted\"", objAppI.ShowSuperTextData(id));
            Assert.Equal("<Script Src=\"/Cache/SuperTextData/" + (id / 1000 * 1000) + "/" + id + ".txt\"></Script>", objAppI.GetSuperTextDataCache(id));
            // In the cache script the rendered HTML is escaped for a single-quoted string: "</"
            // becomes "<\/", quotes get backslashes, and a space pads each side.
            Assert.Equal("document.write(' 第一行<br><b>粗体<\\/b> it\\'s \\\"quoted\\\" ');", File.ReadAllText(CacheFile(id)));
            Assert.Equal("新闻", objAppI.FillSuperTextDataSet("SuperTextID = " + id).Sys_SuperTextVW[0].SuperTextTypeName);
        }

        [Fact]
        public void Show_ExpandsNestedUBB_ButNoValueThatWouldLeaveItsAttribute()
        {
            Assert.Equal("<b><i>元宵节</i></b>", objAppI.ShowSuperTextData(Insert("嵌套", "[b][i]元宵节[/i][/b]")));
            Assert.Equal("<a href=\"http://example.com/\" target=\"_blank\">例子</a>", objAppI.ShowSuperTextData(Insert("链接", "[url=http://example.com/]例子[/url]")));
            // A url value holding a quote is not expanded; the UBB source is shown unchanged.
            Assert.Equal("[url=http://example.com/?q=\"a\"]搜索[/url]", objAppI.ShowSuperTextData(Insert("引号", "[url=http://example.com/?q=\"a\"]搜索[/url]")));
            // A javascript: value is also left as its UBB source.
            Assert.Equal("[url=javascript:void(0)]空链接[/url]", objAppI.ShowSuperTextData(Insert("脚本", "[url=javascript:void(0)]空链接[/url]")));
        }

        [Fact]
        public void Show_PointsAnAppRelativeAttachmentLinkAtTheServedURL()
        {
            AccessoryAppI accessory = new AccessoryAppI();
            // Stores a two-byte accessory in the database so that a real served URL exists.
            int accessoryID = accessory.InsertAccessory(1, AccessModeCode.VirtualAccess, StorageModeCode.DataBase, 1, "图", "x.png", "image/png",
                new MemoryStream(new byte[] { 137, 80 }), DataTypeCode.FILE, "tester", "", 0);
            string url = accessory.GetAccessoryURL(accessoryID, 0, "", false, false);
            // Substring(1) drops the URL's first character. Show must put it back so the img
            // points at the served URL.
            Assert.Equal("<img src=\"" + url + "\">", objAppI.ShowSuperTextData(Insert("链接", "<img src=\"" + url.Substring(1) + "\">")));
        }

        [Fact]
        public void Update_RewritesTheCache_ApproveSetsStateAndApprover_RecycleSetsThree()
        {
            int id = Insert("标题", "旧内容");
            // An update rewrites the cache file as well as the row.
            Assert.True(objAppI.UpdateSuperText(id, contentClassCodeID, "新标题", "", "", "tester", 7, "测试者", 0, "", "新内容", 0, 0, 0, "", ""));
            Assert.Contains("新内容", File.ReadAllText(CacheFile(id)));
            Assert.Equal("新标题", objAppI.FillSuperTextDataRow(id).TextTitle);

            DateTime approved = new DateTime(2026, 12, 10, 9, 0, 0);
            // Approving with state 2 stores the approver's name and uses the given time as
            // UpdateDateTime.
            Assert.True(objAppI.ApproveSuperText(id, 2, new UserInfo { Account = "boss", UserID = 9, UserName = "审批人" }, approved, false));
            Assert.Equal(2, objAppI.FillSuperTextDataRow(id).StateCodeID);
            Assert.Equal("审批人", objAppI.FillSuperTextDataRow(id).ApproveUserName);
            Assert.Equal(approved, objAppI.FillSuperTextDataRow(id).UpdateDateTime);

            // RecycleSuperText takes the id as a string and sets state 3.
            Assert.True(objAppI.RecycleSuperText(id.ToString()));
            Assert.Equal(3, objAppI.FillSuperTextDataRow(id).StateCodeID);
        }

        [Fact]
        public void MoveUpDownAndTop_SwapWithTheNeighbour_AndDoNothingAtTheEnd()
        {
            int first = Insert("一", "1"), second = Insert("二", "2"), third = Insert("三", "3");
            string scope = "ContentClassCodeID = " + contentClassCodeID;
            Func<int, int> sort = id => objAppI.FillSuperTextDataRow(id).SortIndex;
            // The sort indexes are read back rather than assumed, and only their relative order is
            // used.
            int s1 = sort(first), s2 = sort(second), s3 = sort(third);

            // A higher SortIndex is further up. Moving first up swaps it with second: first=s2,
            // second=s1, third=s3.
            Assert.True(objAppI.MoveUp(first, scope));
            Assert.Equal(s2, sort(first));
            Assert.Equal(s1, sort(second));
            // Third already holds the top index, so MoveUp still returns true but changes nothing.
            Assert.True(objAppI.MoveUp(third, scope));
            Assert.Equal(s3, sort(third));

            // Moving third down swaps it with first, which holds s2, giving third=s2 and first=s3.
            Assert.True(objAppI.MoveDown(third, scope));
            Assert.Equal(s2, sort(third));
            Assert.Equal(s3, sort(first));
            // Second holds s1 at the bottom, so it stays at s1.
            Assert.True(objAppI.MoveDown(second, scope));
            Assert.Equal(s1, sort(second));

            // MoveUpTop takes no scope. It puts second above the highest index seen here.
            Assert.True(objAppI.MoveUpTop(second));
            Assert.True(sort(second) > s3);
        }

        [Fact]
        public void Remove_DeletesRowsAndCacheFiles_AndAnEmptyTitleInsertsNothing()
        {
            int id = Insert("删除", "内容");
            Assert.True(File.Exists(CacheFile(id)));
            Assert.True(objAppI.RemoveSuperText(id.ToString()));
            Assert.False(File.Exists(CacheFile(id)));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("SuperTextID = " + id, "Sys_SuperTextDataTB"));
            // After removal the lookup gives a row whose SuperTextID is null rather than throwing.
            Assert.True(objAppI.FillSuperTextDataRow(id).IsNull("SuperTextID"));

            Assert.Equal(0, Insert("", "内容"));
        }

        [Fact]
        public void ImageMode_WritesImageFilesAndTheirMarkup()
        {
            // The second line is long enough to wrap. One image for line one plus two for line two
            // gives at least 3 files.
            int id = Insert("图片", "line one\r\nline two, long enough to wrap onto a second image of the fixed width");
            // With these flags the result is a file path, read here, instead of a script tag.
            string script = File.ReadAllText(objAppI.GetSuperTextDataCache(id, false, true));
            string folder = ImageFolder(id);

            Assert.StartsWith("document.write(' <img src=\\\"/Cache/SuperTextDataAccessory/" + (id / 1000 * 1000) + "/" + id + "/0.png\\\"", script);
            Assert.True(Directory.GetFiles(folder, "*.png").Length >= 3);
            Assert.Contains("2.png", script);
            // Passing true also deletes the image folder.
            Assert.True(objAppI.RemoveSuperText(id.ToString(), true));
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void ImageMode_DrawsChineseGlyphs_NotMissingGlyphBoxes()
        {
            int id = Insert("图片", "一");
            objAppI.GetSuperTextDataCache(id, false, true);
            string folder = ImageFolder(id);

            int inkedRows = 0;
            using (Bitmap image = new Bitmap(Path.Combine(folder, "0.png")))
            {
                // A row counts as inked once any of its pixels has brightness below 0.5, and the
                // break stops a row being counted twice.
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5f) { inkedRows++; break; }
            }
            Assert.InRange(inkedRows, 1, 4);   // "一" is one horizontal stroke; a missing-glyph box fills the line's height
        }
    }
}
