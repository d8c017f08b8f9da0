/*
 * Runs an edit dialog for a record whose custom-field mode is "R". For every status except Add, it
 * copies a server-context record into the form and adds custom-field controls fetched from the
 * service. On confirm, it checks the user code and asks the server to check the record, then saves
 * the main record and its custom fields through nested asynchronous callbacks. A create resets the
 * form for another entry, while a modify ends with DoOk. Status must be set before Initialize,
 * because Initialize, InitForm, DoFormLoaded, SaveData and SetFormData all branch on it.
 */
using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Custom;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Base
{
	public class RtypeEditAction : PageAction<RtypeEditForm, RtypeEditServiceProxy>
	{
		private BaseTypePageStatus status = BaseTypePageStatus.View;

		/// <summary>
		/// Starts from the "typeid" page parameter and is replaced by the id the server returns
		/// after a create, so the later custom-field save and cache calls use the new record.
		/// </summary>
		private string typeIDR = string.Empty;

		/// <summary>
		/// Fallback parent id, also used when the "parid" page parameter is missing.
		/// </summary>
		private string parID = "00000";

		/// <summary>
		/// Set to true only after a create and its custom-field save have both called back.
		/// </summary>
		public bool newAddSucceed;

		/// <summary>
		/// Deep clone of the "rtypeinfo" record, taken in Initialize for non-Add statuses;
		/// SetFormData restores the form from it after a create.
		/// </summary>
		private IHashObject rtypeCopyInfo;

		/// <summary>
		/// Filled by InitForm's asynchronous load; stays null in Add status or when the
		/// custom-field panel is hidden.
		/// </summary>
		private IHashObject rtypeCustomInfo;

		/// <summary>
		/// When null, saving skips the grid refresh and the cache updates.
		/// </summary>
		public Form TargetForm
		{
			get;
			set;
		}

		public BaseTypePageStatus Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public RtypeEditAction(RtypeEditForm form) : base(form)
		{
		}

		public RtypeEditAction()
		{
		}

		protected override RtypeEditForm CreateForm()
		{
			RtypeEditForm result = GamlReader.LoadForm<RtypeEditForm>("Base/RtypeEdit.gaml");
			return result;
		}

		public override void Initialize()
		{
			base.Initialize();
			// If a non-Add page has no "rtypeinfo" hash, Initialize returns early without hooking
			// events or building the form, and DoFormLoaded later alerts and closes.
			if (this.status != BaseTypePageStatus.Add)
			{
				if (!(((GamlContext)base.ServerContext)["rtypeinfo"] is IHashObject))
				{
					return;
				}
				this.rtypeCopyInfo = new HashObject();
				this.rtypeCopyInfo = ((((GamlContext)base.ServerContext)["rtypeinfo"] as IHashObject).Clone(true) as IHashObject);
			}
			base.Form.IncreaseNumber.LostFocus += new EventHandler(this.DoLostFocusForBsf);
			// Set before InitForm because building and saving the custom fields both read this
			// mode.
			base.PageParams["custommode"] = "R";
			this.InitForm();
			this.typeIDR = base.PageParams.GetValue<string>("typeid");
			this.parID = base.PageParams.GetValue<string>("parid", "00000");
			ReportCommon.UserCodeAutoUp("r", this.status, this.parID, this.typeIDR, base.Form.IncreaseNumber, base.Form.UserCode, string.Empty);
			SelneFen.Other.BaseTypeHelp.RegisterLableClick(base.Form);
		}

		internal void DoFormLoaded(object sender, EventArgs e)
		{
			// Modify and View start on the user code; Add, Copy and ClassfiyAdd start on the full
			// name.
			this.Form.ActiveControl = (this.status == BaseTypePageStatus.Modify || this.status == BaseTypePageStatus.View) ? "UserCode" : "Fullname";
			if (this.status == BaseTypePageStatus.Add)
			{
				return;
			}
			if (!(((GamlContext)base.ServerContext)["rtypeinfo"] is IHashObject))
			{
				UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
				this.Form.Close();
			}
		}

		private void InitForm()
		{
			if (this.status == BaseTypePageStatus.Modify || this.status == BaseTypePageStatus.View)
			{
				this.Form.UserCode.Focus();
			}
			else
			{
				this.Form.Fullname.Focus();
			}
			this.Form.ByYourself.IsVisible = LimitUtils.Limit(441, OperatorLimit.Write, 0);
			IList list = base.Service.GetRtypeCustomFields();
			CustomHelper.AddBsfControls(this.Form, list, base.PageParams.GetValue<string>("custommode", string.Empty), 2, 120.0);
			// The "readonly" parameter locks the text fields, the increase-number box, the Confirm
			// button and the custom fields.
			this.SetButton(base.PageParams.GetValue<bool>("readonly"));
			// Stored custom values are loaded only when the panel is shown and the record already
			// exists.
			if (!this.Form.CustomFields.IsVisible)
			{
				return;
			}
			if (this.status == BaseTypePageStatus.Add)
			{
				return;
			}
			base.Service.GetRtypeCustomInfo(base.PageParams.GetValue<string>("typeid", string.Empty), delegate(IHashObject obj)
			{
				this.rtypeCustomInfo = obj;
				CustomHelper.SetBsfData(this.Form, obj);
			});
		}

		private void SetButton(bool value)
		{
			ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);
			this.Form.IncreaseNumber.IsEnabled = !value;
			this.Form.Confirm.IsEnabled = !value;
			if (value)
			{
				CustomHelper.SetBsfReadOnly(this.Form);
			}
		}

		internal void DoConfirmClick(object sender, EventArgs e)
		{
			this.CheckAndSaveData();
		}

		private void CheckAndSaveData()
		{
			// Collects the form values before focus moves and the checks run.
			IHashObject data = this.Form.SaveData();
			this.Form.UserCode.Focus();
			// An empty user code is reported with focus sent to that box; a code longer than the
			// box's MaxLength raises an error.
			AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("rusercode", string.Empty) == string.Empty, this.Form.UserCode.Label + "不能为空！", this.Form.UserCode);
			UIUtils.CheckError(data.GetValue<string>("rusercode").Length > this.Form.UserCode.MaxLength, this.Form.UserCode.Label + "长度超出限制！");
			CustomHelper.CheckBsfInput(this.Form);
			IHashObject obj = new HashObject();
			obj["rTypeId"] = base.PageParams.GetValue<string>("typeid");
			obj["status"] = this.status;
			// The callback ignores the bool result and always goes on to SaveData.
			base.Service.CheckBaseInfo(obj, delegate(bool result)
			{
				this.SaveData(data);
			});
		}

		private void SaveData(IHashObject data)
		{
			// A blank pinyin field is filled from the full name, both on the form and in the saved
			// data.
			if (data.GetValue<string>("rnamepy", string.Empty) == string.Empty)
			{
				this.Form.NamePY.Text = GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
				data["rnamepy"] = this.Form.NamePY.Text;
			}
			// The checkbox bool becomes a number: true gives 1, false gives 0.
			data["isstop"] = (!data.GetValue<bool>("isstop")) ? 0 : 1;
			data["typeIDR"] = this.typeIDR;
			data["cmode"] = "R";
			data["rowIndex"] = base.PageParams.GetValue<int>("rowIndex", 0);
			switch (this.status)
			{
			// These three statuses all create a new record under parID.
			case BaseTypePageStatus.Add:
			case BaseTypePageStatus.Copy:
			case BaseTypePageStatus.ClassfiyAdd:
				data["parid"] = this.parID;
				base.Service.SaveRtypeDataCreate(data, delegate(IHashObject returnObj)
				{
					// The created id from "@rlttypeid" replaces typeIDR before the custom fields
					// are saved against it.
					this.typeIDR = returnObj.GetValue<string>("@rlttypeid");
					IHashObject data2 = CustomHelper.ReturnBsfDataObj(base.Form, base.PageParams.GetValue<string>("custommode", string.Empty), this.typeIDR);
					this.Service.SaveRtypeCustomInfo(data2, delegate(int result)
					{
						if (this.TargetForm != null)
						{
							// Only the create path stores RefreshGrid's returned parameters back
							// into PageParams.
							this.PageParams = GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
							XWClientBaseInfoCache.InvalidateBaseInfoCache("rtype", this.typeIDR);
							XWClientBaseInfoCache.UpdateCache("rtype", "rtypeid", this.typeIDR);
						}
						this.SetFormData(data);
						this.newAddSucceed = true;
					});
				});
				return;
			case BaseTypePageStatus.Modify:
				// The record is updated under the original "typeid", which also seeded typeIDR for
				// the custom-field save.
				data["typeid"] = base.PageParams.GetValue<string>("typeid");
				base.Service.SaveRtypeDataModify(data, delegate
				{
					IHashObject data2 = CustomHelper.ReturnBsfDataObj(base.Form, base.PageParams.GetValue<string>("custommode", string.Empty), this.typeIDR);
					this.Service.SaveRtypeCustomInfo(data2, delegate(int result)
					{
						if (this.TargetForm != null)
						{
							GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
							XWClientBaseInfoCache.InvalidateBaseInfoCache("rtype", data["typeid"]);
							XWClientBaseInfoCache.UpdateCache("rtype", "rtypeid", data["typeid"]);
						}
						this.Form.DoOk();
					});
				});
				return;
			// View saves nothing and just calls DoOk.
			case BaseTypePageStatus.View:
				this.Form.DoOk();
				return;
			default:
				return;
			}
		}

		private void SetFormData(IHashObject data)
		{
			// After a create, Add clears the form. Other statuses reload a fresh copy of the
			// original record and its custom values, so the next confirm creates another record
			// from the same source.
			if (this.status == BaseTypePageStatus.Add)
			{
				this.Form.DataSource = null;
			}
			else
			{
				this.Form.DataSource = this.rtypeCopyInfo.Clone(true);
				CustomHelper.SetBsfData(this.Form, this.rtypeCustomInfo);
			}
			// With IncreaseNumber checked, the next user code is generated under the same parent.
			if (this.Form.IncreaseNumber.IsChecked)
			{
				ReportCommon.UserCodeAutoUp("r", this.parID, this.Form.UserCode, string.Empty);
			}
			this.Form.Fullname.Focus();
		}

		internal void DoFullnameChange(object sender, EventArgs e)
		{
			if (this.status == BaseTypePageStatus.View)
			{
				return;
			}
			// Each edit trims the name and regenerates the pinyin, except in View status.
			this.Form.Fullname.Text = this.Form.Fullname.Text.Trim();
			this.Form.NamePY.Text = GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
		}

		internal void DoAltC(object sender, EventArgs e)
		{
			this.Form.Close();
		}

		internal void DoCustomClick(object sender, EventArgs e)
		{
			CustomBaseInfoAction action = new CustomBaseInfoAction();
			action.PageParams["mode"] = this.PageParams.GetValue<string>("custommode", string.Empty);
			action.PageParams["modename"] = "地区";
			action.PageParams["groupid"] = 50006;
			action.ExecuteModal();
			action.Form.Closed += delegate(object send, EventArgs arg)
			{
				// The form is refreshed only when the custom-field dialog reports a change.
				if (!action.isChanged)
				{
					return;
				}
				this.Form.Refresh();
			};
		}

		internal void DoLostFocusForBsf(object sender, EventArgs e)
		{
			// Leaving the increase-number box moves focus into the custom fields, starting at
			// index 0, only when that panel is visible.
			if (!this.Form.CustomFields.IsVisible)
			{
				return;
			}
			CustomHelper.CustomFocusNext(this.Form, 0);
		}
	}
}
