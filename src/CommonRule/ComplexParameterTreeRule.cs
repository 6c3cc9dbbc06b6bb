/*
 * Holds the business rules for two tables: a flat table of parameter types
 * (Sys_ComplexParameterTypeTB) and a tree table (Sys_ComplexParameterTB). Each tree row stores its
 * level, a HasChild flag and three path strings: IDPath, NamePath and SortIndexPath. Most methods
 * check their string arguments, send any failure to ExceptionHelper.Handle and return false, then
 * fill a detached typed row from a new ComplexParameterDataSet. They pass that row to a shared
 * DictionaryRule, and only the tree reader and the move go to ComplexParameterTreeDAL. Tree
 * inserts build a node's paths from its parent row, copy replays a subtree through that insert,
 * and removal deletes by IDPath prefix and then repairs the siblings or the parent.
 * GetComplexParameterLayerString turns rows read in SortIndexPath order into nested Node elements.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObreDor.PelviVel.Common.CommonDAL;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.SystemFramework;
using ObreDor.PelviVel.SystemFramework.Helper;

namespace ObreDor.PelviVel.Common.CommonRule
{
    /// <summary>
    /// ComplexParameterTreeRule 的摘要说明
    /// </summary>
    public class ComplexParameterTreeRule
    {
        /// <summary>
        /// Shared by every method for the generic table work: next IDs, insert, update and remove,
        /// scalar reads and writes, sibling re-sorting and path rewriting.
        /// </summary>
        private DictionaryRule objDictionary = new DictionaryRule();
        
        /// <summary>
        /// Used only by GetComplexParameterTreeDataReaderRule and MoveComplexParameterRule.
        /// </summary>
        private ComplexParameterTreeDAL objComplexParameter = new ComplexParameterTreeDAL();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComplexParameterTreeRule()
        {
        }
        
        #region>>ComplexParameterType

        /// <summary>
        /// 对象类型树规则：插入对象类型节点
        /// </summary>
        /// <param name="stateCode">状态</param>
        /// <param name="complexParameterTypeName">名称</param>
        /// <param name="complexParameterTypeCode">编码</param>
        /// <param name="complexParameterTypeCodeID">编码ID，编码类型=99103的键值</param>
        /// <param name="remark">备注</param>
        public bool InsertComplexParameterTypeRule(string stateCode, string complexParameterTypeName, string complexParameterTypeCode, int complexParameterTypeCodeID, string remark)
        {
            // The checks sit inside try so a thrown argument exception is handed to
            // ExceptionHelper.Handle and becomes a false result instead of escaping; remark is not
            // checked and may be null or empty.
            try
            {
                if (stateCode == null || stateCode.Length == 0) { throw new ArgumentNullException("stateCode"); }
                if (complexParameterTypeName == null || complexParameterTypeName.Length == 0) { throw new ArgumentNullException("complexParameterTypeName"); }
                if (complexParameterTypeCode == null || complexParameterTypeCode.Length == 0) { throw new ArgumentNullException("complexParameterTypeCode"); }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex); return false;
            }

            // The row comes from NewSys_ComplexParameterTypeTBRow and is never added to the table,
            // so it only serves as a typed carrier for InsertDataTableRule.
            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            ComplexParameterDataSet.Sys_ComplexParameterTypeTBRow dataRow = dataSet.Sys_ComplexParameterTypeTB.NewSys_ComplexParameterTypeTBRow();
            // The key is taken from GetDataTableMaxIDRule before the insert, so the ID is known
            // here and is not returned by the insert.
            dataRow.ComplexParameterTypeID = objDictionary.GetDataTableMaxIDRule("Sys_ComplexParameterTypeTB");
            dataRow.StateCode = stateCode;
            dataRow.ComplexParameterTypeName = complexParameterTypeName;
            dataRow.ComplexParameterTypeCode = complexParameterTypeCode;
            dataRow.ComplexParameterTypeCodeID = complexParameterTypeCodeID;
            dataRow.Remark = remark;
            return objDictionary.InsertDataTableRule(dataRow);					// 更新数据与资料字典
        }

        /// <summary>
        /// 对象类型树规则：更新对象类型节点
        /// </summary>
        /// <param name="complexParameterTypeID">编号</param>
        /// <param name="stateCode">状态</param>
        /// <param name="complexParameterTypeName">名称</param>
        /// <param name="complexParameterTypeCode">编码</param>
        /// <param name="complexParameterTypeCodeID">编码ID，编码类型=99103的键值</param>
        /// <param name="remark">备注</param>
        public bool UpdateComplexParameterTypeRule(int complexParameterTypeID, string stateCode, string complexParameterTypeName, string complexParameterTypeCode, int complexParameterTypeCodeID, string remark)
        {
            // Same checks as the insert, with the same conversion of failures into a false return.
            try
            {
                if (stateCode == null || stateCode.Length == 0) { throw new ArgumentNullException("stateCode"); }
                if (complexParameterTypeName == null || complexParameterTypeName.Length == 0) { throw new ArgumentNullException("complexParameterTypeName"); }
                if (complexParameterTypeCode == null || complexParameterTypeCode.Length == 0) { throw new ArgumentNullException("complexParameterTypeCode"); }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex); return false;
            }

            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            ComplexParameterDataSet.Sys_ComplexParameterTypeTBRow dataRow = dataSet.Sys_ComplexParameterTypeTB.NewSys_ComplexParameterTypeTBRow();
            // Nothing is read back first, so all six values passed in, remark included, are what
            // UpdateDataTableRule receives for this key.
            dataRow.ComplexParameterTypeID = complexParameterTypeID;
            dataRow.StateCode = stateCode;
            dataRow.ComplexParameterTypeName = complexParameterTypeName;
            dataRow.ComplexParameterTypeCode = complexParameterTypeCode;
            dataRow.ComplexParameterTypeCodeID = complexParameterTypeCodeID;
            dataRow.Remark = remark;
            return objDictionary.UpdateDataTableRule(dataRow);					// 更新数据表
        }

        /// <summary>
        /// 对象类型树规则：删除对象类型节点
        /// </summary>
        /// <param name="rowIDString">编号列表，用半角逗号分隔</param>
        public bool RemoveComplexParameterTypeRule(string rowIDString)
        {
            try
            {
                if (rowIDString == null || rowIDString.Length == 0) { throw new ArgumentNullException("rowIDString"); }
                // Every comma-separated piece must parse as an int after trimming: "3, 7,12"
                // passes, while "3,,7" fails on the empty piece and "3;7" fails as a whole.
                foreach (string rowID in rowIDString.Split(','))
                {
                    int parsedID;
                    if (!int.TryParse(rowID.Trim(), out parsedID)) { throw new ArgumentException("rowIDString"); }
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex); return false;
            }

            // The caller's string is placed into the IN list as given, so "3, 7" becomes
            // "ComplexParameterTypeID IN (3, 7)"; this is only reached after the loop above
            // accepted every piece.
            string searchCondition = "ComplexParameterTypeID IN (" + rowIDString + ")";
            return objDictionary.RemoveDataTableRule("Sys_ComplexParameterTypeTB", searchCondition);	// 更新数据表		
        }

        /// <summary>
        /// 对象类型树规则：填充某行数据
        /// </summary>
        /// <param name="complexParameterTypeID">编号</param>
        /// <returns></returns>
        public ComplexParameterDataSet.Sys_ComplexParameterTypeTBRow FillComplexParameterTypeDataRowRule(int complexParameterTypeID)
        {
            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            ComplexParameterDataSet.Sys_ComplexParameterTypeTBRow dataRow = dataSet.Sys_ComplexParameterTypeTB.NewSys_ComplexParameterTypeTBRow();
            // FillDataTableDataRowRule loads the stored values for this key into the detached row;
            // the row type tells it which table to read.
            objDictionary.FillDataTableDataRowRule(dataRow, complexParameterTypeID);
            return dataRow;
        }
        #endregion

        /// <summary>
        /// 对象树规则：填充制定数据表子集数据
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <param name="dataTableCode">数据表编码</param>
        /// <returns></returns>
        public ComplexParameterDataSet FillComplexParameterDataSetRule(string searchCondition, string dataTableCode)
        {
            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            // The search condition is passed through unchanged, so callers can append an ORDER BY
            // to it, as CopyComplexParameterRule does.
            objDictionary.FillDataTableDataSetRule(dataSet, searchCondition, dataTableCode);
            return dataSet;
        }

        /// <summary>
        /// 对象树规则：填充制定数据表数据行 
        /// </summary>
        /// <param name="complexParameterID">编号</param>
        /// <returns></returns>
        public ComplexParameterDataSet.Sys_ComplexParameterTBRow FillComplexParameterDataRowRule(int complexParameterID)
        {
            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            // Same pattern as the type row: a detached tree row filled by key, used by insert,
            // update, remove and copy to read a node's paths and level.
            ComplexParameterDataSet.Sys_ComplexParameterTBRow dataRow = dataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();
            objDictionary.FillDataTableDataRowRule(dataRow, complexParameterID);
            return dataRow;
        }

        /// <summary>
        /// 对象树规则：填充制定数据表子集数据
        /// </summary>
        /// <param name="parentComplexParameterID">父节点ID</param>
        /// <param name="enableFilter">是否只选取可用数据</param>
        public IDataReader GetComplexParameterTreeDataReaderRule(int parentComplexParameterID, int complexParameterTypeCodeID, bool enableFilter)
        {
            // A direct pass-through to the data access layer, which does the filtering by parent,
            // type code and enabled state.
            return objComplexParameter.GetComplexParameterTreeDataReader(parentComplexParameterID, complexParameterTypeCodeID, enableFilter);
        }

        /// <summary>
        /// 对象树规则：插入对象树节点
        /// </summary>
        /// <param name="complexParameterID">编号</param>
        /// <param name="complexParameterTypeCodeID">对象类型编码ID</param>
        /// <param name="parentComplexParameterID">上层对象键值</param>
        /// <param name="complexParameterName">名称</param>
        /// <param name="complexParameterCode">编码</param>
        /// <param name="complexParameterCodeID">编码ID，编码类型=99100的键值</param>
        /// <param name="stateCodeID">状态ID，编码类型=99101的键值</param>
        /// <param name="extData">扩展数据</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public bool InsertComplexParameterRule(int complexParameterID, int complexParameterTypeCodeID, int parentComplexParameterID, string complexParameterName, string complexParameterCode, int complexParameterCodeID, int stateCodeID, string extData, string remark)
        {
            try
            {
                // Only the name and code are checked; the given ID, parent and type code are
                // trusted as passed.
                if (complexParameterName == null || complexParameterName.Length == 0) { throw new ArgumentNullException("complexParameterName"); }
                if (complexParameterCode == null || complexParameterCode.Length == 0) { throw new ArgumentNullException("complexParameterCode"); }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex); return false;
            }

            // Defaults for a top-level node (parent 0): level 1, with paths made only from this
            // node.
            int complexParameterLevel = 1;
            string filterString = "ParentComplexParameterID = " + parentComplexParameterID + " AND ComplexParameterTypeCodeID = " + complexParameterTypeCodeID;
            // The next sort index is the largest SortIndex among siblings with the same parent and
            // type code, plus one; ISNULL makes the first child 1, and siblings 1, 2 and 3 give 4.
            int sortIndex = SysFunction.IntParse(objDictionary.GetScalarRule("Sys_ComplexParameterTB", "ISNULL(Max(SortIndex),0) + 1", filterString).ToString());

            string namePath = complexParameterName;
            // For a top-level node with ID 15, name "A" and sort index 4 this gives IDPath "15/",
            // NamePath "A" and SortIndexPath "004"; IDPath ends in a slash while the other two
            // only use it as a separator.
            string idPath = complexParameterID.ToString() + "/";
            // Padding to three digits keeps string order equal to numeric order for indexes up to
            // 999.
            string sortIndexPath = sortIndex.ToString().PadLeft(3, '0');
            if (parentComplexParameterID != 0)
            {
            	ComplexParameterDataSet.Sys_ComplexParameterTBRow parentDataRow = this.FillComplexParameterDataRowRule(parentComplexParameterID);
                // The parent row is read from the database, so the parent must already exist for
                // the level and paths to be derived.
                complexParameterLevel = parentDataRow.ComplexParameterLevel + 1;
                
                // Under a parent with "15/", "A" and "004", a child with ID 27, name "B" and sort
                // index 2 gets "15/27/", "A/B" and "004/002".
                idPath = parentDataRow.IDPath + complexParameterID.ToString() + "/";
                namePath = parentDataRow.NamePath + "/" + complexParameterName;
                sortIndexPath = parentDataRow.SortIndexPath + "/" + sortIndex.ToString().PadLeft(3, '0');
            }

            #region 构造数据集
            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            ComplexParameterDataSet.Sys_ComplexParameterTBRow dataRowInsert = dataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();
            dataRowInsert.ComplexParameterID = complexParameterID;
            dataRowInsert.ComplexParameterTypeCodeID = complexParameterTypeCodeID;
            dataRowInsert.ParentComplexParameterID = parentComplexParameterID;
            dataRowInsert.ComplexParameterLevel = complexParameterLevel;
            // A new node always starts as a leaf; it gains children only through later inserts
            // that update this flag.
            dataRowInsert.HasChild = false;
            dataRowInsert.ComplexParameterName = complexParameterName;
            dataRowInsert.ComplexParameterCode = complexParameterCode;
            dataRowInsert.ComplexParameterCodeID = complexParameterCodeID;
            dataRowInsert.StateCodeID = stateCodeID;
            dataRowInsert.SortIndex = sortIndex;
            dataRowInsert.NamePath = namePath;
            dataRowInsert.IDPath = idPath;
            dataRowInsert.SortIndexPath = sortIndexPath;
            dataRowInsert.Remark = remark;
            dataRowInsert.ExtData = extData;

            // This second row carries only the parent key and HasChild = true, so the batch marks
            // the parent as having children in the same call as the insert.
            ComplexParameterDataSet.Sys_ComplexParameterTBRow dataRowUpdate = dataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();
            dataRowUpdate.HasChild = true; dataRowUpdate.ComplexParameterID = parentComplexParameterID;

            // The two arrays are parallel: actionCodes[i] is applied to dataRows[i], so the insert
            // comes first and the parent update second.
            DataRow[] dataRows = new DataRow[] { dataRowInsert, dataRowUpdate };
            SqlActionCode[] actionCodes = new SqlActionCode[] { SqlActionCode.INSERT, SqlActionCode.UPDATE };
            #endregion

            return objDictionary.BatchExecSqlRule(dataRows, actionCodes, true);
        }

        /// <summary>
        /// 对象树规则：插入对象树节点 
        /// </summary>
        /// <param name="complexParameterTypeCodeID">对象类型编码ID</param>
        /// <param name="parentComplexParameterID">上层对象键值</param>
        /// <param name="complexParameterName">名称</param>
        /// <param name="complexParameterCode">编码</param>
        /// <param name="complexParameterCodeID">编码ID，编码类型=99100的键值</param>
        /// <param name="stateCodeID">状态ID，编码类型=99101的键值</param>
        /// <param name="extData">扩展数据</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public bool InsertComplexParameterRule(int complexParameterTypeCodeID, int parentComplexParameterID, string complexParameterName, string complexParameterCode, int complexParameterCodeID, int stateCodeID, string extData, string remark)
        {
            // The new key is taken before any validation; the overload below then checks the name
            // and code and builds the paths.
            int complexParameterID = objDictionary.GetDataTableMaxIDRule("Sys_ComplexParameterTB");
            return this.InsertComplexParameterRule(complexParameterID, complexParameterTypeCodeID, parentComplexParameterID, complexParameterName, complexParameterCode, complexParameterCodeID, stateCodeID, extData, remark);
        }

        /// <summary>
        /// 对象树规则：更新对象树节点
        /// </summary>
        /// <param name="complexParameterID">编号</param>
        /// <param name="complexParameterName">名称</param>
        /// <param name="complexParameterCode">编码</param>
        /// <param name="complexParameterCodeID">编码ID，编码类型=99010的键值</param>
        /// <param name="stateCodeID">状态ID，编码类型=99011的键值</param>
        /// <param name="extData">扩展数据</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public bool UpdateComplexParameterRule(int complexParameterID, string complexParameterName, string complexParameterCode, int complexParameterCodeID, int stateCodeID, string extData, string remark)
        {
            try
            {
                if (complexParameterName == null || complexParameterName.Length == 0) { throw new ArgumentNullException("complexParameterName"); }
                if (complexParameterCode == null || complexParameterCode.Length == 0) { throw new ArgumentNullException("complexParameterCode"); }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex); return false;
            }

            ComplexParameterDataSet dataSet = new ComplexParameterDataSet();
            ComplexParameterDataSet.Sys_ComplexParameterTBRow dataRow = dataSet.Sys_ComplexParameterTB.NewSys_ComplexParameterTBRow();
            dataRow.ComplexParameterID = complexParameterID;
            dataRow.ComplexParameterName = complexParameterName;
            dataRow.ComplexParameterCode = complexParameterCode;
            dataRow.ComplexParameterCodeID = complexParameterCodeID;
            dataRow.StateCodeID = stateCodeID;
            dataRow.ExtData = extData;
            dataRow.Remark = remark;
            // The partial row updates only the listed columns for this key; the path columns are
            // handled separately below.
            bool result = objDictionary.UpdateDataTableRule(dataRow);

            // The node is read back after the update so its stored paths can feed the path
            // rewrite.
            ComplexParameterDataSet.Sys_ComplexParameterTBRow sourceRow = FillComplexParameterDataRowRule(complexParameterID);

            string sourceIDPath = sourceRow.IDPath;
            string sourceNamePath = sourceRow.NamePath;
            string sourceSortIndexPath = sourceRow.SortIndexPath;

            string newIDPath = sourceRow.IDPath;
            // The last NamePath segment is swapped for the new name: "A/B/C" renamed to "D"
            // becomes "A/B/D". For a top-level "A" LastIndexOf returns -1, Substring(0, 0) is
            // empty, and the result is just "D".
            string newNamePath = sourceRow.NamePath.Substring(0, sourceRow.NamePath.LastIndexOf("/") + 1) + complexParameterName;
            string newSortIndexPath = sourceRow.SortIndexPath;

            // ID and sort paths are passed unchanged, so only NamePath differs between the old and
            // new values; &= evaluates both sides, so this runs even if the row update failed, and
            // either failure makes the result false.
            result &= objDictionary.UpdateTreePathRule(sourceIDPath, newIDPath, sourceNamePath, newNamePath, sourceSortIndexPath,
            newSortIndexPath, "Sys_ComplexParameterTB");
            return result;
        }

        /// <summary>
        /// 对象树规则：删除对象树节点
        /// </summary>
        /// <param name="complexParameterID">节点编号</param>
        /// <returns></returns>
        public bool RemoveComplexParameterRule(int complexParameterID)
        {
            // The node must be read before it is deleted, because its parent, type code and IDPath
            // drive every step below.
            ComplexParameterDataSet.Sys_ComplexParameterTBRow sourceDataRow = FillComplexParameterDataRowRule(complexParameterID);

            // The count includes the node itself and is taken before the delete, so a value of 1
            // means this node was its parent's only child.
            int sameLevelCount = objDictionary.GetDataTableItemCountRule("ParentComplexParameterID = " + sourceDataRow.ParentComplexParameterID.ToString() + " AND ComplexParameterTypeCodeID = " + sourceDataRow.ComplexParameterTypeCodeID.ToString(), "Sys_ComplexParameterTB");
            // The prefix match removes the node and all its descendants. The trailing slash in
            // IDPath keeps "15/" from matching a sibling path such as "150/".
            string searchCondition = "IDPath like '" + sourceDataRow.IDPath + "%'";
            bool result = objDictionary.RemoveDataTableRule("Sys_ComplexParameterTB", searchCondition);

            if (sameLevelCount > 1)
            {   // 重新计算同级的排序
                // The remaining siblings under the same parent and type code are renumbered so
                // their sort indexes close the gap left by the deleted node.
                result &= objDictionary.SortRule("Sys_ComplexParameterTB", "ComplexParameterID", "", "ParentComplexParameterID = " + sourceDataRow.ParentComplexParameterID.ToString() + " AND ComplexParameterTypeCodeID = " + sourceDataRow.ComplexParameterTypeCodeID.ToString());
            }

            // When the deleted node was the only child of a real parent, that parent's HasChild is
            // reset to 0 so it reads as a leaf again.
            if (sameLevelCount == 1 && sourceDataRow.ParentComplexParameterID != 0)
            {   // 如果是唯一节点 
                result &= objDictionary.UpdateScalarRule("Sys_ComplexParameterTB", "HasChild", "ComplexParameterID = " + sourceDataRow.ParentComplexParameterID.ToString(), 0);
            }

            return result;
        }

        /// <summary>
        /// 对象树规则：复制对象树节点
        /// </summary>
        /// <param name="copyedComplexParameterID">被复制的对象键值</param>
        /// <param name="targetComplexParameterID">目标对象键值</param>
        /// <returns></returns>
        public bool CopyComplexParameterRule(int copyedComplexParameterID, int targetComplexParameterID)
        {
            // 源节点
            ComplexParameterDataSet.Sys_ComplexParameterTBRow copyedDataRow = FillComplexParameterDataRowRule(copyedComplexParameterID);
            // The target row is read even when the target is 0, but its level is only used when
            // the target is not 0.
            ComplexParameterDataSet.Sys_ComplexParameterTBRow targetDataRow = FillComplexParameterDataRowRule(targetComplexParameterID);
            bool result = true;

            // 栈中两个元素，一个是当前节点键值，一个是当前节点层级
            Stack tempIDStack = new Stack(); Stack tempLevelStack = new Stack();
            // The three stacks move in step: the new parent ID, its level in the copy, and the
            // level the matching source node had. The third stack is compared against source
            // levels to find each row's parent.
            Stack tempCopyedLevelStack = new Stack();

            // 设置起始值，目标节点如果是0，则为顶层节点
            tempIDStack.Push(targetComplexParameterID);
            // The InsertComplexParameterRule call below does not take a level; it works out the
            // stored level from the parent row, so these stacked levels only steer the stack
            // logic.
            tempLevelStack.Push(targetComplexParameterID == 0 ? 1 : targetDataRow.ComplexParameterLevel + 1);
            // A source level of 0 is a floor that no real level (1 or more) can reach, so the
            // target entry is never popped.
            tempCopyedLevelStack.Push(0);

            // The subtree, root included, comes back in SortIndexPath order. That order is
            // depth-first: each parent comes before its descendants, and siblings keep their sort
            // order.
            ComplexParameterDataSet dataQueryResult = FillComplexParameterDataSetRule("IDPath LIKE '" + copyedDataRow.IDPath + "%' ORDER BY SortIndexPath ", "Sys_ComplexParameterTB");
            foreach (ComplexParameterDataSet.Sys_ComplexParameterTBRow row in dataQueryResult.Sys_ComplexParameterTB.Rows)
            {
                // A new key is fetched for each row, after the previous row's insert has already
                // run.
                int complexParameterID = objDictionary.GetDataTableMaxIDRule("Sys_ComplexParameterTB");

                bool hasChild = row.HasChild;

                int complexParameterTypeCodeID = row.ComplexParameterTypeCodeID;
                int complexParameterCodeID = row.ComplexParameterCodeID;
                int stateCodeID = row.StateCodeID;
                int parentComplexParameterID = row.ParentComplexParameterID;
                int complexParameterLevel = row.ComplexParameterLevel;
                string complexParameterName = row.ComplexParameterName;
                string complexParameterCode = row.ComplexParameterCode;
                string extData = row.ExtData;
                string remark = row.Remark;

                // 当栈顶的Level比本level高或者相同，则弹出，即找到最接近的父类
                if (complexParameterLevel <= (int)tempCopyedLevelStack.Peek())
                {
                    // Entries are popped until the top holds the nearest copied ancestor. For
                    // example, S (level 2) is pushed, then its child C1 (level 3) is pushed, and
                    // C1's child G (level 4) is placed under C1. When C1's sibling C2 (level 3)
                    // arrives, C1 is popped because 3 <= 3, and C2 goes under the copy of S.
                    while (complexParameterLevel <= (int)tempCopyedLevelStack.Peek())
                    {
                        tempIDStack.Pop(); tempLevelStack.Pop(); tempCopyedLevelStack.Pop();
                    }
                }

                // 设置当前节点（写入数据库中，操作变量设置为最顶层节点的值）的父节点ID和Level
                parentComplexParameterID = SysFunction.IntParse(tempIDStack.Peek().ToString());
                // The copy's position comes from the stack, not from the source row; its sort
                // index and paths are rebuilt by the insert, so the copied root is placed after
                // the target's existing children.
                complexParameterLevel = Convert.ToInt32(tempLevelStack.Peek()) + 1;

                // Only nodes with children are pushed, since a leaf can never be the parent of a
                // later row.
                if (hasChild)
                {   // 如果含有下层节点,压进栈
                    tempIDStack.Push(complexParameterID);
                    tempLevelStack.Push(complexParameterLevel);
                    tempCopyedLevelStack.Push(row.ComplexParameterLevel);
                }

                // 插入目标节点到数据库表中
                result &= this.InsertComplexParameterRule(complexParameterID, complexParameterTypeCodeID, parentComplexParameterID,
                complexParameterName, complexParameterCode, complexParameterCodeID, stateCodeID, extData, remark);
            }

            // result accumulates every insert with &=, so one failed row does not stop the loop,
            // but it does make the method return false.
            tempIDStack.Clear(); tempLevelStack.Clear(); tempCopyedLevelStack.Clear();
            return result;
        }

        /// <summary>
        /// 对象树规则：移动对象树节点
        /// </summary>
        /// <param name="movedComplexParameterID">被移数据键值</param>
        /// <param name="targetComplexParameterID">目标对象键值</param>
        /// <returns></returns>
        public bool MoveComplexParameterRule(int movedComplexParameterID, int targetComplexParameterID)
        {
            // The whole move, including any path and level changes, is done in
            // ComplexParameterTreeDAL.
            return objComplexParameter.MoveComplexParameter(movedComplexParameterID, targetComplexParameterID);
        }

        /// <summary>
        /// 对象操作规则：取得对象树XML字符串
        /// </summary>
        /// <param name="parentComplexParameterID">父节点ID</param>
        /// <param name="isFullField">是否读取所有字段</param>
        /// <param name="enableFilter">是否只选取可用数据</param>
        /// <param name="fieldString">要输出的字段</param>
        /// <param name="searchCondition">查询条件</param>
        /// <returns></returns>
        public string GetComplexParameterLayerString(int parentComplexParameterID, bool isFullField, bool enableFilter, string fieldString, string searchCondition)
        {
            #region//构造Sql
            // 默认条件
            string sqlCommandText = "1 = 1";

            // 如果指定父节点，则生成父节点IDPath
            if (parentComplexParameterID != 0)
            {
                // The parent's IDPath limits the query to the parent itself and all its
                // descendants through a prefix match.
                string parentIDPath = (string)objDictionary.GetScalarRule("Sys_ComplexParameterTB", "IDPath", "ComplexParameterID = " + parentComplexParameterID);
                sqlCommandText += " AND IDPath LIKE '" + parentIDPath + "%'";
            }

            // 如果启用过滤
            if (enableFilter) { sqlCommandText += " AND StateCodeID = 1"; }

            // 如果定义查询条件
            if (searchCondition != "") { sqlCommandText += " AND " + searchCondition; }

            // 增加排序
            sqlCommandText += " ORDER BY SortIndexPath";
            #endregion
        	
            // 构造XML
            StringBuilder tempBuilder = new StringBuilder("<Root>"); 
            
            // tempLevel is the relative level of the last node written, with 0 meaning nothing is
            // open. baseLevel is the parent's level minus one, so a parent at level 3 gets
            // baseLevel 2 and is written as level 1.
            int tempLevel = 0; int currentLevel = 0;
            // 父节点以上的层数：父节点按第一层输出
            int baseLevel = (parentComplexParameterID == 0) ? 0 : SysFunction.IntParse(objDictionary.GetScalarRule("Sys_ComplexParameterTB", "ComplexParameterLevel", "ComplexParameterID = " + parentComplexParameterID)) - 1;
            // Rows are read from the Sys_ComplexParameterVW view with the condition built above,
            // including its ORDER BY SortIndexPath, so each parent is read before its children.
            using (IDataReader reader = objDictionary.GetDataTableDataReaderRule(-1, sqlCommandText, "Sys_ComplexParameterVW"))
            {
                while (reader.Read())
                {
                    // Relative level: with baseLevel 2, a stored level of 4 becomes 2.
                    currentLevel = (int)reader["ComplexParameterLevel"] - baseLevel;
                    // A row one level deeper opens a child element inside the previous node, which
                    // is still open.
                    if (currentLevel - tempLevel == 1) { tempBuilder.Append("<Node"); }
                    else if ((currentLevel - tempLevel) <= 0)
                    {
                        // At the same or a shallower level, tempLevel - currentLevel + 1 elements
                        // are closed: the previous node and each ancestor back to the new node's
                        // depth. Going from level 3 to level 2 closes two, and staying at level 2
                        // closes one.
                        for (int i = 0; i <= tempLevel - currentLevel; i++) { tempBuilder.Append("</Node>"); }
                        tempBuilder.Append("<Node");
                    }
                    if (isFullField)
                    {   // 取所有字段
                        // Every column becomes an attribute named after the column, and each value
                        // goes through XMLNodeParse before it is quoted.
                        for (int j = 0; j < reader.FieldCount; j++)
                        {
                            tempBuilder.Append(" ").Append(reader.GetName(j)).Append("=").Append("\"").Append(SysFunction.XMLNodeParse(reader[j])).Append("\"");
                        }
                    }
                    else
                    {   // 取有效字段
                        // Each comma-separated name is used as written both as the attribute name
                        // and as the column looked up in the reader, so it must match a column of
                        // the view.
                        foreach (string fieldName in fieldString.Split(','))
                        {
                            tempBuilder.Append(" ").Append(fieldName).Append("=").Append("\"").Append(SysFunction.XMLNodeParse(reader[fieldName])).Append("\"");
                        }
                    }
                    // The start tag is closed but the element is left open, so a deeper next row
                    // nests inside it.
                    tempBuilder.Append(">");
                    tempLevel = currentLevel;
                }
                // After the last row, tempLevel elements are still open and are closed here.
                // Levels 1, 2, 2, 1 give
                // <Root><Node><Node></Node><Node></Node></Node><Node></Node></Root>, and no rows
                // give <Root></Root>.
                for (int i = 0; i < tempLevel; i++) { tempBuilder.Append("</Node>"); }
                tempBuilder.Append("</Root>");
            }
            return tempBuilder.ToString();
        }
    }
}
