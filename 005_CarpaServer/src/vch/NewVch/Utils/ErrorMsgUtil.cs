/*
 * A single shared instance maps error keys to user-facing messages. The private constructor fills
 * the table once, GetSingleton hands out that instance, and GetErrorMsgByKey looks up messages
 * with a fixed fallback.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Vch.NewVch.Utils
{
    public class ErrorMsgUtil
    {
        public enum ErrorMsgKey
        {
            NoError = 0,
            AccountNoActivation = 10,
            BillIndexAlreadyExist = 100,
            InvalidRelatedPartyInfo = 101,
            InvalidRelatedPartyForSettlementInfo = 102,
            InvalidEmployeeInfo = 103,
            VipCardAccountUseWhenNonStandardMoneyDetected = 1000,
            NoValueForParamter = 78746,
            ArgumentConvertErorrSystemBoolean = 78747,
            UnknowNoKeyFound = 88745,
            Unknow88746 = 88746,
        }

        private ErrorMsgUtil()
        {
            messageTable.Add(ErrorMsgKey.UnknowNoKeyFound, "未知错误: 88745");
            messageTable.Add(ErrorMsgKey.NoValueForParamter, "未提供参数!");
            messageTable.Add(ErrorMsgKey.ArgumentConvertErorrSystemBoolean, "传入参数无法转化为\"System.Boolean\"");
            messageTable.Add(ErrorMsgKey.BillIndexAlreadyExist, "数据库中已经存在相同的单据编号, 不能保存, 请修改后重试!");
            messageTable.Add(ErrorMsgKey.InvalidRelatedPartyForSettlementInfo, "您所填写的结算单位无效, 或该结算单位不再您的管辖范围内!");
            messageTable.Add(ErrorMsgKey.InvalidRelatedPartyInfo, "您所填写的往来单位无效, 或该往来单位不在您的管辖范围内!");
            messageTable.Add(ErrorMsgKey.InvalidEmployeeInfo, "您所填写的经手人不是有效的内部职员, 或该职员不在您的管辖范围内!");
            messageTable.Add(ErrorMsgKey.VipCardAccountUseWhenNonStandardMoneyDetected, "您所填写的经手人不是有效的内部职员, 或该职员不在您的管辖范围内!");
            messageTable.Add(ErrorMsgKey.AccountNoActivation , "您的账套没有被激活，不允许保存草稿及过账，请确认后重试！");
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the table exists when the
        /// constructor adds to it even though it is declared later.
        /// </summary>
        private Dictionary<ErrorMsgKey, string> messageTable = new Dictionary<ErrorMsgKey,string>();

        public string GetErrorMsgByKey(ErrorMsgKey key)
        {
            string result;
            bool ret = messageTable.TryGetValue(key, out result);

            // Keys without an entry, such as NoError or Unknow88746, get the same text as
            // UnknowNoKeyFound.
            if (!ret) return "未知错误: 88745";
            else return result;
        }

        /// <summary>
        /// Built by the type's static initialization, so every caller shares one message table.
        /// </summary>
        private static readonly ErrorMsgUtil errorMsg = new ErrorMsgUtil();

        public static ErrorMsgUtil GetSingleton()
        {
            return errorMsg;
        }
    }
}
