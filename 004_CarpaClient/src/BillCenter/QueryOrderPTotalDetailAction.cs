/*
 * Drives a detail query page for order totals. Initialize selects the standard display mode, fills
 * the eight classification selectors and sets what the child-type selector returns. ShowData
 * validates the date range and the bill type, then refreshes the grid with an added _stat flag.
 * DoChangeDisplayMode keeps the grid's display mode in step with the radio list. The
 * classification setup reads the same AssisttypeList as QueryOrderBtypeTotalListAction and fills
 * the selectors the same way.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using Carpa;
using CarpaServer.BillCenter.Proxy;
using System.Collections;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.BillCenter
{
    public class QueryOrderPTotalDetailAction : PageAction<QueryOrderPTotalDetailForm, QueryOrderPTotalDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The radio list is set before the grid reads it, so both start in Standard mode. The
            // cast needs the list's Value to hold a DressDisplayMode.
            base.Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            base.Form.grid.DisplayMode = (DressDisplayMode)base.Form.rblDisplayMode.Value;
            InitAttribType();

            // sOChildtype is told to return fullname, which is passed as both arguments.
            SelectorUtils.SetSelectorReturnField(Form.sOChildtype, "fullname", "fullname");
        }

        /// <summary>
        /// Fills sOtype1 to sOtype8 from entries 0 to 7 of AssisttypeList: IsEnabled from readonly,
        /// Label from fullname, and typeid as both the otypeParentId value and the selector's edit
        /// parent id. A null list or fewer than eight entries throws before any selector changes,
        /// because all indexing happens first.
        /// </summary>
        private void InitAttribType()
        {
            IList list = ServerContext["AssisttypeList"] as IList;
            IHashObject classify1 = (IHashObject)list[0];
            IHashObject classify2 = (IHashObject)list[1];
            IHashObject classify3 = (IHashObject)list[2];
            IHashObject classify4 = (IHashObject)list[3];
            IHashObject classify5 = (IHashObject)list[4];
            IHashObject classify6 = (IHashObject)list[5];
            IHashObject classify7 = (IHashObject)list[6];
            IHashObject classify8 = (IHashObject)list[7];

            #region 读取对应分类
            base.Form.sOtype1.IsEnabled = (bool)classify1["readonly"];
            base.Form.sOtype2.IsEnabled = (bool)classify2["readonly"];
            base.Form.sOtype3.IsEnabled = (bool)classify3["readonly"];
            base.Form.sOtype4.IsEnabled = (bool)classify4["readonly"];
            base.Form.sOtype5.IsEnabled = (bool)classify5["readonly"];
            base.Form.sOtype6.IsEnabled = (bool)classify6["readonly"];
            base.Form.sOtype7.IsEnabled = (bool)classify7["readonly"];
            base.Form.sOtype8.IsEnabled = (bool)classify8["readonly"];

            base.Form.sOtype1.Label = classify1["fullname"].ToString();
            base.Form.sOtype2.Label = classify2["fullname"].ToString();
            base.Form.sOtype3.Label = classify3["fullname"].ToString();
            base.Form.sOtype4.Label = classify4["fullname"].ToString();
            base.Form.sOtype5.Label = classify5["fullname"].ToString();
            base.Form.sOtype6.Label = classify6["fullname"].ToString();
            base.Form.sOtype7.Label = classify7["fullname"].ToString();
            base.Form.sOtype8.Label = classify8["fullname"].ToString();

            base.Form.otypeParentId1.Value = classify1["typeid"].ToString();
            base.Form.otypeParentId2.Value = classify2["typeid"].ToString();
            base.Form.otypeParentId3.Value = classify3["typeid"].ToString();
            base.Form.otypeParentId4.Value = classify4["typeid"].ToString();
            base.Form.otypeParentId5.Value = classify5["typeid"].ToString();
            base.Form.otypeParentId6.Value = classify6["typeid"].ToString();
            base.Form.otypeParentId7.Value = classify7["typeid"].ToString();
            base.Form.otypeParentId8.Value = classify8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype1, classify1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype2, classify2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype3, classify3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype4, classify4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype5, classify5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype6, classify6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype7, classify7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype8, classify8["typeid"].ToString());
            #endregion
        }

        /// <summary>
        /// Refreshes the grid only when both dates are set, the start is not after the end, and a
        /// bill type is chosen. Each failed check shows a message and returns. An empty string in
        /// sVtype counts as no choice.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if ((Form.startdate).Value == null)
            {
                MessageBox.Show("请正确设置开始日期！"); return;
            }
            if ((Form.enddate).Value == null)
            {
                MessageBox.Show("请正确设置结束日期！"); return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！"); return;
            }
            if (Form.sVtype.Value == null || Form.sVtype.Value.ToString() == "")
            {
                // Focus moves to the bill-type selector before the message, so the user lands on
                // the field to fix.
                Form.sVtype.Focus();
                MessageBox.Show("请选择单据类型！");
                return;
            }


            IHashObject qparams = Form.SaveData();
            // _stat is added after SaveData, on top of the saved form values, so every refresh
            // started here carries it.
            qparams["_stat"] = true;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(qparams);
        }

        /// <summary>
        /// Applies the newly selected radio-list mode to the grid without querying again, using the
        /// same cast as Initialize.
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            base.Form.grid.DisplayMode = (DressDisplayMode)base.Form.rblDisplayMode.Value;
        }

        public QueryOrderPTotalDetailAction(QueryOrderPTotalDetailForm form)
            : base(form)
        {

        }

        public QueryOrderPTotalDetailAction()
            : base()
        {

        }

        /// <summary>
        /// Loads the form from BillCenter/QueryOrderPTotalDetail.gaml.
        /// </summary>
        protected override QueryOrderPTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOrderPTotalDetailForm>("BillCenter/QueryOrderPTotalDetail.gaml");
        }
    }
}
