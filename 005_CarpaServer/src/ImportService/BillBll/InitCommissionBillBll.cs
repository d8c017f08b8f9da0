/*
 * Imports commission bills from spreadsheet rows. Rows are grouped into bills, and each bill is
 * validated and then saved, with the outcome written into resultData. resultData is indexed by
 * row, and index always points at the current bill's first row.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    public class InitCommissionBillBll
    {
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="ExcelData">DataTable数据表</param>
        /// <param name="connectData"></param>
        /// <param name="configInfo"></param>
        /// <param name="resultData"></param>
        /// <param name="billType">单据类型</param>
        public static void BillSaveCommission(
            HashObjectList ExcelData,
            ConnectData connectData,
            ConfigInfo configInfo,
            List<ResultData> resultData, int billType)
        {
            List<InitCommissionBillModel> bills = DataAssembly.AssemblyBills<InitCommissionBillModel, CommissionBillModelDetail>(ExcelData);
            int index = 0;
            string result;

            // index moves forward by the bill's detail count on every path. For example, a bill
            // with 2 details followed by one with 3 puts the second bill's rows at positions 2 to
            // 4.
            foreach (InitCommissionBillModel p in bills)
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
                    // A save failure is reported only on the bill's first row, with returnid -2
                    // and the save message.
                    resultData[index].returnid = -2;
                    resultData[index].errmsg = result;
                    index += p.Details1.Count;
                    continue;
                }
                else
                {
                    for (int i = index; i < index + p.Details1.Count; i++)
                    {
                        // A successful save clears errmsg on every row of the bill.
                        resultData[i].errmsg = string.Empty;
                    }
                    index += p.Details1.Count;
                }
            }
        }
    }
}
