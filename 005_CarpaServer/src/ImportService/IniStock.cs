using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 导入库存期初盘点（GP_ImportIniStockDT）：调用方式同导入期初借进借出（ImportInitLent：Data、Check、Add、Msg），
    /// 各行的检查与保存同维修仓库期初余额导入（ImportInitWxStock：商品、仓库，商品编号、自由项、基本与浮动单位数量）
    /// </summary>
    class IniStock : IImportEntity
    {
        private bool allPass = false;

        public IniStock(ConnectData conn, string userID, IHashObject configData)
        {
            ConnectionData = conn;
            UserID = userID;
            ConfigInfo = configData;
            Processors = new List<ProcessActionBase>();
            Processors.Add(new ProductProcessAction(ConnectionData, UserID, ConfigInfo));
            Processors.Add(new StockProcessAction(ConnectionData, UserID, ConfigInfo));
            Msg = new List<ResultData>();
        }

        public IHashObjectList Data
        {
            get { return SorDataList; }
            set { SorDataList = value; }
        }

        public List<ResultData> Msg { get; set; }

        /// <summary>
        /// 逐行检查，每行都有结果；全部通过时各行的消息清空
        /// </summary>
        public void Check()
        {
            bool pass = true;
            for (int i = 0; i < Data.Count; i++)
            {
                IHashObject row = Data[i];
                row.Add(ConfigKeyData.IfQtyCheckNeed, true);
                row.Add(ConfigKeyData.IfCargoCheckNeed, false);
                ResultData rd = new ResultData { rowid = i + 1, returnid = 0, errmsg = "验证通过" };
                foreach (ProcessActionBase processor in Processors)
                {
                    processor.SorData = row;
                    string message = processor.Process();
                    if (!string.IsNullOrEmpty(message))
                    {
                        rd.returnid = -2;
                        rd.errmsg = message;
                        pass = false;
                        break;
                    }
                }
                Msg.Add(rd);
            }
            if (pass)
            {
                foreach (ResultData rd in Msg)
                    rd.errmsg = string.Empty;
            }
            allPass = pass;
        }

        /// <summary>
        /// 全部通过检查时，各行一次交给 GP_ImportIniStockDT
        /// </summary>
        public void Add()
        {
            if (!allPass)
                return;
            DataTable dt = new DataTable();
            dt.Columns.Add(KeyData.ProductIDKey);
            dt.Columns.Add(KeyData.StockIDKey);
            dt.Columns.Add(KeyData.GooodsNumberKey);
            dt.Columns.Add(KeyData.FreeItemValueIDKey);
            dt.Columns.Add(KeyData.FreeItemIsCombinedKey);
            dt.Columns.Add(KeyData.BaseUnitKey);
            dt.Columns.Add(KeyData.FloatUnitKey);
            foreach (IHashObject row in Data)
            {
                dt.Rows.Add(row.GetValue<string>(KeyData.ProductIDKey), row.GetValue<string>(KeyData.StockIDKey),
                    row.GetValue<string>(KeyData.GooodsNumberKey), row.GetValue(KeyData.FreeItemValueIDKey, 0),
                    row.GetValue(KeyData.FreeItemIsCombinedKey, 0), row.GetValue(KeyData.BaseUnitKey, 0m), row.GetValue(KeyData.FloatUnitKey, 0m));
            }
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(ConnectionData))
            {
                dbHelper.AddParameter("@Details", dt);
                dbHelper.ExecuteNonQueryProcedure("GP_ImportIniStockDT");
            }
        }
    }
}
