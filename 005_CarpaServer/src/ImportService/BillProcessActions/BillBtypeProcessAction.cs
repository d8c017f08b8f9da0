/*
 * Validates a trading or settlement unit named in an import row and returns its typeid through
 * btypeID. Process looks the unit up by full name or by code, depending on the configured key, and
 * may restrict the search to customers or suppliers by typeid prefix. It rejects missing, parent
 * or id-less records, and for operators other than 00001 it checks the operator's rights to that
 * unit. It returns null on success, and otherwise an error text phrased for the checked scope.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    public static class BillBtypeProcessAction
    {
        /// <summary>
        /// Internal scope used only to pick the error wording; its numeric values differ from
        /// bType, so the two are not interchangeable by cast.
        /// </summary>
        private enum bTypeType
        {
            All = 0,
            Supply = 1,
            Customer = 2
        }

        /// <summary>
        /// Caller-facing scope; it limits the search only when configInfo.btypeall is false.
        /// </summary>
        public enum bType
        {
            Supply = 0,
            Customer = 1,
            All = 2
        }


        /// <summary>
        /// 往来单位的验证及处理
        /// </summary>
        /// <param name="btypeKeyValue">往来单位关键字内容（根据配置选项，可能是编码，也可能是单据）</param>
        /// <param name="btypeID">往来单位ID</param>
        /// <param name="btype">往来单位检查范围</param>
        /// <param name="btypeOrDealBtype">0=往来单位，1=结算单位</param>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="configInfo">ConfigInfo</param>
        /// <returns></returns>
        public static string Process(string btypeKeyValue, out string btypeID, bType btype, int btypeOrDealBtype, DbHelper dbHelper, ConfigInfo configInfo)
        {
            // btypeID stays null for failures before the lookup succeeds, while a failed rights
            // check leaves it set.
            btypeID = null;
            String checkName = string.Empty;
            switch (btypeOrDealBtype)
            {
                case 0:
                    checkName = "往来单位";
                    break;
                case 1:
                    checkName = "结算单位";
                    break;
                default:
                    return "往来/结算单位类型有误!";
            }


            bTypeType checkBTypeType = bTypeType.All;
            string keyValueKey = null;
            string keyValueName = null;
            // The key mode decides whether @Value is matched against FullName or UserCode, and
            // which label appears in the empty-value message.
            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    keyValueKey = "FullName = @Value";
                    keyValueName = "名称";
                    break;
                case BaseInfoCheckerKey.ByCode:
                    keyValueKey = "UserCode = @Value";
                    keyValueName = "编号";
                    break;
            }

            // Only the exact empty string is caught here.
            if (btypeKeyValue == String.Empty)
                return string.Format("{0}{1}不能为空!", checkName, keyValueName);

            StringBuilder sql = new StringBuilder(500);
            sql.AppendFormat("SELECT typeid, sonnum FROM Btype WHERE {0} AND Deleted=0",keyValueKey);

            // When btypeall is set the scope stays All, so no prefix filter is added and the
            // messages use the generic wording.
            if (!configInfo.btypeall)
            {
                switch (btype)
                {
                    // Customers are matched by typeid prefix 00001 and suppliers by 00002; for
                    // example, typeid 0000100012 is found only under Customer or All.
                    case bType.Customer:
                        sql.Append(" AND typeid LIKE '00001%'");//过滤供货商
                        checkBTypeType = bTypeType.Customer;
                        break;
                    case bType.Supply:
                        sql.Append(" AND typeid LIKE '00002%'");//过滤客户
                        checkBTypeType = bTypeType.Supply;
                        break;
                    case bType.All:
                    default:
                        break;
                }
            }


            dbHelper.AddParameter("@Value", btypeKeyValue);
            IHashObject record = dbHelper.SelectFirstRow(sql.ToString());
            if (record == null)
            {
                switch (checkBTypeType)
                {
                    case bTypeType.All:
                        return string.Format("{0}不存在或停用!", checkName);
                    case bTypeType.Customer:
                        return string.Format("{0}: 客户不存在或停用!", checkName);
                    default:
                        return string.Format("{0}: 供货商不存在或停用!", checkName);
                }
            }

            // A non-zero sonnum is rejected as a parent node; only records with sonnum 0 pass.
            if (record.GetValue<Int32>("sonnum") != 0)
            {
                switch (checkBTypeType)
                {
                    case bTypeType.All:
                        return string.Format("{0}不能为父节点!", checkName);
                    case bTypeType.Customer:
                        return string.Format("{0}: 客户不能为父节点!", checkName);
                    default:
                        return string.Format("{0}: 供货商不能为父节点!", checkName);
                }
            }

            btypeID = record.GetValue<String>("typeid", String.Empty);
            if (string.IsNullOrEmpty(btypeID))
            {
                switch (checkBTypeType)
                {
                    case bTypeType.All:
                        return string.Format("{0}信息不合法!", checkName);
                    case bTypeType.Customer:
                        return string.Format("{0}: 客户信息不合法!", checkName);
                    default:
                        return string.Format("{0}: 供货商信息不合法!", checkName);
                }
            }

            #region 检查当前操作员是否具备往来单位的权限

            // Operator 00001 skips the rights check entirely.
            if (configInfo.UserID != "00001")
            {
                record = null;
                // Resets the builder so the same StringBuilder holds the rights query.
                sql.Length = 0;
                // The query yields re = 0 when the operator's login row has MangerBTypeID 00001,
                // or when a btype_l row with flag 1 has a typeid that prefixes the unit's typeid;
                // otherwise it yields re = 1. A grant on 00001 thus covers 0000100012.
                sql.Append(" IF EXISTS( SELECT 1 FROM LoginUser WHERE ETypeId = @UserID AND MangerBTypeID = '00001' ) ");
                sql.Append(" OR EXISTS( SELECT 1 FROM dbo.btype_l WHERE etypeid = @UserID AND flag = 1 AND @TypeId LIKE typeid + '%' ) ");
                sql.Append(" SELECT 0 AS re");
                sql.Append(" ELSE ");
                sql.Append(" SELECT 1 AS re");

                dbHelper.AddParameter("@UserID", configInfo.UserID);
                dbHelper.AddParameter("@TypeId", btypeID);
                record = dbHelper.SelectFirstRow(sql.ToString());
                // re = 1 means no grant matched, reported with the wording for the checked scope.
                if (record.GetValue<int>("re") == 1)
                {
                    switch (checkBTypeType)
                    {
                        case bTypeType.All:
                            return string.Format("当前操作员不具备该{0}的权限!", checkName);
                        case bTypeType.Customer:
                            return string.Format("{0}: 当前操作员不具备该客户的权限!", checkName);
                        default:
                            return string.Format("{0}: 当前操作员不具备该供货商的权限!", checkName);
                    }
                }
            }
            #endregion
            

            return null;//往来单位检测无误
        }
    }
}
