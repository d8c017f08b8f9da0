/*
 * Saves imported initial bills as bill type 6. Rows are grouped into InitBuyBackBillModel bills,
 * and each bill is given the template and config, validated and saved. Outcomes are written into
 * resultData by row position.
 */
using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillBll
{
    public static class InitBuyBackBll
    {
        /// <summary>
        /// 初始数据单据保存。
        /// </summary>
        /// <param name="ExcelData">excel数据。</param>
        /// <param name="connectData">模板信息。</param>
        /// <param name="configInfo">配置信息。</param>
        /// <param name="resultData">返回信息。</param>
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, CarpaServer.ImportService.BillModel.ConfigInfo configInfo, List<ResultData> resultData)
        {
            //组装
            List<InitBuyBackBillModel> BillList = DataAssembly.AssemblyBills<InitBuyBackBillModel, InitBuyBackBillModelDetail>(ExcelData);

            // rowcount is the index in resultData of the current bill's first row. After each bill
            // it advances by Details1.Count, whatever the outcome.
            int rowcount = 0;

            foreach (InitBuyBackBillModel bill in BillList)
            {
                bill.SetParam(connectData, configInfo);
                // Set after SetParam and before validation and saving.
                bill.BillType = 6;
                //验证
                if (!bill.DataProcess(resultData, rowcount))
                {
                    rowcount = rowcount + bill.Details1.Count;
                }
                else
                {
                    //单据保存
                    string returnStr;
                    if (!bill.Save(out returnStr))
                    {
                        // A save failure is recorded on the bill's first row only, carrying the
                        // message from Save.
                        resultData[rowcount].returnid = -2;
                        resultData[rowcount].errmsg = returnStr;
                        rowcount = rowcount + bill.Details1.Count;
                    }
                    else
                    {
                        // On success, each of the bill's rows gets an empty message; with rowcount
                        // 3 and two details, entries 3 and 4 are cleared.
                        for (var i = rowcount; i < rowcount + bill.Details1.Count; i++)
                        {
                            resultData[i].errmsg = string.Empty;
                        }
                        rowcount = rowcount + bill.Details1.Count;
                    }
                }
            }
        }
    }
}
