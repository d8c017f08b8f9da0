/*
 * Holds the key and type strings of the result hash, plus helpers that either throw
 * BillCheckException when a condition holds or build result hashes. CheckError and CheckConfirm
 * abort bill processing by throwing, while CreateOkResult, CreateReCodeResult and GetReturnObject
 * build the values returned on success or for POS callers. CheckIsOk and ConvertErrorToReturnData
 * read a result back through the same "type" key.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.vch
{
    public static class BillServiceUtils_Result
    {
        #region RESULT数据
        public const string _Result_Type = "type";
        public const string _Result_Ok = "ok";
        public const string _Result_Message = "message";
        public const string _Result_Message_List = "messagelist";
        public const string _Result_Error = "error";
        public const string _Result_Confirm = "billconfirm";
        public const string _Result_Confirm_List = "billconfirmlist";
        public const string _Result_Confirm_List_CheckTag = "checktaglist";
        public const string _Result_Confirm_Tag = "billconfirmtag";
        public const string _Result_Confirm_CheckTag = "checktag";
        public const string _Result_ReCode = "recode";
        #endregion
        #region 抛出异常方法
        /// <summary>
        /// 当 Condition 为true的时候，抛出异常，异常的消息格式化 ErrorMessage, Args
        /// </summary>
        public static void CheckError(bool Condition, string ErrorMessage, params object[] Args)
        {
            // Args go through string.Format, so any brace in ErrorMessage must be a placeholder or
            // escaped; a bad format string throws FormatException instead of the bill exception.
            if (Condition)
                throw BillCheckException.CreateError(string.Format(ErrorMessage, Args));
        }

        public static void CheckError(bool Condition, System.Exception InnerException, string ErrorMessage, params object[] Args)
        {
            if (Condition)
                throw BillCheckException.CreateError(string.Format(ErrorMessage, Args), InnerException);
        }

        /// <summary>
        /// A call with only a condition and a message binds to this overload rather than the params
        /// form, so the message is used as written and braces in it are not parsed.
        /// </summary>
        public static void CheckError(bool Condition, string ErrorMessage)
        {
            if (Condition)
                throw BillCheckException.CreateError(ErrorMessage);
        }

        /// <summary>
        /// The returned "bill" is NewBill, but billno and billcode are read from the incoming Bill,
        /// each defaulting to "".
        /// </summary>
        public static IHashObject CreateOkResult(IHashObject Bill, IHashObject NewBill)
        {
            IHashObject Result = new HashObject();
            Result[_Result_Type] = _Result_Ok;
            Result["bill"] = NewBill;
            Result["billno"] = Bill.GetValue<string>("billno", "");
            Result["billcode"] = Bill.GetValue<string>("billcode", "");

            return Result;

        }
        #endregion
        #region 验证是否选择确认
        public static void CheckConfirm(bool Condition, string Message, IHashObject Params, string CheckTag)
        {
            if (Condition)
            {
                // If the request has no "billconfirmtag" list, an empty one is used, so a true
                // condition always throws. For example, CheckTag "stock" with ["price"] gives
                // IndexOf -1 and a throw, while ["price","stock"] passes.
                System.Collections.IList _ConfirmTag = Params.ContainsKey(_Result_Confirm_Tag) ? Params.GetValue<System.Collections.IList>(_Result_Confirm_Tag) : new System.Collections.Generic.List<string>();
                if (_ConfirmTag.IndexOf(CheckTag) < 0)
                {
                    throw BillCheckException.CreateBillConfirm(Message, CheckTag);
                }
            }
        }
        #endregion

        #region 构造POS机过来的数据
        public static IHashObject CreateReCodeResult(IHashObject Bill)
        {
            IHashObject Result = new HashObject();
            Result[_Result_Type] = _Result_ReCode;
            Result["bill"] = Bill;
            return Result;
        }
        #endregion
        #region
        /// <summary>
        /// 检查数据是否处理成功
        /// </summary>
        /// <param name="ResultData"></param>
        /// <returns></returns>
        public static bool CheckIsOk(IHashObject ResultData)
        {
            // A result with no "type" key reads as "" and counts as not ok.
            return ResultData.GetValue<string>(_Result_Type, "") == _Result_Ok;
        }
        #endregion
        #region POS机自动采集接口
        public static IHashObject GetReturnObject(string Msg)
        {
            // The returndata value is 0 when Msg is null or empty and -1 otherwise, with Msg
            // passed through as returnmessage.
            IHashObject obj = new HashObject(new string[] { "returndata", "returnmessage" }, new object[] { string.IsNullOrEmpty(Msg) ? 0 : -1, Msg });
            return obj;
        }

        public static IHashObject ConvertErrorToReturnData(IHashObject ResultData)
        {
            IHashObject _ResultData = ResultData.Clone();
            // Only error results are reshaped into the returndata/returnmessage form; any other
            // type is returned as the cloned hash unchanged.
            if (_ResultData.GetValue<string>(_Result_Type, "") == _Result_Error)
            {
                //处理成功返回0，失败返回-1，任务结束返回1
                _ResultData["returndata"] = -1;
                _ResultData["returnmessage"] = _ResultData.GetValue<string>(_Result_Message, "");
                if (_ResultData.ContainsKey(_Result_Type)) _ResultData.Remove(_Result_Type);
                if (_ResultData.ContainsKey(_Result_Message)) _ResultData.Remove(_Result_Message);
                _ResultData[_Result_Type] = _ResultData.GetValue<string>(_Result_Type, "");
                return _ResultData;

            }
            else
                return _ResultData;
        }
        #endregion
    }
}
