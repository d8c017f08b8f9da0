/*
 * Carries a bill-check outcome as an exception. The payload is an IHashObject: its "type" key
 * names the kind of response the caller should give, and its "message" key becomes
 * Exception.Message. Each static factory builds a payload with a fixed type string plus the keys
 * that type needs, then wraps it; only CreateError can attach an inner exception. Callers read the
 * payload back through Result.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据校验异常
    /// </summary>
    public class VchCheckException : Exception
    {
        /// <summary>
        /// 对象类型：error，返回错误信息，billconfirm，需要进行单据提示
        /// message，返回消息,checkindex，错误项条码
        /// </summary>
        IHashObject result;
        /// <summary>
        /// 获取校验结果
        /// </summary>
        public IHashObject Result
        {
            // Returns the same payload object the exception was built with.
            get { return result; }
        }

        /// <summary>
        /// 创建新的单据校验异常
        /// </summary>
        public VchCheckException(IHashObject result)
            : base((string)result["message"])
        {
            // The base constructor has already cast result["message"] to string, so a null payload
            // or a non-string message fails before this assignment.
            this.result = result;
        }
        /// <summary>
        /// 创建错误的业务异常对象
        /// </summary>
        public VchCheckException(IHashObject result, Exception innerException)
            : base((string)result["message"], innerException)
        {
            this.result = result;
        }
        /// <summary>
        /// 创建错误的业务异常对象
        /// </summary>
        public static VchCheckException CreateError(string message, Exception innerException)
        {
            // An "error" payload holds only type and message; innerException may be null.
            IHashObject result = new HashObject();
            result["type"] = "error";
            result["message"] = message;
            return new VchCheckException(result, innerException);
        }
        /// <summary>
        /// 创建错误的业务异常对象
        /// </summary>
        public static VchCheckException CreateError(string message)
        {
            // Delegates with no inner exception.
            return CreateError(message, null);
        }
        /// <summary>
        /// 创建单据确认的业务异常对象
        /// </summary>
        public static VchCheckException CreateBillConfirm(string message, int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "billconfirm";
            result["message"] = message;
            // checkindex tells the caller which item the confirmation is about.
            result["checkindex"] = checkIndex;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建进销存的最低限价的业务异常对象
        /// </summary>
        public static VchCheckException CreatePtypeMininumMsg(string message, int promptType, int index)
        {
            IHashObject result = new HashObject();
            result["type"] = "ptypeMininum";
            result["message"] = message;
            // The keys promptType and PtypeMiniNumCheckIndex are stored with exactly this casing.
            result["promptType"] = promptType;
            result["PtypeMiniNumCheckIndex"] = index;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建单据提示确认的业务异常对象
        /// </summary>
        public static VchCheckException CreateConfirm(string message)
        {
            IHashObject result = new HashObject();
            result["type"] = "confirm";
            result["message"] = message;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建需要录入成本价的业务异常对象
        /// </summary>
        public static VchCheckException CreateInputCostPrice(string userCode, string fullName, string kfullname, string typeid, string usercode, string inOutFlag, bool ifjm, string ktypeid)
        {
            IHashObject result = new HashObject();
            result["typeid"] = typeid;
            result["type"] = "inputcostprice";
            result["fullname"] = fullName;
            result["usercode"] = usercode;
            result["kfullname"] = kfullname;
            result["inoutflag"] = inOutFlag;
            result["ifjm"] = ifjm;
            result["ktypeid"] = ktypeid;
            // The message is set to an empty string so the base constructor's cast gets a string;
            // ifjm is stored as a bool, and the other values as given.
            result["message"] = "";
            return new VchCheckException(result);
        }
        /// <summary>
        /// 带商品多单位的换货和退换业务异常对象
        /// </summary>
        /// <param name="message">多单位换算错误消息</param>
        /// <returns></returns>
        public static VchCheckException CreateChangeGoodsMsg(string message)
        {
            IHashObject result = new HashObject();
            // Builds the same payload as CreateError, type "error" with a message, but never with
            // an inner exception.
            result["type"] = "error";
            result["message"] = message;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 带多单位换货和退换确认商品换算异常
        /// </summary>
        /// <param name="message">返回前端消息</param>
        /// <returns></returns>
        public static VchCheckException CreateChangeGoodsConfirmPtype(string message)
        {
            IHashObject result = new HashObject();
            // This and the next two factories differ only in their type string.
            result["type"] = "changegoodsconfirmforptype";
            result["message"] = message;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 带多单位换货和退换确认换货金额计算的业务异常对象
        /// </summary>
        public static VchCheckException CreateChangeGoodsConfirmMoney(string message)
        {
            IHashObject result = new HashObject();
            result["type"] = "changegoodsconfirmformoney";
            result["message"] = message;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 带多单位换货和退换确认数量计算异常
        /// </summary>
        public static VchCheckException CreateChangeGoodsConfirmCount(string message)
        {
            IHashObject result = new HashObject();
            result["type"] = "changegoodsconfirmforcount";
            result["message"] = message;
            return new VchCheckException(result);
        }

        /// <summary>
        /// 创建业务重新运行配置并计算的业务异常对象
        /// </summary>
        public static VchCheckException CreateReCode(string message, string savetag)
        {
            IHashObject result = new HashObject();
            result["type"] = "recode";
            result["message"] = message;
            // savetag is passed through as a string here, while the auditing confirmation stores
            // it as an int.
            result["savetag"] = savetag;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建业务重新更新收款付款的业务异常对象
        /// </summary>
        public static VchCheckException CreateReArap(string message)
        {
            IHashObject result = new HashObject();
            // A "rearap" payload carries only type and message.
            result["type"] = "rearap";
            result["message"] = message;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建单据审核提示确认类型的业务异常对象
        /// </summary>
        public static VchCheckException CreateAuditingConfirm(string message, string comment, int billIndexType, int vchcode, int oldvchcode, int savetag, IHashObject NewBill)
        {
            IHashObject result = new HashObject();
            // The new bill object itself goes under "bill", alongside vchcode, oldvchcode and
            // savetag as ints.
            result["type"] = "auditingconfirm";
            result["message"] = message;
            result["comment"] = comment;
            result["billindextype"] = billIndexType;
            result["vchcode"] = vchcode;
            result["oldvchcode"] = oldvchcode;
            result["savetag"] = savetag;
            result["bill"] = NewBill;
            return new VchCheckException(result);
        }
        /// <summary>
        /// 创建单据审核提示确认领取商品的业务异常对象
        /// </summary>
        public static VchCheckException CreateAuditingHaveConfirm(string message, string comment, int billIndexType, int vchcode, IHashObject NewBill)
        {
            IHashObject result = new HashObject();
            // Like "auditingconfirm", but without oldvchcode or savetag.
            result["type"] = "haveauditingconfirm";
            result["message"] = message;
            result["comment"] = comment;
            result["billindextype"] = billIndexType;
            result["vchcode"] = vchcode;
            result["bill"] = NewBill;
            return new VchCheckException(result);
        }
    }
}
