/*
 * xUnit tests of the parameter tree kept by ComplexParameterTreeRule: inserting, renaming,
 * removing, copying and moving nodes, rolling back a failed move, and the tree reader, layer XML
 * and handler outputs. xUnit creates a new instance for each test, so the constructor and the
 * field initialisers run again each time. Each test therefore gets its own type code, and every
 * query filters on it, which keeps the tests' rows apart. Insert looks nodes up by name, and Tree
 * renders the stored paths as one string for compact assertions.
 */
using System.Data;
using System.Xml;
using ObreDor.PelviVel.Common.CommonAppI;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonRule;
using Xunit;

namespace ObreDor.PelviVel.Common.Tests
{
    public class ComplexParameterTests
    {
        public ComplexParameterTests()
        {
            TestDatabase.Initialize();
        }

        private readonly ComplexParameterTreeRule objTree = new ComplexParameterTreeRule();
        /// <summary>
        /// A fresh code per test instance, so rows left behind by other tests never appear in this
        /// test's queries.
        /// </summary>
        private readonly int typeCodeID = TestDatabase.NextCodeID();

        private int Insert(int parentID, string name, int stateCodeID = 1)
        {
            Assert.True(objTree.InsertComplexParameterRule(typeCodeID, parentID, name, "C", 0, stateCodeID, null, null));
            // The new ID is read back by type code and name, with quotes doubled for the SQL
            // literal, so names inside one test must be unique.
            return (int)DictionaryAppI.GetScalar("Sys_ComplexParameterTB", "ComplexParameterID",
                "ComplexParameterTypeCodeID = " + typeCodeID + " AND ComplexParameterName = '" + name.Replace("'", "''") + "'");
        }

        private ComplexParameterDataSet.Sys_ComplexParameterTBRow Row(int id)
        {
            return objTree.FillComplexParameterDataRowRule(id);
        }

        /// <summary>Each node as NamePath:SortIndexPath, in the tree's order.</summary>
        private string Tree()
        {
            // SortIndexPath uses fixed three-digit segments, so text ordering gives tree order:
            // "001" < "001/001" < "002". The expected strings in the tests show the entries joined
            // by commas.
            return DictionaryAppI.GetScalarStr("Sys_ComplexParameterTB", "CONCAT(NamePath, ':', SortIndexPath)",
                "ComplexParameterTypeCodeID = " + typeCodeID + " ORDER BY SortIndexPath");
        }

        [Fact]
        public void Tree_InsertSetsLevelHasChildAndPaths()
        {
            Assert.True(objTree.InsertComplexParameterTypeRule("Enable", "地区", TestDatabase.Unique("CP"), typeCodeID, ""));
            // B is inserted before A1, so the tree order checked below cannot simply be insertion
            // order.
            int a = Insert(0, "A"), b = Insert(0, "B"), a1 = Insert(a, "A1"), a1x = Insert(a1, "A1x");

            ComplexParameterDataSet.Sys_ComplexParameterTBRow row = Row(a1x);
            // Levels count from 1 at the roots, so a great-grandchild of the root is level 3.
            Assert.Equal(3, row.ComplexParameterLevel);
            // IDPath lists the IDs from the root down, each followed by "/".
            Assert.Equal(a + "/" + a1 + "/" + a1x + "/", row.IDPath);
            Assert.Equal("A/A1/A1x", row.NamePath);
            Assert.Equal("001/001/001", row.SortIndexPath);
            Assert.Equal("002", Row(b).SortIndexPath);
            Assert.True(Row(a).HasChild);
            Assert.False(Row(b).HasChild);

            ComplexParameterDataSet dataSet = new ComplexParameterAppI().FillComplexParameterDataSet("ComplexParameterTypeCodeID = " + typeCodeID);
            // The data set comes back depth-first: A's whole subtree comes before B.
            Assert.Equal(new object[] { "A", "A1", "A1x", "B" }, new object[] {
                dataSet.Sys_ComplexParameterTB[0].ComplexParameterName, dataSet.Sys_ComplexParameterTB[1].ComplexParameterName,
                dataSet.Sys_ComplexParameterTB[2].ComplexParameterName, dataSet.Sys_ComplexParameterTB[3].ComplexParameterName });
        }

