/*
 * Drives a VIP card enrollment form: it loads the layout, narrows the card-type and issuing-branch
 * selectors by the operator's branch, fills discount, state and storage options when a type is
 * chosen, and saves the card through the service proxy. The hidden hdfTag value picks the mode:
 * "A" inserts a new card, "M" updates one, "B" only closes the form, and anything else is refused.
 * Initialize must run first so that the selector callbacks and the VipType change handler are
 * attached. Saves are asynchronous, and their callbacks either close the form or open the
 * fill-money page.
 */
using CarpaServer.Vip.Proxy;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System;
using CarpaClient.Selector;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Common;

namespace CarpaClient.Vip
{
	public class ZalbenixVipEnrollAction : PageAction<ZalbenixVipEnrollForm, ZalbenixVipEnrollServiceProxy>
	{
		/// <summary>
		/// Starts as "A"; doshowpsw overwrites it from hdfTag each time it runs and is its only
		/// reader.
		/// </summary>
		private string fTag = "A";

		public ZalbenixVipEnrollAction(ZalbenixVipEnrollForm form)
			: base(form)
		{
		}
        public ZalbenixVipEnrollAction()
        {

        }

		protected override ZalbenixVipEnrollForm CreateForm()
		{
			return GamlReader.LoadForm<ZalbenixVipEnrollForm>("Vip/ZalbenixVipEnroll.gaml");

		}

