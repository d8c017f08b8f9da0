/*
 * Backs a list of incoming-goods detail lines for a date range. Initialize limits the voucher-type
 * selector to types 6 and 34. ShowData checks that both dates are set and that the start date is
 * not after the end date, then refreshes the grid pager with the form data plus the two dates.
 * Choosing a row opens its bill through VchUtils_OperateBill.ShowBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaClient.Selector;
using CarpaServer.Buy.Proxy;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

//@CodeCopy
//MdStart
namespace CarpaClient.Buy
{	/// <summary>
	/// 表单操作类文件: LoadInGoodsDetailForListAction
	/// 创建时间：2014-06-09
	/// 说明：本文件只能手动修改
	/// </summary>
	public class LoadInGoodsDetailForListAction:PageAction<LoadInGoodsDetailForListForm,LoadInGoodsDetailForListServiceProxy>
	{
        #region
        public override void Initialize()
        {
            base.Initialize();
            // The extra condition is passed as raw SQL text that starts with "and", so the
            // selector's own query must already have a WHERE clause for it to join.
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and  vchtype in (6,34) ");
        }
        #endregion
        #region ShowData()
        /// <summary>
        /// 显示所有的订货明细数据
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Each failed check shows a message and returns, so the pager is refreshed only for a
            // valid range. For example, a start date of the 10th and an end date of the 5th stops
            // here.
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject queryParams = this.Form.SaveData();
            // The dates are added as strings under "BeginDate" and "EndDate" next to whatever
            // SaveData already collected.
            queryParams["BeginDate"] = this.Form.startdate.Value.ToString();
            queryParams["EndDate"] = this.Form.enddate.Value.ToString();
            this.Form.GetControl<DataGrid>("InGoodsDetailGrid").Pager.Refresh(queryParams);
        }
        #endregion
        #region LoadBills()
        /// <summary>
        /// 根据选中的记录查询单据
        /// </summary>
        internal void LoadBills(object sender, EventArgs e)
        {
            IHashObject rowdata = this.Form.InGoodsDetailGrid.SelectedRowData; 
            if (rowdata == null)
                return;
            string vchtype=rowdata["vchtype"].ToString();
            // This is a direct unboxing cast, so "vchcode" must hold a boxed int. Any other
            // numeric type throws here.
            int vchcode = (int)rowdata["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }
        #endregion
        #region 构造函数
        /// <summary>
		/// 用表单作为参数的构造函数
		/// </summary>
		/// <param name="form">表单(LoadInGoodsDetailForListForm)实例</param>
		public LoadInGoodsDetailForListAction(LoadInGoodsDetailForListForm form):base(form)
		{
		}
		/// <summary>
		/// 不指定表单的构造函数
		/// </summary>
		public LoadInGoodsDetailForListAction()
		{
		}
		/// <summary>
		/// 装载页面方法
		/// </summary>
		/// <returns></returns>
		protected override LoadInGoodsDetailForListForm CreateForm()
		{
			return GamlReader.LoadForm<LoadInGoodsDetailForListForm>("Buy/LoadInGoodsDetailForList.gaml");
        }
        #endregion
    }
	//MdEnd
}
