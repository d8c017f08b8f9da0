/*
 * Backs a query form for orders, with two date ranges (entry and delivery) and two operator-type
 * lists, Opid1 and Opid3, whose enabled state follows the phid value. Initialize fills both lists
 * from ServerContext, hooks the parent-type selector, and applies PHChange once so the lists match
 * the starting phid. doStat checks both date ranges and then refreshes the grid pager with a clone
 * of the form data. ShowList and ShowPtypeOrder open other pages in the MDI host, passing either
 * the whole form data or the selected grid row.
 */
namespace CarpaClient.PH
{
	using System;
	using System.Collections;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Gaml;
	using CarpaServer;
	using CarpaServer.PH.Proxy;
	using CarpaServer.SysUtils;
    using CarpaClient.Selector;
    using CarpaClient.vch;
    using System.Windows.Controls;

	public class NBPHBtypeOrderAction : PageAction<NBPHBtypeOrderForm, NBPHBtypeOrderServiceProxy>
	{
        public override void Initialize()
		{
			base.Initialize();

            // When a parent type is picked, SORETURNEVENT clears the child-type fields, so a child
            // chosen under the old parent is not left behind.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, new SelectorAfterSelected(SORETURNEVENT));

            IList opid1Items = (IList)((Galbenia.Windows.Controls.GamlContext)this.ServerContext)["Opid1"];
            string opid1Source = "";
            string opid1Extra = "";
            // Only the first out value is used; the second is discarded.
            VchUtils.GetOpTypeDataSource(opid1Items, out opid1Source, out opid1Extra);
            // The leading "0=," entry gives the list a 0 value, which is the value PHChange writes
            // when it disables this list.
            Form.Opid1.ListItems = "0=," + opid1Source;

            IList opid3Items = (IList)((Galbenia.Windows.Controls.GamlContext)this.ServerContext)["Opid3"];
            string opid3Source = "";
            string opid3Extra = "";
            VchUtils.GetOpTypeDataSource(opid3Items, out opid3Source, out opid3Extra);
            Form.Opid3.ListItems = "0=," + opid3Source;

            // Runs after both lists are filled so that the value reset in PHChange applies to
            // populated lists.
            PHChange();
		}

        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in a fixed order (entry start, entry end, entry order, then the same
            // three for delivery), and the first failure shows its message and stops the query.
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            else if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            else if (System.Convert.ToDateTime(Form.startdate.Value) > System.Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }
            else if (Form.jhstartdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            else if (Form.jhenddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            else if (System.Convert.ToDateTime(Form.jhstartdate.Value) > System.Convert.ToDateTime(Form.jhenddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            else
            {
                // The pager receives a clone of the form data rather than the form's own object;
                // the grid is emptied before the refresh.
                IHashObject queryParams = this.Form.SaveData().Clone();
                this.Form.GetControl<XWGrid>("grid").Clear();

                this.Form.grid.Pager.Refresh(queryParams);
            }
        }

        internal void ShowList(object sender, EventArgs e)
        {
            PageAction nextAction = new NBPHBtypeOrderListAction();
            IHashObject selectedData = (IHashObject)this.Form.SaveData().Clone();

            nextAction.PageParams = selectedData;
            nextAction.ExecuteMDI();
        }

        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            // With no selected row nothing opens; otherwise that row's data becomes the detail
            // page's parameters.
            IHashObject hashObject = this.Form.grid.SelectedRowData;
            if (hashObject == null)
            {
                return;
            }
            PageAction action = new NBPHPtypeOrderAction
            {
                PageParams = hashObject
            };
            action.ExecuteMDI();
        }

        internal void doPHchange(object sender, EventArgs e)
        {
            PHChange();
        }

        /// <summary>
        /// Both lists are re-enabled first so that a list disabled by an earlier phid becomes
        /// usable again after phid changes.
        /// </summary>
        private void PHChange()
        {
            Form.Opid1.IsEnabled = true;
            Form.Opid3.IsEnabled = true;
            // Convert.ToInt32 turns a null phid into 0, and any value other than 1, 2 or 3 matches
            // no case, so both lists stay enabled. For example, phid 3 sets Opid3 to 0 and locks
            // it, while Opid1 stays editable.
            switch (System.Convert.ToInt32(Form.phid.Value))
            {
                case 1:
                case 3:
                    {
                        Form.Opid3.Value = 0;
                        Form.Opid3.IsEnabled = false;
                        break;
                    }
                case 2:
                    {
                        Form.Opid1.Value = 0;
                        Form.Opid1.IsEnabled = false;
                        break;
                    }
            }
        }

        public NBPHBtypeOrderAction(NBPHBtypeOrderForm form)
            : base(form)
        {
        }

        public NBPHBtypeOrderAction()
        {
        }

        protected override NBPHBtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<NBPHBtypeOrderForm>("PH/NBPHBtypeOrder.gaml");
        }

        void SORETURNEVENT(object sender, EventArgs e, IHashObject selecteddata)
        {
            #region sosqueryform_sorowselected
            // The value, the displayed text and the "ochildfullname" data field are all cleared,
            // so no part of the previous child selection remains.
            Form.sOChildtype.Value = null;
            Form.sOChildtype.Text = null;
            Form.DataController.SetValue("ochildfullname", null);
                
            #endregion
        }
    }
}
