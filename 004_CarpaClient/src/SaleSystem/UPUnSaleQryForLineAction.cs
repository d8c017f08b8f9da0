/*
 * Fills in a sale query page's eight auxiliary-type selectors from a server-supplied list, then
 * runs the query against the grid. Initialize calls InitAttribType after the base setup.
 * InitAttribType copies each list entry's enabled flag, label and type id onto the matching
 * selector and its parent-id field. doStat checks the date range before sending the form's
 * collected values to the grid pager. CreateForm builds the page from a gaml layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using Galbenia.Windows;

namespace CarpaClient.SaleSystem
{
    public class UPUnSaleQryForLineAction : PageAction<UPUnSaleQryForLineForm, CarpaServer.SaleSystem.Proxy.UPUnSaleQryForLineServiceProxy>
    {
        public override void Initialize()
        {
            // Base initialization runs before InitAttribType reads ServerContext and Form.
            base.Initialize();
            this.InitAttribType();
        }
        private void InitAttribType()
        {
            // The list must hold at least eight IHashObject entries, or the indexing below throws.
            // Each entry needs readonly, fullname and typeid values, which are cast or converted
            // with ToString without checks. Entry N drives sOtypeN and otypeParentIdN.
            IList listType = base.ServerContext["AssisttypeList"] as IList;
            IHashObject hasType1 = listType[0] as IHashObject;
            IHashObject hasType2 = listType[1] as IHashObject;
            IHashObject hasType3 = listType[2] as IHashObject;
            IHashObject hasType4 = listType[3] as IHashObject;
            IHashObject hasType5 = listType[4] as IHashObject;
            IHashObject hasType6 = listType[5] as IHashObject;
            IHashObject hasType7 = listType[6] as IHashObject;
            IHashObject hasType8 = listType[7] as IHashObject;

            // Each selector's enabled state is taken directly from its entry's readonly value,
            // which must be a boxed bool for the cast to succeed.
            Form.sOtype1.IsEnabled = (bool)hasType1["readonly"];
            Form.sOtype2.IsEnabled = (bool)hasType2["readonly"];
            Form.sOtype3.IsEnabled = (bool)hasType3["readonly"];
            Form.sOtype4.IsEnabled = (bool)hasType4["readonly"];
            Form.sOtype5.IsEnabled = (bool)hasType5["readonly"];
            Form.sOtype6.IsEnabled = (bool)hasType6["readonly"];
            Form.sOtype7.IsEnabled = (bool)hasType7["readonly"];
            Form.sOtype8.IsEnabled = (bool)hasType8["readonly"];

            // The selector label shows the entry's fullname text.
            Form.sOtype1.Label = hasType1["fullname"].ToString();
            Form.sOtype2.Label = hasType2["fullname"].ToString();
            Form.sOtype3.Label = hasType3["fullname"].ToString();
            Form.sOtype4.Label = hasType4["fullname"].ToString();
            Form.sOtype5.Label = hasType5["fullname"].ToString();
            Form.sOtype6.Label = hasType6["fullname"].ToString();
            Form.sOtype7.Label = hasType7["fullname"].ToString();
            Form.sOtype8.Label = hasType8["fullname"].ToString();

            // The type id is stored in the parent-id field here and, below, passed to the selector
            // through SelectorUtils, so both hold the same string.
            Form.otypeParentId1.Value = hasType1["typeid"].ToString();
            Form.otypeParentId2.Value = hasType2["typeid"].ToString();
            Form.otypeParentId3.Value = hasType3["typeid"].ToString();
            Form.otypeParentId4.Value = hasType4["typeid"].ToString();
            Form.otypeParentId5.Value = hasType5["typeid"].ToString();
            Form.otypeParentId6.Value = hasType6["typeid"].ToString();
            Form.otypeParentId7.Value = hasType7["typeid"].ToString();
            Form.otypeParentId8.Value = hasType8["typeid"].ToString();
            
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1,hasType1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2,hasType2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3,hasType3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4,hasType4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5,hasType5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6,hasType6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7,hasType7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8,hasType8["typeid"].ToString());
        }
        /// <summary>
        /// Click handler that validates the date range and refreshes the grid. Each failed check
        /// shows a message and returns without querying, and the checks run in order: start date,
        /// end date, then their order.
        /// </summary>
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
            // The comparison is strict, so equal start and end dates pass. A start date one day
            // after the end date is rejected. Both values go through Convert.ToDateTime, so a
            // value that is not a date throws here.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The form's current values are gathered into a hash, which the pager uses to refresh
            // the grid.
            IHashObject hash = Form.SaveData();
            Form.grid.Pager.Refresh(hash);
        }
        /// <summary>
        /// Wraps a form instance supplied by the caller.
        /// </summary>
        public UPUnSaleQryForLineAction(UPUnSaleQryForLineForm form)
            : base(form)
        {
        }
        public UPUnSaleQryForLineAction()
        {
        }
        /// <summary>
        /// Builds the form from the gaml layout at SaleSystem/UPUnSaleQryForLine.gaml.
        /// </summary>
        protected override UPUnSaleQryForLineForm CreateForm()
        {
            return GamlReader.LoadForm<UPUnSaleQryForLineForm>("SaleSystem/UPUnSaleQryForLine.gaml");
        }
    }
}
