/*
 * Drives an edit dialog for one account record: its code, full name, short name, pinyin code,
 * balance direction and six assist-accounting flags, and it handles the add, copy, modify,
 * create-up and browse states. Initialize takes a deep copy of the record from the server context,
 * seeds the code, and records the original flags and the parent's flags. Confirm runs
 * CheckAndSaveData, which validates the input, reads the current flags and asks the service to
 * check the base info. Inside that callback each state runs its own rule checks and then SaveData,
 * which posts a create or a modify and refreshes the target grid and the client cache.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Browser;
using CarpaServer.Common.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Windows.Controls.Primitives;
using CarpaClientScheme;
using GProgressBar;
using CarpaClient.Report;
using CarpaClient.Other;

namespace CarpaClient.Finance
{
	/// <summary>
	/// Shares state across calls through the status, the id fields and three six-slot flag arrays,
	/// all indexed in the same order: Btype, Etype, Dtype, Cash, Bank, CashFlow.
	/// </summary>
	public class AcFtypeEditAction : PageAction<AcFtypeEditForm,CarpaServer.Finance.Proxy.AcFtypeEditServiceProxy>
	{
		/// <summary>
		/// Set to true only inside the create callback, after the server returns the new id.
		/// </summary>
		public bool newAddSucceed;//是否添加科目成功
		/// <summary>
		/// Deep copy of the server context's "ftypeinfo" record; SetFormData clones it again to
		/// reset the form after a create.
		/// </summary>
		private Carpa.Collections.IHashObject atypeCopyInfo;
		/// <summary>
		/// Becomes 1 in Modify when the service reports the account as used, and is sent to the
		/// server as "isused".
		/// </summary>
		private int IsUsed;
		private BaseTypePageStatus status = BaseTypePageStatus.Browse;
		/// <summary>
		/// Page parameter id; it stays unchanged here and is the id used for the used-state and
		/// child-count lookups.
		/// </summary>
		private string typeID = string.Empty;
		private string typeIDR = string.Empty;
		private string parID = string.Empty;
		private string paridUserCode = string.Empty;
		/// <summary>
		/// Flags read from the cache for the parent id.
		/// </summary>
		private int[] ParidAssist = new int[6];
		/// <summary>
		/// Flags as currently checked on the form, filled by SetTypeidAssist just before the
		/// checks.
		/// </summary>
		private int[] typeidAssist = new int[6];
		/// <summary>
		/// Flags as the form showed them when Initialize ran, before any user edits.
		/// </summary>
		private int[] DeftypeidAssist = new int[6];

		public AcFtypeEditAction(AcFtypeEditForm form) : base(form)
		{
		}

		public AcFtypeEditAction()
		{
		}

		protected override AcFtypeEditForm CreateForm()
		{
			return GamlReader.LoadForm<AcFtypeEditForm>("Finance/AcFtypeEdit.gaml");
		}

		#region 与外部窗口交互的属性定义
		/// <summary>
		/// 设置或获取目标窗口，用于比如增加分类后刷新返回时增加的这个分类
		/// </summary>
		public Form TargetForm { get; set; }

		/// <summary>
		/// 获取或设置卡片的状态
		/// </summary>
		public BaseTypePageStatus Status
		{
			get { return status; }
			set { this.status = value; }
		}
		#endregion
		/// <summary>
		/// 显示卡片之前触发
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// In every state except Add, a record must exist in the server context; otherwise
			// Initialize stops here and skips all the setup below, and DoFormLoaded then alerts
			// and closes the form.
			if (status != BaseTypePageStatus.Add)
			{
				if (!(ServerContext["ftypeinfo"] is Carpa.Collections.IHashObject)) 
					return;
				atypeCopyInfo = new HashObject();
				atypeCopyInfo = (ServerContext["ftypeinfo"] as Carpa.Collections.IHashObject).Clone(true);
			}
			InitForm();
			typeID = PageParams.GetValue<string>("typeid");//对于修改的typeID不变可能是会计科目编号
			typeIDR = PageParams.GetValue<string>("typeid");//对于新建的时候这个typeid就是新建以后返回的typeid
			parID = PageParams.GetValue<string>("parid");
			if (status == BaseTypePageStatus.Modify) 
			{ 
				// A nonzero use count from the service locks the balance-direction selector.
				int a = Service.GetAssistIsUsed(typeIDR);
				Form.FDC.IsReadOnly = a == 0 ? false : true; 
			}
			if (status == BaseTypePageStatus.Modify)
			{
				paridUserCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",parID,"fusercode").ToString();
				// For any of these five fixed parent ids the inherited prefix is cleared;
				// CheckBaseInput treats these parents separately and checks only the first digit.
				if (parID == "00001" || parID == "00002" || parID == "00003" || parID == "00004" || parID == "00005")
				{
					paridUserCode = String.Empty;
				}
			}
			else if (status == BaseTypePageStatus.Add)
			{
				paridUserCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",parID,"fusercode").ToString();
				// The new code is the parent's highest existing child code passed through
				// IncUserCode.
				Form.UserCode.Text = GetBasicInformation.IncUserCode(Service.GetMaxUsercode(parID));
				Form.FDC.SelectedIndex = 0;
			}
			else if (status == BaseTypePageStatus.Copy)
			{
				paridUserCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",parID,"fusercode").ToString();
				Form.UserCode.Text = GetBasicInformation.IncUserCode(Service.GetMaxUsercode(parID));
			}
			else
			{
				// Covers Browse and CreateUp. The code is the parent's code plus IncUserCode
				// applied to an all-zero string of the next level's length.
				paridUserCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",parID,"fusercode").ToString();
				int len = this.Service.GetFtypeLevLen(Service.GetLevLen(parID), String.Empty);
				Form.UserCode.Text = this.Service.GetParidUserCode(parID) + GetBasicInformation.IncUserCode("".PadLeft(len, '0'));
				Form.FDC.SelectedIndex = 0;
			}
			// Must run after the form is bound and before any edit, because WhenFtypeIsUsed
			// compares the edited flags against this snapshot.
			SetDeftypeidAssist();
			GetParidAssist(parID);
			SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
		}

		private void InitForm()
		{
			// Only Browse locks the inputs; all other states leave them editable.
			if (status == BaseTypePageStatus.Browse)
			{
				this.SetButton(true);
			}
		}

		private void SetDeftypeidAssist()
		{
			DeftypeidAssist[0] = Form.CbBtype.IsChecked ? 1 : 0;
			DeftypeidAssist[1] = Form.CbEtype.IsChecked ? 1 : 0;
			DeftypeidAssist[2] = Form.CbDtype.IsChecked ? 1 : 0;
			DeftypeidAssist[3] = Form.CbCash.IsChecked ? 1 : 0;
			DeftypeidAssist[4] = Form.CbBank.IsChecked ? 1 : 0;
			DeftypeidAssist[5] = Form.CbCashFlow.IsChecked ? 1 : 0;
		}

		private void SetTypeidAssist()
		{
			typeidAssist[0] = Form.CbBtype.IsChecked ? 1 : 0;
			typeidAssist[1] = Form.CbEtype.IsChecked ? 1 : 0;
			typeidAssist[2] = Form.CbDtype.IsChecked ? 1 : 0;
			typeidAssist[3] = Form.CbCash.IsChecked ? 1 : 0;
			typeidAssist[4] = Form.CbBank.IsChecked ? 1 : 0;
			typeidAssist[5] = Form.CbCashFlow.IsChecked ? 1 : 0;
		}

		private void GetParidAssist(string Parid)
		{
			// Convert.ToInt32 turns a null cached value into 0, so a missing flag counts as off.
			ParidAssist[0] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"isbtype"));
			ParidAssist[1] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"isetype"));
			ParidAssist[2] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"isdtype"));
			ParidAssist[3] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"iscash"));
			ParidAssist[4] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"isbank"));
			ParidAssist[5] = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",Parid,"iscashflow"));
		}
		/// <summary>
		/// 是否与父类有相同辅助核算
		/// </summary>
		/// <returns></returns>
		private bool CheckAssistIsSame()
		{
			bool bRet = true;
			string showWords = string.Empty;
			string sW = string.Empty;
			for (int i = 0; i < ParidAssist.Length; i++)
			{
				// Indexes 1 and 2 use literal label text; the others take the text of their
				// checkbox.
				if (i == 0)
				{
					sW = Form.CbBtype.Text;
				}
				else if (i == 1)
				{
					sW = "职员";
				}
				else if (i == 2)
				{
					sW = "部门";
				}
				else if (i == 3)
				{
					sW = Form.CbCash.Text;
				}
				else if (i == 4)
				{
					sW = Form.CbBank.Text;
				}
				else if (i == 5)
				{
					sW = Form.CbCashFlow.Text;
				}
				sW = "【" + sW + "】";
				if (typeidAssist[i] < ParidAssist[i])
				{
					// Shows the message and stops at the first mismatch, so only one missing flag
					// is reported.
					showWords = "科目的父类有核算" + sW + "的辅助指标，而您要添加的科目没有该项辅助指标，请重新选择！";
					bRet = false;
					GraspMessageBox.Show(showWords, "提示");
					return bRet;
				}
			}
			return bRet;
		}
		/// <summary>
		/// 修改已经使用的科目时的处理
		/// </summary>
		/// <param name="data"></param>
		private void WhenFtypeIsUsed(IHashObject data)
		{
			bool bRet = true;
			// Child count from the cache; when zero, the flag set must equal the snapshot taken in
			// Initialize.
			int sonnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", typeID, "sonnum"));
			if(sonnum == 0){
				bool sameAssist = true;
				for (int i = 0; i < DeftypeidAssist.Length; i++)
				{
					if (typeidAssist[i] != DeftypeidAssist[i])
					{
						sameAssist = false;
						break;
					}
				}
				if (!sameAssist)
				{
					UIUtils.CheckError(true, "科目已经被使用，不能修改辅助核算指标！");
					return;
				}
				int aronnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",typeID,"sonnum"));
				if(aronnum < 1){
					string sW = "该科目已被使用，分类后其数据及与业务科目对照关系将转入新建分类科目上，是否继续？";
					GraspMessageBox.Confirm(sW, delegate (bool onOK2) 
					{
						if (onOK2)
						{
							SaveData(data);
						}
					});
					return;
				}
				else{
					SaveData(data);
					return;
				}
				
			}
			//电子账套修改科目处理修改日期：[2006-9-27]
			for (int i = 0; i < DeftypeidAssist.Length; i++)
			{
				UIUtils.CheckError(typeidAssist[i] > DeftypeidAssist[i], "科目已经被使用，不能增加辅助核算指标！");
			}
			// Marks that a removal prompt was shown, so only one confirm appears even if several
			// flags were removed. The save then happens only inside that confirm's callback.
			int iPassTag = 0;
			for (int i = 0; i < DeftypeidAssist.Length; i++)
			{
				if (typeidAssist[i] < DeftypeidAssist[i] && iPassTag != 1)
				{
					iPassTag = 1;
					string sW = "科目已经被使用，取消辅助核算后不能增加，是否继续？";
					GraspMessageBox.Confirm(sW, delegate(bool onOK) 
					{
						if (onOK)
						{
							iPassTag = 1;
							int aronnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",typeID,"sonnum"));
							if(aronnum < 1){
							string s = "该科目已被使用，分类后其数据及与业务科目对照关系将转入新建分类科目上，是否继续？";
							GraspMessageBox.Confirm(s, delegate (bool onOK2) 
							{
								if (onOK2)
								{
									SaveData(data);
								}
							});
							}
							else{
								SaveData(data);
							}
						}
						else
						{
							bRet = false;
						}
					});
				}
			}
			// Returns so the synchronous path does not also save while the confirm dialog is
			// pending.
			if (iPassTag == 1) return;
			// Reached only when no flag changed; the new-record states still ask before moving the
			// data.
			if (status == BaseTypePageStatus.Add || status == BaseTypePageStatus.Copy || status == BaseTypePageStatus.CrateUp)
			{
				int aronnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",typeID,"sonnum"));
				if(aronnum < 1){
				string s = "该科目已被使用，分类后其数据及与业务科目对照关系将转入新建分类科目上，是否继续？";
				GraspMessageBox.Confirm(s, delegate (bool onOK2) 
				{
					if (onOK2)
					{
						SaveData(data);
					}
				});
				}else{
					SaveData(data);
				}
			}
			else
			{
				SaveData(data);
			}
		}

		/// <summary>
		/// Passing true makes the text fields read-only and disables Confirm and all six flag
		/// checkboxes; passing false reverses this.
		/// </summary>
		private void SetButton(bool value)
		{
			Form.FullName.IsReadOnly = value;
			Form.UserCode.IsReadOnly = value;
			Form.Name.IsReadOnly = value;
			Form.PinyinCode.IsReadOnly = value;
			Form.Comment.IsReadOnly = value;
			Form.Confirm.IsEnabled = !value;
			Form.CbBtype.IsEnabled = !value;
			Form.CbCash.IsEnabled = !value;
			Form.CbEtype.IsEnabled = !value;
			Form.CbBank.IsEnabled = !value;
			Form.CbDtype.IsEnabled = !value;
			Form.CbCashFlow.IsEnabled = !value;
		}

		private void SetFormData(IHashObject data)
		{
			// After a create the form resets to a fresh copy of the original record (empty for
			// Add) and gets the next free code, ready for another entry.
			Form.DataSource = status == BaseTypePageStatus.Add ? null : atypeCopyInfo.Clone(true);
			Form.UserCode.Text =GetBasicInformation.IncUserCode( Service.GetMaxUsercode(parID));
			Form.FullName.Focus();
		}
		/// <summary>
		/// 窗口加载完后设置光标
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoFormLoaded(object sender, EventArgs e)
		{
			// Modify and Browse focus the code box; the other states focus the full name.
			Form.ActiveControl = status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.Browse ? "UserCode" : "FullName";
			if (status == BaseTypePageStatus.Add)
			{
				return;
			}
			// Also catches a record removed between opening and loading, since Initialize returned
			// early in that case.
			if (!(ServerContext["ftypeinfo"] is Carpa.Collections.IHashObject)) 
			{
				UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
				this.Form.Close();
			}
		}
		/// <summary>
		/// 生成科目全名拼音简称
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoFullnameChanged(object sender, EventArgs e)
		{
			// Browse never rewrites the derived short name and pinyin code.
			if (status == BaseTypePageStatus.Browse) return;
			Form.FullName.Text = Form.FullName.Text.Trim();
			Form.Name.Text = CarpaClient.Report.GetBasicInformation.GetSimpleName(Form.FullName.Text);
			Form.PinyinCode.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(Form.FullName.Text);
		}
		/// <summary>
		/// 科目编码去下空格
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoUsercodeChanged(object sender, EventArgs e)
		{
			if (status == BaseTypePageStatus.Browse) return;
			Form.UserCode.Text = Form.UserCode.Text.Trim();
		}

		internal void DoConfirmClick(object sender, EventArgs e)
		{
			CheckAndSaveData();
		}
		/// <summary>
		/// 保存科目
		/// </summary>
		private void CheckAndSaveData()
		{
			var data = Form.SaveData();
			// Validation runs before any server call, so a failing check shows its message and
			// focuses the field.
			CheckBaseInput(data);
			// Captures the current flags now, because CheckAssistIsSame and WhenFtypeIsUsed read
			// typeidAssist.
			SetTypeidAssist();
			Service.CheckBaseInfo(delegate(bool result) 
			{
				if (status == BaseTypePageStatus.CrateUp) 
				{
					if (!CheckAssistIsSame()) 
						return;
						// A create-up over a used or related account must keep its balance
						// direction and then takes the used-account path.
						int assistIsUsed = Service.GetAssistIsUsed(typeID);
						if (assistIsUsed != 0 || !Service.CheckAtypeRelate(typeID))
						{
							bool canSave1 = Service.CheckModFdc(data.GetValue<int>("fdc"), typeID);
							UIUtils.CheckError(!canSave1, "该科目已经被使用，不能修改余额方向。");
							WhenFtypeIsUsed(data);
							return;
						}
						else
						{
							SaveData(data);
						}
				}
				else if (status == BaseTypePageStatus.Modify)
				{
					//是否已经被使用过 
					int isused = Service.GetAssistIsUsed(typeID);
					if (isused != 0)
					{
						IsUsed = 1;
					}
					//判断是否下级科目是否有辅助核算，如果有提示下级科目不能取消辅助核算。
					if(IsUsed == 0)
					{
						// The child-conflict check runs only when the cached child count is above
						// 1.
						int aronnum = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ftype",typeID,"sonnum"));
						if (aronnum > 1)
						{
							string oMsg = string.Empty;
							if (!CheckSonAssist(typeID, ref oMsg))
							{
								UIUtils.CheckError(oMsg != string.Empty, oMsg);
							}
						}
						if (!CheckAssistIsSame()) return;
						SaveData(data);
					}
					else
					{
						WhenFtypeIsUsed(data);
					}
				}
				else if (status == BaseTypePageStatus.Add || status == BaseTypePageStatus.Copy)
				{
					if (!CheckAssistIsSame()) 
						return;
					SaveData(data);
				}
				else 
				{
					SaveData(data);
				}
			}
			);
		}

		private void SaveData(IHashObject data)
		{
			// Fills the pinyin code from the trimmed full name when the form left it empty.
			if (data.GetValue<string>("fnamepy", string.Empty) == string.Empty)
			{
				Form.PinyinCode.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(Form.FullName.Text.Trim());
				data["fnamepy"] = Form.PinyinCode.Text.Trim();
			}
			data["typeIDR"] = typeIDR;//这个总代表原始的typeid
			data["check"] = 0;
			// Selector index 0 is stored as 1; any other index is stored as -1.
			data["fdc"] = Form.FDC.SelectedIndex == 0 ? 1 : -1;
			if (status == BaseTypePageStatus.CrateUp)
			{
				// Only create-up records are saved as classes.
				data["isclass"] = "1";
			}
			else
			{
				data["isclass"] = "0";
			}
			data["isbtype"] = Form.CbBtype.IsChecked ? 1 : 0;
			data["isetype"] = Form.CbEtype.IsChecked ? 1 : 0;
			data["isdtype"] = Form.CbDtype.IsChecked ? 1 : 0;
			data["iscash"] = Form.CbCash.IsChecked ? 1 : 0;
			data["isbank"] = Form.CbBank.IsChecked ? 1 : 0;
			data["iscashflow"] = Form.CbCashFlow.IsChecked ? 1 : 0;
			switch (status)
			{
				case BaseTypePageStatus.Add:
				case BaseTypePageStatus.Copy:
				case BaseTypePageStatus.CrateUp:
					// Create, copy and create-up all go to the create service under the page's
					// parent id.
					data["parid"] = PageParams.GetValue<string>("parid");
					data["isstock"] = 0;
					Service.SaveFtypeDataCreate(data, delegate(IHashObject returnObj) 
					{
						typeIDR = returnObj.GetValue<string>("@rlttypeid");
						//更新父窗口
						if (TargetForm != null)
						{
							PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
							//刷新科目缓存
							Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("ftype", typeIDR);
							Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("ftype", "ftypeid", typeIDR);
							// For create-up, the id with its last five characters removed is
							// refreshed too. For example, "0000100002" also refreshes "00001".
							if (status == BaseTypePageStatus.CrateUp && typeIDR.Length > 5)
							{
								Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("ftype", typeIDR.Substring(0, typeIDR.Length - 5));
								Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("ftype", "ftypeid", typeIDR.Substring(0, typeIDR.Length - 5));
							}
						}
						SetFormData(data);
						newAddSucceed = true;
					});
					break;
				case BaseTypePageStatus.Modify:
					//新加一个判断如果全名为空保存编码
					if (data.GetValue<string>("fname", string.Empty) == string.Empty)
					{
						Form.Name.Text = CarpaClient.Report.GetBasicInformation.GetSimpleName(Form.FullName.Text.Trim());
						data["fname"] = Form.Name.Text.Trim();
					}

					// The isstock flag is taken from the parent account, not from the form.
					data["isstock"] = Service.GetParidIsStock(parID);//与父类科目的是否往来核算一致
					data["typeid"] = PageParams.GetValue<string>("typeid");
					data["isused"] = IsUsed;
					// The modify callback refreshes the grid and the cache, then completes the
					// form.
					Service.SaveFtypeDataModify(data, delegate(){
						//刷新科目缓存
						if (TargetForm != null)
						{
							CarpaClient.Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
							Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("ftype", data["typeid"]);
							Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("ftype", "ftypeid", data["typeid"]);
						}
						this.Form.DoOk(); 
					});
					break;
				case BaseTypePageStatus.Browse:
					this.Form.DoOk();
					break;
			}
		}
		/// <summary>
		/// 关闭窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoAltC(object sender, EventArgs e)
		{
			this.Form.Close();
		}

		/// <summary>
		/// 保存之前检查用户输入内容
		/// </summary>
		/// <param name="data"></param>
		private void CheckBaseInput(IHashObject data)
		{
			// The checks run in order, and each calls a Check helper with its condition, message
			// and field to focus.
			string userCode = data.GetValue<String>("fusercode", String.Empty);
			AppUtilsClient.CheckMessageAndForcus(data.GetValue<String>("ffullname", String.Empty) == "", Form.FullName.Label + "全名不能为空！", Form.FullName);
			bool f = CarpaClient.AppUtilsClient.IsNumOnly(userCode);
			AppUtilsClient.CheckMessageAndForcus(!f, Form.UserCode.Label + "含有非法字符，请重新输入", Form.UserCode);
			f = Form.CbCash.IsChecked && Form.CbBank.IsChecked;
			UIUtils.CheckError(f, "现金科目和银行存款科目不能同时选择！");

			// 检查科目编号是否超级最大长度限制
			f = userCode.Length > Service.GetFtypeLevLen(0, "最大长度");
			AppUtilsClient.CheckMessageAndForcus(f, Form.UserCode.Label + "超出最大长度限制！", Form.UserCode);
			string msg;
			//检查编号是否跨类
			if (parID == "00001" || parID == "00002" || parID == "00003" || parID == "00004" || parID == "00005")
			{
				string sParUserCode = Service.GetParidUserCode(parID);
				// Under the five fixed parents, the code's first character must equal the parent
				// code's first character, and its length must equal the configured length for the
				// parent's level.
				f = sParUserCode.Substring(0, 1) != userCode.Substring(0, 1);
				msg = "会计科目不能跨类，请输入正确的会计科目编号！\r\n\r\n本类科目编号必须以【 " + sParUserCode.Substring(0, 1) + "】开头！";
				AppUtilsClient.CheckMessageAndForcus(f, msg, Form.UserCode);
				//检查新建科目是否超出最大长度限制
				int maxLevel = Service.GetLevLen(parID);
				f = userCode.Length == Service.GetFtypeLevLen(maxLevel, String.Empty);
				AppUtilsClient.CheckMessageAndForcus(!f, "请输入符合会计科目编号长度的会计科目编号！", Form.UserCode);
				return;
			}

			//判断该科目编码是否合法（用来检查TEXT文本框中的科目编码是否合法）
			if (userCode.Length <= paridUserCode.Length)
				f = true;
			else f = userCode.Substring(0, paridUserCode.Length) != paridUserCode;
			AppUtilsClient.CheckMessageAndForcus(f, "编号必须继承父类，并且符合您自定义会计科目编号长度！", Form.UserCode);



			//按用户自定义科目设置检查科目编码长度
			//检查新建科目是否超出最大长度限制
			int len = Service.GetLevLen(parID);
			int maxLen1 = Service.GetFtypeLevLen(len, string.Empty);

			// The part after the prefix must be exactly the level length. For example, parent
			// "1001" with level length 2 accepts "100101" but rejects "1001001".
			f = (userCode.Length - paridUserCode.Length) != maxLen1;

			// An empty parent prefix is reported as 4 in the message only; the check itself uses
			// 0.
			int paridLen = paridUserCode.Length == 0 ? 4 : paridUserCode.Length;
			string msg2 = "该科目级次长度为 " + maxLen1.ToString() +
				"位,父类编号长度为 " + paridLen.ToString() + "位，请设置正确的编号长度。";
			AppUtilsClient.CheckMessageAndForcus(f, msg2, Form.UserCode);
		}
		#region 检查是否与子科目的辅助核算矛盾

		/// <summary>
		/// Sends 1 when Cash is checked, 2 when only Bank is checked, and 0 otherwise. A service
		/// result of -1 means the children already use the bank flag, and -2 means they already use
		/// the cash flag.
		/// </summary>
		public bool CheckSonAssist(string Parid, ref string sMsg)
		{
			sMsg = string.Empty;
			int debugRetValue;
			int sonneedDynamicAsist = 0;
			bool bRet = true;
			if (Form.CbCash.IsChecked)
				sonneedDynamicAsist = 1;
			else if (Form.CbBank.IsChecked)
				sonneedDynamicAsist = 2;
			debugRetValue = Service.CheckSonAssist(Parid, sonneedDynamicAsist);
			if (debugRetValue == -1)
			{
				sMsg = "该科目的子类已经有核算" + Form.CbBank.Label + "，不能再核算" + Form.CbCash.Label + "！";
				bRet = false;
			}
			else if (debugRetValue == -2)
			{
				sMsg = "该科目的子类已经有核算" + Form.CbCash.Label + "，不能再核算" + Form.CbBank.Label + "！";
				bRet = false;
			}
			return bRet;
		}

		#endregion

		#region 会计科目编号输入限制
		/// <summary>
		/// 限制键盘输入,非数字不能输入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoKeyDown(object sender, KeyEventArgs e)
		{
			//限制TEXT文本框内只允许输入数字
			int k = e.PlatformKeyCode;
			// Allows the top-row digit keys (48–57), the keypad digit keys (96–105), Backspace (8)
			// and Delete (46); every other key is marked handled and is dropped.
			if ((k < 48 || k > 57) && (k < 96 || k > 105))
			{
				if (k == 8 || k == 46) { }

				else
				{
					e.Handled = true;
				}
			}
		}
		#endregion
	}
}
