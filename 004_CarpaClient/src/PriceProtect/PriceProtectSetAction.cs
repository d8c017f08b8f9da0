/*
 * Manages a paged list of price-protection notices. Add, modify and delete each open a modal edit
 * page, seeded with the current query or the selected row, and refresh the current grid page on
 * Ok. Export and print rights come from two Limit flags. Two buttons open the input page, but only
 * doInput reads its result: it copies that result into this page's parameters, updates the header
 * labels and title, and reloads the grid through GridPagerRefresh.
 */
using System;
using System.Collections.Generic;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaClient.Plug;
using CarpaServer.PriceProtect.Proxy;
using CarpaClient.Utils;
using CarpaClient.Commission;

namespace CarpaClient.PriceProtect
{
    public class PriceProtectSetAction : ReportBasePager<PriceProtectSetForm, PriceProtectSetServiceProxy>
    {
        #region 控件联动或初始化
        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname shows "所辖分支机构" in the branch label, and the label is visible only
            // when SysData.IfSType is true.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 功能按钮权限
        /// <summary>
        /// 导出权限项目
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_NOTICE_EXPORT;
        }

        /// <summary>
        /// 打印权限项目
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_NOTICE_PRINT;
        }
        #endregion

        #region 工具条按钮定义
        /// <summary>
        /// 点击新增按钮
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            PageAction addAction = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetEditAction));

            // The add page starts from the pager's current query parameters rather than a selected
            // row, so it works with nothing selected.
            this.Form.grid.Pager.QueryParams.CopyTo(addAction.PageParams);
            addAction.ExecuteModal();
            addAction.Form.Ok += (sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage();//列表翻页当前页刷新
            };
            // The current page is refreshed on Closed as well as on Ok, so closing the add page
            // without confirming also reloads the list.
            addAction.Form.Closed += (sender1, e1) => { this.Form.grid.Pager.RefreshPage(); };
        }

        /// <summary>
        /// 点击修改按钮
        /// </summary>
        public void doMod(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;

            PageAction addAction = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetEditModifyAction));
            rowData.CopyTo(addAction.PageParams);
            // lx is filled from the row's billtype, alongside all the row fields copied above.
            addAction.PageParams["lx"] = rowData["billtype"].ToString();
            addAction.ExecuteModal();
            addAction.Form.Ok += (sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage();//列表翻页当前页刷新
            };
        }

        /// <summary>
        /// 点击删除按钮
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;

            PageAction addAction = ObjectFactory.Create<PageAction>(typeof(PriceProtectSetDelAction));
            rowData.CopyTo(addAction.PageParams);
            // The copied row date is rewritten as text through DateUtils.DateToStr, and stypeid
            // comes from this page's parameters rather than the row.
            addAction.PageParams["date"] = DateUtils.DateToStr(addAction.PageParams["date"]);
            addAction.PageParams["stypeid"] = this.PageParams.GetValue<string>("stypeid");
            addAction.ExecuteModal();
            addAction.Form.Ok += (sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage();//列表翻页当前页刷新
            };
        }

        /// <summary>
        /// 点击过滤按钮
        /// </summary>        
        public void doFilter(object sender, EventArgs e)
        {
            PageAction filterAction = ObjectFactory.Create<PageAction>(typeof(PriceProtectInputAction));
            // The input page opens with no Ok handler, so whatever it returns is not applied to
            // this list.
            filterAction.ExecuteModal();
        }

        /// <summary>
        /// 点击按通知价新增单据按钮
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceProtectInputAction));
            // The parameters are replaced, not merged: only lx from this page and notre "1" are
            // passed.
            action.PageParams = new HashObject()
			{
                {"lx",this.PageParams["lx"]},
				{"notre", "1"}
			};
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                //变更筛选条件名称
                data.CopyTo(this.PageParams);

                this.Form.startdate.Text = data.GetValue<string>("startdate");
                this.Form.enddate.Text = data.GetValue<string>("enddate");
                // zt is inverted only in the refresh data, so 0 becomes "1" and any other value
                // becomes "0". PageParams received the unflipped value in the copy above.
                data["zt"] = data.GetValue<int>("zt") == 0 ? "1" : "0";
                this.Form.stype.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString();
                // lx is read after the copy, so an lx in the returned data decides the title.
                // "149" gives "价保通知【价保执行】", and any other value gives "价保通知【获得价保】".
                this.Form.titletext.Text = this.PageParams["lx"].ToString() == "149" ? "价保通知【价保执行】" : "价保通知【获得价保】";
                Form.Title = this.PageParams["lx"].ToString() == "149" ? "价保通知【价保执行】" : "价保通知【获得价保】";

                // Reloads the grid with the flipped data, passing empty strings as the two middle
                // arguments.
                GridPagerRefresh.doGridPagerRefresh(data, "", "", this.Form.grid);
            };
        }
        #endregion

        #region Constructors
        public PriceProtectSetAction(PriceProtectSetForm form)
            : base(form)
        { 
        }

        public PriceProtectSetAction()
        {
        }
        #endregion
        protected override PriceProtectSetForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectSetForm>("PriceProtect/PriceProtectSet.gaml");
        }
    }
}
