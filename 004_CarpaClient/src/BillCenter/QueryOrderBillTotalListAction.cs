/*
 * Drives the order bill total query page. Initialize sets up the eight assist type selectors from
 * the server context list, restricts the voucher type selector, with the type list depending on
 * IsJmOperator, and filters the branch selector. ShowData checks both date ranges before
 * refreshing the grid with the form data. doBeforeDataBind overwrites the total of vchtype 7 and
 * 211 rows with the server's ReplaceText and sets the total footer to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using System.Collections;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.BillCenter
{
	public class QueryOrderBillTotalListAction : PageAction<QueryOrderBillTotalListForm, QueryOrderBillTotalListServiceProxy>
	{


		#region QueryOrderBillTotalListForm的方法列表
		#region 事件处理列表

        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();
            SelectorUtils.SetSelectorReturnField(Form.sOChildtype, "fullname", "fullname");
            SelectorUtils.SetSelectorIsOnlyList(Form.mVtype, true);
            // IsJmOperator is cast straight to bool, so it must be present in the server context.
            // When it is true the list is limited to 8, 221 and 223. Otherwise 7 and 211 are
            // allowed too.
            SelectorUtils.SetSelectorSqlForWhere(Form.mVtype, (bool)ServerContext["IsJmOperator"] ?
                "and vchtype IN (8,221,223)" : "and vchtype IN (7,8,211,221,223)");   //加销售、采购预约单       
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");//过滤自提门店
        }

        /// <summary>
        /// 初始化属性类型及名称
        /// </summary>
        private void InitAttribType()
        {
            // AssisttypeList must hold at least eight entries, each with readonly, fullname and
            // typeid; fewer entries make the indexing below fail.
            IList AssistList = ServerContext["AssisttypeList"] as IList;
            IHashObject assisttype1 = (IHashObject)AssistList[0];
            IHashObject assisttype2 = (IHashObject)AssistList[1];
            IHashObject assisttype3 = (IHashObject)AssistList[2];
            IHashObject assisttype4 = (IHashObject)AssistList[3];
            IHashObject assisttype5 = (IHashObject)AssistList[4];
            IHashObject assisttype6 = (IHashObject)AssistList[5];
            IHashObject assisttype7 = (IHashObject)AssistList[6];
            IHashObject assisttype8 = (IHashObject)AssistList[7];

            // Each selector's enabled state is the entry's readonly value, taken as is.
            Form.sOtype1.IsEnabled = (bool)assisttype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)assisttype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)assisttype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)assisttype4["readonly"];
            Form.sOtype5.IsEnabled = (bool)assisttype5["readonly"];
            Form.sOtype6.IsEnabled = (bool)assisttype6["readonly"];
            Form.sOtype7.IsEnabled = (bool)assisttype7["readonly"];
            Form.sOtype8.IsEnabled = (bool)assisttype8["readonly"];


            // Labels come from each entry's fullname.
            Form.sOtype1.Label = assisttype1["fullname"].ToString();
            Form.sOtype2.Label = assisttype2["fullname"].ToString();
            Form.sOtype3.Label = assisttype3["fullname"].ToString();
            Form.sOtype4.Label = assisttype4["fullname"].ToString();
            Form.sOtype5.Label = assisttype5["fullname"].ToString();
            Form.sOtype6.Label = assisttype6["fullname"].ToString();
            Form.sOtype7.Label = assisttype7["fullname"].ToString();
            Form.sOtype8.Label = assisttype8["fullname"].ToString();

            // Each typeid is kept in the hidden parent id field and also set as the selector's
            // edit parent, which ties selector n to assist type n.
            Form.otypeParentId1.Value = assisttype1["typeid"].ToString();
            Form.otypeParentId2.Value = assisttype2["typeid"].ToString();
            Form.otypeParentId3.Value = assisttype3["typeid"].ToString();
            Form.otypeParentId4.Value = assisttype4["typeid"].ToString();
            Form.otypeParentId5.Value = assisttype5["typeid"].ToString();
            Form.otypeParentId6.Value = assisttype6["typeid"].ToString();
            Form.otypeParentId7.Value = assisttype7["typeid"].ToString();
            Form.otypeParentId8.Value = assisttype8["typeid"].ToString();
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, assisttype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, assisttype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, assisttype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, assisttype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, assisttype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, assisttype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, assisttype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, assisttype8["typeid"].ToString());

            
        }

		//刷新表格
		internal void ShowData(object sender, EventArgs e)
		{
			// Order dates are checked before delivery dates. The first failure shows its message
			// and stops, so no query runs.
			if(Form.startdate.Value==null)
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			if(Form.enddate.Value==null)
			{
				MessageBox.Show("请正确设置结束日期！");
				return;
			}
            // Equal start and end dates pass; only a start later than the end is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
            if (Form.Tostartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.Toenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.Tostartdate.Value) > Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
			IHashObject param = Form.SaveData();
			// The pager is refreshed with the full form data as query parameters.
			Form.GetControl<DataGrid>("grid").Pager.Refresh(param);
		}
        //合计行栏目名称替换
        internal void  doBeforeDataBind(object sender, EventArgs e)
        {
            IList list = Form.grid.DataSource;
            // A null data source leaves the rows and the footer untouched.
            if (list == null) return;
            IHashObject hashObj;
            bool BillFlag = false;
            // An empty ReplaceText returns before the footer is touched, so the footer keeps its
            // previous replacement text.
            string ReplaceText = ServerContext["ReplaceText"].ToString();
            if (ReplaceText == "") return;
            for (int I = 0; I < list.Count; I++)
            {
                hashObj = (IHashObject)list[I];
                // vchtype is compared as text, so the value must stringify to exactly "7" or
                // "211".
                if (hashObj["vchtype"].ToString() == "7" || hashObj["vchtype"].ToString() == "211")//自动生成的订单和预约
                {
                    // Changes the data source item in place before binding, so the grid shows the
                    // text instead of the number.
                    hashObj["total"] = ReplaceText;
                    BillFlag = true;
                }                   
            }
            // The footer is replaced only when at least one row was replaced; otherwise its
            // replacement text is cleared.
            if (BillFlag)
            {
                Form.grid.Columns["total"].FooterReplaceText = ReplaceText;
            }
            else
            {
                Form.grid.Columns["total"].FooterReplaceText = "";
            }

        }

		#endregion
		#endregion

		public QueryOrderBillTotalListAction(QueryOrderBillTotalListForm form) : base(form)
		{
		}
        
		public QueryOrderBillTotalListAction()
		{
		}
		
		protected override QueryOrderBillTotalListForm CreateForm()
		{
			return GamlReader.LoadForm<QueryOrderBillTotalListForm>("BillCenter/QueryOrderBillTotalList.gaml");
		}
	}
}
