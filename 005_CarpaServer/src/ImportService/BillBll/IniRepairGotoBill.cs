/*
 * Imports repair-dispatch initial bills from Excel rows. It assembles each bill with its two
 * detail lists and stops if any assembly result has a returnid other than 1. Otherwise it clears
 * the results, then validates and saves the bills one by one. A running index, beginBillIndexRow,
 * points to each bill's block of entries in resultData, which DataProcess appends; a bill with no
 * details still takes one row. A save failure is written onto the bill's first row, and a
 * successful bill has the messages of all its rows cleared.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// 初始化送修单处理类
    /// </summary>
    public class IniRepairGotoBill
    {
        /// <summary>
        /// 保存送修单据
        /// </summary>
        /// <param name="ExcelData">excel导入数据</param>
        /// <param name="connectData">登录信息</param>
        /// <param name="configInfo">单据配置</param>
        /// <param name="resultData">保存结果</param>
        /// <returns></returns>
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData
            , ConfigInfo configInfo, List<ResultData> resultData)
        {

            List<GotoRepairIniBill> list =
                DataAssembly.AssemblyBillsEx<GotoRepairIniBill, GotoRepairInitBillDetail>(ExcelData,resultData);
            // Any assembly entry with a returnid other than 1 ends the whole import, and the
            // assembly messages are left in resultData for the caller.
            foreach (ResultData resultDatum in resultData)
            {
                if(resultDatum.returnid!=1)
                    return;
            }
            // The assembly entries are removed so the entries DataProcess appends line up with
            // beginBillIndexRow.
            resultData.Clear();
            int beginBillIndexRow = 0;
            string msg = string.Empty;
            foreach (GotoRepairIniBill bill in list)
            {
                bill.SetParam(connectData, configInfo);
                if (!bill.DataProcess(resultData, beginBillIndexRow))
                {
                    // Skips this bill's rows: one row for a bill with no details, otherwise one
                    // per detail across both lists. For example, 2 + 3 details move the index by
                    // 5.
                    if (bill.Details1.Count == 0 && bill.Details2.Count == 0) beginBillIndexRow++;
                    beginBillIndexRow += bill.Details1.Count;
                    beginBillIndexRow += bill.Details2.Count;
                    continue;
                }
                if (!bill.Save(out msg))
                {
                    resultData[beginBillIndexRow].returnid = -2;
                    resultData[beginBillIndexRow].errmsg = msg;
                    if (bill.Details1.Count == 0 && bill.Details2.Count == 0) beginBillIndexRow++;
                    beginBillIndexRow += bill.Details1.Count;
                    beginBillIndexRow += bill.Details2.Count;
                    continue;
                }
                // A bill with no details owns a single header row, which is cleared and stepped
                // over here.
                if (bill.Details1.Count == 0 && bill.Details2.Count == 0)
                {
                    resultData[beginBillIndexRow].errmsg = string.Empty;
                    beginBillIndexRow++;
                }
                // Empties the messages of every row this bill used, so a saved bill reports no
                // text.
                for (int i = beginBillIndexRow; i < beginBillIndexRow + bill.Details1.Count + bill.Details2.Count; i++)
                {
                    resultData[i].errmsg = string.Empty;
                }
                beginBillIndexRow += bill.Details1.Count;
                beginBillIndexRow += bill.Details2.Count;

            }
        }
    }
}
