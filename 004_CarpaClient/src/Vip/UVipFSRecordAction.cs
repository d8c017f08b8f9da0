/*
 * Queries member card transaction records and opens detail pages from them. Initialize restricts
 * the branch, employee and card-type selectors depending on AppUtils.IsJmOperator. It also wires a
 * handler that filters the card-number selector by the chosen card type. doStat checks the date
 * range before refreshing the paged grid, and ShowDetail passes the current filters plus the
 * selected card to a detail action. btnLoadClick, whose button is visible only when IsVipICCard is
 * set, reads a card code and looks up its number through the service.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Vip;
using CarpaServer.Vip.Proxy;
using CarpaClient.Selector;  // //引用类型选择器等
using Carpa.Collections;
using Galbenia.Common;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Vip
{
	public class UVipFSRecordAction : PageAction<UVipFSRecordForm, UVipFSRecordServiceProxy>
	{	
		public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();

            if (AppUtils.IsJmOperator)
            {
                // The branch selector is fixed to the user's own branch. The control and the data
                // controller's bound fields are both set, and the control is disabled.
                string branchid = AppUtils.branchid;
                string branchname = AppUtils.branchname;
                Form.syBranch.Value = branchid;
                Form.syBranch.Text = branchname;
                Form.DataController.SetValue(Form.syBranch.DataField, branchid);
                Form.DataController.SetValue(Form.syBranch.DisplayField, branchname);
                Form.syBranch.IsEnabled = false;
                Form.syBranch.Tag = "SELECTTYPE=16";
                // Employees are limited to the user's branch, and card types to those linked to
                // that branch in VipCardTypes.
                SelectorUtils.SetSelectorEditParentId(Form.Employee, AppUtils.branchid);
                SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT [OrderID] FROM  dbo.VipCardTypes WHERE BranchID = '" + AppUtils.branchid + "' AND OtypeId = OrderID) ");
            }
            else
            {
                // Other users pick branches under a fixed parent code. Their card types are
                // filtered through the range function evaluated for the current user id.
                SelectorUtils.SetSelectorEditParentId(Form.syBranch, "00001");
                SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%'" +

" And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('"+ AppUtils.UserID + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            }
            //查询条件卡种类型
            Form.sOtype.Change += new EventHandler(sOtype_Change);
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }
		
		/// <summary>
        /// 统计查询
        /// <summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        internal void doStat(object sender, EventArgs e)
        {	
            IHashObject inputData = Form.SaveData();

            // A start date after the end date blocks the query; equal dates are allowed.
            if (Convert.ToDateTime(inputData.GetValue<string>("startdate", "")) > Convert.ToDateTime(inputData.GetValue<string>("enddate", "")))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            Form.grid.Pager.Refresh(inputData);
        }

		/// <summary>	
        /// 列表列中，明细发生明细
        /// <summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        ///cardno cardid
        internal void ShowDetail(object sender, EventArgs e)//cardno,cardid赋值
        {	
            PageAction action = new CarpaClient.Vip.UVipFSRecordForDetailAction();
            // The detail page gets a clone of the current query fields. The card fields are added
            // only when a grid row is selected, otherwise just the filters are passed.
            IHashObject pageParams = Form.SaveData().Clone();
            IHashObject hashObject1 = this.Form.grid.SelectedRowData;
            if (hashObject1 != null)
            {
                pageParams["cardno"] = hashObject1.GetValue<string>("cardno", "");
                pageParams["cardid"] = hashObject1.GetValue<string>("cardno", "");
            }
            action.PageParams = pageParams;
            action.ExecuteMDI();
        }

        internal void btnLoadClick(object sender, EventArgs e)
        {
            // An empty card code returns without any message.
            string card = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(card))
                return;
            // The service maps the code read to a card number. The selector's value gets that
            // number while its text shows the code as read.
            string cardno = Service.VipCardId(card);
            if (string.IsNullOrEmpty(cardno))
            {
                MessageBox.Show("错误：不存在此卡！");
            }
            else
            {
                Form.vipcardno.Value = cardno;
                Form.vipcardno.Text = card;
            }

        }

        /// <summary>
        /// 查询条件 - 卡类型Id改变时，卡号的查询SQL中的卡类型Id也随着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sOtype_Change(object sender, EventArgs e)
        {
            // A null card type clears the card-number filter. Otherwise the filter is by
            // CardTypeId, and for IsJmOperator users also by HandOutDept equal to their branch.
            if (this.Form.sOtype.Value == null) SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, "");
            else if (AppUtils.IsJmOperator)
                SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, string.Format("AND CardTypeId = {0} AND HandOutDept = '{1}'", this.Form.sOtype.Value.ToString(), AppUtils.branchid));
            else SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, string.Format("AND CardTypeId = {0}", this.Form.sOtype.Value.ToString()));
        }
		#region 自定义实现
		
		public UVipFSRecordAction(UVipFSRecordForm form) : base(form)
		{

		}
		public UVipFSRecordAction()
		{

		}		
		
		protected override UVipFSRecordForm CreateForm()
		{
			return GamlReader.LoadForm<UVipFSRecordForm>("Vip/UVipFSRecord.gaml");
		}		
		#endregion
	}
}