        [Fact]
        public void Rename_RewritesTheNamePathOfTheSubtree()
        {
            int a = Insert(0, "A"), a1 = Insert(a, "A1"), a1x = Insert(a1, "A1x");
            // Only A1 is renamed. The expected paths show its descendants follow the new name and
            // its ancestor keeps its own.
            Assert.True(objTree.UpdateComplexParameterRule(a1, "Z", "C", 0, 1, "", ""));
            Assert.Equal("A/Z", Row(a1).NamePath);
            Assert.Equal("A/Z/A1x", Row(a1x).NamePath);
            Assert.Equal("A", Row(a).NamePath);
        }

        [Fact]
        public void Remove_DeletesTheSubtreeResortsSiblingsAndClearsHasChildOfAnEmptiedParent()
        {
            int a = Insert(0, "A"), a1 = Insert(a, "A1"), a2 = Insert(a, "A2"), a3 = Insert(a, "A3");
            int a1x = Insert(a1, "A1x"), a3x = Insert(a3, "A3x");

            // Removing A1 also deletes A1x, and A2 and A3 close the gap by moving from 2 and 3 to
            // 1 and 2.
            Assert.True(objTree.RemoveComplexParameterRule(a1));
            Assert.Equal(0, DictionaryAppI.GetDataTableItemCount("ComplexParameterID IN (" + a1 + "," + a1x + ")", "Sys_ComplexParameterTB"));
            Assert.Equal(1, Row(a2).SortIndex);
            Assert.Equal(2, Row(a3).SortIndex);
            Insert(a, "A4");
            // A4 takes 003 rather than 004. A3x's path also moves from 001/003/001 to 001/002/001.
            Assert.Equal("A:001,A/A2:001/001,A/A3:001/002,A/A3/A3x:001/002/001,A/A4:001/003", Tree());

            Assert.True(objTree.RemoveComplexParameterRule(a3x));
            // A3 lost its only child, so HasChild must go back to false.
            Assert.False(Row(a3).HasChild);
        }

        [Fact]
        public void Copy_PutsACopyOfTheSubtreeUnderTheTarget()
        {
            int a = Insert(0, "A"), a1 = Insert(a, "A1"), b = Insert(0, "B");
            Insert(a1, "A1x");

            Assert.True(objTree.CopyComplexParameterRule(a, b));
            DataTable copies = DictionaryAppI.GetDataTableDataSet("ComplexParameterTypeCodeID = " + typeCodeID
                + " AND IDPath LIKE '" + b + "/%' ORDER BY SortIndexPath", "Sys_ComplexParameterTB").Tables[0];
            // Four rows: B itself, whose IDPath also starts with "B/", plus copies of A, A1 and
            // A1x.
            Assert.Equal(4, copies.Rows.Count);
            Assert.Equal("B/A/A1/A1x", copies.Rows[3]["NamePath"]);
            Assert.Equal(4, copies.Rows[3]["ComplexParameterLevel"]);
            Assert.True(Row(b).HasChild);
            // Copying leaves the source subtree unchanged.
            Assert.Equal("A/A1", Row(a1).NamePath);
        }

        [Fact]
        public void Move_ToAnotherParentAndToTheRoot_KeepsLevelsPathsAndHasChild()
        {
            int a = Insert(0, "A"), b = Insert(0, "B"), a1 = Insert(a, "A1"), a1x = Insert(a1, "A1x");

            Assert.True(objTree.MoveComplexParameterRule(a1, b));
            Assert.False(Row(a).HasChild);
            Assert.True(Row(b).HasChild);
            // A move keeps the node IDs and rewrites the paths of the whole subtree.
            Assert.Equal(b + "/" + a1 + "/" + a1x + "/", Row(a1x).IDPath);
            Assert.Equal("B/A1/A1x", Row(a1x).NamePath);
            Assert.Equal(3, Row(a1x).ComplexParameterLevel);

            // Parent 0 makes A1 a root again, at level 1.
            Assert.True(objTree.MoveComplexParameterRule(a1, 0));
            Assert.False(Row(b).HasChild);
            Assert.Equal(0, Row(a1).ParentComplexParameterID);
            Assert.Equal(1, Row(a1).ComplexParameterLevel);
            Assert.Equal(a1 + "/" + a1x + "/", Row(a1x).IDPath);
            Assert.Equal("A1/A1x", Row(a1x).NamePath);
        }

