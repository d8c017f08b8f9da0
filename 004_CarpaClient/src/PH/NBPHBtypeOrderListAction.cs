/*
 * Drives a list page of orders grouped by party. Initialize wires the parent-type selector to
 * clear the child type, fills the two Opid drop-downs from ServerContext lists, and applies the
 * phid rule. doStat validates the entry-date and delivery-date ranges before reloading the grid,
 * and ShowPtypeOrder opens the per-item order page for the selected row. PHChange is shared by
 * Initialize and the phid change handler, so the Opid controls' enabled state follows the current
 * phid value.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.PH.Proxy;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;

namespace CarpaClient.PH
{
    public class NBPHBtypeOrderListAction:PageAction<NBPHBtypeOrderListForm,NBPHBtypeOrderListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Choosing a new parent type clears the child type's value, its text and the
            // ochildfullname field, so a child picked under the old parent is not kept.
            CarpaClient.Selector.SelectorUtils.SetSelectorReturnEvent(this.Form.sOParenttype, (sender, e, selecteddata) =>
            {
                this.Form.sOChildtype.Value = null;
                this.Form.sOChildtype.Text = null;
                this.Form.DataController.SetValue("ochildfullname", null);
            });

            // Only the first string GetOpTypeDataSource returns is used for each list; the leading
            // "0=," puts a 0 entry with blank text first, which is the value PHChange writes when
            // it disables a list.
            System.Collections.IList itemlist1 = (System.Collections.IList)this.ServerContext["Opid1"];
            string Opinfo1 = "";
            string Opinfo2 = "";
            CarpaClient.vch.VchUtils.GetOpTypeDataSource(itemlist1, out Opinfo1, out Opinfo2);
            Form.Opid1.ListItems = "0=," + Opinfo1;
            System.Collections.IList itemlist2 = (System.Collections.IList)this.ServerContext["Opid3"];
            string Opinfo12 = "";
            string Opinfo22 = "";
            CarpaClient.vch.VchUtils.GetOpTypeDataSource(itemlist2, out Opinfo12, out Opinfo22);
            Form.Opid3.ListItems = "0=," + Opinfo12;
            // Run once after the lists are filled, so the initial phid already disables the right
            // control.
            PHChange();
        }

        internal void doStat(Object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }
            if (Form.jhstartdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货开始日期！");
                return;
            }

            if (Form.jhenddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            // The grid is cleared before the pager reloads with the form's values, so no rows from
            // an earlier query remain.
            var queryData = Form.SaveData().Clone();

            this.Form.GetControl<XWGrid>("grid").Clear();
            Form.grid.Pager.Refresh(queryData);
        }

        internal void doPHchange(Object sender, EventArgs e)
        {
            PHChange();
        }
        private void PHChange()
        {
            // Both lists are re-enabled first so that switching away from an earlier phid undoes
            // its locking; phid 1 or 3 then zeroes and locks Opid3, phid 2 does the same to Opid1,
            // and any other value leaves both editable. Example: phid goes from 2 to 1, so Opid1
            // is enabled again while Opid3 becomes 0 and disabled.
            Form.Opid1.IsEnabled = true;
            Form.Opid3.IsEnabled = true;
            switch (Convert.ToInt32(Form.phid.Value))
            {
                case 1:
                    Form.Opid3.Value = 0;
                    Form.Opid3.IsEnabled = false;
                    break;
                case 2:
                    Form.Opid1.Value = 0;
                    Form.Opid1.IsEnabled = false;
                    break;
                case 3:
                    Form.Opid3.Value = 0;
                    Form.Opid3.IsEnabled = false;
                    break;
            }
        }
        internal void ShowPtypeOrder(Object sender, EventArgs e)
        {
            // Nothing opens when no row is selected; otherwise the row's data becomes the new
            // page's PageParams.
            IHashObject selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) return;
            var pageAction = new NBPHPtypeOrderAction()
            {
                PageParams = selectedData
            };
            pageAction.ExecuteMDI();


        }
		public NBPHBtypeOrderListAction(NBPHBtypeOrderListForm form)
            : base(form)
		{
		}

		public NBPHBtypeOrderListAction()
		{
		}

		protected override NBPHBtypeOrderListForm CreateForm()
		{
			return GamlReader.LoadForm<NBPHBtypeOrderListForm>("PH/NBPHBtypeOrderList.gaml");
		}
    }
}
