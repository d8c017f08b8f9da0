/*
 * Turns menu captions into class names, parses page URLs of the form "limitId∮names∫values" into a
 * numeric limit ID and a lowercase parameter table, and opens menu pages. ShowPage asks
 * MenuFactory for a BaseMenu by class name. It hands that menu the hosting form, the triggering
 * sender and event, and any execute parameters, then calls ExecuteCreatPage. An unknown class name
 * makes ShowPage do nothing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.CreateMenu
{
    public static class MenuUtils
    {
        /// <summary>
        /// The table is rebuilt on every call and matched on the exact caption text. A caption that
        /// is not listed yields string.Empty, the default passed to GetValue.
        /// </summary>
        public static string GetOtherMenuClassName(string caption)
        {
            IHashObject menuClientList = new HashObject();
            menuClientList["用户及权限设置"] = "TUserAndLimit";
            menuClientList["业务录入"] = "TBusinessInput";
            menuClientList["升级辉煌2005（含辉煌版851）基本信息"] = "HHUpdateBase";
            menuClientList["系统重建"] = "uHHSystemReBuild";
            menuClientList["年结存"] = "uHHYearEnd";
            menuClientList["月结存"] = "uHHMonthEnd";
            menuClientList["退出系统"] = "OutSystem";
            menuClientList["零售设置"] = "TRetailSetting";
            menuClientList["导入基本信息(EXCEL)"] = "ImportExcel";
            menuClientList["计算器"] = "Calculator";
            menuClientList["日历"] = "Calendar";
            menuClientList["注销"] = "LoginOut";
            menuClientList["自定义报表"] = "TfrmCustomRpt";
            menuClientList["初始化向导"] = "IniGuideInfo";
            menuClientList["登录店账通"] = "EshopLogin";
            menuClientList["店账通注册"] = "EshopRegister";
            menuClientList["设置新密码"] = "EshopSetPwd";
            menuClientList["商品对应关系设置"] = "EshopRenewalGoods";
            menuClientList["同步库存数量"] = "EshopUpdateGoodsStock";
            menuClientList["单据结存配置"] = "EshopItemConfigure";
            menuClientList["充值续费"] = "EshopPayMenoy";
            menuClientList["新手导航"] = "EshopApply";
            return menuClientList.GetValue<string>(caption, string.Empty);
        }

        /// <summary>
        /// The limit ID is the text before the last '∮', so "1203∮vchtype∫11" gives 1203. Null or
        /// empty input yields 0. A URL without '∮' makes Substring throw, and a non-numeric prefix
        /// makes Convert.ToInt32 throw; nothing here catches either.
        /// </summary>
        public static int GetLimitID(string pageUrl)
        {
            int nRet = 0;
            if (string.IsNullOrEmpty(pageUrl) || pageUrl.Length == 0)
            {
                return nRet;
            }
            string sTabID = pageUrl.Substring(0, pageUrl.LastIndexOf('∮'));
            nRet = Convert.ToInt32(sTabID);
            return nRet;
        }


        /// <summary>
        /// The first '∫'/'∮'-separated piece after the last '∮' holds parameter names and the
        /// second holds their values. Both are lowercased, so "12∮vchtype∫11" gives {vchtype: 11}
        /// and "12∮A,B∫X,Y" gives {a: x, b: y}. Null or empty input returns null, and so does any
        /// failure, such as a missing value piece or fewer values than names.
        /// </summary>
        public static PageActionExecuteParam GetPageActionExecuteParam(string pageUrl)
        {
            if (string.IsNullOrEmpty(pageUrl) || pageUrl.Length == 0)
            {
                return null;
            }
            try
            {
                // The slice starts at the '∮' itself, which the split then drops. Without any '∮',
                // LastIndexOf gives -1, Substring throws, and the catch returns null.
                var arr = pageUrl.Substring(pageUrl.LastIndexOf('∮'), pageUrl.Length - pageUrl.LastIndexOf('∮')).Split(new char[] { '∫', '∮' }, StringSplitOptions.RemoveEmptyEntries);
                if (arr.Length == 0)
                {
                    return null;
                }
                var pageParams = new HashObject();
                var paramdata = new PageActionExecuteParam();
                if (!arr[0].Contains(","))//单参数传值判断
                {
                    pageParams[arr[0].ToLower()] = arr[1].ToLower();
                }
                else//多些参数传值
                {
                    string[] arrayParam = arr[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] arryParamValues = arr[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Names and values are paired by position; values beyond the last name are
                    // ignored.
                    for (int i = 0; i < arrayParam.Length; i++)
                    {
                        pageParams[arrayParam[i].ToLower()] = arryParamValues[i].ToLower();
                    }
                }

                paramdata.PageParams = pageParams;
                return paramdata;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The host form is read from the sender, so sender must be an IControl; otherwise the cast
        /// yields null and reading Form throws. All four members are set before ExecuteCreatPage
        /// runs.
        /// </summary>
        public static void ShowPage(object sender, EventArgs e, String className, IHashObject executeParam = null)
        {
            Form form = (sender as IControl).Form;

            BaseMenu baseMenu = new MenuFactory<BaseMenu>() { ClassName = className }.ReturnMenu();

            if (baseMenu == null)
            {
                return;
            }

            baseMenu._Form = form;  //父类中的Form属性于子类中赋值
            baseMenu._sender = sender;
            baseMenu._evt = e;

            baseMenu.ExecuteParam = executeParam;
            baseMenu.ExecuteCreatPage();   //建立生成页面的方法        
        }

        /// <summary>
        /// Behaves like the other overload, but the host form is passed in directly instead of
        /// being read from the sender.
        /// </summary>
        public static void ShowPage(object sender,Form form, EventArgs e, String className, IHashObject executeParam = null)
        {
            BaseMenu baseMenu = new MenuFactory<BaseMenu>() { ClassName = className }.ReturnMenu();

            if (baseMenu == null)
            {
                return;
            }

            baseMenu._Form = form;
            baseMenu._sender = sender;
            baseMenu._evt = e;

            baseMenu.ExecuteParam = executeParam;
            baseMenu.ExecuteCreatPage();   //建立生成页面的方法        
        }
    }
}
