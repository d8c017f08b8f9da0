/*
 * Imports initial fixed-asset bills from Excel. Each assembled bill gets the login and config
 * settings and bill type 85, then is validated by DataProcess and saved. beginBillIndexRow moves
 * by each bill's detail count, so a save error lands on the bill's first result row and a saved
 * bill's rows have their messages cleared. Assembly results are not checked first, and a bill with
 * no details takes no row.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillBll
{
    /// <summary>
    /// 初始化固定资产处理类
    /// </summary>
    public static class InitFixedSaleBillBll
    {
        /// <summary>
        /// 保存固定资产单据
        /// </summary>
        /// <param name="ExcelData">excel导入数据</param>
        /// <param name="connectData">登录信息</param>
        /// <param name="configInfo">单据配置</param>
        /// <param name="resultData">保存结果</param>
        /// <returns></returns>
        public static void BillSave(HashObjectList ExcelData, ConnectData connectData
            , ConfigInfo configInfo, List<ResultData> resultData)
        {

            List<InitFixedSaleBill> list =
                DataAssembly.AssemblyBills<InitFixedSaleBill, InitFixedSaleBillDetail>(ExcelData);
            int beginBillIndexRow = 0;
            string msg = string.Empty;
            foreach (InitFixedSaleBill bill in list)
            {
                bill.SetParam(connectData, configInfo);
                // Every bill in this import is stamped with type 85 before it is validated and
                // saved.
                bill.BillType = 85;
                if (!bill.DataProcess(resultData, beginBillIndexRow))
                {
                    // The index moves only by the detail count, so a bill with no details leaves
                    // it unchanged.
                    beginBillIndexRow += bill.Details1.Count;
                    continue;
                }
                if (!bill.Save(out msg))
                {
                    resultData[beginBillIndexRow].returnid = -2;
                    resultData[beginBillIndexRow].errmsg = msg;
                    beginBillIndexRow += bill.Details1.Count;
                    continue;
                }
                for (int i = beginBillIndexRow; i < beginBillIndexRow + bill.Details1.Count; i++)
                {
                    resultData[i].errmsg = string.Empty;

                }
                beginBillIndexRow += bill.Details1.Count;

            }
        }
    }
}
