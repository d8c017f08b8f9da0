/*
 * Drives a query page restricted to two voucher types. Initialize limits the voucher-type selector
 * to a list filtered by a SQL fragment and fills the business-type lists Opid1 and Opid3 from
 * server context. doStat validates the date range and refreshes the paged grid with the form data.
 * ShowList and ShowDetail each open a separate MDI page seeded with a clone of the same form data.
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

namespace CarpaClient.PH
{
    #region PtypeQrySendAction
    public class PtypeQrySendAction : PageAction<PtypeQrySendForm, PtypeQrySendServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();
            //单据类型
            Selector.SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
            // The fragment begins with "and", so it is joined onto a condition the selector
            // already builds.
            Selector.SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (212,218)");
            //业务类型
            IList ContextOp1itemobject = (IList)((GamlContext)ServerContext)["Opid1"];
            string OptionDataSource_ItemList, Name_ItemList;
            vch.VchUtils.GetOpTypeDataSource(ContextOp1itemobject, out OptionDataSource_ItemList, out Name_ItemList);
            // The "0=," prefix puts a blank item with value 0 first, so a business type can be
            // left unset.
            Form.Opid1.ListItems = "0=," + OptionDataSource_ItemList;
            IList ContextOp3itemobject = (IList)((GamlContext)ServerContext)["Opid3"];
            string OptionDataSource_ItemList1, Name_ItemList1;
            vch.VchUtils.GetOpTypeDataSource(ContextOp3itemobject, out OptionDataSource_ItemList1, out Name_ItemList1);
            Form.Opid3.ListItems = "0=," + OptionDataSource_ItemList1;
        }

        #endregion
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Equal dates pass; only a start date later than the end date is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // Unlike the two Show methods, the pager here receives the form data without Clone.
            IHashObject pageParams = Form.SaveData();
            XWGrid grid = Form.GetControl<XWGrid>("grid");
            grid.Clear();
            Form.grid.Pager.Refresh(pageParams);
        }
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction newmodalpage = new PtypeQrySendListAction();
            // Each page that is opened gets the form data through Clone rather than as the form's
            // own object.
            newmodalpage.PageParams = Form.SaveData().Clone();
            newmodalpage.ExecuteMDI();
        }
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction newmodalpage = new PtypeQrySendDetailAction();
            newmodalpage.PageParams = Form.SaveData().Clone();
            newmodalpage.ExecuteMDI();
        }

        public PtypeQrySendAction(PtypeQrySendForm form) :
            base(form)
        {
        }
        public PtypeQrySendAction() : base()
        {
        }

        protected override PtypeQrySendForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeQrySendForm>("PH/PtypeQrySend.gaml");
        }
    }

    #endregion
}
