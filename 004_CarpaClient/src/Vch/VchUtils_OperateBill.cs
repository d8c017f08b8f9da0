/*
 * Opens bill forms in new, edit, view, accept and copy-and-post modes. Every opening method first
 * resolves the bill's page action through GetBillAction, which maps a numeric bill type to a
 * configured class and picks the goods or money action from its base class. An unknown type shows
 * an alert and stops. Each method then builds page parameters holding the type, code and open
 * mode, attaches an optional close callback, and shows the form as an MDI child. The string
 * overloads and the shorter overloads convert or default their arguments and forward to the
 * fullest overload.
 */
using System;
using System.Collections;

using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.vch.Proxy;
using Carpa.Net;

namespace CarpaClient.vch
{
    /// <summary>
    /// 单据操作公用处理
    /// </summary>
    public static class VchUtils_OperateBill
    {
        /// <summary>
        /// 单据打开方式
        /// </summary>
        public enum VchOpenType
        {
            /// <summary>
            /// 新建单据
            /// </summary>
            New = 0,
            /// <summary>
            /// 编辑单据
            /// </summary>
            Edit = 1,
            /// <summary>
            /// 查看单据
            /// </summary>
            Show = 2,
            /// <summary>
            /// 接受单据
            /// </summary>
            Accept = 4,
            /// <summary>
            /// 复制单据
            /// </summary>
            PassAll = 5
        }

        /// <summary>
        /// 数量列显示选项
        /// </summary>
        public enum VchUseColumn
        {
            /// <summary>
            /// 默认
            /// </summary>
            DefaultColumn = 0,
            /// <summary>
            /// 系统包装数量
            /// </summary>
            PackColumn,
            /// <summary>
            /// 基本数量
            /// </summary>
            DBUnitColumn
        }

