/*
 * Drives a query page that lists results in a paged grid. Initialize hooks the parent-type
 * selector, fills the business-type lists Opid1 and Opid3 from server context, and applies the
 * phid rule once. doStat validates the order-entry and delivery date ranges and then refreshes the
 * grid with the form data, and ShowBCtypeOrder opens NBPHBtypeOrderAction for the selected row.
 * The child-type field depends on the parent type: picking a parent clears the child, and the
 * child selector only opens once a parent is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaServer.PH.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.PH
{
    #region NBPHPtypeOrderListAction
    public class NBPHPtypeOrderListAction : PageAction<NBPHPtypeOrderListForm, NBPHPtypeOrderListServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();
            // Whenever a parent type is returned from its selector, doParentChanged clears the
            // child so that no child of the previous parent remains.
            Selector.SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype,doParentChanged);

            //业务类型
            IList ContextOp1itemobject = (IList)((GamlContext)ServerContext)["Opid1"];
            string OptionDataSource_ItemList, Name_ItemList;
            vch.VchUtils.GetOpTypeDataSource(ContextOp1itemobject, out OptionDataSource_ItemList, out Name_ItemList);
            // The "0=," prefix adds a leading blank item with value 0, which is the value PHChange
            // writes when it disables a list.
            Form.Opid1.ListItems = "0=," + OptionDataSource_ItemList;
            IList ContextOp3itemobject = (IList)((GamlContext)ServerContext)["Opid3"];
            string OptionDataSource_ItemList3, Name_ItemList3;
            vch.VchUtils.GetOpTypeDataSource(ContextOp3itemobject, out OptionDataSource_ItemList3, out Name_ItemList3);
            Form.Opid3.ListItems = "0=," + OptionDataSource_ItemList3;
            // Called here so that the enabled state of the lists matches the initial phid.
            PHChange();
        }

        #endregion


        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order, order-entry dates first and then delivery dates, and stop
            // at the first failure with its own message.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            // Equal start and end dates pass; only a start later than the end is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }
            if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            // The pager receives a clone of the form data, and the grid is cleared before the
            // refresh.
            IHashObject pageParams = Form.SaveData().Clone();
            XWGrid grid = Form.GetControl<XWGrid>("grid");
            grid.Clear();
            Form.grid.Pager.Refresh(pageParams);
        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string selparenttype = Convert.ToString(Form.sOParenttype.Value);
            // Without a parent type the child selector is not opened, because the parent is passed
            // as its last argument.
            if (String.IsNullOrEmpty(selparenttype))
                return;
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, Carpa.Collections.IHashObject selecteddata)
            {
                if ((selecteddata == null) || (selecteddata.GetValue<int>("returndatacount") == 0))
                    return;
                IList olist = selecteddata.GetValue<IList>("returndata");
                // Only the first returned row is used, read through the field the selector names
                // in returndisplayfield.
                Form.sOChildtype.Value = (olist[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, selparenttype);
        }
        internal void doPHchange(object sender, EventArgs e)
        {
            PHChange();
        }
        private void doParentChanged(object sender,EventArgs e,IHashObject selecteddata)
        {
            // The value, the text and the bound ochildfullname are all cleared so that no part of
            // the old child survives.
            Form.sOChildtype.Value = null;
            Form.sOChildtype.Text = null;
            Form.DataController.SetValue("ochildfullname", null);
        }

        private void PHChange()
        {
            // Both lists are enabled first so that switching phid undoes whatever an earlier value
            // disabled.
            Form.Opid1.IsEnabled = true;
            Form.Opid3.IsEnabled = true;
            // For phid 1 or 3, Opid3 is reset to 0 and disabled; for 2, Opid1 is. Any other value
            // leaves both enabled. For example, changing from 2 to 3 re-enables Opid1 and disables
            // Opid3.
            switch (Convert.ToInt32(Form.phid.Value))
            {
                case 1:
                case 3:
                    Form.Opid3.Value = 0;
                    Form.Opid3.IsEnabled = false;
                    break;
                case 2:
                    Form.Opid1.Value = 0;
                    Form.Opid1.IsEnabled = false;
                    break;
            }
        }

        internal void ShowBCtypeOrder(object sender, EventArgs e)
        {
            IHashObject selectrowdata = Form.grid.SelectedRowData;
            if (selectrowdata == null)
                return;
            PageAction page = new NBPHBtypeOrderAction();
            // The selected row itself becomes the page parameters of the new page.
            page.PageParams = selectrowdata;
            page.ExecuteMDI();
        }

        public NBPHPtypeOrderListAction(NBPHPtypeOrderListForm form) :
            base(form)
        {
        }
        public NBPHPtypeOrderListAction() : base()
        {
        }

        protected override NBPHPtypeOrderListForm CreateForm()
        {
            return GamlReader.LoadForm<NBPHPtypeOrderListForm>("PH/NBPHPtypeOrderList.gaml");
        }
    }

    #endregion
}
