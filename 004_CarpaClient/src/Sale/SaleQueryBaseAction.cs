/*
 * A sales report page whose mode is the saleflag in PageParams: "1" daily, "2" monthly, "3"
 * general. The mode picks the title, the date label and the export and print permissions.
 * Re-querying opens saleQueryInputAction; on its OK the dates are normalised, the result is copied
 * into PageParams, the grid is refreshed and the labels are rebuilt. Other handlers sort, drill
 * down to lines or details, show row tooltips and toggle counting of sent goods.
 */
using System;
using SelneFen.Sale;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Primitives = Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;
using Galbenia.Common;
using System.Windows;
using Carpa.Net;
using System.Windows.Browser;


namespace CarpaClient.Sale
{
	/// <summary>导航基本动作</summary>
	public class SaleQueryBaseAction : ReportBasePager<SaleQueryBaseForm, SaleQueryBaseServiceProxy>
	{
		#region 初始化

		public override void Initialize()
		{
			base.Initialize();
            chageDate();
            // The sent-goods button is shown only when SysData.IsInvoice is set.
            Form.SendPtypeData.IsVisible = SysData.IsInvoice;//发出商品没有发票没关系，就不显示
		}

		#endregion 初始化

		#region 查询表格默认权限
		
		public override bool ExportLimit()
		{
			// Maps each saleflag to its export permission. For example, "2" gives
			// LIMIT_SALE_MOTH_EXPORT, and a flag not in the map, such as "4", allows export.
			Dictionary<string, bool> dicLimit = new Dictionary<string, bool>();
			dicLimit.Add("1", Limit.LIMIT_SALE_DAY_EXPORT);
			dicLimit.Add("2", Limit.LIMIT_SALE_MOTH_EXPORT);
			dicLimit.Add("3", Limit.LIMIT_SALE_REPORT_EXPORT);
			bool limit;
			if (dicLimit.TryGetValue(this.PageParams["saleflag"].ToString(), out limit))
				return limit;
			else
				return true;
		}
       