        [Fact]
        public void Move_RenumbersTheSortIndexPathsUnderTheOldParentTheNewParentAndTheRoot()
        {
            int a = Insert(0, "A"), b = Insert(0, "B"), a1 = Insert(a, "A1");
            Insert(a1, "A1x");
            Insert(a, "A2");
            Insert(b, "B1");

            Assert.True(objTree.MoveComplexParameterRule(a1, b));
            // Under B, A1 is expected at 002/001 ahead of B1, with A1x following it, while A2
            // closes up to 001/001.
            Assert.Equal("A:001,A/A2:001/001,B:002,B/A1:002/001,B/A1/A1x:002/001/001,B/B1:002/002", Tree());
            Assert.True(objTree.MoveComplexParameterRule(a1, 0));
            // At the root, A1 is expected at 002 between A and B, and B and B1 shift to 003.
            Assert.Equal("A:001,A/A2:001/001,A1:002,A1/A1x:002/001,B:003,B/B1:003/001", Tree());
        }

        [Fact]
        public void Move_ThatFailsHalfWay_IsRolledBack()
        {
            string longName = new string('长', 190);
            int parent = 0;
            // A chain of five nodes with 190-character names: the deepest NamePath is 5 × 190 + 4
            // = 954 characters, which still fits.
            for (int i = 0; i < 5; i++)
                parent = Insert(parent, longName.Substring(1) + i);
            int other = Insert(0, longName);

            // Moving another 190-character node under the chain would give 6 × 190 + 5 = 1145
            // characters.
            Assert.False(objTree.MoveComplexParameterRule(other, parent));   // the NamePath would pass its 1000 characters
            // The parent and level are unchanged, which shows the steps already done were undone.
            Assert.Equal(0, Row(other).ParentComplexParameterID);
            Assert.Equal(1, Row(other).ComplexParameterLevel);
        }

        [Fact]
        public void TreeReader_IndentsWithFullWidthSpaces_AndLayerXmlIsWellFormed()
        {
            int a = Insert(0, "A"), a1 = Insert(a, "A1"), a1x = Insert(a1, "A1x");
            Insert(a1x, "A1xx");
            Insert(a1, "A1y");
            // This name holds every XML-special character, to check attribute escaping.
            int b = Insert(0, "B<&\"'>");

            using (IDataReader reader = new ComplexParameterAppI().GetComplexParameterTreeDataReader(0, typeCodeID, false))
            {
                Assert.True(reader.Read());
                Assert.Equal("A", reader["ComplexParameterName"]);
                Assert.True(reader.Read());
                // Each level below the root is indented with one U+3000 ideographic space.
                Assert.Equal("\u3000A1", reader["ComplexParameterName"]);
            }

            XmlDocument document = new XmlDocument();
            document.LoadXml(objTree.GetComplexParameterLayerString(0, true, false, "", "ComplexParameterTypeCodeID = " + typeCodeID));
            XmlNodeList roots = document.SelectNodes("/Root/Node");
            Assert.Equal(2, roots.Count);
            Assert.Equal("A1", roots[0].SelectSingleNode("Node").Attributes["ComplexParameterName"].Value);
            // LoadXml succeeded and the value reads back unchanged, so the special characters were
            // escaped.
            Assert.Equal("B<&\"'>", roots[1].Attributes["ComplexParameterName"].Value);
            Assert.Equal(b.ToString(), roots[1].Attributes["ComplexParameterID"].Value);

            // Starting at A1 gives A1 and its subtree, with only the named attribute. Nodes are
            // written as open and close pairs even when they have no children.
            Assert.Equal("<Root><Node ComplexParameterName=\"A1\"><Node ComplexParameterName=\"A1x\"><Node ComplexParameterName=\"A1xx\"></Node></Node>"
                + "<Node ComplexParameterName=\"A1y\"></Node></Node></Root>", objTree.GetComplexParameterLayerString(a1, false, false, "ComplexParameterName", ""));
        }

        [Fact]
        public void Handler_ListsChildrenInSortOrder_FilteredOrNot()
        {
            // A2 gets state code 0, which the filtered call below leaves out.
            int a = Insert(0, "A"), a1 = Insert(a, "A1"), a2 = Insert(a, "A2", 0), a3 = Insert(a, "A3");

            // The handler writes name and ID pairs in sort order, joined by commas.
            Assert.Equal("A1," + a1 + ",A2," + a2 + ",A3," + a3,
                TestDatabase.Handle(new ComplexParameterHandler(), "ParentComplexParameterID=" + a + "&EnableFilter=false").Text);
            Assert.Equal("A1," + a1 + ",A3," + a3,
                TestDatabase.Handle(new ComplexParameterHandler(), "ParentComplexParameterID=" + a + "&EnableFilter=true").Text);
        }
    }
}
