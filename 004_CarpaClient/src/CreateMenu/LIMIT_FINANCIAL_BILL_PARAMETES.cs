/*
 * Menu entry that opens StypeEditAction as a modal page with fixed parameters and adjusts its
 * Btype selector's type name. It hides the price-setting, basic-info and custom tabs once the
 * popup form has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa;
using CarpaClient.Sale;
using CarpaClient.Base;
using CarpaClient.Utils;
using CarpaClient.Plug;
using Carpa.Net;



namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 商品、往来单位 单据保存并新增
    /// </summary>
    public class LIMIT_FINANCIAL_BILL_PARAMETES : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StypeEditAction));
            string type = "商品";
            Form popup = new Form();
            if (action != null)
            {
                XWSelectorEdit edit = (XWSelectorEdit)action.Form.FindControl("Btype");
                if (type == "客户" && edit != null) edit.TypeName = "rtjtype";
                if (type == "供货商" && edit != null) edit.TypeName = "rtgtype";
                // Checked last, so when UserConfig.BtypeAll is set, "rtbtype" replaces any type
                // name set above.
                if (UserConfig.BtypeAll && edit != null) edit.TypeName = "rtbtype";
                // Fixed parameters: typeid "00001", view false, flag 0 and isedit true.
                action.PageParams["typeid"] = "00001";
                action.PageParams["view"] = false;
                action.PageParams["flag"] = 0;
                action.PageParams.Add("isedit", true);
                action.ExecuteModal();
                popup = action.Form;

                popup.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                });

            }
            // Each FindControl result is cast straight to TabPage, so all three tabs are expected
            // to exist in the form. The handler does not check for null.
            popup.Loaded += (sender1, e1) =>
            {
                ((TabPage)popup.FindControl("calcSet")).IsVisible = false;//划价设置
                ((TabPage)popup.FindControl("tabBaseinfo")).IsVisible = false;//商品基本信息
                ((TabPage)popup.FindControl("tbCostom")).IsVisible = false;//自定义
            };

        }

    }
}
