/*
 * Exposes complex-parameter queries, passing most calls to one shared ComplexParameterTreeRule
 * instance and reading the flat table through DictionaryAppI. Both filter-based methods append
 * ORDER BY SortIndexPath to the caller's condition, so rows come back in sort-path order.
 */
using System.Data;
using ObreDor.PelviVel.Common.CommonEntity;
using ObreDor.PelviVel.Common.CommonRule;
using ObreDor.PelviVel.SystemFramework;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ObreDor.PelviVel.Common.CommonAppI
{
    public class ComplexParameterAppI
    {
        public ComplexParameterDataSet.Sys_ComplexParameterTBRow FillComplexParameterDataRow(int complexParameterID)
        {
            return objComplexParameterTree.FillComplexParameterDataRowRule(complexParameterID);
        }

        public ComplexParameterDataSet FillComplexParameterDataSet(string searchCondition)
        {
            // A filter such as "ParentID = 3" becomes "ParentID = 3 ORDER BY SortIndexPath". An
            // empty filter is replaced by 1 = 1, which matches every row, so the ORDER BY still
            // follows a condition.
            if (searchCondition != "")
            {
                searchCondition = searchCondition + " ORDER BY SortIndexPath";
            }
            else
            {
                searchCondition = "1 = 1 ORDER BY SortIndexPath";
            }
            return objComplexParameterTree.FillComplexParameterDataSetRule(searchCondition, "Sys_ComplexParameterTB");
        }

        public IDataReader GetComplexParameterDataReader(string searchCondition)
        {
            // Built exactly as in FillComplexParameterDataSet, but returned as a data reader over
            // the same table.
            if (searchCondition != "")
            {
                searchCondition = searchCondition + " ORDER BY SortIndexPath";
            }
            else
            {
                searchCondition = "1 = 1 ORDER BY SortIndexPath";
            }
            return DictionaryAppI.GetDataTableDataReader(searchCondition, "Sys_ComplexParameterTB");
        }

        public IDataReader GetComplexParameterTreeDataReader(int parentComplexParameterID, int complexParameterTypeCodeID, bool enableFilter)
        {
            return objComplexParameterTree.GetComplexParameterTreeDataReaderRule(parentComplexParameterID, complexParameterTypeCodeID, enableFilter);
        }

        private ComplexParameterTreeRule objComplexParameterTree = new ComplexParameterTreeRule();
    }
}