		/// <summary>
		/// Doubles every single quote and turns null into "", so ab'c becomes ab''c and stays
		/// inside the quoted SQL literal it is spliced into.
		/// </summary>
		private static string SqlEscape(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		// 初始化
		public override void Initialize()
		{
			base.Initialize();
            (Form.VipType.Selector as ReportSelector).AfterEnterPress = doVipSelectedPress; //对应类型回车判断
            (Form.VipType.Selector as ReportSelector).AfterSelected = doVipSelectedPress; // 对应类型點擊 

            #region 限権
            // When IsJmOperator is true, the issuing branch is locked and card types are limited
            // to those bound to AppUtils.branchid; otherwise types must come from branches
            // starting 00001 that the user's power-range function returns.
            if ( AppUtils.IsJmOperator)//总公司
            {
                Form.HandOutDept.IsEnabled = false;
                SelectorUtils.SetSelectorSqlForWhere(Form.VipType," And EXISTS (SELECT CardTypeId FROM  dbo.VipCardbound WHERE CardTypeId = OrderID AND BranchId = '"+SqlEscape(AppUtils.branchid)+"') ");
            }
            else//加盟商
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.VipType, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + SqlEscape(AppUtils.UserID) + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            }
            #endregion

            //发卡机构
            if (AppUtils.IsJmOperator)
            {
                Form.VipType.Tag = Form.VipType.Tag.ToString().Replace("|CLEARCONTROL=HandOutDept", "");

                if ((Form.hdfTag.Value).ToString() == "A")
                {
                    Form.cardStateIsStart.IsChecked = true;
                }

            }

            //对应类型联动
            Form.VipType.Change +=VipType_Change;
		}
        #region 对应类型联动
        /// <summary>
        /// When the type is non-empty, HandOutDept rows are kept only if some branch bound to that
        /// type starts with the row's BCtypeid; for example, BCtypeid 00001 matches a bound
        /// BranchId of 0000102.
        /// </summary>
        void VipType_Change(object sender, System.EventArgs e)
        {
            string CardTypeId = Convert.ToString(Form.VipType.Value);
            if (!string.IsNullOrEmpty(CardTypeId))
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.HandOutDept, "AND EXISTS (SELECT VipCardbound.BranchId FROM VipCardbound WHERE CardTypeId = '" + SqlEscape(CardTypeId) + "' AND VipCardbound.BranchId LIKE BCtypeid+'%')");
            }
            // Non-IsJmOperator users get the issuing branch re-enabled after any change, while for
            // IsJmOperator it stays disabled as Initialize set it.
            if (!(Form.HandOutDept.IsEnabled) && (AppUtils.IsJmOperator == false))
            {
                Form.HandOutDept.IsEnabled = true;
            }
        }
        #endregion

		#region 对应类型选择后，自动填充Vip折扣
		void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
		{
			if (objReturn == null) return;
			IList rows = objReturn.GetValue<IList>("returndata");
			// Each row overwrites the same controls, so when several rows come back the last one
			// decides the values.
			foreach (IHashObject row in rows)
			{
				Form.teVipDiscount.Text = row.GetValue<string>("displayname", "");
				bool state = row.GetValue<bool>("isstop", false);

				// When isstop is true the form shows 正常; when it is false, the enable box is
				// unticked and locked, so doSave never sees such a card as enabled.
				if (state)
				{
					Form.ddeState.Text = "正常";
					Form.cardStateIsStart.IsEnabled = true;
				}
				else
				{
					Form.ddeState.Text = "停用";
					Form.cardStateIsStart.IsEnabled = false;
					Form.cardStateIsStart.IsChecked = false;
				}
				string VipTypebranchId = row.GetValue<string>("branchid", "");
                bool IsAllowAdd = row.GetValue<bool>("isallowadd", false);
                // Branch IDs shorter than five characters leave the storage option unchanged, and
                // this check also keeps Substring(0, 5) from throwing.
                if (VipTypebranchId.Length >= 5)
                {
                    if (AppUtils.IsJmOperator)
                    {
                        // For example, branchid 0000401 with isallowadd true shows the box, while
                        // 0000101 hides it.
                        if (((VipTypebranchId.Substring(0, 5) == "00004") && IsAllowAdd))  //能否发卡操作
                        {
                            Form.chkStorageWhenFinish.IsVisible = true;
                        }
                        else
                        {
                            Form.chkStorageWhenFinish.IsVisible = false;
                            // Hiding the box also unticks it, so a hidden option cannot send
                            // doSave to the fill-money page.
                            Form.chkStorageWhenFinish.IsChecked = false;
                        }
                    }
                    else
                    {
                        if (IsAllowAdd)
                        {
                            Form.chkStorageWhenFinish.IsVisible = true;
                        }
                        else
                        {
                            Form.chkStorageWhenFinish.IsVisible = false;
                            Form.chkStorageWhenFinish.IsChecked = false;
                        }
                    }
                }
			}
			#endregion
		}
		#region 发送带Tag的密码设置消息
		protected internal void doshowpsw(object sender, EventArgs e)
		{
			// "A" sends only the tag, "M" also sends the card number, holder and current password,
			// and any other mode stops before the page opens.
			fTag = (Form.hdfTag.Value).ToString();
			SetVipPassWordAction page = new SetVipPassWordAction();
			page.PageParams["ftag"] = fTag;
			if (fTag == "A")
			{

			}
			else if (fTag == "M")
			{
				page.PageParams["cardno"] = Form.teCardNo.Text;
				page.PageParams["teCardholder"] = Form.teCardholder.Text;
				page.PageParams["oldpassword"] = Form.tePassword.Text;
			}
			else
			{
				MessageBox.Show("无法操作！");
				return;
			}
			

			page.ExecuteModal();
			page.Form.Ok += (sender1, e1) =>
				{
                    Form.tePassword.Text = (page.Form.savepassword.Value).ToString();
				};

		}
		#endregion
		#region 保存

		protected internal void doSave(object sender, EventArgs e)
		{
			// Each check below returns early with a message and never calls the service.
			IHashObject data = Form.SaveData();
            if (Form.teCardNo.Text == "")
            {
                MessageBox.Show("卡号信息不能为空！");
                return;
            }


            if (Form.cardStateIsStart.IsChecked && string.IsNullOrEmpty(Convert.ToString(Form.HandOutDept.Value)))
            {
                MessageBox.Show("如需启用，请选择发卡机构！");
                return;
            }

            //判断如需储值，须先启用
            if (Form.chkStorageWhenFinish.IsChecked && !Form.cardStateIsStart.IsChecked)
            {
                MessageBox.Show("如需储值，请先启用！");
                return;
            }
            //判断累计消费金额

            if (Form.neCumulateConsumeTotal.Value == null)
                Form.neCumulateConsumeTotal.Value = 0;
            decimal decimal_accounttype = (decimal)Form.neCumulateConsumeTotal.Value;
            if (decimal_accounttype >= 1000000)
            {
                MessageBox.Show("累积消费金额必须小于" + AppUtils.FormatNumberZeroString(1000000, "other", 0));
                return;
            }



			if ((Form.hdfTag.Value).ToString() == "A")
			{
				// cardid 0 marks the record as new for InsertData.
				data["cardid"] = 0;
				data["ftag"] = Form.hdfTag.Value;

				string cardno = "";
				cardno = (Form.teCardNo.Value).ToString();
				Service.InsertData(data, re =>
				{
					// A positive result counts as success and is passed on as vctypeid; zero or a
					// negative result shows nothing and leaves the form open.
					if (re > 0)
					{
						if ((bool)Form.chkStorageWhenFinish.IsChecked)	 //如果需要发卡储值则跳转到  储值界面
						{
							uVipCardsFillMoneyAction page = new uVipCardsFillMoneyAction();
							page.PageParams["vctypeid"] = re;
							page.PageParams["cardno"] = cardno;
							page.PageParams["holdername"] = data["tecardholder"].ToString();
							page.PageParams["savemoney"] = 0;
							page.ExecuteModal();
							Form addMoneyFrom = new Form();
							addMoneyFrom = page.Form;
							 
							addMoneyFrom.Ok+= (sender1, e1) =>
								{
									MessageBox.Show("充值成功");
								};
							 
							// This form closes only when the fill-money page closes, whether or
							// not that page raised Ok.
							addMoneyFrom.Closed += (sender2, e2) =>
								{
									Form.DoOk();
								};
						}
						else
						{
							MessageBox.Show("保存成功");
							Form.DoOk();
						}
					}

				});
				
			}
			else if ((Form.hdfTag.Value).ToString() == "M")
			{
				// The update identifies the card by hdcardid; in the callback, 0 means saved, -1
				// means the card still holds a balance so its type cannot change, and any other
				// value means failure.
				data["cardid"] =Form.hdcardid.Value;
                data["ftag"] = Form.hdfTag.Value;
				
				string cardno="";
				cardno = (Form.teCardNo.Value).ToString();
               


				Service.UpdateData(data, re =>
				{
					if (re == 0)
					{
						MessageBox.Show("保存成功");
						Form.DoOk();
					}
					else if (re == -1)
					{
						MessageBox.Show("当前VIP卡存有余额，卡类型无法更改！");
					}
					else
					{
						MessageBox.Show("修改失败！");
					}
				});
			}
			else if ((Form.hdfTag.Value).ToString() == "B")
			{
				Form.DoOk();
			}
			else
			{
				MessageBox.Show("无效操作！");
			}
		}
		/// <summary>
		/// Maps a result code exactly as the UpdateData callback in doSave does.
		/// </summary>
		private void ads(int re)
		{
			if (re == 0)
			{
				MessageBox.Show("保存成功");
				Form.DoOk();
			}
			else if (re == -1)
			{
				MessageBox.Show("当前VIP卡存有余额，卡类型无法更改！");
			}
			else
			{
				MessageBox.Show("修改失败！");
			}
		}
		#region 自动生成助记码

		protected internal void _fullNameExit(object sender, EventArgs e)
		{
			// The holder name comes from the SaveData(true) result, and its pinyin code is written
			// to holderpy.
			IHashObject data = Form.SaveData(true);
            Form.holderpy.Text = StringUtils.GetPinyinCode(data["tecardholder"].ToString());
		}

		#endregion
		#endregion

	}
}
