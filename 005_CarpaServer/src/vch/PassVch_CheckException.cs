using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Thrown during bill checks to carry a result hash back to the client. Result["type"] tells
    /// the kind, and Result["message"] becomes the exception message.
    /// </summary>
    public class PassVch_CheckException : Exception
    {
        private IHashObject result;

        public IHashObject Result
        {
            get { return result; }
        }


        /// <summary>
        /// The message is cast to string, so a non-string value throws InvalidCastException, and a
        /// missing or null one leaves the message null.
        /// </summary>
        public PassVch_CheckException(IHashObject result)
            : base((string)result["message"])
        {
            this.result = result;
        }

        public PassVch_CheckException(IHashObject result, Exception innerException)
            : base((string)result["message"], innerException)
        {
            this.result = result;
        }

        public static PassVch_CheckException CreateError(string message, Exception innerException)
        {
            IHashObject result = new HashObject();
            result["type"] = "error";
            result["message"] = message;
            return new PassVch_CheckException(result, innerException);
        }
        /// <summary>
        /// Same as the plain error, but it also carries a DataTable under "errortable".
        /// </summary>
        public static PassVch_CheckException CreateError(string message, DataTable rs, Exception innerException)
        {
            IHashObject result = new HashObject();
            result["type"] = "error";
            result["message"] = message;
            result["errortable"] = rs;
            return new PassVch_CheckException(result, innerException);
        }

        /// <summary>
        /// An error with no inner exception.
        /// </summary>
        public static PassVch_CheckException CreateError(string message)
        {
            return CreateError(message, null);
        }

        /// <summary>
        /// The check index is returned in the result as "checkindex".
        /// </summary>
        public static PassVch_CheckException CreateBillConfirm(string message, int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "billconfirm";
            result["message"] = message;
            result["checkindex"] = checkIndex;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateBillTopLowPriceConfirm(string message, int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "toplowpriceconfirm";
            result["message"] = message;
            result["checkindex"] = checkIndex;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateConfirm(string message)
        {
            IHashObject result = new HashObject();
            result["type"] = "confirm";
            result["message"] = message;
            return new PassVch_CheckException(result);
        }

        /// <summary>
        /// Carries the user code, in/out flag and ktype id for the cost price prompt.
        /// </summary>
        public static PassVch_CheckException CreateInputCostPrice(string message, string usercode, string inOutFlag, string kTypeID)
        {
            IHashObject result = new HashObject();
            result["type"] = "inputcostprice";
            result["message"] = message;
            result["usercode"] = usercode;
            result["inoutflag"] = inOutFlag;
            result["ktypeid"] = kTypeID;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateReCode(string message)
        {
            IHashObject result = new HashObject();
            result["type"] = "recode";
            result["message"] = message;
            return new PassVch_CheckException(result);
        }

        /// <summary>
        /// Returns the bill index type and number id along with the comment.
        /// </summary>
        public static PassVch_CheckException CreateAuditingConfirm(string message, string comment,
            int billIndexType, int billNumberId)
        {
            IHashObject result = new HashObject();
            result["type"] = "auditingconfirm";
            result["message"] =message;
            result["comment"] = comment;
            result["billindextype"] = billIndexType;
            result["billnumberid"] = billNumberId;
            return new PassVch_CheckException(result);
        }


        public static PassVch_CheckException CreateVirtualStockConfirm(string message, int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "virtualstockconfirm";
            result["message"] = message;
            result["checkindex"] = checkIndex;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateLicenceConfirm(string message, int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "licenceconfirm";
            result["message"] = message;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateAuditingTempLateMessage(string message,int checkIndex)
        {
            IHashObject result = new HashObject();
            result["type"] = "templatemessage";
            result["message"] = message;
            return new PassVch_CheckException(result);
        }

        public static PassVch_CheckException CreateStockAlarmMessage(IHashObjectList msg, int checkIndex,int inout)
        {
            IHashObject result = new HashObject();
            result["type"] = "stockalarm";
            result["msg"] = msg;
            result["inout"] = inout;
            // The message is set to an empty string so the constructor has a string to pass on.
            // The stock lines travel under "msg", and the direction under "inout".
            result["message"] = string.Empty;
            return new PassVch_CheckException(result);
        }
    }
}
