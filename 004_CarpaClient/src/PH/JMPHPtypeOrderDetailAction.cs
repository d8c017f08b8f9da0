/*
 * Runs an order-detail statistics page around a DressGrid, with its form loaded from
 * PH/JMPHPtypeOrderDetail.gaml. Initialize sets the display mode, shows or hides two groups of
 * quantity columns according to the voucher types in FilterVCH, makes the parent-type selector
 * clear the child type, and fills the Opid1 and Opid3 drop-downs. doStat checks two date ranges,
 * applies the column rules again from the saved vchtype value and refreshes the pager. The other
 * handlers follow the display mode and totals settings, open a child-type selector filtered by the
 * parent, and open an order page for the selected row.
 */
#region

using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.PH.Proxy;

#endregion

namespace CarpaClient.PH
{
    public class JMPHPtypeOrderDetailAction : PageAction<JMPHPtypeOrderDetailForm, JMPHPtypeOrderDetailServiceProxy>
    {
        #region 窗体事件方法 GAML脚本引用

        public override void Initialize()
        {
            base.Initialize();
            // The radio list is set to Standard first and the grid then reads it back, so the two
            // start in step and DoChangeDisplayMode can later follow the radio list alone.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode) Form.rblDisplayMode.Value;
            // vchList is the filter's text; the tests below are plain substring matches, so a
            // group shows whenever 221 or 223 occurs anywhere in that text.
            var vchList = Form.FilterVCH.Value.ToString();

            // 显示工序，223  
            Form.grid.Columns["dhqty"].DesignVisible = Form.grid.Columns["dhqty"].IsVisible = vchList.IndexOf("221") >= 0;
            // Each line chains DesignVisible and IsVisible to the same result, so the five 221
            // columns appear or vanish together.
            Form.grid.Columns["dhtotal"].DesignVisible = Form.grid.Columns["dhtotal"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["wcqty"].DesignVisible = Form.grid.Columns["wcqty"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["wwcqty"].DesignVisible = Form.grid.Columns["wwcqty"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["complete"].DesignVisible = Form.grid.Columns["complete"].IsVisible = vchList.IndexOf("221") >= 0;
            //flex 留白
            Form.grid.Columns["a"].DesignVisible = false;
            // Here the spacer columns only lose DesignVisible; their IsVisible stays as loaded
            // until doStat sets both.
            Form.grid.Columns["b"].DesignVisible = false;
            Form.grid.Columns["c"].DesignVisible = false;
            // The 223 group follows the same rule with its own five b-prefixed columns.
            Form.grid.Columns["bdhqty"].DesignVisible = Form.grid.Columns["bdhqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bdhtotal"].DesignVisible = Form.grid.Columns["bdhtotal"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bwcqty"].DesignVisible = Form.grid.Columns["bwcqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bwwcqty"].DesignVisible = Form.grid.Columns["bwwcqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bcomplete"].DesignVisible = Form.grid.Columns["bcomplete"].IsVisible = vchList.IndexOf("223") >= 0;
            //flex 留白
            Form.grid.Columns["d"].DesignVisible = false;
            Form.grid.Columns["e"].DesignVisible = false;
            Form.grid.Columns["f"].DesignVisible = false;


            
            // Picking a new parent type clears the child type's value and text and the
            // ochildfullname field, so a child chosen under the old parent cannot remain.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
                                                                         {
                                                                             Form.sOChildtype.Value = null;
                                                                             Form.sOChildtype.Text = null;
                                                                             Form.DataController.SetValue("ochildfullname", null);
                                                                         });

            // 		显示大类
            IList datas = ServerContext["Opid1"] as IList;
            string itemString = "", itemValue = "";
            VchUtils.GetOpTypeDataSource(datas, out itemString, out itemValue);
            // An entry keyed 0 with empty text leads the list built from the Opid1 data; Opid3
            // below is filled the same way.
            Form.Opid1.ListItems = "0=," + itemString;
            // 		显示大类
            IList datas2 = ServerContext["Opid3"] as IList;
            string itemString2 = "", itemValue2 = "";
            VchUtils.GetOpTypeDataSource(datas2, out itemString2, out itemValue2);
            Form.Opid3.ListItems = "0=," + itemString2;
        }

        #endregion

        #region 可操作对象

        internal void doStat(object sender, System.EventArgs e)
        {
            // Entry dates and delivery dates are each checked for null before conversion, because
            // Convert.ToDateTime(null) gives DateTime.MinValue and would pass the ordering test;
            // no field is focused on failure.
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
            if (System.Convert.ToDateTime(Form.startdate.Value) > System.Convert.ToDateTime(Form.enddate.Value))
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
            if (System.Convert.ToDateTime(Form.jhstartdate.Value) > System.Convert.ToDateTime(Form.jhenddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            // The _stat flag is set on the clone rather than on the form's saved data, and it goes
            // to the pager with the other parameters.
            var sparams = Form.SaveData().Clone();
            sparams["_stat"] = true;

            // From here the column rules read vchtype from the saved parameters instead of
            // FilterVCH, and the spacer columns a to c and d to f now take the visibility of the
            // 221 and 223 groups.
            var vchList = sparams.GetValue<string>("vchtype");

            // 显示工序，223  
            Form.grid.Columns["dhqty"].DesignVisible = Form.grid.Columns["dhqty"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["dhtotal"].DesignVisible = Form.grid.Columns["dhtotal"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["wcqty"].DesignVisible = Form.grid.Columns["wcqty"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["wwcqty"].DesignVisible = Form.grid.Columns["wwcqty"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["complete"].DesignVisible = Form.grid.Columns["complete"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["a"].DesignVisible = Form.grid.Columns["a"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["b"].DesignVisible = Form.grid.Columns["b"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["c"].DesignVisible = Form.grid.Columns["c"].IsVisible = vchList.IndexOf("221") >= 0;
            Form.grid.Columns["bdhqty"].DesignVisible = Form.grid.Columns["bdhqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bdhtotal"].DesignVisible = Form.grid.Columns["bdhtotal"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bwcqty"].DesignVisible = Form.grid.Columns["bwcqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bwwcqty"].DesignVisible = Form.grid.Columns["bwwcqty"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["bcomplete"].DesignVisible = Form.grid.Columns["bcomplete"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["d"].DesignVisible = Form.grid.Columns["d"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["e"].DesignVisible = Form.grid.Columns["e"].IsVisible = vchList.IndexOf("223") >= 0;
            Form.grid.Columns["f"].DesignVisible = Form.grid.Columns["f"].IsVisible = vchList.IndexOf("223") >= 0;


            // The refresh runs after the column changes, so the reloaded rows meet the column set
            // chosen for this query.
            Form.grid.Pager.Refresh(sparams);
        }

        internal void DoChangeDisplayMode(object sender, System.EventArgs e)
        {
            // The radio list value is cast straight to DressDisplayMode, so it must hold a member
            // of that enum.
            Form.grid.DisplayMode = (DressDisplayMode) Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, System.EventArgs e)
        {
            // Copies the check box state into the grid's ShowTotal flag.
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        internal void OnOChildtypeClick(object sender, System.EventArgs e)
        {
            var parentType = System.Convert.ToString(Form.sOParenttype.Value);
            // If no parent type is set, the selector does not open.
            if (string.IsNullOrEmpty(parentType)) return;
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
                                                    {
                                                        // A null or empty selection leaves the child type
                                                        // unchanged; otherwise the first returned row is
                                                        // read through the field that returndisplayfield
                                                        // names.
                                                        if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                                                        System.Collections.IList iList = selecteddata.GetValue<System.Collections.IList>("returndata");
                                                        Form.sOChildtype.Value = (iList[0] as Carpa.Collections.IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                                                    }, "O", "5", "", false, false, parentType);
        }

        #endregion

        internal void ShowBCtypeOrder(object sender, System.EventArgs e)
        {
            var record = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected or when the selection is the grid's total row.
            if (record == null || DressGrid.IsTotalRow(record)) return;
            // The whole selected row becomes the order page's PageParams.
            var action = new JMPHBtypeOrderAction {PageParams = record};
            action.ExecuteMDI();

        }

        #region 构造函数

        public JMPHPtypeOrderDetailAction(JMPHPtypeOrderDetailForm form) : base(form)
        {
        }

        public JMPHPtypeOrderDetailAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override JMPHPtypeOrderDetailForm CreateForm()
        {
            return GamlReader.LoadForm<JMPHPtypeOrderDetailForm>("PH/JMPHPtypeOrderDetail.gaml");
        }

        #endregion
    }
}