        /// <summary>
        /// 得到对应单据Action
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <returns>PageAction</returns>
        public static PageAction GetBillAction(int VchType)
        {
            PageAction page = null;
            // The type number is looked up as a string key in VchConfig.VchClassType. An unmapped
            // type returns null, which every caller turns into the undefined-type alert.
            if (!VchConfig.VchClassType.ContainsKey(VchType.ToString()))
                return page;

            // A class name that Type.GetType cannot resolve also leaves page null.
            Type objType = Type.GetType((string)VchConfig.VchClassType[VchType.ToString()]);
            if (objType != null)
            {
                // Goods bills match GoodsBillBase as parent or grandparent, or OrderBillBase as
                // parent. Money bills match MoneyBillBase as parent or grandparent. Any other
                // class gives null.
                if (objType.BaseType.FullName == typeof(GoodsBillBase).ToString() ||
                   objType.BaseType.BaseType.FullName == typeof(GoodsBillBase).ToString() ||
                   objType.BaseType.FullName == typeof(OrderBillBase).ToString()) //存货单据
                {
                    page = new GoodsBillAction();
                }
                else if (objType.BaseType.FullName == typeof(MoneyBillBase).ToString() ||
                    objType.BaseType.BaseType.FullName == typeof(MoneyBillBase).ToString()) //往来单据
                {
                    page = new MoneyBillAction();
                }
            }
            return page;
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        /// <param name="ModuleId">模块Id</param>
        public static void NewBill(string ModuleId)
        {
            if (string.IsNullOrEmpty(ModuleId))
                return;

            string VchType = "";
            // Module 0901 has no fixed bill type. The user picks one in a selector, and the bill
            // is opened from the callback passed to it, so this method returns before anything is
            // opened.
            if (ModuleId == "0901")
            {
                SelectorActionAfterClosed SAAC = NothingControlClosed;
                SelectorUtils.NoControlCallSelector(SAAC, "V", "", "", false, true);
                void NothingControlClosed(object sender, EventArgs e, IHashObject selecteddata)
                {
                    // Closing with no data, or with an empty returndata list, opens nothing.
                    // Otherwise the vchtype of the first returned row is used.
                    if (selecteddata == null)
                        return;

                    IList retObj = selecteddata.GetValue<IList>("returndata");
                    if (retObj == null || retObj.Count == 0)
                        return;
                    VchType = (retObj[0] as IHashObject).GetValue<string>("vchtype");
                    NewBill(Convert.ToInt32(VchType));
                };
                return;
            }

            VchServiceUtils_ServiceMethodProxy vms = new VchServiceUtils_ServiceMethodProxy();
            // Other modules ask the server proxy for the bill type, and an empty answer shows a
            // message instead of opening a bill. A non-numeric answer makes Convert.ToInt32 throw.
            VchType = vms.GetVchTypeFromModuleId(ModuleId);

            if (VchType == "")
            {
                UIUtils.ShowMessage("未找到相关单据，操作失败！");
                return;
            }

            NewBill(Convert.ToInt32(VchType));
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        public static void NewBill(int VchType)
        {
            NewBill(VchType, null);
        }

        /// <summary>
        /// 带参数传出,用最初的参数类型
        /// </summary>
        /// <param name="VchType"></param>
        /// <param name="Params"></param>
        public static void NewLoadBill(int VchType, IHashObject Params)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return;

            // The caller's Params object is written to and used as the page parameters, so its
            // VchType, VchCode and VchOpenType keys are overwritten. No close callback is attached
            // here.
            Params["VchType"] = VchType;
            Params["VchCode"] = 0;
            Params["VchOpenType"] = VchOpenType.New;
            page.PageParams = Params;

            page.ExecuteMDI();
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="AfterVchClosed">关闭回调方法</param>
        public static void NewBill(int VchType, VchUtils_AfterVchCloseHandler AfterVchClosed)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return;

            IHashObject PageParams = new HashObject();
            // VchCode 0 together with the New open mode marks a bill that does not exist yet.
            PageParams["VchType"] = VchType;
            PageParams["VchCode"] = 0;
            PageParams["VchOpenType"] = VchOpenType.New;
            page.PageParams = PageParams;

            // The close callback is set only on the two action types GetBillAction can return. A
            // null callback is stored as it is.
            if (page is GoodsBillAction)
                (page as GoodsBillAction)._CloseHandler = AfterVchClosed;

            if (page is MoneyBillAction)
                (page as MoneyBillAction)._CloseHandler = AfterVchClosed;

            page.ExecuteMDI();
        }


        /// <summary>
        /// 编辑指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void EditBill(string VchType, int VchCode)
        {
            // Convert.ToInt32 throws if VchType is not a number.
            EditBill(Convert.ToInt32(VchType), VchCode);
        }

        /// <summary>
        /// 编辑指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void EditBill(int VchType, int VchCode)
        {
            EditBill(VchType, VchCode, null);
        }

        /// <summary>
        /// 编辑指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        /// <param name="AfterVchClosed">单据关闭事件</param>
        public static void EditBill(int VchType, int VchCode, VchUtils_AfterVchCloseHandler AfterVchClosed)
        {
            EditBill(VchType, VchCode, AfterVchClosed, null);
        }

        /// <summary>
        /// 编辑单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void EditBill(int VchType, int VchCode, VchUtils_AfterVchCloseHandler AfterVchClosed, IHashObject Params)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return;

            IHashObject PageParams = new HashObject();
            PageParams["VchType"] = VchType;
            PageParams["VchCode"] = VchCode;
            PageParams["VchOpenType"] = VchOpenType.Edit;
            // Without overwrite, extra Params only add keys, so the fixed type, code and Edit mode
            // always win. A null Params adds nothing.
            VchUtils_Data.CopyHashObject(PageParams, Params, false);

            page.PageParams = PageParams;

            if (page is GoodsBillAction)
                (page as GoodsBillAction)._CloseHandler = AfterVchClosed;

            if (page is MoneyBillAction)
                (page as MoneyBillAction)._CloseHandler = AfterVchClosed;

            page.ExecuteMDI();
        }

        /// <summary>
        /// 单据复制
        /// </summary>
        /// <param name="VchType"></param>
        /// <param name="VchCode"></param>
        /// <param name="AfterVchClosed"></param>
        public static Form PassBill(int VchType, int VchCode, VchUtils_AfterVchCloseHandler AfterVchClosed)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return null;

