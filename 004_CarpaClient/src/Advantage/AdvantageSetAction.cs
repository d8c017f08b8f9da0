/*
 * Drives the rebate-standard list page: it fills the grid and opens AdvantageSetEditAction as a
 * modal dialog to add or change a standard. The r1 radio button picks the standard kind, sent as
 * ntype 1 or 2 to both the grid query and the dialog, and the stype values come from the form's
 * saved data. Add, edit and delete each reload the grid page once they finish.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Advantage
{
	/// <summary>
	/// AdvantageSetAction 的摘要说明
	/// </summary>
	public class AdvantageSetAction : PageAction<AdvantageSetForm, CarpaServer.Advantage.Proxy.AdvantageSetServiceProxy>
	{
        public AdvantageSetAction(AdvantageSetForm form)
            : base(form)
        {
		}

        public AdvantageSetAction()
        {
        }

		protected override AdvantageSetForm CreateForm()
		{
            return GamlReader.LoadForm<AdvantageSetForm>("Advantage/AdvantageSet.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
            // The grid's column configuration is keyed by the ntype page parameter, and the stype
            // name field and btnOk show only when SysData.IfSType is on.
            Form.grid.ConfigID = PageParams.GetValue<int>("ntype");
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.btnOk.IsVisible = SysData.IfSType;
		}
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击修改当前返利标准设置").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// Add mode ("a") starts every descriptive field blank and carries over only the kind and
        /// the stype chosen on this form; r1 checked gives ntype "1", otherwise "2".
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AdvantageSetEditAction));
            action.PageParams["ntype"] = Convert.ToBoolean(Form.r1.IsChecked) ? "1" : "2";
            action.PageParams["mode"] = "a";
            action.PageParams["standardcode"] = "";
            action.PageParams["standardname"] = "";
            action.PageParams["dates"] = "";
            action.PageParams["explain"] = "";
            action.PageParams["ename"] = "";
            action.PageParams["stypeid"] = data["stypeid"];
            action.PageParams["sfullname"] = data["sfullname"];
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) => { Form.grid.Pager.RefreshPage(); };
        }
        /// <summary>
        /// Edit mode first copies every field of the selected row into the dialog's parameters,
        /// then overwrites ntype, mode and the stype values; with no selected row nothing happens.
        /// </summary>
        public void doMod(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AdvantageSetEditAction));
            row.CopyTo(action.PageParams);
            action.PageParams["ntype"] = Convert.ToBoolean(Form.r1.IsChecked) ? "1" : "2";
            action.PageParams["mode"] = "m";
            action.PageParams["stypeid"] = data["stypeid"];
            action.PageParams["sfullname"] = data["sfullname"];
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) => { Form.grid.Pager.RefreshPage(); };
        }
        public void doDel(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("* 您确定要删除选中的返利标准设置吗？\n\n * 确定该操作请点击 [ 确定 ] ,取消该操作请点击 [ 取消 ]", () =>
            {
                // The three result codes and three messages are listed in the same order and
                // passed together, with grid, to ShowAlertMessage after the delete call returns.
                string codes = "0,-1,-2";
                string names = "删除标准成功,删除数据失败，请确认后重试,标准已被使用，不能删除，请确认后重试";
                Service.ShowWaiting(Form, "请稍候...");
                Service.DelStandard(row["standardcode"].ToString(),r=> {
                    new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                });
            });
        }
        /// <summary>
        /// The grid is reloaded for the kind in the clicked radio button's Tag before the columns
        /// change: Tag "1" gives quantity captions, qty formatting and advantage_total1, any other
        /// Tag gives amount captions, total formatting and advantage_total.
        /// </summary>
        public void doChangeQuery(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Galbenia.Windows.Controls.RadioButton r = (Galbenia.Windows.Controls.RadioButton)sender;
            IHashObject ha = new HashObject();
            ha["ntype"] = r.Tag;
            Form.grid.Pager.Refresh(ha, () =>
            {
                if (r.Tag.ToString() == "1")
                {
                    Form.grid.Columns["lowqty"].Caption = "低限数量";
                    Form.grid.Columns["highqty"].Caption = "高限数量";
                    // A null ConfigVisible falls back to visible; the other total column is hidden
                    // at run time and in the designer, so only one is offered.
                    Form.grid.Columns["advantage_total1"].IsVisible = Form.grid.Columns["advantage_total1"].ConfigVisible ?? true;
                    Form.grid.Columns["advantage_total"].IsVisible = false;

                    Form.grid.Columns["advantage_total"].DesignVisible = false;
                    Form.grid.Columns["advantage_total1"].DesignVisible = true;

                    (Form.grid.FindColumn("lowqty") as XWNumberColumn).TypeName = "qty";
                    (Form.grid.FindColumn("highqty") as XWNumberColumn).TypeName = "qty";
                }
                else
                {
                    Form.grid.Columns["lowqty"].Caption = "低限金额";
                    Form.grid.Columns["highqty"].Caption = "高限金额";
                    Form.grid.Columns["advantage_total1"].IsVisible = false;
                    Form.grid.Columns["advantage_total"].IsVisible = Form.grid.Columns["advantage_total"].ConfigVisible ?? true;

                    Form.grid.Columns["advantage_total1"].DesignVisible = false;
                    Form.grid.Columns["advantage_total"].DesignVisible = true;

                    (Form.grid.FindColumn("lowqty") as XWNumberColumn).TypeName = "total";
                    (Form.grid.FindColumn("highqty") as XWNumberColumn).TypeName = "total";
                }
            });
        }
        /// <summary>
        /// A clone of the pager's current query keeps other filters; stypeid is replaced and ntype
        /// is set as the number 1 or 2 from r1.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject ha = Form.grid.Pager.QueryParams.Clone();
            IHashObject data = Form.SaveData();
            ha["stypeid"] = data["stypeid"];
            ha["ntype"] = Form.r1.IsChecked ? 1 : 2;
            Form.grid.Pager.RefreshPage(ha);
        }
	}
}
