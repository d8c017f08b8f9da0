/*
 * Saves imported wholesale return bills. Rows are grouped into bills of type 45, and each bill's
 * result entries are found by a running index over its detail rows.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// 批发退货单明细
    /// </summary>
    public static class InitSaleBackBll
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData)
        {
            var list = DataAssembly.AssemblyBills<InitSaleBackBillModel, InitSaleBackBillModelDetail>(ExcelData);

            // Index is the position in resultData of the bill's first row, and it moves on by the
            // bill's row count in every branch. For example, bills of 3 and 2 rows cover entries
            // 0–2 and 3–4.
            int Index = 0;
            foreach (InitSaleBackBillModel bill in list)
            {
                bill.SetParam(connectData, configInfo);
                bill.BillType = 45;

                if (!bill.DataProcess(resultData, Index))
                {
                    Index += bill.Details1.Count;
                    continue;
                }

                string errMessage;
                if (!bill.Save(out errMessage))
                {
                    // A save failure is written only on the bill's first row, with returnid -2.
                    resultData[Index].returnid = -2;
                    resultData[Index].errmsg = errMessage;
                    Index += bill.Details1.Count;
                    continue;
                }

                for (int i = Index; i < Index + bill.Details1.Count; i++)
                {
                    resultData[i].errmsg = string.Empty;
                }
                Index += bill.Details1.Count;
            }
        }
    }
}
