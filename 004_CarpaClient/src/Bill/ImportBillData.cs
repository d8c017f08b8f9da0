using System.Collections.Generic;

namespace CarpaClient.Bill
{
    /// <summary>
    /// The lines of a bill import (单据导入) and the grid they go to, as GoodsPage.BillImportData
    /// puts them into the bill: "Up" for the page's Grid, else its Grid2 (the direction the
    /// import was asked with).
    /// </summary>
    public class ImportBillData
    {
        public ImportBillData()
        {
            DataList = new List<ImportBillDetail>();
        }

        /// <summary>The grid the lines go to: "Up" or "Down".</summary>
        public string Grid { get; set; }

        /// <summary>The imported lines, in the order they are put into the grid.</summary>
        public List<ImportBillDetail> DataList { get; set; }
    }

    /// <summary>
    /// One imported line: the goods, its unit name, quantity (and its second quantity), price and
    /// retail price (preprice4), the fields BillImportData copies into a bill row.
    /// </summary>
    public class ImportBillDetail
    {
        public string Ptypeid { get; set; }

        public string Uname { get; set; }

        public decimal Qty { get; set; }

        public decimal SideQty { get; set; }

        public decimal Price { get; set; }

        public decimal PrePrice4 { get; set; }
    }
}
