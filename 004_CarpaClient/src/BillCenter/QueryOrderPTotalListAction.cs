/*
 * Drives a query page for order totals. It loads its form from a GAML layout, labels and scopes
 * eight attribute selectors from server context, and sends the form's saved values either to the
 * grid pager or to a chart page. Initialize runs the base setup before it configures the
 * selectors. ShowData checks the inputs before it refreshes the grid, while GraphAnalyse passes
 * the same values on without checks.
 */
using System;
using CarpaClient.Base;
using CarpaClient.Controls;
using CarpaClient.Selector;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.BillCenter.Proxy;
using System.Collections;
using System.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.BillCenter
{
   
    public class QueryOrderPTotalListAction : PageAction<QueryOrderPTotalListForm, QueryOrderPTotalListServiceProxy>
    {
        public QueryOrderPTotalListAction(QueryOrderPTotalListForm form) : base(form)
        {
        }

        public QueryOrderPTotalListAction()
        {
        }

        /// <summary>
        /// Loads the form from its GAML layout by relative path, so the path must match the layout
        /// resource name.
        /// </summary>
        protected override QueryOrderPTotalListForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOrderPTotalListForm>("BillCenter/QueryOrderPTotalList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Runs after the base setup, so the attribute selectors are configured on a form that
            // is already initialized.
            InitAttribType();
            
            SelectorUtils.SetSelectorReturnField(Form.sOChildtype, "fullname", "fullname");
        }

        #region 附加属性类型管理相关代码段

        /// <summary>
        /// 初始化附加属性类别
        /// </summary>
        private void InitAttribType()
        {
            // Expects ServerContext to hold an IList under AssisttypeList with at least eight
            // IHashObject entries, one per attribute slot in order. A shorter list throws when it
            // is indexed, and a missing key leaves the list null, so the first index throws.
            var assisttypeList = ServerContext["AssisttypeList"] as IList;
            var attrBillType1 = (IHashObject)assisttypeList[0];
            var attrBillType2 = (IHashObject)assisttypeList[1];
            var attrBillType3 = (IHashObject)assisttypeList[2];
            var attrBillType4 = (IHashObject)assisttypeList[3];
            var attrBillType5 = (IHashObject)assisttypeList[4];
            var attrBillType6 = (IHashObject)assisttypeList[5];
            var attrBillType7 = (IHashObject)assisttypeList[6];
            var attrBillType8 = (IHashObject)assisttypeList[7];

            // Each selector's IsEnabled comes straight from its entry's readonly flag, which must
            // be a boxed bool or the cast throws.
            Form.sOtype1.IsEnabled = (bool) attrBillType1["readonly"];
            Form.sOtype2.IsEnabled = (bool)attrBillType2["readonly"];
            Form.sOtype3.IsEnabled = (bool)attrBillType3["readonly"];
            Form.sOtype4.IsEnabled = (bool)attrBillType4["readonly"];
            Form.sOtype5.IsEnabled = (bool)attrBillType5["readonly"];
            Form.sOtype6.IsEnabled = (bool)attrBillType6["readonly"];
            Form.sOtype7.IsEnabled = (bool)attrBillType7["readonly"];
            Form.sOtype8.IsEnabled = (bool)attrBillType8["readonly"];

            // The entry's fullname becomes the selector's caption, so the labels follow server
            // configuration rather than the layout.
            Form.sOtype1.Label = attrBillType1["fullname"].ToString();
            Form.sOtype2.Label = attrBillType2["fullname"].ToString();
            Form.sOtype3.Label = attrBillType3["fullname"].ToString();
            Form.sOtype4.Label = attrBillType4["fullname"].ToString();
            Form.sOtype5.Label = attrBillType5["fullname"].ToString();
            Form.sOtype6.Label = attrBillType6["fullname"].ToString();
            Form.sOtype7.Label = attrBillType7["fullname"].ToString();
            Form.sOtype8.Label = attrBillType8["fullname"].ToString();

            // Each entry's typeid is written to two places: the hidden otypeParentId field on the
            // form, and the parent id given to the selector of the same slot.
            Form.otypeParentId1.Value = attrBillType1["typeid"].ToString();
            Form.otypeParentId2.Value = attrBillType2["typeid"].ToString();
            Form.otypeParentId3.Value = attrBillType3["typeid"].ToString();
            Form.otypeParentId4.Value = attrBillType4["typeid"].ToString();
            Form.otypeParentId5.Value = attrBillType5["typeid"].ToString();
            Form.otypeParentId6.Value = attrBillType6["typeid"].ToString();
            Form.otypeParentId7.Value = attrBillType7["typeid"].ToString();
            Form.otypeParentId8.Value = attrBillType8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, attrBillType1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, attrBillType2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, attrBillType3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, attrBillType4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, attrBillType5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, attrBillType6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, attrBillType7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, attrBillType8["typeid"].ToString());
        }

        #endregion


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a message: start date
        /// set, end date set, start not after end, then a document type chosen. Only when all of
        /// them pass are the form values saved into a parameter object and handed to the grid's
        /// pager to reload.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Convert.ToString(Form.sVtype.Value) == "")
            {
                Form.sVtype.Focus();
                MessageBox.Show("请选择单据类型！");
            }
            else {
                IHashObject param = Form.SaveData();

                Form.GetControl<DataGrid>("grid").Pager.Refresh(param);
            }
        }
        /// <summary>
        /// Opens the chart page modally with the same saved form values the grid uses, without the
        /// date and type checks that ShowData performs.
        /// </summary>
        internal void GraphAnalyse(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            PageAction action = new QueryOrderPTotalListForCharAction();
            action.PageParams = param;

            action.ExecuteModal();
        }


    }
}
