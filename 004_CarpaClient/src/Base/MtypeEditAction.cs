/*
 * Drives the add and edit dialog for an mtype record. Initialize keeps a snapshot of
 * ServerContext["mtypeinfo"] for every status except Add, then sets focus, the read-only buttons
 * and the user code. Confirm checks the user code and waits for Service.CheckBaseInfo before
 * SaveData branches on status. The create statuses save a new record and reset the form for
 * another entry, Modify saves and then refreshes the caller's grid and cache before closing, and
 * View only closes. Status has to be set before Initialize runs, because it decides both the
 * snapshot step and the focus target.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using Galbenia.Windows;
namespace CarpaClient.Base
{
	/// <summary>
	/// Page action for adding or editing an "mtype" record. Add/Copy/ClassfiyAdd save as new
	/// records, Modify updates the existing one, and View closes without saving.
	/// </summary>
	public class MtypeEditAction : PageAction<MtypeEditForm, MtypeEditServiceProxy>
	{
		/// <summary>
		/// Set to true after a save on a create status returns; nothing in this class sets it back
		/// to false.
		/// </summary>
		public bool newAddSucceed;

		/// <summary>
		/// Form whose grid is refreshed after a save; when it is null, the grid refresh and the
		/// Modify cache updates are skipped.
		/// </summary>
		public Form TargetForm { get; set; }

		private BaseTypePageStatus status = BaseTypePageStatus.View;
		public BaseTypePageStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}
		private string typeIDR = string.Empty;
		/// <summary>
		/// Parent id used for new records; it is also the fallback when the parid page parameter is
		/// absent.
		/// </summary>
		private string parID = "00000";
		private IHashObject mtypeCopyInfo;

		public override void Initialize()
		{
			base.Initialize();
			if(status != BaseTypePageStatus.Add)
			{
				IHashObject obj1 = ServerContext["mtypeinfo"] as IHashObject;
				// With no snapshot, initialization stops here; DoFormLoaded later reads the same
				// key and closes the form when it is still missing.
				if(obj1 == null) return;
				mtypeCopyInfo = new HashObject();
				mtypeCopyInfo = (ServerContext["mtypeinfo"] as IHashObject).Clone(true);
			}
			InitForm();			
			typeIDR = PageParams.GetValue<string>("typeid");
			parID = PageParams.GetValue<string>("parid", "00000");

			// This runs after typeIDR and parID are read from PageParams, so it receives the
			// page's ids rather than the field defaults.
			ReportCommon.UserCodeAutoUp("m", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
			SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);

		}

		new internal void DoFormLoaded(object sender, EventArgs e)
		{
			Form.ActiveControl = status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View ? "UserCode" : "Fullname";
			// Add pages have no "mtypeinfo" snapshot, so the missing-record check does not
			// apply.
			if(status == BaseTypePageStatus.Add) return;
			IHashObject obj1 = ServerContext["mtypeinfo"] as IHashObject;
			if(obj1 == null)
			{
				UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
				Form.Close();
			}
		}

		private void InitForm()
		{
			if(status == BaseTypePageStatus.Modify
				||status == BaseTypePageStatus.View)
				this.Form.UserCode.Focus();
			else this.Form.Fullname.Focus();

			//设置按钮状态
			SetButton(PageParams.GetValue<bool>("readonly"));	
		}

		/// <summary>
		///设置按钮状态
		/// </summary>
		/// <param name="value"></param>
		private void SetButton(bool value)
		{
			// When value is true the GroupEdit controls get the same flag, and both IncreaseNumber
			// and Confirm are disabled, which leaves a view-only page.
			CarpaClient.ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
			Form.IncreaseNumber.IsEnabled = !value;
			Form.Confirm.IsEnabled = !value;
		}

		internal void DoConfirmClick(object sender, EventArgs e)
		{
			CheckAndSaveData();
		}

		private void CheckAndSaveData()
		{
			IHashObject data = Form.SaveData();
			this.Form.UserCode.Focus();
			// The user code must be non-empty and no longer than the UserCode field's MaxLength;
			// both messages reuse the field's label.
			AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("musercode", string.Empty) == string.Empty, Form.UserCode.Label + "不能为空！", Form.UserCode);
			UIUtils.CheckError(data.GetValue<string>("musercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");

			// The save happens only inside this callback, after the server check on the current
			// typeid completes.
			Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), delegate(bool result)
			{
				SaveData(data);
			});
		}


		private void SaveData(IHashObject data)
		{
            // Every save carries the current type id, the fixed mode M and the caller's row index,
            // which defaults to 0.
            data["typeIDR"] = typeIDR;
            data["cmode"] = "M";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.Copy:
                case BaseTypePageStatus.ClassfiyAdd:
                    data["parid"] = parID;
                    Service.SaveMtypeDataCreate(data, delegate(IHashObject returnObj)
                    {
                        // The value RefreshGrid returns replaces PageParams here, while the Modify
                        // branch discards it.
                        if (TargetForm != null) PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                        // Keeps the new record's id from @rlttypeid, so the next save from this
                        // dialog, which is still open, sends it as typeIDR.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        SetFormData(data);
                        newAddSucceed = true;
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveMtypeDataModify(data, delegate()
                    {
                        if (TargetForm != null)
                        {
                            GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            // Drops the cached mtype entry for this id and then asks the cache to
                            // update the mtypeid entry for the same id.
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("mtype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("mtype", "mtypeid", data["typeid"]);
                        }
                        Form.DoOk();
                    });
                    break;
                // View closes with OK without any server save.
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
                default:
                    return;
            }
		}
		/// <summary>
		/// Resets the form after a save on a create status; Copy and ClassfiyAdd pages get a new
		/// Clone(true) of mtypeCopyInfo each time rather than the stored object.
		/// </summary>
		private void SetFormData(IHashObject data)
		{
			// Add has no snapshot, so the form is cleared instead of reset.
			if(status == BaseTypePageStatus.Add)
				Form.DataSource = null;
			else Form.DataSource = mtypeCopyInfo.Clone(true);
			
			// With auto-increment checked, the next user code under parID is generated for the
			// following entry.
			if(Form.IncreaseNumber.IsChecked==true)
				ReportCommon.UserCodeAutoUp("m", parID, Form.UserCode, "");


			Form.Fullname.Focus();
		}

		internal void DoAltC(object sender, EventArgs e)
		{
			Form.Close();
		}

		internal void DoAltD(object sender, EventArgs e)
		{
		}
		public MtypeEditAction(MtypeEditForm form) : base(form) { }
		public MtypeEditAction() { }

		protected override MtypeEditForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<MtypeEditForm>("Base/MtypeEdit.gaml");
		}

	}

}
