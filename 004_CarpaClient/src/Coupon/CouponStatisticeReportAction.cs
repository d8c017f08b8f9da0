/*
 * Drives a coupon statistics condition form: the layout comes from a GAML resource, and on confirm
 * it gathers the entered conditions, optionally saves them as the default scheme, and then either
 * just closes the condition window or opens a list action with those conditions and closes the
 * window.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClient.Base;
using SelneFen.Coupon;

namespace CarpaClient.Coupon
{    
    /// <summary>
/// 报表条件根据配置进行初始化
/// </summary>
    public class CouponStatisticeReportAction : ReportBasePager<CouponStatisticeReportForm, CouponStatisticeReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // The conditions are read before the branch below, but only the else branch passes
            // them on to the list action.
            IHashObject condition = Form.SaveData(false, true);
            ////方案保存
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            CouponStatisticeListAction action = ObjectFactory.Create<CouponStatisticeListAction>(typeof(CouponStatisticeListAction));
            // A notre value of 1 in the page params marks a re-query started from an already open
            // report, so the window only closes; any other value opens a new list window.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                //关闭条件窗口
                Form.DoOk();
            }
            else
            {
                //执行  并关闭前面条件窗口
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<CouponStatisticeListAction>(), condition, Form);
            }
        }

        public CouponStatisticeReportAction(CouponStatisticeReportForm form)
            : base(form)
        {
        }
            
        public CouponStatisticeReportAction()
        {
        }

        protected override CouponStatisticeReportForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStatisticeReportForm>("Coupon/CouponStatisticeReport.gaml");
        }
    }
}
