/*
 * Defines an exception that carries a hash result describing why a bill check stopped, and takes
 * its Message from that hash's "message" entry, or "" if the entry is missing. The static
 * factories each build a fresh HashObject with a "type" tag and the extra keys that tag needs,
 * then wrap it in a BillCheckException. Callers throw these from the CheckError and CheckConfirm
 * helpers in BillServiceUtils_Result. The catching code can then read Result to tell an error from
 * a confirmation request, a recode or an auditing prompt.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.vch
{
    public class BillCheckException : Exception
    {
        #region 构造
        /// <summary>
        /// The hash is the real payload; Message is read from it once in the base constructor, so
        /// later edits to the hash's "message" entry do not change Message.
        /// </summary>
        private IHashObject _Result;
        public IHashObject Result { get { return _Result; } }

        public BillCheckException(IHashObject Result) : base(Result.GetValue<string>("message", "")) 
        {
            _Result = Result;
        }

        public BillCheckException(IHashObject Result, Exception InnerException)
            : base(Result.GetValue<string>("message", ""), InnerException)
        {
            _Result = Result;
        }
        #endregion

        #region 构造结果数据的方法
        /// <summary>
        /// Builds the plain error payload; the type value "error" is the one
        /// ConvertErrorToReturnData in BillServiceUtils_Result looks for.
        /// </summary>
        public static IHashObject CreateErrorResult(string Message)
        {
            IHashObject Result = new HashObject();
            Result["type"] = "error";
            Result["message"] = Message;
            return Result;
        }

        /// <summary>
        /// 创建Error异常，当有内部异常的时候处理
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        /// <returns></returns>
        public static BillCheckException CreateError(string Message, Exception InnerException)
        {
            IHashObject Result = CreateErrorResult(Message);
            return new BillCheckException(Result, InnerException);
        }

        /// <summary>
        /// 创建Error异常，没有内部异常的时候处理
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static BillCheckException CreateError(string Message)
        {
            // Passes null as the inner exception, so both overloads share one construction path.
            return CreateError(Message, null);
        }        /// <summary>
        /// 创建要选择确认的错误
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="CheckTag"></param>
        /// <returns></returns>
        public static BillCheckException CreateBillConfirm(string Message, string CheckTag)
        {
            // The checktag names the confirmation being asked for; CheckConfirm raises this only
            // when that tag is missing from the request's "billconfirmtag" list.
            IHashObject Result = new HashObject();
            Result["type"] = "billconfirm";
            Result["message"] = Message;
            Result["checktag"] = CheckTag;
            return new BillCheckException(Result);
        }
        public static BillCheckException CreateConfirm(string Message)
        {
            // Uses the same "billconfirm" type as CreateBillConfirm but sets no "checktag" key, so
            // there is no tag to match against a confirmed list.
            IHashObject Result = new HashObject();
            Result["type"] = "billconfirm";
            Result["message"] = Message;
            return new BillCheckException(Result);
        }
        /// <summary>
        /// 创建回滚的错误
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static BillCheckException CreateReCode(string Message)
        {
            IHashObject Result = new HashObject();
            Result["type"] = "recode";
            Result["message"] = Message;
            return new BillCheckException(Result);
        }

        /// <summary>
        /// 处方药品时输入成本价
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static BillCheckException CreateInputCostPrice(string Message, string typeid, string usercode, string inOutFlag,bool ifjm)
        {
            // Carries typeid, usercode, inoutflag and the ifjm flag next to the message, all under
            // lower-case keys.
            IHashObject Result = new HashObject();
            Result["typeid"] = typeid;
            Result["type"] = "inputcostprice";
            Result["message"] = Message;
            Result["usercode"] = usercode;
            Result["inoutflag"] = inOutFlag;
            Result["ifjm"] = ifjm;
            return new BillCheckException(Result);
        }        /// <summary>
        /// 创建更新往来的错误
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static BillCheckException CreateReArap(string Message)
        {
            IHashObject Result = new HashObject();
            Result["type"] = "rearap";
            Result["message"] = Message;
            return new BillCheckException(Result);
        }
        public static BillCheckException CreateAuditingConfirm(string message, string comment, int billIndexType,int vchcode, int oldvchcode,int savetag, IHashObject NewBill)
        {
            // Besides the ids and save tag, the whole new bill hash is placed under "bill";
            // CreateAuditingHaveConfirm below builds the same shape without oldvchcode and
            // savetag.
            IHashObject Result = new HashObject();
            Result["type"] = "auditingconfirm";
            Result["message"] = message;
            Result["comment"] = comment;
            Result["billindextype"] = billIndexType;
            Result["vchcode"] = vchcode;
            Result["oldvchcode"] = oldvchcode;
            Result["savetag"] = savetag;
            Result["bill"] = NewBill;
            return new BillCheckException(Result);
        }
        public static BillCheckException CreateAuditingHaveConfirm(string message, string comment, int billIndexType,int vchcode, IHashObject NewBill)
        {
            IHashObject Result = new HashObject();
            Result["type"] = "haveauditingconfirm";
            Result["message"] = message;
            Result["comment"] = comment;
            Result["billindextype"] = billIndexType;
            Result["vchcode"] = vchcode;
            Result["bill"] = NewBill;
            return new BillCheckException(Result);
        }
        #endregion
        public static BillCheckException CreateBillSaveConfirm(List<string> listMsg)
        {
            // The message is empty, so this exception's Message is "", and the texts travel in
            // "messagelist" instead; "checktaglist" holds the same literal as the
            // _Result_Confirm_List_CheckTag constant.
            IHashObject Result = new HashObject();
            Result["type"] = "billconfirmlist";
            Result["message"] = "";
            Result["messagelist"] = listMsg;
            Result["checktaglist"] = "checktaglist";
            return new BillCheckException(Result);

        }
    }
}
