/*
 * Handles the toolbar actions of a report page that lists rows in a paged grid and binds or
 * unbinds each row to a merchant through BindbtypeServiceProxy. A row counts as bound when its
 * "merchantname" value is not null, and each single-row handler checks that state before acting. A
 * handler either opens another action modally and refreshes the grid pager from that form's Ok
 * event, or calls the service and refreshes only when the reply's "code" is "0", otherwise showing
 * the reply's "msg".
 */
using SelneFen.Belvovel;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Carpa;
using CarpaClient.Utils;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel {
    /// <summary>
    /// 主页面动作
    /// </summary>
	public class BindbtypeAction : ReportBasePager<BindbtypeForm,BindbtypeServiceProxy> {
        public BindbtypeAction(BindbtypeForm form) : base(form) {
        }

        public BindbtypeAction() {
        }

        protected override BindbtypeForm CreateForm() {
            return GamlReader.LoadForm<BindbtypeForm>("Belvovel/Bindbtype.gaml");
        }

        public override void Initialize() {
            base.Initialize();
        }

        public override bool ExportLimit() {
            return false;
        }

        public override bool PrintLimit() {
            return false;
        }

		/// <summary>
		/// Opens the input action modally with "notre" set to "1" and this page's "type" parameter
		/// passed on, or an empty string when the page has none; on Ok, the data that form saves is
		/// handed with the grid to GridPagerRefresh.doGridPagerRefresh, with the other two
		/// arguments null.
		/// </summary>
		internal void DoSelecter(object sender, EventArgs e) { 
			var action = ObjFty.New<BindbtypeInputAction>();
			action.PageParams["notre"] = "1";
			action.PageParams["type"] =  PageParams.GetValue<string>("type","");
			action.ExecuteModal();          
			action.Form.Ok += (sender1, e1) => {
				IHashObject list = action.Form.SaveData();
				GridPagerRefresh.doGridPagerRefresh(list, null, null, Form.grid);
			};
		}  

		/// <summary>
		/// Binding needs a selected row that is still unbound; the row's whole data becomes the
		/// AddbtypeAction's PageParams, and the grid pager is refreshed when that form raises Ok.
		/// </summary>
		internal void DoBind(object sender, EventArgs e) {
			IHashObject selectData = Form.grid.SelectedRowData;

			if (selectData != null)
			{
				if (selectData["merchantname"] != null)
				{
					UIUtils.CheckError(true, "选中行已绑定");
					return;
				}

				var action = ObjFty.New<AddbtypeAction>();
				action.PageParams = selectData;
				action.ExecuteModal();
				action.Form.Ok += (sender1, e1) =>
				{
					Form.grid.Pager.Refresh();
				};
			}
			else
			{
				UIUtils.CheckError(true, "请选中一行!");
			}
		}

		/// <summary>
		/// Unbinding applies the reverse check, so the selected row must already carry a
		/// merchantname before the service is called with that row.
		/// </summary>
		internal void DoCancelBind(object sender, EventArgs e) {
			IHashObject selectData = Form.grid.SelectedRowData;

			if (selectData != null)
			{
				if (selectData["merchantname"] == null)
				{
					UIUtils.CheckError(true, "选中行还没有进行绑定");
					return;
				}

				Service.CancelBindMerchant(selectData, result =>
				{
					// The code is compared with the string "0", so a reply whose code is the
					// number 0 or any other value takes the error branch and shows the reply's
					// "msg".
					if (result["code"].Equals("0"))
					{
						Form.grid.Pager.Refresh();
						UIUtils.CheckError(true, "取消绑定成功");
					}
					else
					{
						UIUtils.CheckError(true, result["msg"].ToString());
					}
				});
			}
			else
			{
				UIUtils.CheckError(true, "请选中一行!");
			}
		}

        /// <summary>
        /// Unlike the single-row handlers, this one sends every selected row to
        /// RegisterAndBindMerchant in one call; CheckError receives an empty selection and a count
        /// above 50 as failures, so 50 is the largest count it does not flag.
        /// </summary>
        internal void DoAllBind(object sender, EventArgs e)
        {
            var selectedItems = Form.grid.SelectedItems;

            UIUtils.CheckError(selectedItems.Count == 0, "没有选中");
            UIUtils.CheckError(selectedItems.Count > 50, "选中行不能大于50");

            Service.RegisterAndBindMerchant(selectedItems, result =>
            {
                if (result["code"].Equals("0"))
                {
                    Form.grid.Pager.Refresh();
                    UIUtils.CheckError(true, "绑定成功");
                }
                else
                {
                    UIUtils.CheckError(true, result["msg"].ToString());
                }
            });
        }

        /// <summary>
        /// Same guard as unbinding, since a price level is only changed for a bound row; the row is
        /// handed to UpdatePriceLevelAction and the grid refreshes on its Ok.
        /// </summary>
        internal void DoUpdatePriceLevel(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;

            if (selectData != null)
            {
                if (selectData["merchantname"] == null)
                {
                    UIUtils.CheckError(true, "选中行还没有进行绑定");
                    return;
                }

                var action = ObjFty.New<UpdatePriceLevelAction>();
                action.PageParams = selectData;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    Form.grid.Pager.Refresh();
                };
            }
            else
            {
                UIUtils.CheckError(true, "请选中一行!");
            }
        }
    }
}
