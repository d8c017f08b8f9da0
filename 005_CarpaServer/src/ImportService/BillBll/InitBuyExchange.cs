/*
 * Saves imported initial transfer bills. Rows are grouped into InitBuyExchangeModelBill bills,
 * with 出库 rows in Details2 and the rest in Details1. Each bill is then validated and saved in
 * turn. The import stops before any saving if any row's InorOut is not 出库 or 入库.
 */
using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillBll;
using System.Data.SqlClient;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillBll
{
    public class InitBuyExchange
    {
        /// <summary>
        /// 初始数据调拨单保存。
        /// </summary>
        /// <param name="ExcelData">excel数据。</param>
        /// <param name="connectData">模板信息。</param>
        /// <param name="configInfo">配置信息。</param>
        /// <param name="resultData">返回信息。</param>
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, CarpaServer.ImportService.BillModel.ConfigInfo configInfo, List<ResultData> resultData)
        {
            //组装
            List<InitBuyExchangeModelBill> BillList = DataAssembly.AssemblyBills<InitBuyExchangeModelBill, InitBuyExchangeBillModelDetail>(ExcelData, resultData);

            //检查单据类型是否准确（在组装数据的时候进行的检查）
            foreach (var result in resultData)
            {
                // Any row that failed the InorOut check stops the import, leaving the per-row
                // entries from assembly as the result.
                if (result.returnid != 1)
                    //在验证中，不符合条件的已经被注释，所以此处无需重新赋值
                    return;
            }

            //data结果值
            resultData.Clear();

            // resultData was cleared just above, so the later indexing into it depends on entries
            // added during DataProcess.
            int rowcount = 0;

            foreach (InitBuyExchangeModelBill bill in BillList)
            {
                bill.SetParam(connectData, configInfo);
                //验证
                if (!bill.DataProcess(resultData, rowcount))
                {
                    // A bill spans its Details1 rows plus its Details2 rows, so both counts
                    // advance rowcount to the next bill's first row.
                    rowcount = rowcount + bill.Details1.Count;
                    rowcount = rowcount + bill.Details2.Count;
                }
                else
                {
                    //单据保存
                    string returnStr;
                    if (!bill.Save(out returnStr))
                    {
                        // A save failure marks only the bill's first row.
                        resultData[rowcount].returnid = -2;
                        resultData[rowcount].errmsg = returnStr;
                        rowcount = rowcount + bill.Details1.Count;
                        rowcount = rowcount + bill.Details2.Count;
                    }
                    else
                    {
                        // On success, the messages of all the bill's rows in both lists are
                        // cleared; with rowcount 4 and two plus one details, entries 4 to 6 are
                        // cleared.
                        for (var i = rowcount; i < rowcount + bill.Details1.Count + bill.Details2.Count; i++)
                        {
                            resultData[i].errmsg = string.Empty;
                        }
                        rowcount = rowcount + bill.Details1.Count;
                        rowcount = rowcount + bill.Details2.Count;
                    }
                }
            }

        }


    }
}
