/*
 * Drives a page that records, edits or views the reduction of a fixed asset, and reads its mode
 * from the page parameters. Initialize sets which fields are enabled for the mode and hooks up the
 * asset-code selector and text box. It then calls InitData, which either clears the form in mode
 * "A" or loads the stored record through the service in modes "M" and "V". The selector callback
 * and the text-change handler keep FixedAssetsID, PVchcode and the read-only detail fields in step
 * with the chosen asset code. DoOk validates the input and checks the date against the service's
 * last date; Save then sends the record and, on success, updates the voucher count before closing
 * through Form.DoOk.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Utils;
using GraspControls;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
	public class FixedMinusAction : PageAction<FixedMinusForm, FixedMinusServiceProxy>
	{
		private bool IsEnter;

		/// <summary>
		/// Set by the selector callback or from the loaded record, and reset to 0 in mode "A" or
		/// when the code text is emptied; Save sends it as a string.
		/// </summary>
		private int FixedAssetsID;

		/// <summary>
		/// Gets a non-zero value only from the record loaded in modes "M" and "V"; DoShowVoucher
		/// passes it to GetAccountDetail when finance is off.
		/// </summary>
		private int PVchcode;

		/// <summary>
		/// Page parameter "Mode", empty when absent; the code branches on "A", "M" and "V", and any
		/// other value leaves the form neither cleared nor loaded.
		/// </summary>
		public string mode
		{
			get
			{
				return FormatData.GetHashObject<string>(base.PageParams, "Mode", string.Empty);
			}
		}

		/// <summary>
		/// Any non-zero value hides the show-voucher button, even in mode "V".
		/// </summary>
		public int NoViewVoucher
		{
			get
			{
				return FormatData.GetHashObject<int>(base.PageParams, "NoViewVoucher", 0);
			}
		}

		public int cmode
		{
			get
			{
				return FormatData.GetHashObject<int>(base.PageParams, "cMode", 0);
			}
		}

		/// <summary>
		/// Identifier of the record being edited or viewed, 0 when absent; it keys LoadFixedMinus,
		/// Save, the error details and the finance voucher call.
		/// </summary>
		public int FixedMinusID
		{
			get
			{
				return FormatData.GetHashObject<int>(base.PageParams, "FixedMinusID", 0);
			}
		}

		public override void Initialize()
		{
			base.Initialize();
			// The caption follows the finance flag, matching the two branches of DoShowVoucher.
			this.Form.ShowVoucher.Text = (SysData.FINANCE ? "调阅凭证" : "科目详情");
			this.Form.ShowVoucher.IsVisible = (this.mode == "V" && this.NoViewVoucher == 0);
			this.Form.FixedAssetsName.IsEnabled = false;
			this.Form.Standard.IsEnabled = false;
			this.Form.NetValue.IsEnabled = false;
			// The handler is attached before InitData, so text set during loading can also raise
			// it; it acts only when the text is empty.
			this.Form.FixedAssetsCode.TextChanged += new EventHandler(this.DoFixedAssetsCodeTextChanged);
			if (this.mode == "V")
			{
				this.Form.FixedAssetsCode.IsEnabled = false;
				this.Form.Date.IsEnabled = false;
				this.Form.FixedChangeTypeid.IsEnabled = false;
				this.Form.MinusReason.IsEnabled = false;
				this.Form.Submit.IsVisible = false;
			}
			this.InitData();
			CarpaClient.Tc.GraspSelector graspSelector = (CarpaClient.Tc.GraspSelector)this.Form.FixedAssetsCode.Selector;
			// Delegate.Combine appends DoBindDataSelf to any callbacks already on the selector
			// instead of replacing them.
			graspSelector.bindDataSelf = (CarpaClient.Tc.GraspSelector.BindDataSelf)Delegate.Combine(graspSelector.bindDataSelf, new CarpaClient.Tc.GraspSelector.BindDataSelf(this.DoBindDataSelf));
		}

		private void DoFixedAssetsCodeTextChanged(object sender, EventArgs e)
		{
			string text = this.Form.FixedAssetsCode.Text;
			// Clearing the code resets the asset link and every derived field, including resetting
			// the date to today, so no details of the previous asset stay on screen.
			if (string.IsNullOrEmpty(text))
			{
				this.Form.FixedAssetsCode.Value = string.Empty;
				this.Form.FixedAssetsCode.Text = string.Empty;
				this.FixedAssetsID = 0;
				this.PVchcode = 0;
				this.Form.FixedAssetsName.Text = string.Empty;
				this.Form.Standard.Text = string.Empty;
				this.Form.Date.Text = DateTime.Now.ToShortDateString();
				this.Form.NetValue.Value = 0;
			}
		}

		public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
		{
			// An empty selection or a null first row leaves the form and FixedAssetsID unchanged;
			// only the first row is ever used.
			if (list.Count == 0 || list[0] == null)
			{
				return;
			}
			IHashObject hashObject = list[0];
			edit.Value = hashObject.GetValue<string>("fixedassetsid", string.Empty);
			edit.Text = hashObject.GetValue<string>("fixedassetscode", string.Empty);
			// Both the code and the id go into the data controller as well as the edit, so the
			// bound display and data fields match what the edit shows.
			edit.Form.DataController.SetValue(edit.DisplayField, hashObject.GetValue<string>("fixedassetscode", string.Empty));
			edit.Form.DataController.SetValue(edit.DataField, hashObject.GetValue<string>("fixedassetsid", string.Empty));
			this.FixedAssetsID = hashObject.GetValue<int>("fixedassetsid", 0);
			this.Form.FixedAssetsName.Text = hashObject.GetValue<string>("fixedassetsname", string.Empty);
			this.Form.Standard.Text = hashObject.GetValue<string>("standard", string.Empty);
			this.Form.NetValue.Text = hashObject.GetValue<string>("netvalue", string.Empty);
			// Focus moves on to the reduction type, the next field to fill.
			this.Form.FixedChangeTypeid.Focus(true);
		}

		private void InitData()
		{
			this.Form.FixedAssetsName.IsEnabled = false;
			this.Form.Standard.IsEnabled = false;
			this.Form.NetValue.IsEnabled = false;
			if (this.mode == "A")
			{
				this.FixedAssetsID = 0;
				this.PVchcode = 0;
				this.Form.FixedAssetsCode.Text = string.Empty;
				this.Form.FixedAssetsName.Text = string.Empty;
				this.Form.Standard.Text = string.Empty;
				this.Form.Date.Text = DateTime.Now.ToShortDateString();
				this.Form.FixedChangeTypeid.Text = string.Empty;
				this.Form.NetValue.Value = 0;
				this.Form.MinusReason.Text = string.Empty;
				return;
			}
			if (this.mode == "M" || this.mode == "V")
			{
				IHashObject hashObject = new HashObject();
				hashObject["FixedAssetsID"] = this.FixedAssetsID;
				hashObject["FixedMinusID"] = this.FixedMinusID;
				// Loading is asynchronous; the callback reads the first row of the returned list
				// and sets FixedAssetsID and PVchcode from it.
				base.Service.LoadFixedMinus(hashObject, delegate(IList LoadFixedMinusList)
				{
					IHashObject hashObject2 = (IHashObject)LoadFixedMinusList[0];
					this.FixedAssetsID = FormatData.GetHashObject<int>(hashObject2, "fixedassetsid", 0);
					this.PVchcode = FormatData.GetHashObject<int>(hashObject2, "pvchcode", 0);
					this.Form.FixedAssetsCode.Value = this.FixedAssetsID;
					this.Form.FixedAssetsCode.Text = hashObject2.GetValue<string>("fixedassetscode", string.Empty);
					this.Form.FixedAssetsName.Text = hashObject2.GetValue<string>("fixedassetsname", string.Empty);
					this.Form.Standard.Text = hashObject2.GetValue<string>("standard", string.Empty);
					this.Form.Date.Text = hashObject2.GetValue<string>("date", string.Empty);
					string value = hashObject2.GetValue<string>("fixedchangetypeid", string.Empty);
					this.Form.FixedChangeTypeid.Value = value;
					// The text shows the full name from the cached "fdctype" base info, while
					// Value keeps the id that Save sends.
					this.Form.FixedChangeTypeid.Text = AppUtilsClient.GetbaseInfoCach("fdctype", value).GetValue<string>("fdcfullname");
					this.Form.NetValue.Text = hashObject2.GetValue<string>("netvalue", string.Empty);
					this.Form.MinusReason.Text = hashObject2.GetValue<string>("minusreason", string.Empty);
				});
			}
		}

		internal void DoOk(object sender, EventArgs e)
		{
			// Runs before the date checks, so a missing code or type is reported first.
			this.CheckSave();
			string lastDate = base.Service.GetLastDate();
			if (!string.IsNullOrEmpty(lastDate))
			{
				// The year check compares calendar year numbers only: a last date in December of
				// year N and a form date in January of N+2 differ by 2 and fail, even though they
				// are little more than a year apart.
				DateTime dateTime = Convert.ToDateTime(this.Form.Date.Text);
				UIUtils.CheckError(dateTime.Year - Convert.ToDateTime(lastDate).Year >= 2, "您的录单日期有严重错误，不能保存！");
				TimeSpan timeSpan = Convert.ToDateTime(this.Form.Date.Text) - Convert.ToDateTime(lastDate);
				// Days is the whole-day difference. A form date 10 days after the last date asks
				// for confirmation and saves only on yes, while 3 days later, or any earlier date,
				// saves directly.
				if (timeSpan.Days >= 7)
				{
					GraspMessageBox.Confirm("录单日期比上次过账日期超过7天，是否保存？", delegate(bool ok)
					{
						if (ok)
						{
							this.Save();
						}
					});
					return;
				}
				this.Save();
				return;
			}
			else
			{
				// With no last date, no date checks apply.
				this.Save();
			}
		}

		private void Save()
		{
			IHashObject hashObject = new HashObject();
			hashObject["RetMsg"] = string.Empty;
			hashObject["PVchcode"] = "0";
			hashObject["FixedMinusID"] = this.FixedMinusID;
			// 168 is the same voucher type value used for the error details and in DoShowVoucher.
			hashObject["FixedVchtype"] = 168;
			hashObject["FixedAssetsID"] = this.FixedAssetsID.ToString();
			hashObject["fixedChangeTypeid"] = this.Form.FixedChangeTypeid.Value.ToString();
			// The date is taken from the picker's value in short date format rather than from its
			// text.
			hashObject["date"] = this.Form.Date.Date.Value.ToShortDateString();
			hashObject["etypeid"] = UserInfo.UserID;
			hashObject["NetValue"] = this.Form.NetValue.Text;
			hashObject["MinusReason"] = this.Form.MinusReason.Text;
			base.Service.SaveFixedMinus(hashObject, delegate(IHashObject SaveFixedMinusData)
			{
				// A negative "result" marks a failed save. A non-empty "@retmsg" is raised first;
				// otherwise the code and a hash of empty type ids, plus this voucher type and id,
				// go to the bill error display.
				int hashObject2 = FormatData.GetHashObject<int>(SaveFixedMinusData, "result", 0);
				if (hashObject2 < 0)
				{
					string value = SaveFixedMinusData.GetValue<string>("@retmsg", string.Empty);
					UIUtils.CheckError(!string.IsNullOrEmpty(value), SaveFixedMinusData.GetValue<string>("@retmsg", string.Empty));
					IHashObject hashObject3 = new HashObject();
					hashObject3["ptypeid"] = string.Empty;
					hashObject3["btypeid"] = string.Empty;
					hashObject3["atypeid"] = string.Empty;
					hashObject3["ktypeid"] = string.Empty;
					hashObject3["vchtype"] = 168;
					hashObject3["vchcode"] = this.FixedMinusID;
					hashObject3["cmode"] = "S";
					BusinessComm.ShowBillErrorMessage(hashObject2, hashObject3);
					return;
				}
				// On success, the returned "@pvchcode" and the form date update the voucher count
				// number, and Form.DoOk runs only after that call completes.
				this.Service.UpdateVchCountNumber(FormatData.GetHashObject<int>(SaveFixedMinusData, "@pvchcode", 0), this.Form.Date.Date.Value, AppUtilsClient.MacAddress, false, delegate
				{
					this.Form.DoOk();
				});
			});
		}

		private void CheckSave()
		{
			UIUtils.CheckError(string.IsNullOrEmpty(this.Form.FixedAssetsCode.Text), "必须输入固定资产编号!");
			// The reduction type value is converted to a string to test it for emptiness.
			UIUtils.CheckError(string.IsNullOrEmpty(((object)this.Form.FixedChangeTypeid.Value).ToString()), "必须输入减少方式!");
		}

		internal void DoShowVoucher(object sender, EventArgs e)
		{
			// With finance on, the voucher window opens for this record; otherwise the account
			// entries for PVchcode are listed.
			if (SysData.FINANCE)
			{
				VoucherHelp.FixedCallFormVoucher(this.FixedMinusID, 168, false, 1, 1);
				return;
			}
			string dlyName = ClientBillUtils.GetDlyName(BillOpenState.Modify, VchType.FixedAssets, BillBlock.Account);
			base.Service.GetAccountDetail(dlyName, this.PVchcode, delegate(IList list)
			{
				string text = string.Empty;
				if (list == null || list.Count == 0)
				{
					UIUtils.CheckError(list == null || list.Count == 0, "本张单据没有产生会计科目的变化");
				}
				// Without view rights for limit 403, nothing is shown.
				if (!LimitUtils.Limit(403, OperatorLimit.View, 1))
				{
					return;
				}
				foreach (IHashObject current in list)
				{
					// Each entry adds a line of the account full name and its formatted total,
					// followed by a blank line; a missing total shows as zero.
					text += string.Format("{0}：{1}\n\n", AppUtilsClient.GetBaseInfoCacheKeyValue("atype", current.GetValue<string>("atypeid"), "afullname"), FormatData.FormatTotal(new decimal?(current.GetValue<decimal>("total", decimal.Zero))));
				}
				GraspMessageBox.Show(text, "科目");
			});
		}

		public FixedMinusAction(FixedMinusForm form) : base(form)
		{
		}

		public FixedMinusAction()
		{
		}

		protected override FixedMinusForm CreateForm()
		{
			// The form layout is loaded from the gaml resource at this path.
			return GamlReader.LoadForm<FixedMinusForm>("Report/FixedMinus.gaml");
		}
	}
}
