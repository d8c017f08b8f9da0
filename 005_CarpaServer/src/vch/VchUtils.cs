using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{

    /// <summary>
    /// 异常数据校验 异常，确认 异常。
    /// </summary>
    public class VchUtils
    {
        /// <summary>
        ///遇到异常数据直接抛出异常。
        /// </summary>
        /// <param name="condition">允许条件</param>
        /// <param name="err">异常</param>
        /// <param name="args">参数</param>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateError(string.Format(err, args));
        }

        /// <summary>
        /// 重载遇到异常数据throw PassVch_CheckException 异常并包含一个InnerException。
        /// </summary>
        /// <param name="condition">允许条件</param>
        /// <param name="innerException">异常</param>
        /// <param name="err">异常</param>
        /// <param name="args">参数</param>
        public static void CheckError(bool condition, Exception innerException, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateError(string.Format(err, args), innerException);
        }
        /// <summary>
        ///重载遇到异常数据throw PassVch_CheckException 异常 并加载DataTable数据。
        /// </summary>
        /// <param name="condition">允许条件</param>
        /// <param name="err">异常</param>
        /// <param name="rs">数据表</param>
        /// <param name="args">参数</param>
        public static void CheckError(bool condition, string err, DataTable rs, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateError(String.Format(err, args), rs, null);
        }

        /// <summary>
        /// 正确信息
        /// </summary>
        /// <returns></returns>
        public static IHashObject CreateOkResult()
        {
            IHashObject result = new HashObject();
            result["type"] = "ok";
            return result;
        }
        /// <summary>
        /// 保存并审核
        /// </summary>
        /// <param name="returnbillcode"></param>
        /// <returns></returns>
        public static IHashObject CreateAuditOkResult(string returnbillcode)
        {
            IHashObject result = new HashObject();
            result["type"] = "ok";
            result["returnbillcode"] = returnbillcode;
            return result;
        }
        /// <summary>
        /// 判断存在
        /// </summary>
        /// <param name="chkStr">判断</param>
        /// <param name="arrStr">集合</param>
        /// <returns></returns>
        public static bool CheckExists(string chkStr, string arrStr)
        {
            string[] arrays = arrStr.Split(',');
            foreach (string str in arrays)
            {
                if (str == chkStr) return true;
            }
            return false;
        }
        /// <summary>
        /// 判断存在
        /// </summary>
        /// <param name="chkBillType"></param>
        /// <param name="arrBillType"></param>
        /// <returns></returns>
        public static bool CheckExists(BillType chkBillType, params BillType[] arrBillType)
        {
            foreach (BillType type in arrBillType)
            {
                if (type == chkBillType) return true;
            }
            return false;
        }
        /// <summary>
        ///  抛出需确认的异常信息 msg=string,num=0
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <param name="args"></param>
        public static void CheckBillConfirm(bool condition, int i, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateBillConfirm(string.Format(err, args), i);
        }
        /// <summary>
        /// 抛出需确认的异常信息 msg=string,num=重载
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="i"></param>
        /// <param name="err"></param>
        /// <param name="args"></param>
        public static void CreateBillTopLowPriceConfirm(bool condition, int i, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateBillTopLowPriceConfirm(string.Format(err, args), i);

        }

        /// <summary>
        /// 抛出 msg=string 的异常信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <param name="args"></param>
        public static void CheckCofirm(bool condition, string err, params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateConfirm(string.Format(err, args));
        }

        /// <summary>
        /// 抛出异常信息 num=1
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="i"></param>
        /// <param name="err"></param>
        /// <param name="args"></param>
        public static void CreateVirtualStockConfirm(bool condition, int i = 0, string err = "", params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateVirtualStockConfirm(string.Format(err, args), i);
        }

        public static void CreateLicenceConfirm(bool condition, int i, string err = "", params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateLicenceConfirm(string.Format(err, args), i);
        }

        public static void CreateAuditingTempLateMessage(bool condition, int i, string err = "", params object[] args)
        {
            if (condition) throw PassVch_CheckException.CreateAuditingTempLateMessage(string.Format(err, args), i);
        }

        public static void CreateStockAlarmMessage(IHashObjectList msg, int i, int inout)
        {
            throw PassVch_CheckException.CreateStockAlarmMessage(msg, i, inout);
        }
    
    }
}
