// Written after GridChangingNoEnd_OnCheck/OnPress (.3), which read the pending cell this records, and
// after RowData_ReturnLst (.7), which takes the rows the goods selector's query returns.
using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Controls;

namespace CarpaClient.vch
{
    public partial class GoodsBillBase
    {
        /// <summary>
        /// 记录值改变中的单元格: the user chose to go on editing the cell (rowIndex, dataField) of
        /// CurGrid, so that cell is marked as changing, with its value before the change, until its
        /// row is calculated (OnRowCalculated) or deleted (OnRowDeleted).
        /// </summary>
        protected virtual void GridChangingNoEnd_OnPress(DressGrid CurGrid, int rowIndex, string dataField)
        {
            IHashObject rowData = CurGrid.GetRowData(rowIndex);
            _GridChangingNoEnd.Clear();
            _GridChangingNoEnd["changing"] = true;
            _GridChangingNoEnd["rowindex"] = rowIndex;
            _GridChangingNoEnd["datafield"] = dataField;
            _GridChangingNoEnd["griddatafield"] = CurGrid.DataField;
            _GridChangingNoEnd["oldvalue"] = rowData == null ? null : Convert.ToString(rowData[dataField]);
        }

        /// <summary>
        /// 商品选择器查询结果: the rows QueryGridBaseInfo returns go into the grid as a selector's
        /// entry (OperType 0: a row already in the bill is asked about).
        /// </summary>
        protected virtual void GridSelector_GetResult(DressGrid CurGrid, IList result)
        {
            RowData_ReturnLst(CurGrid, result, 0);
        }
    }
}
