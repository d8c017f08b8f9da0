/*
 * Drives a form for adding, copying, modifying or viewing one "pptype" record. Initialize reads
 * the page status, the loaded record and the page parameters, then sets up focus, read-only state
 * and the user code. A Confirm click validates the input, asks the service to check the record,
 * and then saves through a create or modify call chosen by status. A successful create can refresh
 * a target grid and the client cache, then resets the form for the next entry. The status field is
 * shared across all steps and may change from Copy to Add after a save.
 */
namespace CarpaClient.Base
{
	#region 引用
	using System;
	using System.Windows.Controls;

	using Carpa.Collections;
	using Carpa.Net;
	using Galbenia.Windows;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;

	using CarpaClient.Common;
	using CarpaClient.Custom;
	using CarpaClient.Login;
	using CarpaClient.Other;
	using CarpaClient.Report;

	using CarpaClient;

	using CarpaServer.Base.Proxy;

	using CarpaServer.Common.Proxy;
	#endregion 引用

	public class PPtypeEditAction : PageAction<PPtypeEditForm, PPtypeEditServiceProxy>
	{
		#region private字段
		/// <summary>
		/// Starts as View. The caller sets it through Status before Initialize runs, because every
		/// later branch depends on it.
		/// </summary>
		private BaseTypePageStatus status = BaseTypePageStatus.View;
		private string typeIDR = string.Empty;
		/// <summary>
		/// Fallback parent code, also used as the default when "parid" is missing from the page
		/// params.
		/// </summary>
		private string parID = "00000"; //业务单元编码
		#endregion

		#region public字段
		public bool newAddSucceed = false; //新增保存成功
		public Form TargetForm  { get; set; }//要刷新的表单
		/// <summary>
		/// Deep copy of the loaded record, taken in Initialize. SetFormData uses it to restore the
		/// form after a non-Add create.
		/// </summary>
		private IHashObject pptypeCopyInfo; //基本信息副本
		private IHashObject pptypeCustomInfo; //扩展信息副本

		public BaseTypePageStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		#endregion

		public PPtypeEditAction(PPtypeEditForm form) : base(form) { }
		public PPtypeEditAction() { }

		protected override PPtypeEditForm CreateForm()
		{
			return GamlReader.LoadForm<PPtypeEditForm>("Base/PPtypeEdit.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			//复制基本类别副本
			if (status != BaseTypePageStatus.Add)
			{
				// When a non-Add page has no loaded record, Initialize returns here and skips all
				// setup below. DoFormLoaded then shows an alert and closes the form.
				if (!(this.ServerContext["pptypeinfo"] is IHashObject)) return;
				this.pptypeCopyInfo = new HashObject();
				this.pptypeCopyInfo = (this.ServerContext["pptypeinfo"] as IHashObject).Clone(true);
			}

			//定制
			this.PageParams["custommode"] = "PP";
			//控件状态
			InitForm();
			// A true "readonly" param disables input and the save controls.
			SetButton(this.PageParams.GetValue<bool>("readonly"));

			typeIDR = this.PageParams.GetValue<string>("typeid");
			parID = this.PageParams.GetValue<string>("parid", "00000");

			// Must follow the two reads above, because the user code is computed from status,
			// parent code and type id.
			ReportCommon.UserCodeAutoUp("pp", status, parID, typeIDR, this.Form.IncreaseNumber, this.Form.UserCode, "");

			SelneFen.Other.BaseTypeHelp.RegisterLableClick(this.Form);
		}
		internal void DoFormLoaded(object sender, EventArgs e)
		{
			// 设置初始焦点
			this.Form.ActiveControl = status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View ? "UserCode" : "Fullname";

			// 新增时不需要检查
			if (status == BaseTypePageStatus.Add) return;

			// 检查数据是否完整
			if (!(this.ServerContext["pptypeinfo"] is IHashObject))
			{
				UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
				this.Form.Close();
			}
		}

		#region GUI控件
		private void InitForm()
		{
			if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View)
			{
				this.Form.UserCode.Focus();
			}
			else
			{
				this.Form.Fullname.Focus();
			}
		}

		private void SetButton(bool value)
		{
			ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);
			this.Form.IncreaseNumber.IsEnabled = !value;
			this.Form.Confirm.IsEnabled = !value;
			// Custom fields are only made read-only here; they are never re-enabled when value is
			// false.
			if (value)
			{
				CustomHelper.SetBsfReadOnly(this.Form);
			}
		}
		#endregion GUI控件

		#region 按钮事件
		internal void DoConfirmClick(object sender, EventArgs e)
		{
			CheckAndSaveData();
		}
		#endregion 按钮事件

		#region 保存
		private void CheckAndSaveData()
		{
			IHashObject data = this.Form.SaveData();

			this.Form.UserCode.Focus();
			AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("ppusercode", string.Empty) == string.Empty, this.Form.UserCode.Label + "不能为空！", this.Form.UserCode);
			UIUtils.CheckError(data.GetValue<string>("ppusercode").Length > this.Form.UserCode.MaxLength, this.Form.UserCode.Label + "长度超出限制！");
			CustomHelper.CheckBsfInput(this.Form);

