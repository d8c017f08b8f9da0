/*
 * Runs the department edit dialog. Initialize takes the record from the server context for non-Add
 * modes, wires the focus and code-numbering helpers and loads the custom field controls. Confirm
 * validates the user code and custom inputs, then SaveData fills in the pinyin, flags and mode
 * keys after a server check and dispatches by status. A create chains the create call, a
 * custom-field save keyed by the new id, a grid and cache refresh and a form reset. A modify
 * chains the same custom save and refresh, then closes with DoOk.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaClient.Custom;
namespace CarpaClient.Base
{
	/// <summary>
	/// Editor for one department record. Status picks the save path: Add, Copy and ClassfiyAdd create,
	/// Modify modifies, and View only hands the form result back to the caller.
	/// </summary>
	public class DtypeEditAction: PageAction<DtypeEditForm, DtypeEditServiceProxy>
	{
		/// <summary>
		/// Defaults to View, so if a caller never sets Status, confirming only returns the form
		/// result.
		/// </summary>
		private BaseTypePageStatus status = BaseTypePageStatus.View;
		public bool newAddSucceed;
		public Form TargetForm { get; set; }
		public BaseTypePageStatus Status { 
			get{ return status ; }
			set {status =value ;}
		}
		/// <summary>
		/// Comes from the typeid page parameter in Initialize and is replaced by the
		/// server-returned id after a create. It keys the custom-field saves and the create-path
		/// cache updates.
		/// </summary>
		private string typeIDR = string.Empty;
		/// <summary>
		/// Parent id used for creates and code numbering. "00000" is the fallback when no parid
		/// parameter is given.
		/// </summary>
		private string parID = "00000";
		/// <summary>
		/// Deep clone of the context record, used by SetFormData to refill the form in non-Add
		/// modes after each create.
		/// </summary>
		private IHashObject dtypeCopyInfo;
		/// <summary>
		/// Custom-field values last received from the server, restored together with dtypeCopyInfo.
		/// </summary>
		private IHashObject dtypeCustomInfo;
		public DtypeEditAction(DtypeEditForm form) : base(form) { }
		public DtypeEditAction() { }
		protected override DtypeEditForm CreateForm()
		{
			return GamlReader.LoadForm<DtypeEditForm>("Base/DtypeEdit.gaml");
		}
 
		#region --初始化参数
		public override void Initialize()
		{
			base.Initialize();
			// Every mode except Add needs the record in the server context. When it is absent,
			// setup stops here, so the focus handler, custom fields and code numbering are never
			// wired, and DoFormLoaded then alerts and closes.
			if (status != BaseTypePageStatus.Add) {
				if (!(((GamlContext)ServerContext)["dtypeinfo"] is IHashObject)) {
					return;
				}
				dtypeCopyInfo = new HashObject();
				dtypeCopyInfo = (((GamlContext)ServerContext)["dtypeinfo"] as IHashObject).Clone(true);
			}
			Form.IncreaseNumber.LostFocus += DoLostFocusForBsf ;
			// Must be set before InitForm, which reads custommode to build the custom field
			// controls.
			PageParams["custommode"] = "D"; 
			InitForm();
			// Read after InitForm, whose custom-info request reads typeid from PageParams
			// directly.
			typeIDR = PageParams.GetValue<string>("typeid"); 
			parID = PageParams.GetValue<string>("parid","00000"); 
			ReportCommon.UserCodeAutoUp("d", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
			SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);

		}
		private void SetCustomInfo(IHashObject obj )
		{ 
			dtypeCustomInfo = obj;
			CustomHelper.SetBsfData(Form, obj); 
		}
		internal void DoFormLoaded(object sender, EventArgs e)
		{ 		
				// Modify and View focus the code and every other mode focuses the name, as in
				// InitForm.
				Form.ActiveControl = (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View) ? "UserCode" : "Fullname";
				if (status == BaseTypePageStatus.Add) {
					return;
				}
				// Same test as in Initialize; here a missing record leads to an alert and the form
				// closing.
				if(!(((GamlContext)ServerContext)["dtypeinfo"] is IHashObject)) {
					UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
					Form.Close();
				}
		}
		private void InitForm()
		{
			if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View) {
				Form.UserCode.Focus();
			} else {
				Form.Fullname.Focus();
			}
			// The self-defined button is shown only when LimitUtils.Limit grants this right to the
			// operator.
			Form.ByYourself.IsVisible = LimitUtils.Limit(441, OperatorLimit.BtnByYourself, 0);
			IList bsfControlsArray = Service.GetDtypeCustomFields();
			CustomHelper.AddBsfControls(Form, bsfControlsArray, PageParams.GetValue<string>("custommode", string.Empty), 2, 120d);
			SetButton(PageParams.GetValue<bool>("readonly"));
			// Existing values are fetched only when the custom area is visible and the mode is not
			// Add; SetCustomInfo receives them through a callback.
			if (!Form.CustomFields.IsVisible || status == BaseTypePageStatus.Add) {
				return;
			}
			Service.GetDtypeCustomInfo(PageParams.GetValue<string>("typeid", string.Empty), SetCustomInfo );
		}

		/// <summary>
		/// True makes the form read-only: GroupEdit text changes are set, numbering and Confirm are
		/// disabled and custom fields are locked. False re-enables both controls.
		/// </summary>
		private void SetButton(bool value)
		{
			ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
			Form.IncreaseNumber.IsEnabled = !value;
			Form.Confirm.IsEnabled = !value;
			if (value) {
				CustomHelper.SetBsfReadOnly(Form);
			}
		}
		#endregion

		internal void DoConfirmClick(object sender, EventArgs e)
		{
			CheckAndSaveData();
		}

		#region --确认操作
		private void CheckAndSaveData()
		{
			IHashObject data = Form.SaveData(); //数据源

			#region --验证数据
			// Focus moves to the code first, so a failed check leaves the cursor on that field.
			Form.UserCode.Focus();
			AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("dusercode", string.Empty) == string.Empty, Form.UserCode.Label + "不能为空！", Form.UserCode);
			// The limit is the control's MaxLength, so with a limit of 20 a 21-character code is
			// rejected.
			UIUtils.CheckError(data.GetValue<string>("dusercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");
			CustomHelper.CheckBsfInput(Form);
			#endregion
			// The save runs only inside the success callback, so nothing is written before the
			// server check answers.
			Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), result => {
				SaveData(data);
			});
		} 
		private void SaveData(IHashObject data)
		{
			// An empty pinyin is derived from the full name and written both to the form and to
			// data.
			if (data.GetValue<string>("dnamepy", string.Empty) == string.Empty) {
				Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
				data["dnamepy"] = Form.NamePY.Text; 
			}
			// The server receives the stop flag as 1 or 0 rather than a bool.
			data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;

			data["typeIDR"] = typeIDR;
			data["cmode"] = "D";
			data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
			data["pagestatus"] = status ;
			switch (status) {
					#region --new
				case BaseTypePageStatus.Copy:
				case BaseTypePageStatus.Add:
				case BaseTypePageStatus.ClassfiyAdd:
					// Only the create paths send parid; Modify sends typeid instead.
					data["parid"] = parID;
					Service.SaveDtypeDataCreate(data, returnObj => OnCreateSaved(returnObj, data));
					break;
					#endregion

					#region --edit
				case BaseTypePageStatus.Modify:
					data["typeid"] = PageParams.GetValue<string>("typeid");
					Service.SaveDtypeDataModify(data, () => OnModifySaved(data));
					break;
					#endregion

					#region --save as
				case BaseTypePageStatus.View:
					Form.DoOk(); //只是作为返回结果
					break;
					#endregion
			}

		}

		void OnCreateSaved(IHashObject returnObj, IHashObject data)
		{
			// The new id replaces typeIDR, so the custom save and cache calls that follow refer to
			// the created record.
			typeIDR = returnObj.GetValue<string>("@rlttypeid");  
			IHashObject bsfdata = CustomHelper.ReturnBsfDataObj(Form, PageParams.GetValue<string>("custommode", string.Empty),  typeIDR);
			Service.SaveDtypeCustomInfo(bsfdata, result => OnCreateCustomSaved(result, data));
		}
		void OnCreateCustomSaved(int result, IHashObject data)
		{
			if (TargetForm != null) { 
					// On create the refreshed PageParams are kept; the Modify path ignores the
					// return value.
					PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
				XWClientBaseInfoCache.InvalidateBaseInfoCache("dtype", typeIDR);
				XWClientBaseInfoCache.UpdateCache("dtype", "dtypeid", typeIDR);
			}
			SetFormData(data);
			// Set after the reset, so a caller can tell that a record was created during this
			// dialog.
			newAddSucceed = true;
		}
		void OnModifySaved(IHashObject data)
		{
			IHashObject bsfdata = CustomHelper.ReturnBsfDataObj(Form, PageParams.GetValue<string>("custommode", string.Empty),  typeIDR);
			Service.SaveDtypeCustomInfo(bsfdata, result => OnModifyCustomSaved(result, data));
		}
		void OnModifyCustomSaved(int result, IHashObject data)
		{
			if (TargetForm != null) { 
				GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
				// Modify keys the cache by the typeid that SaveData put into data, not by typeIDR.
				XWClientBaseInfoCache.InvalidateBaseInfoCache("dtype", data["typeid"]);
				XWClientBaseInfoCache.UpdateCache("dtype", "dtypeid", data["typeid"]);
			}
			// Unlike a create, which resets the form for further entry, a modify ends the dialog.
			Form.DoOk();
		}

		private void SetFormData(IHashObject data)
		{
			// Add clears the form. Copy modes reload the original record and its custom values, so
			// a run of similar records can be entered.
			if (status == BaseTypePageStatus.Add) {
				Form.DataSource = null;
			} else {
				Form.DataSource = (dtypeCopyInfo).Clone(true);
				CustomHelper.SetBsfData(Form, dtypeCustomInfo);
			}
			// With auto-numbering checked, the next code under parID is generated for the
			// following entry.
			if (Form.IncreaseNumber.IsChecked) {
				ReportCommon.UserCodeAutoUp("d", parID, Form.UserCode, "");
			}
			Form.Fullname.Focus();
		}
		#endregion
		internal void DoFullnameChange(object sender, EventArgs e)
		{
			// In View the name and pinyin are left exactly as typed.
			if (status == BaseTypePageStatus.View) {
				return;
			}
			// The name is trimmed before pinyin is derived, so surrounding spaces never reach the
			// pinyin code.
			Form.Fullname.Text = Form.Fullname.Text.Trim();
			Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
		}
		internal void DoAltC(object sender, EventArgs e)
		{
			Form.Close();
		}
		internal void DoCustomClick(object sender, EventArgs e)
		{
			CustomBaseInfoAction action = new CustomBaseInfoAction();
			action.PageParams["mode"] = PageParams.GetValue<string>("custommode", string.Empty);
			action.PageParams["modename"] = "部门";
			action.PageParams["groupid"] = 50005;
			action.ExecuteModal();
			// The form is refreshed only when the custom-field dialog reports a change.
			action.Form.Closed += (send, arg) => {
				if (!action.isChanged) {
					return;
				}
				Form.Refresh();
			};
		}
		internal void DoLostFocusForBsf(object sender, EventArgs e)
		{
			// Nothing happens while the custom area is hidden; otherwise 0 is passed to
			// CustomFocusNext.
			if (!Form.CustomFields.IsVisible) { return; }
			CustomHelper.CustomFocusNext(Form, 0);
		}

	}
}
