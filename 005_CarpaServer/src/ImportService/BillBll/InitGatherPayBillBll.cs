/*
 * Imports receipt/payment bills and prepayment bills from spreadsheet rows, using the same loop
 * for both. The loop assembles bills from the rows, sets connection and config, initialises by
 * bill type, validates and then saves. resultData is indexed by spreadsheet row, and index always
 * points at the current bill's first row. index moves past all of the bill's rows whether the bill
 * fails validation, fails saving or succeeds.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    public class InitGatherPayBillBll
    {
        /// <summary>
        /// 保存收入单/付款单
        /// </summary>
        /// <param name="ExcelData">DataTable数据表</param>
        /// <param name="connectData"></param>
        /// <param name="configInfo"></param>
        /// <param name="resultData"></param>
        /// <param name="billType">单据类型</param>
        /// <param name="gather">方向标识</param>
        public static void BillSaveGatherPay(
            HashObjectList ExcelData,
            ConnectData connectData,
            ConfigInfo configInfo,
            List<ResultData> resultData, int billType, bool gather)
        {
            List<GatherPayUstInitBill> bills = DataAssembly.AssemblyBills<GatherPayUstInitBill, GatherPayUstInitBillDetail>(ExcelData);
            int index = 0;
            string result;

            foreach (GatherPayUstInitBill p in bills)
            {
                p.SetParam(connectData, configInfo);
                // The gather direction flag goes to the bill together with the bill type.
                p.InitParam(billType, gather);
                // A failed validation skips saving, and index still moves past all of the bill's
                // rows.
                if (!p.DataProcess(resultData, index))
                {
                    index += p.Details1.Count;
                    continue;
                }

                if (!p.Save(out result))
                {
                    // Only the bill's first row receives the save error with returnid -2, and its
                    // other rows are left untouched here.
                    resultData[index].returnid = -2;
                    resultData[index].errmsg = result;
                    index += p.Details1.Count;
                    continue;
                }
                else
                {
                    // For example, a bill starting at index 4 with 3 details clears errmsg on rows
                    // 4, 5 and 6, and then index becomes 7.
                    for (int i = index; i < index + p.Details1.Count; i++)
                    {
                        resultData[i].errmsg = string.Empty;
                    }
                    index += p.Details1.Count;
                }
            }
        }
        
        /// <summary>
        /// 保存预付款
        /// </summary>
        /// <param name="ExcelData"></param>
        /// <param name="connectData"></param>
        /// <param name="configInfo"></param>
        /// <param name="resultData"></param>
        /// <param name="billType">单据类型</param>
        public static void BillSavePreGatherPay(
            HashObjectList ExcelData,
            ConnectData connectData,
            ConfigInfo configInfo,
            List<ResultData> resultData,int billType)
        {
            // Prepayment bills pass only the bill type to InitParam; otherwise the flow and the
            // index bookkeeping match BillSaveGatherPay.
            List<PreGatherPayUstInitBill> bills = DataAssembly.AssemblyBills<PreGatherPayUstInitBill, PreGatherPayUstInitBillDetail>(ExcelData);
            int index = 0;
            string result;

            foreach (PreGatherPayUstInitBill p in bills)
            {
                p.SetParam(connectData, configInfo);
                p.InitParam(billType);
                if (!p.DataProcess(resultData, index))
                {
                    index += p.Details1.Count;
                    continue;
                }

                if (!p.Save(out result))
                {
                    resultData[index].returnid = -2;
                    resultData[index].errmsg = result;
                    index += p.Details1.Count;
                    continue;
                }
                else
                {
                    for (int i = index; i < index + p.Details1.Count; i++)
                    {
                        resultData[i].errmsg = string.Empty;
                    }
                    index += p.Details1.Count;
                }
            }
        }
    }
}
