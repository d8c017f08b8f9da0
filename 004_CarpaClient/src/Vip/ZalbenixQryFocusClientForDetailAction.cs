/*
 * Sets up the filters of a VIP card consumption detail query and runs it. A BCGroupControl ties
 * the BranchType radio list to the Branch selector. Changing the branch rewrites the card-type
 * selector's SQL filter and clears the card number, and changing the card type rewrites the
 * card-number selector's filter. doStat refreshes the grid's pager with the form's values, and
 * btnLoadClick fills the card number from a read card instead of from the selector.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vip
{
	/// <summary>
	/// 按金额统计消费明细表Action文件
	/// 在此创建事件处理方法及其他方法，并不要手工修改InitializeComponent()方法。
	/// </summary>
	public class ZalbenixQryFocusClientForDetailAction : PageAction<ZalbenixQryFocusClientForDetailForm, ZalbenixQryFocusClientForDetailServiceProxy>
	{
        XWSelectorEdit Branch;

        CarpaClient.Selector.BCGroupControl _BCGroup;
        /// <summary>
        /// 数据初始化方法(为控件提供数据源)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Works on a clone of the form data, which is assigned back as the form's data source
            // at the end of Initialize.
            IHashObject en = Form.SaveData().Clone();
            string r_cid = en.GetValue<string>("ctypeid");
            string r_cname = en.GetValue<string>("cfullname");
            //加盟机构选内部机构 影响 往来单位选择
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // The names of Employee, sOtype and vipcardno are joined with commas and registered as
            // the controls to clear for both radio choices, 0 and 1.
            string contronames = Form.Employee.Name + "," + Form.sOtype.Name + "," + Form.vipcardno.Name;
            _BCGroup.TCControl_SetClearControls(0, contronames);
            _BCGroup.TCControl_SetClearControls(1, contronames);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            Branch.TextChanged += new EventHandler(Branch_Change);
            // When rdobcgroup is 1, the SELECTTYPE setting in the Branch selector's Tag is
            // switched from 15 to 16.
            if (en.GetValue<int>("rdobcgroup", 0) == 1)
                Branch.Tag = Branch.Tag.ToString().Replace("SELECTTYPE=15", "SELECTTYPE=16");
            Branch.Label = "消费机构：";
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += new EventHandler(rdo_Change);
            // Ordinary operators start with the branch value and text passed in page parameters.
            // When AppUtils.IsJmOperator is true, the radio list is locked at index 1, and
            // selector 1 is locked and defaulted to the form's ctypeid and cfullname.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
            }
            else//加盟机构
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, r_cid);
                _BCGroup.TCControl_SetDefaultText(1, r_cname);
            }
            Form.sOtype.TextChanged += new EventHandler(sOtype_Change);
            Form.DataSource = en;
            // Set last, so that the next Branch text change keeps the card number instead of
            // clearing it.
            isFirst = true;
            //刷卡属性
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }
        /// <summary>
        /// True until Branch_Change has handled the first Branch change after Initialize.
        /// </summary>
        bool isFirst = false;

        /// <summary>
        /// Returns "" for null and otherwise doubles each single quote so the text can sit inside
        /// an SQL string literal, e.g. O'Hara becomes O''Hara.
        /// </summary>
        static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Limits card numbers to the chosen card type. When IsJmOperator is true, it also limits
        /// them to cards whose HandOutDept is AppUtils.branchid.
        /// </summary>
        void sOtype_Change(object sender, EventArgs e)
        {
            if(AppUtils.IsJmOperator)
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}' AND HandOutDept = '{1}'", SqlText(Form.sOtype.Value), SqlText(AppUtils.branchid)));
            else
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}'", SqlText(Form.sOtype.Value)));
        }

        void rdo_Change(object sender, EventArgs e)
        {
            RadioButtonList rdo = sender as RadioButtonList;
            // Index 0 sets Branch to "00001" and any other index sets it to "00004", each with its
            // display text.
            if (rdo.SelectedIndex == 0)
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            else 
            {
                _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
            }
        }
        void Branch_Change(object sender, EventArgs e)
        {
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
            // For a Branch value starting with "00004", a card type must be bound in VipCardbound
            // to a branch whose id starts with that value. Otherwise the filter keeps branchid
            // under "00001" and card types bound to a branch returned by FN_GetPowerRangeBCList
            // for the current user.
            if (SqlText(Branch.Value).StartsWith("00004"))
            SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT CardTypeId FROM dbo.VipCardbound WHERE OtypeId = CardTypeId AND LEFT(BranchId,LEN('"+SqlText(Branch.Value)+"')) = '"+SqlText(Branch.Value)+"') ");
            else SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + SqlText(AppUtils.UserID) + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            // Every Branch change except the first after Initialize clears the card number,
            // because the card types it was filtered by have changed.
            if (!isFirst)
            {
                Form.vipcardno.Value = null;
                Form.vipcardno.Text = null;
            }
            else
            {
                isFirst = false;
            }
        }
		#region 事件处理方法
		internal void doStat(object sender, EventArgs e)
		{
                    IHashObject en = Form.SaveData();
                    // The form's current values are passed as the query for the pager refresh.
                    Form.grid.Pager.Refresh(en);
        }
		#endregion

            internal void btnLoadClick(object sender, EventArgs e)
            {
                string s_VipCardNo = AppUtils.GetVipCardCode();
                // An empty code means no card was read, and the click ends without a message.
                if (string.IsNullOrEmpty(s_VipCardNo)) //关闭了插卡
                    return;
                // Service.VipCardId looks up the card id for the code that was read, and an empty
                // result is reported as a missing card.
                string s_VipCardId = Service.VipCardId(s_VipCardNo);
                if (string.IsNullOrEmpty(s_VipCardId))
                    Galbenia.Windows.Common.MessageBox.Show("错误：不存在此卡！");
                else
                {
                    Form.vipcardno.Value = s_VipCardId;
                    Form.vipcardno.Text = s_VipCardNo;
                    // Writing the id and number to the DataController keeps the form data in step
                    // with the selector, so the SaveData call in doStat sees the loaded card.
                    Form.DataController.SetValue(Form.vipcardno.DataField, s_VipCardId);
                    Form.DataController.SetValue(Form.vipcardno.DisplayField, s_VipCardNo);
                }
            }
        #region 代码生成器生成方法
        /// <summary>
		/// 无参构造函数
		/// </summary>
		public ZalbenixQryFocusClientForDetailAction(ZalbenixQryFocusClientForDetailForm form) : base(form)
		{
		}

		/// <summary>
		/// 无参构造函数
		/// </summary>
		public ZalbenixQryFocusClientForDetailAction() : base()
		{
		}

		/// <summary>
		/// 创建Form实例
		/// </summary>
		protected override ZalbenixQryFocusClientForDetailForm CreateForm()
		{
			return GamlReader.LoadForm<ZalbenixQryFocusClientForDetailForm>("Vip/ZalbenixQryFocusClientForDetail.gaml");
		}
		#endregion
	}
}