            IHashObject PageParams = new HashObject();
            PageParams["VchType"] = VchType;
            PageParams["VchCode"] = VchCode;
            // A copy opens in Edit mode with the PassAll flag "1", not with the PassAll open type.
            PageParams["VchOpenType"] = VchOpenType.Edit;
            PageParams["PassAll"] = "1";

            page.PageParams = PageParams;

            if (page is GoodsBillAction)
                (page as GoodsBillAction)._CloseHandler = AfterVchClosed;

            if (page is MoneyBillAction)
                (page as MoneyBillAction)._CloseHandler = AfterVchClosed;

            page.ExecuteMDI();
            // The form is returned to the caller. The posting step below runs from the form's
            // Loaded event.
            Form form = page.Form;
            page.Form.Loaded += new EventHandler(delegate
            {
                // For GoodsBill_24 the summary handler runs first, so the grid totals are
                // recalculated before posting.
                if (page is GoodsBillAction)
                {
                    GoodsBillAction gb = page as GoodsBillAction;
                    if (gb._Bill is GoodsBill_24)
                    {
                        (gb._Bill as GoodsBill_24).GridSummaryChanged(null, null);
                    }
                }
                // If the post button is enabled it is clicked to post the copy. Otherwise the user
                // is told they lack posting rights, and the form closes once the message is
                // dismissed.
                if (page.Form.FindControl<Button>("btnSaveStore").IsEnabled)
                {
                    page.Form.FindControl<Button>("btnSaveStore").DoClick();
                }
                else
                {
                    string strMessage = "无此单据过账权限！";
                    MessageBox.Show(strMessage, new MessageBoxShowClosedHandler(delegate
                    {
                        page.Form.Close();
                    }));
                }
            }
            );
            return form;
        }



        /// <summary>
        /// 以查看方式打开指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void ShowBill(string VchType, int VchCode)
        {
            ShowBill(Convert.ToInt32(VchType), VchCode);
        }

        /// <summary>
        /// 以查看方式打开指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void ShowBill(int VchType, int VchCode)
        {
            ShowBill(VchType, VchCode, null);
        }

        /// <summary>
        /// 以查看方式打开指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void ShowBill(int VchType, int VchCode, IHashObject Params)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return;

            IHashObject PageParams = new HashObject();
            PageParams["VchType"] = VchType;
            PageParams["VchCode"] = VchCode;
            PageParams["VchOpenType"] = VchOpenType.Show;
            VchUtils_Data.CopyHashObject(PageParams, Params, false);
            page.PageParams = PageParams;

            // The form service's failure callback is replaced with one that does nothing, before
            // the form is opened.
            page.Form.Service.FailedCallback = delegate(Exception ex) { };
            page.ExecuteMDI();

        }

        /// <summary>
        /// 以接受方式打开指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void AcceptBill(int VchType, int VchCode)
        {
            AcceptBill(VchType, VchCode, null);
        }

        /// <summary>
        /// 以接受方式打开指定的单据
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <param name="VchCode">单据编码</param>
        public static void AcceptBill(int VchType, int VchCode, VchUtils_AfterVchCloseHandler AfterVchClosed)
        {
            PageAction page = GetBillAction(VchType);

            if (UIUtils.CheckAlert(page == null, "单据类型未定义！"))
                return;

            IHashObject PageParams = new HashObject();
            PageParams["VchType"] = VchType;
            PageParams["VchCode"] = VchCode;
            // Accept mode takes no extra parameters, unlike the edit and view methods.
            PageParams["VchOpenType"] = VchOpenType.Accept;

            page.PageParams = PageParams;
            if (page is GoodsBillAction)
                (page as GoodsBillAction)._CloseHandler = AfterVchClosed;

            if (page is MoneyBillAction)
                (page as MoneyBillAction)._CloseHandler = AfterVchClosed;
            page.ExecuteMDI();
        }



        /// <summary>
        /// 接受单据时删除数据库中已存储的往来加价单据是否需要更新库存
        /// </summary>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        public static bool IsAcceptBill(int vchtype)
        {
            bool flag = false;
            // Types 230, 224 and 232 return true; 231 and every other type return false.
            switch (vchtype)
            {
                case 230:
                case 224:
                case 232:
                    flag = true;
                    break;
                case 231:
                    break;
            }
            return flag;
        }


    }
}
