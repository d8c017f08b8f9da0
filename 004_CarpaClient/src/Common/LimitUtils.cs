using System;
using System.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 操作员权限：每个权限编号(limitID)在权限字符串中占4位，依次为 查看、录入、过账、打印，'1' 为有权限
    /// (用户及权限设置页 Base/UserLimitAction 编辑的就是这个字符串)。当前操作员的权限字符串来自客户端缓存 operatorlimit。
    /// </summary>
    public class LimitUtils : IClientCacheConsumer
    {
        public const string CacheName = "operatorlimit"; //客户端缓存中键名：当前操作员的权限字符串

        /// <summary>系统管理员，拥有全部权限</summary>
        public const string AdminUserID = "00000";

        /// <summary>无权查看时，表格中价格、金额显示的文字</summary>
        public const string ReplaceValue = "***";

        const int FlagCount = 4;
        static readonly string[] FlagNames = { "查看", "录入", "过账", "打印" };

        static string userLimit = string.Empty;

        /// <summary>当前操作员的权限字符串(缓存送来的)</summary>
        public static string UserLimit
        {
            get { return userLimit; }
        }

        /// <summary>用户权限设置页登记的全部权限项(limitName, limitID, limitPageNo)，提交给服务器</summary>
        public static IList ALimit = new ArrayList();

        public void SetData(object value)
        {
            userLimit = value == null ? string.Empty : value.ToString();
        }

        /// <summary>权限种类在4位权限中的位置：OperatorLimit 的种类值 -2 查看、-3 录入、-4 过账、-5 打印</summary>
        public static int FlagIndex(int kind)
        {
            int index = -2 - kind;
            return index >= 0 && index < FlagCount ? index : 0;
        }

        /// <summary>取某个权限编号的4位权限；系统管理员全部为1，字符串中没有的为0</summary>
        public static string GetLimitStr(int limitID, string limitString, string userID)
        {
            if (userID == AdminUserID)
            {
                return new string('1', FlagCount);
            }
            limitString = limitString ?? string.Empty;
            int start = limitID * FlagCount;
            if (limitID < 0 || start + FlagCount > limitString.Length)
            {
                return new string('0', FlagCount);
            }
            return limitString.Substring(start, FlagCount);
        }

        /// <summary>把某个权限编号的4位权限写回权限字符串，字符串不够长时用0补齐</summary>
        public static string SetLimitStr(int limitID, string limitStr, string limitString)
        {
            limitString = (limitString ?? string.Empty).PadRight((limitID + 1) * FlagCount, '0');
            return limitString.Substring(0, limitID * FlagCount) + limitStr
                + limitString.Substring((limitID + 1) * FlagCount);
        }

        /// <summary>权限字符串 limitString 中，权限编号 limitID 是否有 kind 种权限；不是四种之一的 kind 没有权限位</summary>
        public static bool GetLimit(int limitID, int kind, string limitString)
        {
            int index = -2 - kind;
            if (index < 0 || index >= FlagCount)
            {
                return false;
            }
            return GetLimitStr(limitID, limitString, string.Empty)[index] == '1';
        }

        /// <summary>当前操作员是否有权限；没有权限且 warn 不为0时提示并中止操作</summary>
        public static bool Limit(int limitID, OperatorLimit kind, int warn)
        {
            string message;
            if (GetLimitMessage(limitID, kind, out message))
            {
                return true;
            }
            if (warn != 0)
            {
                ShowError(message);
            }
            return false;
        }

        public static bool Limit(int limitID, OperatorLimit kind)
        {
            return Limit(limitID, kind, 0);
        }

        public static bool Limit(int limitID, OperatorLimit kind, bool warn)
        {
            return Limit(limitID, kind, warn ? 1 : 0);
        }

        /// <summary>当前操作员是否有该权限的查看权限(不提示)</summary>
        public static bool Limit(int limitID)
        {
            return Limit(limitID, OperatorLimit.LIMIT_BROWSE, 0);
        }

        /// <summary>当前操作员是否有权限，没有时 message 为提示文字</summary>
        public static bool GetLimitMessage(int limitID, OperatorLimit kind, out string message)
        {
            message = string.Empty;
            if (UserInfo.UserID == AdminUserID || GetLimit(limitID, (int)kind, userLimit))
            {
                return true;
            }
            message = string.Format("您没有该功能的{0}权限！", FlagNames[FlagIndex((int)kind)]);
            return false;
        }

        public static bool GetPower(int limitID, OperatorLimit kind, ref string message)
        {
            return GetLimitMessage(limitID, kind, out message);
        }

        /// <summary>管理员返回 "admin"，有权限返回 "user"，没有权限时 warn 为0返回 "other"，否则返回提示文字</summary>
        public static string LimitNew(int limitID, OperatorLimit kind, int warn)
        {
            if (UserInfo.UserID == AdminUserID)
            {
                return "admin";
            }
            string message;
            if (GetLimitMessage(limitID, kind, out message))
            {
                return "user";
            }
            return warn == 0 ? "other" : message;
        }

        /// <summary>单据没有录入权限时的提示，如 BrowsMergeVch 的 "您没有销售单和销售退货单录入权限！"：单据名取单据类型表(BillTypeExt.GetBillTypes)，表中没有的为 "该单据"</summary>
        public static string GetVchLimit(int vchType)
        {
            return "您没有" + (((BillType)vchType).CheckBillInfo(2, 0) ?? "该单据") + "录入权限！";
        }

        /// <summary>菜单功能是否可用：没有权限编号的菜单总可用，否则要有查看权限</summary>
        public static bool CheckMenuLimit(int limitID)
        {
            return limitID <= 0 || Limit(limitID, OperatorLimit.View, 0);
        }

        static void ShowError(string message)
        {
            UIUtils.CheckError(true, message);
        }
    }
}
