/*
 * Shows a sales detail report page whose behaviour depends on the saleflag parameter. A flag of 1
 * labels the page with a single start date, and 2 or 3 label it with a start-to-end range; the
 * same flag picks the day, month or record export and print rights. When the qx parameter is "1",
 * the free-item rights are used instead. Row events hand off to shared traveler helpers for
 * opening a bill, row tips and row rendering. The store and multi-unit columns are hidden
 * according to system settings.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using SelneFen.Utils;
using CarpaClient.Sale;

namespace SelneFen.Sale
{
    public class SaleQueryDetailBaseAction : ReportBasePager<SaleQueryDetailBaseForm, SaleQueryDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            // Both flags are set ahead of base.Initialize, so they are already in place when the
            // base setup runs.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            (Form.grid.FindColumn("stype") as DataGridColumn).IsVisible = SysData.IfSType;
            // Flag 1 gives text such as "(startdate)", and flags 2 and 3 produce the same range
            // text, such as "(start至end)". Any other flag leaves the label as loaded from the
            // form.
            if ( PageParams.GetValue<string>("saleflag", "") == "1" )
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate") + ")";
            if ( PageParams.GetValue<string>("saleflag", "") == "2" )
                Form.lbldata.Text = "("+PageParams.GetValue<string>("startdate","")+"至"+ PageParams.GetValue<string>("enddate","")+")";
            if (PageParams.GetValue<string>("saleflag", "") == "3")
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate", "") + ")";
        }

        /// <summary>
        /// 导出当前页面权限限制
        /// </summary>
        public override bool ExportLimit()
        {
            //检查是否商品资料界面跳过来的操作
            if(PageParams.GetValue<string>("qx")=="1")
            {
                //返回商品资料界面跳过来的操作权限
                return CarpaClient.Limit.LIMIT_FREEITEM_SALE_SEARCH_EXPORT;
            }
            else
            {//其他界面跳过来的操作
                // Maps saleflag to its export right. A flag outside 1 to 3 finds no entry and
                // falls through to return true, so export is allowed.
                Dictionary<string, Boolean> dictionary = new Dictionary<string, Boolean>() {
                           { "1",CarpaClient.Limit.LIMIT_SALE_DAY_EXPORT},
                           { "2",CarpaClient.Limit.LIMIT_SALE_MOTH_EXPORT},
                           { "3",CarpaClient.Limit.LIMIT_SALE_REPORT_EXPORT} };
                Boolean flag;
                if (dictionary.TryGetValue(PageParams["saleflag"].ToString(), out flag))
                {
                    return flag;
                }
                return true;
            }
        }

        /// <summary>
        /// 打印当前页面权限限制
        /// </summary>
        public override bool PrintLimit()
        {
            //检查是否商品资料界面跳过来的操作
            if (PageParams.GetValue<string>("qx") == "1")
            {
                //返回商品资料界面跳过来的操作权限
                return CarpaClient.Limit.LIMIT_FREEITEM_SALE_SEARCH_PRINT;
            }
            else
            {//其他界面跳过来的操作
                // Same lookup as ExportLimit but with the print rights; an unlisted flag again
                // returns true.
                Dictionary<string, Boolean> dictionary = new Dictionary<string, Boolean>() {
                           { "1",CarpaClient.Limit.LIMIT_SALE_DAY_PRINT},//销售明细-按天查询
                           { "2",CarpaClient.Limit.LIMIT_SALE_MOTH_PRINT},//销售明细-按月查询
                           { "3",CarpaClient.Limit.LIMIT_SALE_REPORT_PRINT} };//销售明细-销售记录查询
                Boolean flag;
                if (dictionary.TryGetValue(PageParams["saleflag"].ToString(), out flag))
                {
                    return flag;
                }
                return true;
            }
        }

        public void doShowBill(object sender, EventArgs e)
        { 
            // Hands the grid to ShowBillTraveler in AuditBill mode to open a bill from it.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            // This runs after the base method, so hiding the multi-unit column here takes
            // precedence over whatever visibility the base set.
            if ( !isShowMulUnit )
            {
                (Form.grid.FindColumn("MUnit") as DataGridColumn).IsVisible = false;
            }
        }
        #region 构造函数
        public SaleQueryDetailBaseAction(SaleQueryDetailBaseForm form)
            : base(form)
        {
        }

        public SaleQueryDetailBaseAction()
        {
        }

        protected override SaleQueryDetailBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleQueryDetailBaseForm>("Sale/SaleQueryDetailBase.gaml");
        }

        #endregion

    }
}