			//检查基本信息，通过后保存
			IHashObject checkinfo = new HashObject();
			// The server check receives the type id and the current status. A result of 0 lets the
			// save go ahead.
			checkinfo["ppTypeId"] = this.PageParams.GetValue<string>("typeid");
			checkinfo["status"] = status;
			Service.CheckBaseInfo(checkinfo, delegate(int result)
			{
				if (result == 0)
				{
					//基本信息
					SaveData(data);
				}
				else
				{
					// For a nonzero result, the text comes from the shared delete message, with
					// its wording changed for this check.
					UIUtils.CheckError(true, AppUtilsClient.DeleteMessage(result).Replace("不能删除", "不能分类"));
				}
			});
		}

		private void SaveData(IHashObject data)
		{
			// An empty pinyin field is filled from the full name before sending, and the form
			// shows the generated value too.
			if (data.GetValue<string>("ppnamepy", string.Empty) == string.Empty)
			{
				this.Form.NamePY.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
				data["ppnamepy"] = this.Form.NamePY.Text;
			}

			// The stop flag is sent as an integer: a checked box gives 1, an unchecked one gives
			// 0.
			data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;
			data["typeIDR"] = typeIDR;
			data["cmode"] = "PP";
			// Tells the grid refresh which row to update; it is 0 when the param is missing.
			data["rowIndex"] = this.PageParams.GetValue<int>("rowIndex", 0);
			switch (status)
			{
				case BaseTypePageStatus.Add:
				case BaseTypePageStatus.ClassfiyAdd:
				case BaseTypePageStatus.Copy:
					// Only the create statuses send the parent code, so the new record goes under
					// parID.
					data["parid"] = parID;
					this.Service.SavePPtypeDataCreate(data, delegate(IHashObject returnObj)
					{
						// The id the server returns replaces typeIDR, so the cache refresh below
						// uses the new record's id.
						typeIDR = returnObj.GetValue<string>("@rlttypeid");

						//刷新或关闭
						if(this.TargetForm != null)
						{
							// The returned params replace the page's own, unlike the Modify path,
							// which discards the result.
							this.PageParams = GetBasicInformation.RefreshGrid(this.TargetForm, status, this.PageParams);
							XWClientBaseInfoCache.InvalidateBaseInfoCache("pptype", this.typeIDR);
							XWClientBaseInfoCache.UpdateCache("pptype", "pptypeid", this.typeIDR);
						}

						//设置数据
						SetFormData(data);

						newAddSucceed = true;
						// After a sibling is added, the page switches to Add so that the next
						// save creates another record under the same parent, and the page params
						// carry the new status.
						if (this.status == BaseTypePageStatus.Copy)
						{
							this.status = BaseTypePageStatus.Add;
							this.PageParams["pagestatus"] = this.status;
						}
					});
					break;
				case BaseTypePageStatus.Modify:
					data["typeid"] = this.PageParams.GetValue<string>("typeid");
					this.Service.SavePPtypeDataModify(data, delegate()
					{
						//刷新或关闭
						if (this.TargetForm != null)
						{
							GetBasicInformation.RefreshGrid(this.TargetForm, status, this.PageParams);
							XWClientBaseInfoCache.InvalidateBaseInfoCache("pptype", data["typeid"]);
							XWClientBaseInfoCache.UpdateCache("pptype", "pptypeid", data["typeid"]);
						}
						// Modify closes the form through DoOk only after the server confirms the
						// save.
						this.Form.DoOk();
					});
					break;
				case BaseTypePageStatus.View:
					// View saves nothing and just closes.
					this.Form.DoOk();
					break;
			}
		}

		private void SetFormData(IHashObject data)
		{
			// In Add the form is cleared for the next entry; otherwise it is reset from a
			// fresh deep copy of the loaded record, so that later edits cannot alter the stored
			// copy.
			if (status == BaseTypePageStatus.Add)
			{
				this.Form.DataSource = null;
			}
			else
			{
				this.Form.DataSource = pptypeCopyInfo.Clone(true);
				//字段
				CustomHelper.SetBsfData(this.Form, pptypeCustomInfo);
			}
			if (((Galbenia.Windows.Controls.Primitives.ToggleButton)this.Form.IncreaseNumber).IsChecked)
			{
				// With auto-increment checked, a fresh user code is generated for the next entry
				// under the same parent.
				ReportCommon.UserCodeAutoUp("pp", parID, this.Form.UserCode, "");
			}
			this.Form.Fullname.Focus();
		}
		#endregion 保存

		#region 文本改变
		internal void DoFullnameChange(object sender, EventArgs e)
		{
			// Skipped in View so that read-only data is not rewritten.
			if (status == BaseTypePageStatus.View)
				return;
			// The trimmed full name is the source for both the pinyin code and the short name.
			this.Form.Fullname.Text = this.Form.Fullname.Text.Trim();
			this.Form.NamePY.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
			this.Form.Name.Text = CarpaClient.Report.GetBasicInformation.GetSimpleName(this.Form.Fullname.Text);
		}
		#endregion

		internal void DoAltC(object sender, EventArgs e)
		{
			this.Form.Close();
		}

		#region 自定义扩展内容
		internal void DoCustomClick(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
