/*
 * Rejects a bill code that is blank after trimming or already present in BillIndex and returns the
 * error text, or returns null when the code can be used.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillProcessActions
{
    public static class BillCodeProcessAction
    {
        /// <summary>
        /// 验证是否已有相同编号的单据存在涉及表BillIndex
        /// </summary>
        /// <param name="billCode">单据编号</param>
        /// <param name="dbHelper">DbHelper</param>
        /// <returns></returns>
        public static string BillIndexCodeRepetitionCheck(string billCode, DbHelper dbHelper)
        {
            if (string.IsNullOrEmpty(billCode.Trim()))
                return "单据编号不能为空或者全为空格!";
            
            // Matches the untrimmed code exactly as passed; any row found means a duplicate.
            string sql = " SELECT 1 FROM dbo.BillIndex WHERE BillCode = @BillCode ";
            dbHelper.AddParameter("@BillCode", billCode);
            IHashObject hash = dbHelper.SelectFirstRow(sql);
            if (hash != null)
                return "已有相同编号的单据存在!";

            return null;
        }
    }
}
