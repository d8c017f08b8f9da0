/*
 * Validates warehouse and storage-location values from imported bills and resolves them to IDs.
 * Every public method goes through processStock, processCargo or both. processStock looks up the
 * warehouse by full name or user code according to configInfo.BaseInfoKey. It then requires a leaf
 * node in the given branch, a branch without an opened-books row, and operator rights.
 * processCargo resolves a location or falls back to the warehouse's default one. Each method
 * returns null on success or a message for the first failed check, and passes the IDs out through
 * out or ref parameters.
 */
using System.Linq;
using System.Text;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    /// <summary>
    /// 单据中"出入库仓库"类型的一些验证
    /// </summary>
    public static class BillStockProcessAction
    {
        /// <summary>
        /// StockType only selects the inbound or outbound prefix used in messages; None adds no
        /// prefix.
        /// </summary>
        public enum StockType
        {
            None,
            In,//入库
            Out//出库
        }

        /// <summary>
        /// 取得出入库仓库信息
        /// </summary>
        /// <param name="stockKeyValue">名称|编号</param>
        /// <param name="stypeID">分支机构编号</param>
        /// <param name="stockID">仓库编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="configInfo">规则</param>
        /// <param name="stockType">仓库类型</param>
        /// <returns>成功:null,失败:message</returns>
        public static string ProcessStockInfo(string stockKeyValue, string stypeID, out string stockID,
            DbHelper dbHelper, ConfigInfo configInfo, StockType stockType)
        {
            return processStock(stockKeyValue, stypeID, out stockID, dbHelper, configInfo, stockType);       
        }

        /// <summary>
        /// 取得出入库仓库信息/货位信息
        /// </summary>
        /// <param name="stockKeyValue">名称|编号</param>
        /// <param name="stypeID">分支机构编号</param>
        /// <param name="stockID">仓库编号(出参)</param>
        /// <param name="needDefaultCargo">是否需要默认货位</param>
        /// <param name="cargoFullName">货位名称</param>
        /// <param name="cargoID">货位编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="configInfo">规则</param>
        /// <param name="stockType">仓库类型</param>
        /// <returns>成功:null,失败:message</returns>
        public static string ProcessStockAndCargoInfo(string stockKeyValue, string stypeID, out string stockID, 
            bool needDefaultCargo, string cargoFullName, out int cargoID, DbHelper dbHelper, ConfigInfo configInfo, StockType stockType)
        {
            // Outputs are reset so callers see null or 0 when an early check fails.
            stockID = null;
            cargoID = 0;
            
            string msg = processStock(stockKeyValue, stypeID, out stockID, dbHelper, configInfo, stockType);
            if (msg != null)
                return msg;

            // The location is checked against the warehouse ID that processStock just resolved.
            msg = processCargo(stockID, cargoFullName, out cargoID, dbHelper, configInfo.mngcargospace, needDefaultCargo, configInfo.BaseInfoKey);
            if (msg != null)
                return msg;

            return null;
        }

        /// <summary>
        /// 根据是否需要多仓库, 来验证表体仓库和表头仓库, 并取得仓库和货位信息
        /// </summary>
        /// <param name="stockKeyValue">名称|编号</param>
        /// <param name="stypeID">分支机构编号</param>
        /// <param name="stockID">仓库编号</param>
        /// <param name="needDefaultCargo">是否需要默认货位</param>
        /// <param name="cargoFullName">货位名称</param>
        /// <param name="cargoID">货位编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="configInfo">规则</param>
        /// <param name="stockType">仓库类型</param>
        /// <param name="billType">单据类型</param>
        /// <returns>成功:null,失败:message</returns>
        public static string ProcessStockAndCargoInfo(string stockKeyValue, string stypeID, ref string stockID,
            bool needDefaultCargo, string cargoFullName, int billType, out int cargoID, DbHelper dbHelper, ConfigInfo configInfo, StockType stockType)
        {
            // stockID is ref: it arrives as the header warehouse and is replaced by the detail
            // warehouse only when multi-warehouse is enabled for billType.
            cargoID = 0;

            // 判断单据是否支持多仓库, 以及仓库是否有货位需要处理
            string sql = "SELECT billtype, ischecked FROM Qp_MulStockConfig WHERE BillType = @BillType";
            dbHelper.AddParameter("@BillType", billType);
            IHashObject items = dbHelper.SelectFirstRow(sql);
            // The config row must exist, billtype and ischecked must be non-empty, and ischecked
            // must be exactly "0" or "1"; anything else is a configuration error.
            if (items == null || string.IsNullOrEmpty(items.GetValue("billtype", string.Empty)) || string.IsNullOrEmpty(items.GetValue("ischecked", string.Empty)) || (items.GetValue<string>("ischecked") != "0" && items.GetValue<string>("ischecked") != "1"))
                return "多仓库配置信息读取错误!";
            bool mulStockConfigChecked = items.GetValue<bool>("ischecked", false);

            string msg;
            // When multi-warehouse is enabled, the detail warehouse is resolved and overwrites
            // stockID. When it is disabled, a detail warehouse must be blank and the location is
            // checked against the incoming header warehouse.
            if (mulStockConfigChecked)
            {
                // 先处理仓库
                stockID = null;
                msg = processStock(stockKeyValue, stypeID, out stockID, dbHelper, configInfo, stockType);
                if (msg != null)
                    return msg;

                // 再处理货位
                msg = processCargo(stockID, cargoFullName, out cargoID, dbHelper, configInfo.mngcargospace, needDefaultCargo, configInfo.BaseInfoKey);
                if (msg != null)
                    return msg;
            }
            else
            {
                // 不需要表体仓库
                if (!string.IsNullOrEmpty(stockKeyValue))
                    return "该单据没有启用多仓库, 不能填写表体仓库!";

                // 再处理货位
                msg = processCargo(stockID, cargoFullName, out cargoID, dbHelper, configInfo.mngcargospace, needDefaultCargo, configInfo.BaseInfoKey);
                if (msg != null)
                    return msg;
            }

            return null;
        }

        /// <summary>
        /// 取得出入库仓库信息
        /// </summary>
        /// <param name="stockKeyValue">名称|编号</param>
        /// <param name="stypeID">分支机构编号</param>
        /// <param name="stockID">仓库编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="configInfo">规则</param>
        /// <param name="stockType">仓库类型</param>
        /// <returns>成功:null,失败:message</returns>
        private static string processStock(string stockKeyValue, string stypeID, out string stockID,
            DbHelper dbHelper, ConfigInfo configInfo, StockType stockType)
        {
            stockID = null;
            string condition = null;
            string keyName = null;
            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    condition = "FullName = @Value";
                    keyName = "名称";
                    break;
                case BaseInfoCheckerKey.ByCode:
                    condition = "UserCode = @Value";
                    keyName = "编号";
                    break;
            }

            string stockTypeName = string.Empty;
            switch (stockType) {
                case StockType.In:
                    stockTypeName = "入库";
                    break;
                case StockType.Out:
                    stockTypeName = "出库";
                    break;
                case StockType.None:
                    stockTypeName = string.Empty;
                    break;
            }

            // 仓库为空
            if (stockKeyValue == string.Empty)
                return string.Format("{0}仓库{1}不能为空!", stockTypeName, keyName);

            // 仓库不能是所有仓库
            if (stockKeyValue == "全部仓库")
                return string.Format("{0}仓库{1}不能为\"全部仓库\"", stockTypeName, keyName);

            // 查找出仓库信息
            StringBuilder builder = new StringBuilder(500);
            builder.Append(" SELECT stypeid, typeid, sonnum ");
            builder.Append(" FROM dbo.Stock ");
            builder.AppendFormat(" WHERE {0} AND Deleted=0", condition);
            dbHelper.AddParameter("@Value", stockKeyValue);
            // Only non-deleted warehouses match, and the first matching row is used.
            IHashObject items = dbHelper.SelectFirstRow(builder.ToString());
            // 没有查到数据
            if (items == null)
                return string.Format("{0}仓库不存在或停用!", stockTypeName);

            // 当前选择的是父节点
            if (items.GetValue<int>("sonnum") != 0)
                return string.Format("{0}仓库不能为父节点!", stockTypeName);

            // 读取各字段
            stockID = items.GetValue<string>("typeid", string.Empty);
            if (string.IsNullOrEmpty(stockID))
                return string.Format("{0}仓库信息不合法!", stockTypeName);

            string stypeIDORG = items.GetValue<string>("stypeid", string.Empty);
            if (string.IsNullOrEmpty(stypeIDORG))
                return string.Format("{0}仓库关联分支机构信息错误!", stockTypeName);

            // 判断分支机构
            if (stypeIDORG != stypeID)
                return string.Format("{0}仓库不属于所填分支机构!", stockTypeName);

            // 判断是否该仓库已经开帐
            builder.Length = 0;
            builder.Append("SELECT stypeid ");
            builder.Append("FROM SType_UserConfig ");
            builder.Append("WHERE StypeId = @stypeid AND Value = 1 ");
            dbHelper.AddParameter("stypeid", stypeIDORG);
            items = null;
            items = dbHelper.SelectFirstRow(builder.ToString());
            // 查到数据
            if (items != null)
                return string.Format("{0}仓库所在分支机构已开帐!", stockTypeName);

            builder.Length = 0;
            // Operator "00001" skips the rights check. Other operators pass if LoginUser has
            // MangerKTypeID '00000', or if ktype_l has a flag-1 grant whose typeid is a prefix of
            // the warehouse ID. For example, a grant on "0001" covers "000100002". The query
            // returns re 0 when access is allowed and 1 when it is not.
            if (configInfo.UserID != "00001")  // 不是超级管理员
            {
                items = null;
                builder.Append(" IF EXISTS( SELECT 1 FROM LoginUser WHERE ETypeId = @UserID AND MangerKTypeID = '00000' ) ");
                builder.Append(" OR EXISTS( SELECT 1 FROM dbo.ktype_l WHERE etypeid = @UserID AND flag = 1 AND @TypeId LIKE typeid + '%' ) ");
                builder.Append(" SELECT 0 AS re");
                builder.Append(" ELSE ");
                builder.Append(" SELECT 1 AS re");
                dbHelper.AddParameter("@UserID", configInfo.UserID);
                dbHelper.AddParameter("@TypeId", stockID);
                items = dbHelper.SelectFirstRow(builder.ToString());

                if (items.GetValue<int>("re") == 1)
                    return string.Format("当前操作员不具备{0}仓库的权限!", stockTypeName);
            }

            return null;
        }

        /// <summary>
        /// 取得出入库、货位等信息（不分仓）
        /// </summary>
        /// <param name="kTypeID">仓库ID</param>
        /// <param name="cargoKeyValue">名称|编号</param>
        /// <param name="useDefaultCargo">是否使用默认货位</param>
        /// <param name="cargoID">货位编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="configInfo">规则</param>
        /// <returns>成功:null,失败:message</returns>
        public static string ProcessCargoInfo(string kTypeID, string cargoKeyValue, bool useDefaultCargo, out int cargoID, DbHelper dbHelper, ConfigInfo configInfo)
        {
            return processCargo(kTypeID, cargoKeyValue, out cargoID, dbHelper, configInfo.mngcargospace, useDefaultCargo, configInfo.BaseInfoKey);
        }

        /// <summary>
        /// 取得出入库、货位等信息
        /// </summary>
        /// <param name="kTypeID">仓库ID</param>
        /// <param name="cargoKeyValue">名称|编号</param>
        /// <param name="cargoID">货位编号(出参)</param>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="isCargoManager">是否启用货位</param>
        /// <param name="useDefaultCargo">是否使用默认货位</param>
        /// <param name="baseInfoCheckerKey">基础资料查询使用的字段</param>
        /// <returns>成功:null,失败:message</returns>
        private static string processCargo(string kTypeID, string cargoKeyValue, out int cargoID, DbHelper dbHelper, bool isCargoManager, bool useDefaultCargo, BaseInfoCheckerKey baseInfoCheckerKey)
        {
            // With locations disabled, any entered location is rejected and the warehouse's
            // default one is returned. With locations enabled, a blank value uses the default only
            // if useDefaultCargo is set; otherwise the value is looked up and must belong to
            // kTypeID.
            cargoID = 0;
            // 未启用货位
            if (!isCargoManager)
            {
                // 不能输入货位
                if (cargoKeyValue != string.Empty)
                    return "系统没有启用货位, 不能填写货位!";

                return GetDefaultCargo(dbHelper, kTypeID, out cargoID);
            }

            StringBuilder builder = new StringBuilder(500);
            string condition = null;
            string keyName = null;
            switch (baseInfoCheckerKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    condition = "FullName = @Value";
                    keyName = "名称";
                    break;
                case BaseInfoCheckerKey.ByCode:
                    condition = "UserCode = @Value";
                    keyName = "编号";
                    break;
            }
            
            // 货位为空
            if (cargoKeyValue == string.Empty)
                return useDefaultCargo ? GetDefaultCargo(dbHelper, kTypeID, out cargoID) : string.Format("货位{0}不能为空!", keyName);


            // 查找出货位信息
            builder.Length = 0;
            builder.AppendFormat(" SELECT cargoid, ktypeid ");
            builder.AppendFormat(" FROM dbo.CargoType ");
            builder.AppendFormat(" WHERE {0} ", condition);
            dbHelper.AddParameter("@Value", cargoKeyValue);
            IHashObject items = dbHelper.SelectFirstRow(builder.ToString());

            // 没有查到数据
            if (items == null)
                return "货位不存在或者货位名称与编号不匹配!";

            // The first matching location must sit in the same warehouse; a location found in
            // another warehouse is rejected.
            if (items.GetValue<string>("ktypeid", string.Empty) != kTypeID)
                return "填写货位不属于填写仓库!";

            cargoID = items.GetValue<int>("cargoid", 0);
            // A cargoid of 0 counts as invalid, even when the row exists.
            if (cargoID == 0)
                return "货位信息有误!";

            return null;
        }

        /// <summary>
        /// Finds the warehouse's location marked IsDefault = 1; a missing row and a cargoid of 0
        /// give the same message.
        /// </summary>
        private static string GetDefaultCargo(DbHelper dbHelper, string kTypeID, out int cargoID)
        {
            cargoID = 0;
            StringBuilder builder = new StringBuilder(100);
            builder.Append(" SELECT cargoid, ktypeid ");
            builder.Append(" FROM dbo.CargoType ");
            builder.Append(" WHERE Ktypeid = @kTypeID AND IsDefault = 1 ");
            dbHelper.AddParameter("@kTypeID", kTypeID);
            IHashObject item = dbHelper.SelectFirstRow(builder.ToString());
            if (item == null)
                return "仓库货位信息有误!";

            cargoID = item.GetValue<int>("cargoid", 0);
            if (cargoID == 0)
                return "仓库货位信息有误!";

            return null;
        }

    }


}
