using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// 期初销售换货单的导入，同期初采购换货单（InitBuyExchange）：出库行在 Details2，其余在 Details1
    /// </summary>
    public class InitSaleExchange
    {
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData, ConfigInfo configInfo, List<ResultData> resultData)
        {
            List<InitSaleExchangeModelBill> BillList = DataAssembly.AssemblyBills<InitSaleExchangeModelBill, InitSaleExchangeBillModelDetail>(ExcelData, resultData);

            // 出入库列有误的行已在组装时记下，整张导入不保存
            foreach (var result in resultData)
            {
                if (result.returnid != 1)
                    return;
            }
            resultData.Clear();

            int rowcount = 0;
            foreach (InitSaleExchangeModelBill bill in BillList)
            {
                bill.SetParam(connectData, configInfo);
                string returnStr;
                if (bill.DataProcess(resultData, rowcount))
                {
                    if (!bill.Save(out returnStr))
                    {
                        resultData[rowcount].returnid = -2;
                        resultData[rowcount].errmsg = returnStr;
                    }
                    else
                    {
                        for (var i = rowcount; i < rowcount + bill.Details1.Count + bill.Details2.Count; i++)
                            resultData[i].errmsg = string.Empty;
                    }
                }
                rowcount = rowcount + bill.Details1.Count + bill.Details2.Count;
            }
        }
    }
}
