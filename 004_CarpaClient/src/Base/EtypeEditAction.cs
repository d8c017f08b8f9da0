/*
 * Drives the employee edit page: it loads the form, fills it from server context and page
 * parameters according to the page status, checks the input and saves it through the service
 * proxy. Initialize runs first. It sets up the department selector and, outside Add mode, reads
 * the stored record and commission rows. It then calls InitForm to build the custom fields and
 * apply the read-only rules, and GetMenDian to fill the store list. On confirm, CheckAndSaveData
 * checks the input and asks the server whether saving is allowed; only a zero result reaches
 * SaveData, which makes a create or modify call by status and then saves custom fields in a nested
 * callback. The status field, typeIDR and the PageParams entries "filename", "isSuccess" and
 * "deleteFlag" are shared by the image handlers, the save path and SetFormData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Media.Imaging;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using GraspControls.Tc;

using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;

using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient.Tc;
using CarpaClient.Report;
using CarpaClient.Other;

namespace CarpaClient.Base
{	 
    /// <summary>
    /// Binds EtypeEditForm to EtypeEditServiceProxy through PageAction; the internal Do and On
    /// methods have event-handler signatures and hold the page's reactions to user actions.
    /// </summary>
    public class EtypeEditAction : PageAction<EtypeEditForm, EtypeEditServiceProxy>
    {

        #region 构造函数
        public EtypeEditAction( EtypeEditForm form ) : base( form ) {}
        public EtypeEditAction() {}
  
        /// <summary>
        /// The form layout is read from the GAML resource "Base/EtypeEdit.gaml".
        /// </summary>
        protected override EtypeEditForm CreateForm( )
		{
			return GamlReader.LoadForm<EtypeEditForm>( "Base/EtypeEdit.gaml" );
		}
        #endregion
		
		#region 局部变量定义
		/// <summary>
		/// Set to true only after a create or copy save and its custom-field save have both
		/// succeeded; nothing in this class resets it.
		/// </summary>
		public bool newAddSucceed;
		//修改页面状态常量
		private BaseTypePageStatus status = BaseTypePageStatus.View;

		//取得修改职员tb_etype信息
		private IHashObject etypeCopyInfo;

		//取得自定义字段数据
		private IHashObject etypeCustomInfo;

		//职员差异化设置信息
		private IList commissionInfo;

		//patch=4级相关
		private string typeIDR = string.Empty;
        /// <summary>
        /// Parent id used for creates and for user-code auto-increment; overridden by the "parid"
        /// page parameter when present.
        /// </summary>
        private string parID = "00000"; //员工不会有子级
		#endregion


		#region 公共属性定义
		/// <summary>
		/// Set this before Initialize runs, because Initialize, InitForm and SetImage read the
		/// status to decide whether stored data, custom values and the photo are loaded.
		/// </summary>
		public BaseTypePageStatus Status
		{
			get{return this.status;}
			set{this.status=value;}
		}
		
		/// <summary>
		/// When set, a successful save refreshes this form's grid and the client base-info cache;
		/// when null, those steps are skipped.
		/// </summary>
		public Form TargetForm
		{
			get;
			set;
		}
		#endregion
		
		#region 重写的方法
		public override void Initialize()
		{
			base.Initialize();
			
			//设置部门选择器的选择模式
			SelectorMode tempMode = GraspSelectorManager.FindSelector(
				this.Form.Department.TypeName, this.Form.Department.ModeName).Clone();
			// The mode is cloned, and the SearchForOnlyLast unit is removed from the clone before
			// it is assigned to the department selector.
			tempMode.Units.Remove(SelectorUnit.SearchForOnlyLast);
			this.Form.Department.Mode = tempMode;

			//设置Column显示内容
			ColumnsDisplay();

			//额外数据取得(编辑和复制才需要查询)
			if(this.status != BaseTypePageStatus.Add)
			{
				// Outside Add mode, a missing or non-hash "etypeinfo" ends Initialize here, so
				// InitForm, the store list and code auto-increment setup never run; DoFormLoaded
				// then alerts and closes the form.
				if(this.ServerContext["etypeinfo"] is IHashObject == false)
				{
					return;
				}
				this.etypeCopyInfo = new HashObject();
				// The record is held as a clone, and SetFormData clones it again each time it
				// refills the form.
				this.etypeCopyInfo = (this.ServerContext["etypeinfo"] as IHashObject).Clone(true);
				this.commissionInfo = new List<IHashObject>();
				// The as cast gives null when "commissioninfo" is not an IList; SetFormData later
				// binds this list to the commission grid.
				this.commissionInfo = this.ServerContext["commissioninfo"] as IList;
			}
            
            // Leaving the auto-increment checkbox moves focus into the custom fields through
            // DoLostFocusForBsf.
            this.Form.IncreaseNumber.LostFocus += DoLostFocusForBsf;
            // Must be set before InitForm, which passes "custommode" to AddBsfControls; SaveData
            // and DoCustomClick read it too.
            this.PageParams["custommode"] = "E"; //设置页面传递的信息

            InitForm();

			//patch=4级相关
            typeIDR = this.PageParams.GetValue<string>("typeid");
            GetMenDian();
            this.Form.PreferentialUpper.DecimalScale = DitDefInfo.DitTotal;      //优惠上限
            this.Form.LowLimitDiscount.DecimalScale = DitDefInfo.DitDiscount;    //最小优惠
            // parID must be read before UserCodeAutoUp below, which receives it along with status
            // and typeIDR.
            parID = this.PageParams.GetValue<string>("parid", "00000");

            // 设置编号自动增加显示
            ReportCommon.UserCodeAutoUp("e", status, parID, typeIDR,
                this.Form.IncreaseNumber, this.Form.UserCode, "");

            SelneFen.Other.BaseTypeHelp.RegisterLableClick(this.Form);

            // 根据屏幕高度设置自定义字段显示高度
            if ((double)HtmlPage.Window.Eval("screen.height") <= 800)
            {
                this.Form.CustomFields.Height = 90;
            }
		}

        /// <summary>
        /// Hooks the commission grid's "pickupmode" column so stored mode codes are shown as text
        /// by PickupmodeGetDisplayText.
        /// </summary>
        private void ColumnsDisplay()
        {
            (this.Form.CommissionGrid.Columns["pickupmode"] as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(PickupmodeGetDisplayText);
        }

		private void InitForm()
		{			
			// Existing records start on the user code and new ones on the full name, the same
			// choice DoFormLoaded makes for ActiveControl.
			if(this.status==BaseTypePageStatus.Modify || this.status == BaseTypePageStatus.View)
            {
				this.Form.UserCode.Focus();
			}
			else
            {
				this.Form.Fullname.Focus();
			}
            // ByYourself is shown only when the LimitUtils check for right 441 passes.
            this.Form.ByYourself.IsVisible = LimitUtils.Limit(441, OperatorLimit.Detail, 0);
			
			//显示图片
			SetImage();

			// Custom field columns are fetched synchronously and turned into controls before
			// custom values are loaded into them.
			IList customFieldColumns = this.Service.GetEtypeCustomFields();
            CustomHelper.AddBsfControls(this.Form, customFieldColumns, this.PageParams.GetValue<string>("custommode", string.Empty), 2, 120);

			SetButton(this.PageParams.GetValue<bool>("readonly"));

            // In Add mode, or when custom fields are hidden, no stored custom values are
            // fetched. Add has no record yet to read from.
            if (false == this.Form.CustomFields.IsVisible || this.status == BaseTypePageStatus.Add)
            {
                return;
            }
            // Stored custom values arrive asynchronously; etypeCustomInfo is filled only when this
            // callback runs, and SetFormData reuses it later.
            this.Service.GetEtypeCustomInfo(this.PageParams.GetValue<string>("typeid", string.Empty), obj =>
            {
                this.etypeCustomInfo = obj;
                CustomHelper.SetBsfData(this.Form, obj);
            });
		}
        

		/// <summary>
		/// 设置表单控件可编辑性
		/// </summary>
		private void SetButton(bool value)
		{
			//只读设置
			ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);

			// A true value makes the page read-only: GroupEdit controls lose text editing and
			// every listed button is disabled.
			this.Form.Stop.IsEnabled = !value;

			//人员管理权限控制
			this.Form.ImageManage.IsEnabled = !value;
			this.Form.ImageDelete.IsEnabled = !value;
			this.Form.Add.IsEnabled = !value;
			this.Form.Delete.IsEnabled = !value;
			this.Form.Confirm.IsEnabled = !value;
            this.Form.IncreaseNumber.IsEnabled = !value;
            this.Form.BeloneMen.IsEnabled = !value;

            // 设置自定义字段可编辑性
            if (value)
            {
                CustomHelper.SetBsfReadOnly(this.Form);
            }

            // 明细权限按钮屏蔽
            if (LimitUtils.Limit(430, OperatorLimit.Detail, 0) == false)
			{
				this.Form.ImageManage.IsEnabled = false;
				this.Form.ImageDelete.IsEnabled = false;
				this.Form.Add.IsEnabled = false;
				this.Form.Delete.IsEnabled = false;
                this.Form.BeloneMen.IsEnabled = false;
			}
		}

        /// <summary>
        /// 取得门店下拉信息
        /// </summary>
        public void GetMenDian()
        {
            // The list always starts with a head-store item of value 0, followed by one item per
            // returned row; a row missing its name falls back to the head-store text, and one
            // missing its id falls back to 0.
            IList menInfoList = this.Service.GetMenInfo(0, "");

            ListItem totalItem = new ListItem();
            totalItem.Text = "总店";
            totalItem.Value = 0;
            this.Form.BeloneMen.Items.Add(totalItem);

            foreach (IHashObject obj in menInfoList)
            {
                ListItem menItem = new ListItem();
                menItem.Text = obj.GetValue<string>("menname","总店");
                menItem.Value = obj.GetValue<int>("menid",0);
                this.Form.BeloneMen.Items.Add(menItem);
            }
            // Index 0 is the head-store item, which SetMenDian also uses for a zero store id.
            this.Form.BeloneMen.SelectedIndex = 0;
        }
		#endregion

        #region 页面事件

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Makes sure a store is selected when the form opens, falling back to the head-store
            // item.
            if (this.Form.BeloneMen.SelectedIndex < 0)
            {
                this.Form.BeloneMen.SelectedIndex = 0;
            }

            this.Form.ActiveControl = (this.status == BaseTypePageStatus.Modify || this.status == BaseTypePageStatus.View ? "UserCode" : "Fullname");
            // For an existing record, a missing "etypeinfo" shows an alert and closes the form;
            // this covers the early return in Initialize.
            if (this.status != BaseTypePageStatus.Add)
            {
                if (!(this.ServerContext["etypeinfo"] is IHashObject))
                {
                    UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                    this.Form.Close();
                }
            }
        }

        /// <summary>
        /// 点击OK按钮
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            this.CheckAndSaveData();
        }

        // 保存前检查数据
        private void CheckAndSaveData()
        {
            // The form values and the commission grid rows are gathered into one hash; SaveData
            // reads the rows back from "commissionData".
            IHashObject data = this.Form.SaveData();
            data["commissionData"] = this.Form.CommissionGrid.SaveData();
            this.Form.UserCode.Focus();

            #region 检查信息
            // An empty user code is reported and focus is moved to that field; the next check
            // compares its length with the control's MaxLength.
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("eusercode", string.Empty) == string.Empty,
                 this.Form.UserCode.Label + "不能为空！", this.Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("eusercode").Length > this.Form.UserCode.MaxLength, this.Form.UserCode.Label + "长度超出限制！");

            //检查自定义字段的输入
            CustomHelper.CheckBsfInput(this.Form);
            #endregion

            #region 检查其他模块对该职员的调用
            HashObject checkData = new HashObject();
            checkData["eTypeId"] = this.PageParams.GetValue<string>("typeid");
            checkData["status"] = this.status;
            // The server checks the record id and page status; a result of 0 lets SaveData run,
            // and any other code shows the DeleteMessage text with one phrase replaced.
            this.Service.CheckBaseInfo(checkData, result =>
            {
                if (result == 0)
                {
                    this.SaveData(data);
                }
                else
                {
                    UIUtils.CheckError(true, AppUtilsClient.DeleteMessage(result).Replace("不能删除", "不能分类"));
                }
            });
            #endregion
        }

        /// <summary>
        /// Compares the department stored on the record with the one now chosen, and reports a
        /// conflict only when the old department is used in a sales plan.
        /// </summary>
        private void CheckDtypeInSalePlan()
        {
            // This check assumes etypeCopyInfo is set, which only happens outside Add mode.
            string strOldDepartment = this.etypeCopyInfo.GetValue<string>("dtypeid");
            string strNewDepartment = this.Form.Department.Value.ToString();
            if(strOldDepartment == string.Empty)
            {
                return;
            }
            string strMsg = string.Empty;

            if (strOldDepartment != string.Empty && strNewDepartment == string.Empty)
            {
                strMsg = "职员所属部门中销售计划";
            }
            string InfoExist = string.Empty;
            // InfoExist holds the plan reference for the old department; an empty string means no
            // plan uses it.
            InfoExist = this.Service.GetSalePlanOfDtypeId(strOldDepartment);
            if (strOldDepartment != string.Empty && InfoExist != string.Empty)
            {
                if (strNewDepartment == string.Empty)
                {
                    strMsg = string.Format("职员所属部门已经在销售计划单【{0}】中存在，不能删除部门信息！", InfoExist);
                }
                else if (strNewDepartment != strOldDepartment)
                {
                    strMsg = string.Format("职员所属部门已经在销售计划单【{0}】中存在，不能更换部门信息！", InfoExist);
                }
                if(strMsg != string.Empty)
                {
                    AppUtilsClient.CheckMessageAndForcus(true, strMsg, this.Form.Department);
                }
            }
        }

        // 保存数据
        private void SaveData(IHashObject data)
        {
            // With no pinyin code entered, one is built from the full name and also shown on the
            // form.
            if (data.GetValue<string>("enamepy", string.Empty) == string.Empty)
            {
                this.Form.PinyinCode.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
                data["enamepy"] = this.Form.PinyinCode.Text;
            }
            //增加类型转换，供销售终端使用
            data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;
            data["typeIDR"] = typeIDR;
            data["cmode"] = "E";
            data["birthday"] = data.GetValue<DateTime>("birthday").ToString("yyyy-MM-dd");
            // Row index, uploaded file name and upload success come from PageParams; the image
            // handlers keep the last two up to date.
            data["rowIndex"] = this.PageParams.GetValue<int>("rowIndex", 0);
            data["filename"] = this.PageParams.GetValue<string>("filename");
            data["isSuccess"] = this.PageParams.GetValue<bool>("isSuccess", false);
            data["pagestatus"] = this.status;

            IList commissionData = data.GetValue<IList>("commissionData");
            string strCommissionVchCode = string.Empty;
            // Non-empty voucher codes are joined with commas and the trailing comma is cut; for
            // example, rows "A", "" and "B" give "A,B,", which is stored as "A,B".
            foreach (IHashObject obj in commissionData)
            {

                if ("" != obj.GetValue<string>("vchcode"))
                {
                    strCommissionVchCode += obj.GetValue<string>("vchcode") + ",";
                }
            }
            // When no row has a code, "commissionVchCode" is not set at all.
            if ("" != strCommissionVchCode)
            {
                data["commissionVchCode"] = strCommissionVchCode.Substring(0, strCommissionVchCode.Length - 1);
            }

            switch (this.status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.ClassfiyAdd:
                case BaseTypePageStatus.Copy:
                    // Only create paths send the parent id; Modify sends the existing id instead.
                    data["parid"] = parID;

                    this.Service.SaveEtypeDataCreate(data, returnObj =>
                    {
                        // The id of the new record replaces typeIDR, so the custom-field save,
                        // cache refresh and ERP update all use it.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        IHashObject cusObject = CustomHelper.ReturnBsfDataObj(this.Form, this.PageParams.GetValue<string>("custommode", string.Empty), typeIDR);
                        this.Service.SaveEtypeCustomInfo(cusObject, new WebServiceSucceedEventHandler<int>(result =>
                        {
                            if (this.TargetForm != null)
                            {
                                // RefreshGrid's return value replaces this page's PageParams on
                                // create paths.
                                this.PageParams = GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                                // 刷新Cache
                                Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("etype", typeIDR);
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("etype", "etypeid", typeIDR);
                                // For a copy, the id minus its last five characters is refreshed
                                // in the cache as well; for example, "0000100002" also refreshes
                                // "00001".
                                if (this.status == BaseTypePageStatus.Copy && typeIDR.Length > 5)
                                {
                                    Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("etype", typeIDR.Substring(0, typeIDR.Length - 5));
                                    Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("etype", "etypeid", typeIDR.Substring(0, typeIDR.Length - 5));
                                }
                            }
                            // The ERP update runs only when the "InfoAdd" setting is "1" and
                            // IsERPBind returns true.
                            if (ReportCommon.GetErpConfig("InfoAdd") == "1")
                            {
                                CarpaServer.Report.Proxy.UpdateOnelyInfoServiceProxy updateInfoService = new CarpaServer.Report.Proxy.UpdateOnelyInfoServiceProxy();
                                if (updateInfoService.IsERPBind())
                                {
                                    updateInfoService.UpdateOnelyInfo(typeIDR, data.GetValue<string>("isstop"), "0", 4);
                                }
                            }
                            // SetFormData runs while the status is still Copy, so a copied record
                            // refills the form from etypeCopyInfo.
                            this.SetFormData(data);
                            this.newAddSucceed = true;

                            // After a copy succeeds, the page switches to Add. Later saves then
                            // add fresh records instead of copying again, and SetFormData's next
                            // pass follows the Add branch.
                            if (this.status == BaseTypePageStatus.Copy)
                            {
                                this.status = BaseTypePageStatus.Add;
                                this.PageParams["pagestatus"] = this.status;
                            }
                        }));
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    // deleteFlag is set by DoImageDeleted and tells the server to drop the stored
                    // photo.
                    data["deleteFlag"] = this.PageParams.GetValue<bool>("deleteFlag", false);
                    data["typeid"] = this.PageParams.GetValue<string>("typeid");

                    // Modify keeps the existing id. typeIDR comes from the "typeid" page parameter,
                    // so custom fields and the ERP update use that same id.
                    this.Service.SaveEtypeDataModify(data, () =>
                    {
                        IHashObject cusObject = CustomHelper.ReturnBsfDataObj(this.Form, this.PageParams.GetValue<string>("custommode", string.Empty), typeIDR);
                        this.Service.SaveEtypeCustomInfo(cusObject, new WebServiceSucceedEventHandler<int>(result =>
                        {
                            if (this.TargetForm != null)
                            {
                                // Unlike the create path, the return value of RefreshGrid is not
                                // kept here.
                                GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                                Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("etype", data["typeid"]);
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("etype", "etypeid", data["typeid"]);
                            }
                            if (ReportCommon.GetErpConfig("InfoUpdate") == "1")
                            {
                                CarpaServer.Report.Proxy.UpdateOnelyInfoServiceProxy updateInfoService = new CarpaServer.Report.Proxy.UpdateOnelyInfoServiceProxy();
                                if (updateInfoService.IsERPBind())
                                {
                                    updateInfoService.UpdateOnelyInfo(typeIDR, data.GetValue<string>("isstop"), "0", 4);
                                }
                            }
                            // The page ends with DoOk only after both the record save and the
                            // custom-field save have called back.
                            this.Form.DoOk();
                        }));
                    });
                    break;
                // View mode saves nothing and ends the page at once.
                case BaseTypePageStatus.View:
                    this.Form.DoOk();
                    return;
                // Any other status skips saving and leaves the page open.
                default:
                    break;
            }
        }

        // 设置页面数据
        private void SetFormData(IHashObject data)
        {
            // The photo is cleared in both branches, so the next record starts without an image.
            this.Form.EtypePhoto.ImageSource = null;
            // An Add with "atype" 1 clears the form for another entry; every other case refills it
            // from the stored record, custom values and commission rows.
            if (this.status == BaseTypePageStatus.Add && this.PageParams.GetValue<int>("atype", 0) == 1)
            {
                this.Form.DataSource = null;
                this.Form.CommissionGrid.DataSource = null;
                // 1980-01-01 is the same default that DoBirthDayChanged puts back into an empty
                // birthday.
                this.Form.Birthday.Value = "1980-01-01";    //避免页面上出现DateTime.MinValue的值
                this.Form.PreferentialUpper.Value = 0;      //优惠上限
                this.Form.LowLimitDiscount.Value = 0;       //最小优惠
                this.Form.BeloneMen.SelectedIndex = 0;      //所属门店      
            }
            else
            {
                this.Form.DataSource = this.etypeCopyInfo.Clone(true);               //clone后，限制了页面处理对原始数据的修改（并将数据单向传到服务器）
                CustomHelper.SetBsfData(this.Form, this.etypeCustomInfo);
                this.Form.CommissionGrid.DataSource = this.commissionInfo;
            }

            // With auto-increment checked, the next user code under parID is filled in for the
            // following entry.
            if (this.Form.IncreaseNumber.IsChecked)
            {
                ReportCommon.UserCodeAutoUp("e", parID, this.Form.UserCode, "");
            }
            // Upload state is cleared so the next save does not send the previous image file
            // again.
            this.PageParams["filename"] = string.Empty;
            this.PageParams["isSuccess"] = false;
            this.Form.Fullname.Focus();
        }

        //显示图片
        private void SetImage()
        {
            // New, classified-add and copied records have no stored photo to show.
            if (this.status == BaseTypePageStatus.ClassfiyAdd || this.status == BaseTypePageStatus.Add ||
                this.status == BaseTypePageStatus.Copy)
            {
                return;
            }
            // The stored photo URL is built from the record id in the "typeid" page parameter.
            this.Form.EtypePhoto.Url = UpLoadImage.GetImageUrl("employeegraph", "etypeid", this.PageParams.GetValue<string>("typeid", string.Empty));
        }

        internal void DoImageMananaClick(object sender, EventArgs e)
        {
            IHashObject options = new HashObject();
            options["baseType"] = "etype";
            options["filename"] = this.PageParams.GetValue<string>("filename", string.Empty);
            // The current upload file name is passed along so the image manager knows about any
            // image already uploaded on this page.
            UpLoadImage.ImageCompressManage(options, this.Form, 83887L, false);
        }
        /// <summary>
        /// Stores the uploaded file name and success flag in PageParams, where SaveData and the
        /// delete and cancel handlers read them, and shows the new image.
        /// </summary>
        public void upDateImage(IHashObject obj)
        {
            string temFileName = obj.GetValue<string>("filename", string.Empty);
            this.PageParams["filename"] = temFileName;
            this.PageParams["isSuccess"] = obj.GetValue<bool>("isSuccess", false);
            this.Form.EtypePhoto.Url = UpLoadImage.GetUpDateImageUrl(temFileName);
        }
        internal void DoImageDeleted(object sender, EventArgs e)
        {
            // 响应删除图片事件
            if (this.Form.EtypePhoto.ImageSource == null || (this.Form.EtypePhoto.ImageSource as BitmapSource).PixelHeight == 0)
            {
                return;
            }

            GraspMessageBox.Confirm("是否要删除该图片", Ok =>
            {
                if (Ok == false)
                {
                    return;
                }
                this.Form.EtypePhoto.ImageSource = null;
                // The server file is removed only for an image uploaded in this session
                // ("isSuccess"). A stored photo is only marked by deleteFlag, and that is applied
                // when a Modify save runs.
                if (PageParams.GetValue<bool>("isSuccess"))
                {
                    UploadImageServiceProxy uploadServer = new UploadImageServiceProxy();
                    IHashObject deleteData = new HashObject();
                    deleteData["filename"] = this.PageParams.GetValue<string>("filename", string.Empty);
                    uploadServer.DeleteFile(deleteData, null);
                    PageParams["isSuccess"] = false;
                }
                // deleteFlag is set in both cases, but only the Modify save path passes it on.
                this.PageParams["deleteFlag"] = true;
            });
        }
        /// <summary>
        /// 查看图片
        /// </summary>
        internal void OnImageClick(object sender, EventArgs e)
        {
            // The image is opened by uploaded file name, with the current photo URL also passed.
            UpLoadImage.ViewImage(this.PageParams.GetValue<string>("filename", string.Empty), this.Form.EtypePhoto.Url);
        }

        internal void DoAddClick(object sender, EventArgs e)
        {
            // Adds a commission row to this form through CommissionHelper, using the Create type
            // and an empty code.
            CommissionHelper.SetFormCommission(this.Form, null, CommissionType.Create, string.Empty);
        }

        internal void DoDeleteClick(object sender, EventArgs e)
        {
            // Removes commission data from this form through CommissionHelper.
            CommissionHelper.DeleteFormCommission(this.Form, null);
        }


        #region 自定义字段设置

        /// <summary>
        /// Opens the custom field settings dialog for this page's mode and group; the form is
        /// refreshed after it closes, and only when the dialog reports a change.
        /// </summary>
        internal void DoCustomClick(object sender, EventArgs e)
        {
            CustomBaseInfoAction action = new CustomBaseInfoAction();
            action.PageParams["mode"] = this.PageParams.GetValue<string>("custommode", string.Empty);
            action.PageParams["modename"] = "职员";
            action.PageParams["groupid"] = 50004;
            action.ExecuteModal();

            // The Closed handler is attached after ExecuteModal returns.
            action.Form.Closed += (send, arg) =>
            {
                if (action.isChanged == false)
                {
                    return;
                }
                this.Form.Refresh();
            };
        }
        #endregion

        /// <summary>
        /// 图片还原
        /// </summary>    
        internal void DoCancelClick(object sender, EventArgs e)
        {
            // Passes the uploaded file name to DeleteImageOfCancel when the page is cancelled.
            UpLoadImage.DeleteImageOfCancel(this.PageParams.GetValue<string>("filename", string.Empty));
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            this.Form.Close();
        }

        /// <summary>
        ///  提成方式显示文字转换
        /// </summary>
        private void PickupmodeGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Commission modes are stored as text codes "0" to "4"; any other value, empty
            // included, is shown as blank.
            switch (e.Text)
            {
                case "0":
                    //商品数量提成，数量=提成销售单中的商品数量
                    e.Text = "按商品销售数量提成";
                    break;
                case "1":
                    //金额提成，金额=提成销售单中的”商品金额“
                    e.Text = "按商品销售金额提成";
                    break;
                case "2":
                    //职员销售金额提成，金额=提成销售单中的”实付金额“
                    e.Text = "按职员销售金额提成";
                    break;
                case "3":
                    //回款金额提成，金额=对应提成销售单中的”商品金额“–”提成单中的退货金额“
                    e.Text = "按职员销售回款提成";
                    break;

                // Code 4 shows the gross-profit commission text.
                case "4":
                    e.Text = "按商品销售毛利提成";
                    break;
                default:
                    e.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Outside View mode, the full name is trimmed and its pinyin code rebuilt on each change.
        /// </summary>
        internal void DoFullnameChange(object sender, EventArgs e)
        {
            if (this.status == BaseTypePageStatus.View)
            {
                return;
            }
            this.Form.Fullname.Text = this.Form.Fullname.Text.Trim();
            this.Form.PinyinCode.Text = CarpaClient.Report.GetBasicInformation.GetPinyinCode(this.Form.Fullname.Text);
        }

        internal void DoUsercodeChange(object sender, EventArgs e)
        {
            if (this.status == BaseTypePageStatus.View)
            {
                return;
            }
            // Outside View mode, spaces around the user code are removed.
            this.Form.UserCode.Text = this.Form.UserCode.Text.Trim();
        }

        internal void OnRowDoubleClick(object sender, EventArgs e)
        {
            // A double-click does nothing when no row is selected or the detail right 430 check
            // fails.
            if (this.Form.CommissionGrid.SelectedRowData == null)
            {
                return;
            }
            if (LimitUtils.Limit(430, OperatorLimit.Detail, 0) == false)
            {
                return;
            }
            RoyaltySchemeManagerEditAction action = new RoyaltySchemeManagerEditAction();
            // The selected row's hash itself becomes the editor's PageParams, with edit status,
            // voucher code and commission mode added to it.
            action.PageParams = this.Form.CommissionGrid.SelectedRowData;
            action.PageParams["status"] = NormaleStatus.Edit;
            action.PageParams["schemestatus"] = RoyaltySchemeStatus.Edit;
            action.PageParams["pickupvchcode"] = this.Form.CommissionGrid.SelectedRowData.GetValue<string>("vchcode");
            action.PageParams["pickupmode"] = this.Form.CommissionGrid.SelectedRowData.GetValue<string>("pickupmode");
            action.ExecuteModal();
        }

        internal void DoBirthDayChanged(object sender, EventArgs e)
        {
            // An emptied birthday is put back to 1980-01-01.
            if (this.Form.Birthday.Text == "")
            {
                this.Form.Birthday.Text = "1980-01-01";
            }
        }

        internal void DoPreferentialUpperChange(object sender, EventArgs e)
        {
            // Values above 999999 are capped at 999999; the minimum discount below uses the same
            // limit.
            if (Convert.ToDouble(this.Form.PreferentialUpper.Value) > 999999.0)
            {
                this.Form.PreferentialUpper.Value = 999999;
            }
        }

        internal void DoLowLimitDiscountChange(object sender, EventArgs e)
        {
            if (Convert.ToDouble(this.Form.LowLimitDiscount.Value) > 999999.0)
            {
                this.Form.LowLimitDiscount.Value = 999999;
            }
        }

        internal void DoLostFocusForBsf(object sender, EventArgs e)
        {
            // Focus moves into the custom fields only when they are visible.
            if (false == this.Form.CustomFields.IsVisible)
            {
                return;
            }
            CustomHelper.CustomFocusNext(this.Form, 0);
        }

        #endregion
        #region 自定义方法

        /// <summary>
        /// 根据员工的所属门店，到tb_Men门店表取得对应的门店编号
        /// </summary>
        /// <param name="MenName">员工所属门店名称</param>
        /// <returns></returns>
        public int GetMenID(string MenName)
        {
            // Looks up the store by name and returns the first match's id; no match, a null list
            // or a missing id gives 0.
            int MenID = 0;
            IList temp = this.Service.GetMenInfo(1, MenName);
            if (temp != null && temp.Count > 0)
            {
                IHashObject objTemp = (IHashObject)temp[0];
                MenID = objTemp.GetValue<int>("menid", 0);
            }
            return MenID;
        }

        /// <summary>
        /// 设置员工所属门店的默认值
        /// </summary>
        /// <param name="MenID"></param>
        public void SetMenDian(int MenID)
        {
            // A zero id selects the first item, the head-store entry added by GetMenDian; any
            // other id is selected by value.
            if (MenID == 0)
            {
                this.Form.BeloneMen.SelectedIndex = 0;
            }
            else
            {
                this.Form.BeloneMen.Value = MenID;
            }

        }

        #endregion
    }
}
