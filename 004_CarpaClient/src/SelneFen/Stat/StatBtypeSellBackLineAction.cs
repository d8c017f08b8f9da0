/*
 * Runs the supplier sales-return statistics report as a paged grid. Initialize copies the date
 * range into the form. Hovering a row adds detail tips. Double-clicking a row opens a statistics
 * detail page, with fixed query flags that select sales-return rows of original, positive bills.
 * Export and print are each gated by their own sales-sum right.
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
using CarpaClient.Stat;

namespace SelneFen.Stat
{    
    /// <summary>
    /// 往来单位销售退货统计表的动作类
    /// </summary>
    public class StatBtypeSellBackLineAction : ReportBasePager<StatBtypeSellBackLineForm, CarpaServer.Stat.Proxy.StatBtypeSellBackLineServiceProxy>
    {
        public StatBtypeSellBackLineAction(StatBtypeSellBackLineForm form)
            : base(form)
        {
        }

        public StatBtypeSellBackLineAction()
        {
        }

        protected override StatBtypeSellBackLineForm CreateForm()
        {
            return GamlReader.LoadForm<StatBtypeSellBackLineForm>("Stat/StatBtypeSellBackLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // These keys are "startDate" and "endDate" in camel case; ToString fails if either is
            // missing.
            this.Form.startdate.Text = this.PageParams["startDate"].ToString();
            this.Form.enddate.Text = this.PageParams["endDate"].ToString();
        }

        /// <summary>
        /// 是否有导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_BTYPE_SALE_SUM_QUERY_EXPORT;
        }

        /// <summary>
        /// 是否有打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPE_SALE_SUM_QUERY_PRINT;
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
            PageAction ac = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction), new object[0]);
            IHashObject pars = new HashObject();
            // The ids are copied under new key casing. The flags below choose direction rather
            // than net values, positive bills only and original bills only, and they tag the
            // request as "sellback".
            pars["KTypeID"] = PageParams["ktypeid"].ToString();
            pars["Stypeid"] = PageParams["stypeid"].ToString();
            pars["notre"] = 1; //0表示查询净值 1表示查询方向
            pars["chkDx"] = 0; //0表示查询正单 1表示查询负单
            pars["chkPf"] = 0; //0表示查询正方向单据  1表示查询负方向单
            pars["ShowBillType"] = "0"; // 0 表示查询原始业务单据  1 表示查询作废单据  2 表示查询已冲销的单据
            // The page supplies "inputType", which is passed on under the lowercase key
            // "inputtype".
            pars["inputtype"] = PageParams["inputType"];
            pars["urltype"] = "sellback";
            // CopyTo runs after the fixed flags and adds every page parameter, so the detail page
            // also receives all of this page's keys.
            PageParams.CopyTo(pars);
            ac.PageParams = pars;
            // The red-bill flag goes into this grid's pager query parameters, not into the detail
            // page's parameters.
            this.Form.grid.Pager.QueryParams["chkRed"] = this.PageParams["chkRed"]; //0表示查询蓝单 1表示红单
            // DetailTwoTraveler takes the selected row's "parid" and "dealbtypeid" columns to pick
            // which detail the opened page shows.
            new DetailTwoTraveler("parid", "dealbtypeid").ShowDetail(this.Form.grid, ac, Form.Action);
        }

    }
}