        /// <summary>
        /// Flag 1 sets the daily title and shows "(startdate)". Flag 2 sets the monthly title and
        /// shows, for start A, end B and period (P), "(A至B(P))". Flag 3 changes only the label. Any
        /// other flag leaves both as they are.
        /// </summary>
        private void chageDate()
        {
            if (PageParams.GetValue<string>("saleflag", "") == "1")
            {

                Form.lblTitle.Text = Form.Title = "销售日报查询";
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate") + ")";
            }
            if (PageParams.GetValue<string>("saleflag", "") == "2")
            {
                Form.lblTitle.Text = Form.Title = "销售月报查询";
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate", "") + PageParams.GetValue<string>("periodname", "") + ")";
            }
            if (PageParams.GetValue<string>("saleflag", "") == "3")
            {
                
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate", "") + ")";
            }

        }
		#endregion 查询表格默认权限

		#region 打印默认权限
		public override bool PrintLimit()
		{
			// Works the same way as ExportLimit, but with the print permissions.
			Dictionary<string, bool> dicLimit = new Dictionary<string, bool>();
			dicLimit.Add("1", Limit.LIMIT_SALE_DAY_PRINT);
			dicLimit.Add("2", Limit.LIMIT_SALE_MOTH_PRINT);
			dicLimit.Add("3", Limit.LIMIT_SALE_REPORT_PRINT);
			bool limit;
			if (dicLimit.TryGetValue(this.PageParams["saleflag"].ToString(), out limit))
				return limit;
			else
				return true;
		}
		#endregion 打印默认权限
        #region 排序
        public void doOrder(object sender, EventArgs e)
        {
            // The five labels, field names and indexes correspond by position. The first label
            // sorts by usercode in column 0, the last by taxtotal in column 4.
            string name = "按商品编号,按商品名称,按销售数量,按销售金额,按价税合计";
            string fieldname = "usercode,fullname,qty,total,taxtotal";
            string fieldnum = "0,1,2,3,4";
            string tipy = "选中即按升序排列";
            string ordy = "1";
            SortNormalTraveler ShowTraveler = new SortNormalTraveler(name, fieldname, fieldnum, tipy, ordy);
            ShowTraveler.Sort(Form.grid);
        }
        #endregion
        
        #region 按 单的所属分类
        public void doShowLine(object sender, EventArgs e)
        {
            string tmp = "00000";
            // Line drill-down over ptype, keyed by parid and typeid, starting from parid 00000.
            LineTwoTraveler ShowTraveler = new LineTwoTraveler("ptype", "parid", "typeid", tmp);
            ShowTraveler.ShowLine(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SaleQueryLineBaseAction)));
        }
        #endregion

        #region 按 商品+仓库 的单详情
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction sonpage = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SaleQueryDetailBaseAction));
            // The detail page first receives this page's parameters, so it keeps the current dates
            // and filters.
            this.PageParams.CopyTo(sonpage.PageParams);
                                    
            DetailTwoTraveler ShowTraveler = new DetailTwoTraveler("parid", "typeid");
            ShowTraveler.ShowDetail(Form.grid, sonpage, Form.Action);
        }
        #endregion

        #region 表格行提示
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipListTraveler ShowTraveler = new SetTipListTraveler();
            ShowTraveler.Set(sender, e);
        }
        #endregion

        #region 查询
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject pdata = new HashObject();
            // notre = 1, with the current saleflag and buyType, is passed to the input page.
            pdata["notre"] = 1;
            pdata["saleflag"] = this.PageParams.GetValue<string>("saleflag");
            pdata["buyType"] = this.PageParams.GetValue<string>("buyType");//0采购入库,1促销入库
            //调用查询界面
            saleQueryInputAction action = CarpaClient.Plug.ObjectFactory.Create<saleQueryInputAction>(typeof(saleQueryInputAction));
            action.PageParams = pdata;
            action.ExecuteModal();
            // The handler is attached after ExecuteModal is called and runs when the input form
            // reports OK.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject datai = action.Form.SaveData();
                //日期区间
                if (datai.GetValue<int>("saleflag") == 1)
                {
                    // Daily mode uses the single chosen day, enddate, for all four date keys.
                    datai["BEGINDate"] = datai["enddate"];
                    datai["EndDate"] = datai["enddate"];
                    datai["startdate"] = datai["enddate"];
                    datai["enddate"] = datai["enddate"];
                }
                else if (datai.GetValue<int>("saleflag") == 2)
                {
                    string datalist = action.Form.DataList.Text;
                    // The period text has the form "start 到 end (period)". For "A 到 B (P)",
                    // startdatei is "A", enddatei is "B" and periodName is "(P)" with its
                    // parentheses.
                    string startdatei = datalist.Substring(0, datalist.IndexOf("到")).Trim();
                    string enddatei = datalist.Substring(datalist.IndexOf("到") + 1, datalist.IndexOf("(") - datalist.IndexOf("到") - 1).Trim();
                    string periodName = datalist.Substring(datalist.IndexOf("("), datalist.IndexOf(")") - datalist.IndexOf("(") + 1);
                    datai["BEGINDate"] = startdatei;
                    datai["EndDate"] = enddatei;
                    datai["startdate"] = startdatei;
                    datai["enddate"] = enddatei;
                    datai["periodname"] = periodName;
                   
                }
                else
                {
                    // Other modes keep the chosen range and mirror it into BEGINDate and EndDate.
                    datai["BEGINDate"] = datai["startdate"];
                    datai["EndDate"] = datai["enddate"];
                }
                // An empty warehouse name is shown as 全部仓库.
                if (datai.GetValue<string>("kfullname", "") == "")
                    Form.StockName.Text = "全部仓库";
                else
                    Form.StockName.Text = datai.GetValue<string>("kfullname", "");

                datai.CopyTo(PageParams);
                // parid 00000 is set after the copy into PageParams, as the root for the refresh
                // query.
                datai["parid"] = "00000";

                GridPagerRefresh.doGridPagerRefresh(datai, null, null, Form.grid);
                // Runs after the copy, so the title and date label reflect the new query.
                chageDate();
            };
        }
        #endregion
        internal void doSendPtypeData(object sender, EventArgs e)
        {
            
            // datai is PageParams itself, so the flag set below goes into the hash that is
            // refreshed.
            IHashObject datai = this.PageParams;
            // The button text gives the current state. 不统计发出商品数据 means sent goods are counted now,
            // so the click sets iscountsendptype to "0" and the button offers to count again.
            if (Form.SendPtypeData.Text == "不统计发出商品数据")
            {
                Form.SendPtypeData.Text = "统计发出商品数据";
                this.PageParams["iscountsendptype"] = "0";
               
            }
            else
            {
                Form.SendPtypeData.Text = "不统计发出商品数据";
                this.PageParams["iscountsendptype"] = "1";
            }
            GridPagerRefresh.doGridPagerRefresh(datai, null, null, Form.grid);
        }
        #region 构造函数

        public SaleQueryBaseAction(SaleQueryBaseForm form)
            : base(form)
        {
        }

        public SaleQueryBaseAction()
        {
        }

        protected override SaleQueryBaseForm CreateForm()
        {
            return GamlReader.LoadForm<SaleQueryBaseForm>("Sale/SaleQueryBase.gaml");
        }

        #endregion 构造函数
    }
}
