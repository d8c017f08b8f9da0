/*
 * Ranks customers by purchase totals in a paged grid, with export and print gated by Limit flags.
 * Init sets up the default bill-type filter and the date label, and masks or shows money columns
 * from permissions and the chkPf option. The handlers open the detail pages, a bill-type picker, a
 * code/name filter and a criteria dialog. Each one refreshes the grid with a query it builds from
 * the pager's current QueryParams or from the dialog's values.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.QP.Vch
{
	public class btypeBuySortAction : ReportBasePager<btypeBuySortForm, CarpaServer.QP.Vch.Proxy.btypeBuySortServiceProxy>
	{
        public btypeBuySortAction(btypeBuySortForm form) : base(form)
        {
        }

        public btypeBuySortAction()
        {
        }

        protected override btypeBuySortForm CreateForm()
        {
            return GamlReader.LoadForm<btypeBuySortForm>("QP/Vch/btypeBuySort.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		    Init();
		}
        //业务期列检查权限
        public override bool ExportLimit() { return Limit.LIMIT_BTYPE_BUY_SORT_EXPORT; }
        public override bool PrintLimit() { return Limit.LIMIT_BTYPE_BUY_SORT_PRINT; }

        /// <summary>
        /// 初始化表格
        /// </summary>
		private void Init()
		{
		    string startDate = StringHelper.DateToStr(PageParams["startDate"]);
		    string endDate = StringHelper.DateToStr(PageParams["endDate"]);
			// An empty billType means every purchase bill type is included. The default is the
			// four codes, plus three more when SysData.IsInvoice is set.
			string pBillType = PageParams["billType"].ToString();
			if (string.IsNullOrEmpty(pBillType))
			{
				pBillType =  "34,6,161,145";

                if (SysData.IsInvoice)
                    pBillType += ",400,401,404";
			}
            Form.billType.Value = pBillType;

            Form.queryDate.Text = startDate + "至" + endDate;
            // Totals, tax totals and taxge show as "****" without the cost-price permission.
            Form.grid.Columns["sum_total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // advantagetotal appears only when chkPf is "1" and the server flag is "True".
            // pricetotal also requires produceName to be V3 or A8.
            Form.grid.Columns["advantagetotal"].IsVisible = PageParams["chkPf"].ToString() == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";
            Form.grid.Columns["pricetotal"].IsVisible = PageParams["chkPf"].ToString() == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") && ServerContext["pricetotalVisible"].ToString() == "True";
		}

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        /// <summary>
        /// 明细
        /// </summary>
        public void doSaleTotalDetail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.BuySummaryDetailedAction));
            //赋值queryparams的值
            IHashObject nt = Form.grid.Pager.QueryParams.Clone();

            nt["chkPe"] = "0";
            nt["chkRed"] = "0";
            nt["delView"] = "0";
            nt["inputType"] = "J";
            // The detail page expects the bill types under chvBilltype and the selected customer
            // under parid.
            nt["chvBilltype"] = nt["billType"];
            nt["parid"] = nt["btypeid"];
            //部门权限
            nt["atypeid"] = "00000";
            nt["ptypeproperty"] = 0;
            //添加查询单据数据
            action.PageParams = nt;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            // inputType is written into the live query rather than a clone, so it also stays in
            // this grid's later refreshes.
            Form.grid.Pager.QueryParams["inputType"] = "J";
            new DetailTwoTraveler("dealbtypeid", "btypeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatTypeBuyDetailBaseAction)), Form.Action);
        }

        /// <summary>
        /// 选择单据类型
        /// </summary>
        public void doBillType(object sender, EventArgs e)
        {
            IHashObject paramHash = Form.SaveData();
            string bType = string.Empty;
            string bTypeName = string.Empty;
            string billType = paramHash.GetValue<string>("billType");
            // The code list and the name list are in the same order, and invoicing adds three
            // entries to each. For example, with invoicing off there are four codes and four
            // names.
            bType = "34,6,161,145";
            bTypeName = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            if (SysData.IsInvoice)
            {
                bType += ",400,401,404";
                bTypeName += ",暂估入库单,暂估退货单,采购暂估开票";
            }
            // When nothing is selected yet, the picker opens with every bill-type name
            // preselected.
            if (billType == "")
            {
                billType = bTypeName;
            }
            PageAction action=ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));
            action.PageParams.Add("selectBillType",billType);
            action.PageParams.Add("billType",bType);
            action.PageParams.Add("billName",bTypeName);
            action.ExecuteModal();
            Form popupForm = action.Form;
            popupForm.Ok +=delegate(object sendForm, System.ComponentModel.CancelEventArgs eForm)
            {
                IHashObject pageparms = popupForm.PageParams;
                // The refresh receives a new hash that holds only billType.
                IHashObject paramHash1 = new HashObject();
                paramHash1["billType"]=pageparms["billType"];
                Form.billType.Value = paramHash1["billType"];
                Form.grid.Pager.Refresh(paramHash1);
            };
        }

        /// <summary>
        /// 更多条件按钮事件
        /// </summary>
        public void doQueryCond(object sender, EventArgs e)
        {
            PageAction action=ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.QueryConAction));
            CarpaClient .Common.CommonHelper.GetBasePtypeFilterRange("btype", delegate(string usercode, string fullname)
            {
                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                // Single quotes are doubled before they go inside the LIKE pattern. For example,
                // O'Neil becomes b.usercode Like '%O''Neil%'. A null value becomes empty, which
                // gives '%%'.
                param["usercode"] = " b.usercode Like '%" + (usercode ?? "").Replace("'", "''") + "%'";
                param["fullname"] = " b.fullname Like '%" + (fullname ?? "").Replace("'", "''") + "%'";
                Form.grid.Pager.Refresh(param);
            });
            
        }
        /// <summary>
        /// 参数设置
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            //添加参数
            IHashObject param = new HashObject();
            // The "notre" flag set to 1 goes to the criteria dialog before it opens.
            param["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeBuySortInputAction));
            action.PageParams = param;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject param2 = action.Form.SaveData();
                // The dialog's chkPf checkbox is stored as 1 or 0, so the later string comparisons
                // with "1" work.
                param2["chkPf"] = (Convert.ToBoolean(param2.GetValue<bool>("chkPf", false)) ? 1 : 0);
                //更新查询条件窗口件模糊查询用的查询条件的文本显示
                Form.queryDate.Text = param2["startDate"].ToString() + "至" + param2["endDate"].ToString();
                Form.grid.Columns["advantagetotal"].IsVisible = param2["chkPf"].ToString() == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";
                Form.grid.Columns["pricetotal"].IsVisible = param2["chkPf"].ToString() == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") && ServerContext["pricetotalVisible"].ToString() == "True";
                // The dialog values and PageParams are copied into each other, so the hash passed
                // to the grid reload carries both the new criteria and the page's existing keys.
                param2.CopyTo(PageParams);
                PageParams.CopyTo(param2);
                CarpaClient.GridPagerRefresh.doGridPagerRefresh(param2, null, null, Form.grid);
            };
        }
	}
}
