/*
 * Backs the purchase-summary query page. Initialize configures eight auxiliary-type selectors from
 * the server's "AssisttypeList" and fills the two operator drop-downs, each with a leading blank
 * item. ShowData validates the date range and refreshes the grid with the form data. The row
 * actions use the selected grid row. CompareMonth opens a chart after the user picks a comparison
 * scope and the server confirms that data exists. ShowMixPrice opens a price-mix dialog after a
 * server check. Detail opens the bill-detail page with the grid's current query parameters plus
 * the row's product.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

//@CodeCopy
//MdStart
namespace CarpaClient.Buy
{	/// <summary>
	/// 表单操作类文件: QuerybuyListAction
	/// 创建时间：2014-06-09
	/// 说明：本文件只能手动修改
	/// </summary>
	public class QuerybuyListAction:PageAction<QuerybuyListForm,QuerybuyListServiceProxy>
	{
		#region 初始化
		/// <summary>
		/// 表单初始化 初始化全部的八种辅助类型和经手人框
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// InitAttribType reads exactly eight entries from "AssisttypeList", so the server must
			// supply at least eight, or an index exception is thrown.
			this.InitAttribType();//初始化辅助类型和经手人
			IList oplist=(IList)ServerContext["Opid2"];//获取当前操作人员的操作员编号列表
			string id="";
			string name="";
			VchUtils.GetOpTypeDataSource(oplist,out id,out name);//将操作员列表按给定的分割符分开
			// The list gets a "0=" item in front of the operator ids, so the first choice has key
			// 0 and empty text. The name output of GetOpTypeDataSource is not used.
			Form.Opid2.ListItems="0=,"+id;
            IList oplist1 = (IList)ServerContext["Opid3"];//获取当前操作人员的操作员编号列表
            string id1 = "";
            string name1 = "";
            VchUtils.GetOpTypeDataSource(oplist1, out id1, out name1);//将操作员列表按给定的分割符分开
            Form.Opid3.ListItems = "0=," + id1;
            // The filter drop-down starts at its first item.
            Form.Filter.SelectedIndex = 0;
		}
        #region InitAttribType
        /// <summary>
		/// 初始化辅助类型和经手人
		/// </summary>
		private void InitAttribType()
		{
			IList assisttypelist=this.ServerContext["AssisttypeList"] as IList;
			// Positions 0 to 7 map one-to-one to the sOtype1 to sOtype8 selectors and the
			// otypeParentId1 to otypeParentId8 fields.
			IHashObject assisttype1=(IHashObject)assisttypelist[0];
			IHashObject assisttype2=(IHashObject)assisttypelist[1];
			IHashObject assisttype3=(IHashObject)assisttypelist[2];
			IHashObject assisttype4=(IHashObject)assisttypelist[3];
			IHashObject assisttype5=(IHashObject)assisttypelist[4];
			IHashObject assisttype6=(IHashObject)assisttypelist[5];
			IHashObject assisttype7=(IHashObject)assisttypelist[6]; 
			IHashObject assisttype8=(IHashObject)assisttypelist[7];           
            //根据readonly设置控件是否可用
            this.Form.sOtype1.IsEnabled =Convert.ToBoolean(assisttype1["readonly"]);
            this.Form.sOtype2.IsEnabled =Convert.ToBoolean(assisttype2["readonly"]);
            this.Form.sOtype3.IsEnabled =Convert.ToBoolean(assisttype3["readonly"]);
            this.Form.sOtype4.IsEnabled =Convert.ToBoolean(assisttype4["readonly"]);
            this.Form.sOtype5.IsEnabled =Convert.ToBoolean(assisttype5["readonly"]);
            this.Form.sOtype6.IsEnabled =Convert.ToBoolean(assisttype6["readonly"]);
            this.Form.sOtype7.IsEnabled =Convert.ToBoolean(assisttype7["readonly"]);
            this.Form.sOtype8.IsEnabled =Convert.ToBoolean(assisttype8["readonly"]);
            //设置显示的辅助名
            this.Form.sOtype1.Label =assisttype1["fullname"].ToString();
            this.Form.sOtype2.Label =assisttype2["fullname"].ToString();
            this.Form.sOtype3.Label =assisttype3["fullname"].ToString();
            this.Form.sOtype4.Label =assisttype4["fullname"].ToString();
            this.Form.sOtype5.Label =assisttype5["fullname"].ToString();
            this.Form.sOtype6.Label =assisttype6["fullname"].ToString();
            this.Form.sOtype7.Label =assisttype7["fullname"].ToString();
            this.Form.sOtype8.Label =assisttype8["fullname"].ToString();
            //设置辅助类型的对应值
            this.Form.otypeParentId1.Value=assisttype1["typeid"].ToString();
            this.Form.otypeParentId2.Value=assisttype2["typeid"].ToString();
            this.Form.otypeParentId3.Value=assisttype3["typeid"].ToString();
            this.Form.otypeParentId4.Value=assisttype4["typeid"].ToString();
            this.Form.otypeParentId5.Value=assisttype5["typeid"].ToString();
            this.Form.otypeParentId6.Value=assisttype6["typeid"].ToString();
            this.Form.otypeParentId7.Value=assisttype7["typeid"].ToString();
            this.Form.otypeParentId8.Value=assisttype8["typeid"].ToString();
            //设置sOtype选择器的选择条件Sql
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype1,assisttype1["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype2,assisttype2["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype3,assisttype3["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype4,assisttype4["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype5,assisttype5["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype6,assisttype6["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype7,assisttype7["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.sOtype8,assisttype8["typeid"].ToString());
		}
		#endregion
		#endregion
		#region ShowData()
		/// <summary>
		/// 显示所有的订货明细数据
		/// </summary>
		internal void ShowData(object sender,EventArgs e)
		{
			if(this.Form.startdate.Value==null)
			{
				MessageBox.Show("请正确设置开始日期！");
				// Unlike the list in LoadInGoodsDetailForList, each failed check also moves focus
				// to the date control at fault.
				this.Form.startdate.Focus();
				return;
			}
			if(this.Form.enddate.Value==null)
			{
				MessageBox.Show("请正确设置结束日期！");
				this.Form.enddate.Focus();
				return;
			}
			if(Convert.ToDateTime(this.Form.startdate.Value)>Convert.ToDateTime(this.Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				this.Form.startdate.Focus();
				return;
			}
			IHashObject queryParams=this.Form.SaveData();
			this.Form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);
		}
        internal void CompareMonth(object sender, EventArgs e)
        {
            // Returns quietly when the grid is empty or no row is selected.
            if (this.Form.grid.RecordCount == 0)
                return;
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // The option dialog's two captions are set here. Option 1 covers all products, and
            // option 2 names the selected row's product.
            PageAction ModePage = new CarpaClient.Account.QryDataOptionRBAction();
            ModePage.PageParams.Add("PanelCaption", "请选择图形比较方式");
            ModePage.PageParams.Add("ListItemText1", "全部商品");
            ModePage.PageParams.Add("ListItemText2", "部分商品【" + rowdata["ptypeid_pfullname"].ToString() + "】");
            ModePage.ExecuteModal();
            // The comparison runs inside the dialog's Ok handler, so cancelling the dialog skips
            // the server call.
            ModePage.Form.Ok += (sender1, e1) =>
            {
                string selectedmode = (((RadioButtonList)ModePage.Form.GetControl<RadioButtonList>("SelectedMode")).Value).ToString(); ;//选择的方式
                string szPtypeid = "";
                switch (selectedmode)
                {
                    // Option "1" sends the fixed product id "00000", and option "2" sends the
                    // row's ptypeid. Any other value leaves szPtypeid empty and still calls the
                    // server.
                    case "1":
                        szPtypeid = "00000";
                        break;
                    case "2":
                        szPtypeid = rowdata["ptypeid"].ToString();
                        break;
                    default:
                        ;
                        break;
                }
                //调用CheckGetData方法从数据库中查找该条的采购历史记录
                this.Service.CheckGetData("B", szPtypeid, (returnValue) =>//与销售历史等其他图形比较共用此方法
                {
                    // -1 means no matching data and -3 means a database failure. Only 0 opens the
                    // chart, and any other code does nothing.
                    switch (returnValue)
                    {
                        case -1:
                            MessageBox.Show("没有符合条件的数据！");
                            return;
                        case -3:
                            MessageBox.Show("访问数据库失败！");
                            break;
                        case 0:
                            PageAction DrawBarAction = new GetDrawBarAction();
                            // For the purchase chart, only the product id and its display name are
                            // filled in. The other type ids are empty strings, with "ifjs" set to
                            // 1 and the limit type "_SPCGTJ".
                            DrawBarAction.PageParams.Add("cPublib", "B");
                            DrawBarAction.PageParams.Add("AtypeId", "");
                            DrawBarAction.PageParams.Add("PtypeId", szPtypeid);
                            DrawBarAction.PageParams.Add("BtypeId", "");
                            DrawBarAction.PageParams.Add("EtypeId", "");
                            DrawBarAction.PageParams.Add("KtypeId", "");
                            DrawBarAction.PageParams.Add("BranchId", "");
                            DrawBarAction.PageParams.Add("TypeName", rowdata["ptypeid_pfullname"].ToString());
                            DrawBarAction.PageParams.Add("ifjs", 1);
                            DrawBarAction.PageParams.Add("LimitType", "_SPCGTJ");
                            DrawBarAction.ExecuteModal();
                            break;
                    }
                });
            };
        }
		#endregion
		/// MixPrice
        #region
        internal void ShowMixPrice(object sender, EventArgs e)
        {
            
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            IHashObject queryPara = null;
            // The form data is extended with mode "B" and the row's product id. The same object
            // becomes the price dialog's PageParams when the check returns 0.
            queryPara = Form.SaveData();
            queryPara["cModeID"] = "B";
            queryPara["ptypeid"] = rowdata["ptypeid"].ToString();
            Service.CheckMixPrice(queryPara, (returnValue) =>
            {
                switch (returnValue)
                {
                    case -101:
                        // The message is chosen from queryPara's "cModeID", which was set to "B"
                        // just above.
                        MessageBox.Show(((string)queryPara["cModeID"]).ToString() == "B" ? "没有采购记录" : "没有销售记录");
                        break;
                    case -1:
                        MessageBox.Show("查询数据库失败！");
                        break;
                    case 0:
                        PageAction mixPriceAction = new MixPriceAction();
                        mixPriceAction.PageParams = queryPara;
                        mixPriceAction.ExecuteModal();
                        break;
                }
            });
		}
        #endregion
		/// <summary>
		/// 启动订货明细
		/// </summary>
		/// 
		internal void Detail(object sender,EventArgs e)
		{
			PageAction QuerybuyListForBillDetailAction = new QuerybuyListForBillDetailAction();
			IHashObject rowdata = Form.GetControl<DataGrid>("grid").SelectedRowData;
			if (rowdata == null)
				return;
			// The parameters of the grid's last query are reused, so the detail page uses the same
			// filters and date range, with the selected product's id and name added.
			IHashObject PageParams = Form.GetControl<DataGrid>("grid").Pager.QueryParams;
			PageParams["ptypeid"] = rowdata["ptypeid"].ToString();
			PageParams["pfullname"] = rowdata["ptypeid_pfullname"].ToString();
			QuerybuyListForBillDetailAction.PageParams = PageParams;
			// The detail page opens as an MDI child rather than a modal dialog, so this page stays
			// usable.
			QuerybuyListForBillDetailAction.ExecuteMDI();
		}
         #region 构造函数
		/// <summary>
		/// 用表单作为参数的构造函数
		/// </summary>
		/// <param name="form">表单(QuerybuyListForm)实例</param>
		public QuerybuyListAction(QuerybuyListForm form):base(form)
		{
		}
		/// <summary>
		/// 不指定表单的构造函数
		/// </summary>
		public QuerybuyListAction()
		{
		}
		/// <summary>
		/// 装载页面方法
		/// </summary>
		/// <returns></returns>
		protected override QuerybuyListForm CreateForm()
		{
			return GamlReader.LoadForm<QuerybuyListForm>("Buy/QuerybuyList.gaml");
		}
		#endregion
	}
	//MdEnd
}
