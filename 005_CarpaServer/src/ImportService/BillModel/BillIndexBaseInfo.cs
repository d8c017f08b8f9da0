/*
 * Holds the header data shared by imported bills: a name and an ID string for each party,
 * employee, department, stock and account, plus the calculation type, the standard-money flag and
 * the currency details. String fields start empty, so an unset value reads as an empty string and
 * never as null.
 */
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    public class BillIndexBaseInfo
    {
        public CalcType calcType;

        public bool IsStandardMoney;

        public string StypeName = string.Empty;

        public string StypeID = string.Empty;

        public string DealBtypeName = string.Empty;

        public string DealBtypeID = string.Empty;

        
        public string BtypeName = string.Empty;

        public string BtypeID = string.Empty;

        public string EmployeeName = string.Empty;

        public string EmployeeID = string.Empty;

        public string DepartmentName = string.Empty;

        public string DepartmentID = string.Empty;

        public string StockName = string.Empty;

        public string StockID = string.Empty;

        public string CurrencyName = string.Empty;

        public int CurrencyID = 0;

        /// <summary>
        /// Starts at 1, unlike CurrencyID, which starts at 0.
        /// </summary>
        public decimal CurrencyRate = 1;

        public string AcAccountID = string.Empty;

    }
}
