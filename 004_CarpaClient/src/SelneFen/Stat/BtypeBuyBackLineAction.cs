/*
 * Runs the supplier purchase-return line report, a paged grid built on ReportBasePager. Initialize
 * copies the date range from the page parameters into the form and masks the three money columns
 * for users without cost-price rights. Hovering a row adds detail tips. Double-clicking a row
 * opens a purchase-return detail page, passing the stock and branch ids along with every other
 * page parameter.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Start;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Json;
using Galbenia.Web;
using CommonAttribute;
using CarpaServer.Stat;
using Galbenia.Windows;
using CarpaClient.Stat;

namespace SelneFen.Stat
{       
    /// <summary>
    /// 往来单位采购退货流水账的动作类
    /// </summary>
    public class BtypeBuyBackLineAction : ReportBasePager<BtypeBuyBackLineForm, CarpaServer.Stat.Proxy.BtypeBuyBackLineServiceProxy>
    {
        public BtypeBuyBackLineAction(BtypeBuyBackLineForm form)
            : base(form)
        {
        }

        public BtypeBuyBackLineAction()
        {
        }

        protected override BtypeBuyBackLineForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeBuyBackLineForm>("Stat/BtypeBuyBackLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The "startdate" and "enddate" keys are lowercase here, and ToString on a missing
            // entry would fail, so the caller must supply both.
            Form.startdate.Text = this.PageParams["startdate"].ToString();
            Form.enddate.Text = this.PageParams["enddate"].ToString();
            // Without LIMIT_CHECKCOSTPRICE these money columns show "****" in place of their
            // values; with it the replacement text is cleared.
            this.Form.grid.Columns["taxtotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["inmoney"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["backmoney"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        /// <summary>
        /// 是否有导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_BTYPE_BUYBACK_QUERY_EXPORT;
        }

        /// <summary>
        /// 是否有打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_BTYPE_BUYBACK_QUERY_PRINT;
        }

        /// <summary>
        /// 鼠标悬浮时添加明细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }


        /// <summary>
        /// 往来单位往来汇总表双击数据行时 弹出对应商品对应往来单位的往来明细表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            // 弹出对应商品对应业务往来明细
            PageAction ac = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyBackDetailBaseAction), new object[0]);
            // The ids are copied under new key casing ("KTypeID", "Stypeid"). CopyTo then adds all
            // page parameters, so the detail page receives both spellings.
            IHashObject pars = new HashObject();
            pars["KTypeID"] = PageParams["ktypeid"].ToString();
            pars["Stypeid"] = PageParams["stypeid"].ToString();
            // The red-bill flag goes into this grid's pager query parameters, not into the detail
            // page's parameters.
            this.Form.grid.Pager.QueryParams["red"] = this.PageParams["red"];
            PageParams.CopyTo(pars);
            ac.PageParams = pars;
            // DetailTwoTraveler takes the selected row's "parid" and "typeid" columns to pick
            // which detail the opened page shows.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, ac, Form.Action);
        }
    }
}
