/*
 * Builds the page action for a new bill. The public overload maps a module id to a bill type
 * through the service, and the private one creates that type's action with parameters for a new,
 * unsaved bill.
 */
using System;
using System.Windows.Controls;
using System.IO.IsolatedStorage;

using Carpa.Collections;
using Galbenia.Windows.Controls;

using CarpaClient.vch;
using CarpaServer.vch.Proxy;

namespace CarpaClient.MenuFactory
{
    /// <summary>
    /// 单据菜单创建工具
    /// </summary>
    internal class BillMenuCreateTool
    {
        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="ModuleId">模块Id</param>
        public static PageAction NewBill(string ModuleId)
        {
            // An empty module id yields null instead of an action.
            if (string.IsNullOrEmpty(ModuleId))
            {
                return null;
            }
            string VchTypeId="";
            VchServiceUtils_ServiceMethodProxy vchService = new VchServiceUtils_ServiceMethodProxy();
            // A null reply converts to 0 and a non-numeric one throws FormatException in
            // Convert.ToInt32.
            VchTypeId = vchService.GetVchTypeFromModuleId(ModuleId);
            //获得单据类型
            return NewBill(Convert.ToInt32(VchTypeId));
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        private static PageAction NewBill(int VchType)
        {
            PageAction action = VchUtils_OperateBill.GetBillAction(VchType);
            // 不支持的类型
            if (action == null)
            {
                // Unknown bill types are refused with an exception.
                throw new Exception("单据类型未定义！");
            }

            IHashObject pageParams = new HashObject();
            pageParams["VchType"] = VchType;
            // A bill code of 0 together with the New open type marks a bill that has not been
            // saved yet.
            pageParams["VchCode"] = 0;
            pageParams["VchOpenType"] = VchUtils_OperateBill.VchOpenType.New;
            // The new parameter object replaces any parameters the action already had.
            action.PageParams = pageParams;
            return action;
        }
    }
}
