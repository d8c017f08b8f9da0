/*
 * Drives the purchase line report, where the "inputType" page parameter selects a per-goods ("G")
 * or per-unit ("J") view. That choice sets which columns are visible, which rights apply, which
 * key the detail drill-down uses and which grid configuration is chosen. Several handlers open
 * follow-up pages (demand summary, detail, monthly trend, bill-type picker, filter range). They
 * pass a clone of the grid's current query parameters, so the grid's own parameters stay unchanged
 * until a refresh replaces them.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using System.Windows.Resources;
using Galbenia.Windows;
using CarpaClient.Plug;
using CarpaClient.Base;
namespace CarpaClient.Stat
{
	/// <summary>
	/// 采购统计---采购明细过程表
	/// </summary>
	public class StatTypeBuyLineBaseAction : ReportBasePager<StatTypeBuyLineBaseForm, CarpaServer.Stat.Proxy.StatTypeBuyLineBaseServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// The "J" view has no unit choice, so the unit selector and all unit-related columns
			// are hidden. Any other value leaves them as laid out.
			if (PageParams["inputType"].ToString() == "J")
			{
				Form.unit.IsVisible = false;
				((TextColumn)Form.grid.Columns["assistantfullname"]).IsVisible = false;
				((TextColumn)Form.grid.Columns["baseunitfullname"]).IsVisible = false;
				((TextColumn)Form.grid.Columns["unitfullname"]).IsVisible = false;
				Form.grid.Columns["unitRelation"].IsVisible = false;
				Form.grid.Columns["customassist"].IsVisible = false;
			}
            // The entry code column is shown only in the goods view.
            if (PageParams["inputType"].ToString() == "G")
            {
                ((TextColumn)Form.grid.Columns["entrycode"]).IsVisible = true;
            }
		}

		public override bool ExportLimit()
		{
			// Only "G" gets the goods rights, and every other inputType falls back to the supplier
			// rights. PrintLimit below uses the same rule.
			return PageParams["inputType"].ToString() == "G" ? Limit.LIMIT_GOODS_BUY_STAT_EXPORT : Limit.LIMIT_SUPPLY_BUY_STAT_EXPORT; 
		}

		public override bool PrintLimit()
		{
			return PageParams["inputType"].ToString() == "G" ? Limit.LIMIT_GOODS_BUY_STAT_PRINT : Limit.LIMIT_SUPPLY_BUY_STAT_PRINT ; 
		}

		/// <summary>
		/// 鼠标移动到行显示提示信息
		/// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new SetTipLineTraveler is created for each mouse-enter and given the grid and
            // event.
            new SetTipLineTraveler().Set(sender, e);
        }

		/// <summary>
		/// 总需求查询链接
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doSaleTotalDetail(object sender, EventArgs e)
		{
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BuySummaryDetailedAction), new object[0]);
			// The query parameters are cloned, so the overrides below change only the new page's
			// parameters and not the grid's.
			IHashObject hash=Form.grid.Pager.QueryParams.Clone();
			hash["chkPe"] = "0";//赠品不受限
			hash["chkRed"] = "0";//红字不受限
			hash["delView"] = "0";//作废受限
			// The demand page receives the grid's typeidIndex as its parent id, and its atypeid
			// filter is cleared.
			hash["parid"] = hash["typeidIndex"];
			hash["atypeid"] = "";
            pageAction.PageParams = hash;
            pageAction.PageParams["billType"] = Form.billType.Value;
            pageAction.ExecuteMDI();
		}
		public void doShowDetail(object sender, EventArgs e)
		{
			string inputType = Form.SaveData().GetValue<string>("inputType",string .Empty );
			// Both branches open the same detail page from the grid's typeno column. Only the id
			// key differs: ptypeid for goods, and dealbtypeid for everything else.
			if (inputType == "G")
			{
                DetailTwoTraveler traveler = new DetailTwoTraveler("ptypeid", "typeno");
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(StatTypeBuyDetailBaseAction ), new object[0]);
				traveler.ShowDetail(Form.grid, pageAction,Form.Action);
				
			}
			else {
                DetailTwoTraveler traveler = new DetailTwoTraveler("dealbtypeid", "typeno");
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(StatTypeBuyDetailBaseAction), new object[0]);
				traveler.ShowDetail(Form.grid, pageAction,Form.Action);
				
			}
				
		}
		/// <summary>
		/// 查询单品逐月走势
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        public void doMonth(object sender, EventArgs e)
        {
			var data= Form.grid.SelectedRowData;
			// Without a selected row there is no type to trend, so nothing opens.
			if (data==null) return;
            var hashParams = Form.grid.Pager.QueryParams.Clone();
            string inputType = "";
            // "G" maps to "ptype" and "J" maps to "btype". Any other value leaves an empty name
            // for the condition dialog.
            switch (hashParams.GetValue<string>("inputType", string.Empty))
            {
                case "G":
                    inputType = "ptype";
                    break;
                case "J":
                    inputType = "btype";
                    break;
                default:
                    break;
            }

            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction), new object[0]);
            pageAction.PageParams.Add("dbname", inputType);
            pageAction.PageParams.Add("typeid", data["typeno"]);
            var popup = pageAction.Form;
            pageAction.ExecuteModal();

            popup.Ok += ((object senderObj, CancelEventArgs eCancel) =>
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypeMonthWaveListBaseAction), new object[0]);
                IHashObject hash = popup.SaveData();
                int intvalue = hash.GetValue<int>("intvalue", 0);
                // An intvalue of 1 sets the parent to "00000". Any other value, including a
                // missing one defaulting to 0, uses the selected row's typeno.
                if (intvalue == 1)
                {
                    hashParams["parid"] = "00000";
                }
                else
                {
                    hashParams["parid"] = data.GetValue<string>("typeno", string .Empty );
                }
                // The "buy" flag and the current bill type are added to the cloned parameters that
                // were captured when the dialog opened.
                hashParams["flag"] = "buy";
                hashParams["billType"] = Form.billType.Value;
                action.PageParams = hashParams;
                action.ExecuteMDI();
            });
		}

        public void doBillType(object sender, EventArgs e)
        {
            IHashObject formValues = Form.SaveData();
            string billTypeIDs = string.Empty, billNames = string.Empty;
            string selectTypeIDs = formValues.GetValue<string>("billType");
            // Four purchase bill types are offered by default. When the server context's isnot2s
            // is false, this narrows to the first two.
            billTypeIDs = "34,6,161,145";
            billNames = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            bool isnot2s = (bool)ServerContext["isnot2s"];
            if (!isnot2s)
            {
                billTypeIDs = "34,6";
                billNames = "采购入库单,采购退货单";
            }
            // With no current selection, the picker is preselected with the list of bill names.
            if (selectTypeIDs == "")
            {
                selectTypeIDs = billNames;
            }
            // The invoice-related types are appended after the default selection is set, so they
            // are offered but not preselected. For example, with isnot2s false and invoicing on,
            // the IDs become "34,6,400,401,404".
            if (SysData.IsInvoice)
            {
                billTypeIDs += ",400,401,404";
                billNames += ",暂估入库单,暂估退货单,采购暂估开票";
            } 

           
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BillConfigAction), new object[0]);
            pageAction.PageParams.Add("selectBillType", selectTypeIDs);
            pageAction.PageParams.Add("billType", billTypeIDs);
            pageAction.PageParams.Add("billName", billNames);

            pageAction.ExecuteModal();
            Form popupForm = pageAction.Form;
            popupForm.Ok += ((object sendForm, CancelEventArgs eForm) =>
            {
                IHashObject pageParams = popupForm.PageParams;
                IHashObject hash = new HashObject();
                // The chosen bill types are saved on the form and sent to the grid under
                // chvBilltype in a refresh that carries only that key.
                hash["chvBilltype"] = pageParams["billType"];
                Form.billType.Value = pageParams["billType"];

                Form.grid.Pager.Refresh(hash);
            });
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(QueryConAction), new object[0]);
            string inputType = "";
            switch (Form.SaveData().GetValue<string>("inputType", string.Empty))
            {
                case "G":
                    inputType = "ptype";
                    break;
                case "J":
                    inputType = "btype";
                    break;
                default:
                    break;
            }
            // The helper hands back a user code and full name. These are merged into a clone of
            // the current query parameters before the grid refreshes.
            CommonHelper.GetBasePtypeFilterRange(inputType, (usercode, fullname) =>
            {
                var hashParams = Form.grid.Pager.QueryParams.Clone();
                hashParams["chvusercode"] = usercode;
                hashParams["chvfullname"] = fullname;
                Form.grid.Pager.Refresh(hashParams);
            });
        }

        public void doLoading(object sender, EventArgs e)
        {
            // The grid configuration id encodes the view and the chkPf option. "J" gives 10,
            // anything else gives 20, and chkPf adds 1. For example, "G" with chkPf true gives 21.
            int configID = 0;
            //设置物品弹出窗口的参数
            if (PageParams["inputType"].ToString() == "J")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).TypeName =  "gtype";
                configID += 10;
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).TypeName =  "ptype";
                configID += 20;
                // The goods view shows standard, type and area in the type popup only when
                // AllowXiWa is off.
                if(!Form.grid.AllowXiWa)
                    ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).DisplayFields = "usercode,fullname,standard,type,area";
                else
                    ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).DisplayFields = "usercode,fullname";

            }
            configID += PageParams.GetValue<bool>("chkPf",false) ? 1 : 0;

            Form.grid.ConfigID = configID;
        }

        public void onChangeSelected(object sender, EventArgs e)
		{
			var data=  Form.SaveData();
			// The selected unit conversion is added to the full form data for the refresh.
			data["unitconvert"] = Form.unit.Value;
			Form.grid.Pager.Refresh(data);
		}
		/// <summary>
		/// 已删除的行变色
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			if (e.RowData == null) return;
			// Rows whose "deleted" value is 1 are drawn in the stop color, and null rows are left
			// as they are.
			if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
				e.TextColor = BaseUtilsClient.stopColor();
		}
		/// <summary>
		/// 零值显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doShowZero(object sender, EventArgs e)
		{
			// The value toggles between 1 and 0, and any value other than 1 becomes 1. The button
			// text offers the opposite of the new state.
			int flag = Convert.ToInt32(Form.DisplayZero.Value);

			if (flag == 1)
			{
				Form.DisplayZero.Value = 0;
				Form.btnShowZero.Text = "显示采购为零";
			}
			else {
				Form.DisplayZero.Value = 1;
				Form.btnShowZero.Text = "不显示采购为零";
			}
			var hashObj = new HashObject();
			// The refresh sends only the showzero value.
			hashObj["showzero"] = Convert.ToInt32(Form.DisplayZero.Value);
			Form.grid.Pager.Refresh(hashObj);
		}
		#region 构造
		public StatTypeBuyLineBaseAction(StatTypeBuyLineBaseForm form)
			: base(form)
		{
		}

		public StatTypeBuyLineBaseAction()
			: base()
		{
		}
		#endregion

		protected override StatTypeBuyLineBaseForm CreateForm()
		{
			// The form layout is loaded from the gaml file at this relative path.
			return GamlReader.LoadForm<StatTypeBuyLineBaseForm>("Stat/StatTypeBuyLineBase.gaml");
		}
    }
}
