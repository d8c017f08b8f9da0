/*
 * Drives the customer/supplier record editing page: it loads the form from its layout file,
 * switches titles, permissions and field states between customer and supplier mode, validates
 * input and saves or adds the record through the service proxy. The mode comes from the first five
 * characters of the page's parid (or typeid), where "00001" means customer and anything else means
 * supplier, and nearly every method checks this again. Initialize snapshots the loaded form into
 * oldData, and DoCtrlS and the post-add reset depend on that snapshot. Ctrl+S, the name field's
 * exit handler and doOk share the isShortcut flag so a keyboard save waits until the pinyin code
 * has been refreshed.
 */
namespace CarpaClient.Base
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Controls;
    using CarpaClient.Plug;
    using CarpaServer.Base.Proxy;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;

    /// <summary>
    /// 客户/供应商基本信息录入功能
    /// </summary>
    public class BtypeEditAction : ReportBasePager<BtypeEditForm, BtypeEditServiceProxy>
    {
        /// <summary>
        /// Snapshot of the form data taken in the form's Loaded event. DoCtrlS compares against it,
        /// and after a successful add the form is reset from a clone of it.
        /// </summary>
        private IHashObject oldData;

        /// <summary>
        /// Set once a create has succeeded; the list that opened this page reloads its grid on close.
        /// </summary>
        public bool newAddSucceed;
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        /// <summary>
        /// The page status the list opened this page in; the target grid is refreshed by it.
        /// </summary>
        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// The list form whose grid is refreshed after a save.
        /// </summary>
        public Form TargetForm { get; set; }

        /// <summary>
        /// The price-lock checkbox and its label only make sense when a price mode other than the
        /// first entry is selected, so they start out enabled or disabled to match.
        /// SelectedPrice_Change keeps them in step after that.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            if (Form.edparice.SelectedIndex != 0)
            {
                Form.edchnoeditprice.IsEnabled = true;
                Form.edlbeditprice.IsEnabled = true;
            }
            else
            {
                Form.edchnoeditprice.IsEnabled = false;
                Form.edlbeditprice.IsEnabled = false;
            }
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);

            // Snapshot is taken on Loaded rather than right away, so it holds the values the form
            // shows once its data is bound. Clone keeps later edits from changing it.
            this.Form.Loaded += (sender, e) =>
            {
                oldData = this.Form.SaveData(false, true).Clone();
            };
            //基本信息标题
            string str = GetLeft5();
            doTitle(str);
            // Customer and supplier records have separate edit permissions for the custom-field
            // panel.
            if (str == "00001")
            {
                Form.vpCostom.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;
            }
            else
            {
                Form.vpCostom.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;
            }
            //变更自定义属性
            this.Form.SaveFormConfigSuccessed += new EventHandler(new CostomFieldUtils().Baseinfo_SaveFormConfigSuccessed);
            //资料数量
            this.costomCount = Convert.ToInt32(ServerContext["CustomFieldCount"]);

            //停用
            FloatingControlImplement.ClearAllPopup(this.Form);
            // When the record is stopped, a stopped-state popup is shown. The earlier
            // ClearAllPopup keeps popups from stacking.
            if (ServerContext["ifStop"].Equals(true))
                FloatingControlImplement.CreatePopupPtypeStop(this.Form, BillState.PtypeStop);

            //对账or收款日期为空时，到账or付款预警日期设置为只读
            if (Form.skdzdays.Value == null || ServerContext["ifStop"].Equals(true))
            {
                Form.skdzwarningdays.IsReadOnly = true;
            }
            else
            {
                Form.skdzwarningdays.IsReadOnly = false;
            }
            if (Form.fkdzdays.Value == null || ServerContext["ifStop"].Equals(true))
            {
                Form.fkdzwarningdays.IsReadOnly = true;
            }
            else
            {
                Form.fkdzwarningdays.IsReadOnly = false;
            }

            // Sets which radio option is selected, the fixed-term option or the month-day option,
            // from server flags. doChsMonthCheck clears the input of the option that is not
            // chosen.
            Form.ckarlimittime.IsChecked = ServerContext["CkarLimitTime"].Equals(true) ? true : false;
            Form.ckpaymentltime.IsChecked = ServerContext["CkPaymentlTime"].Equals(true) ? true : false;

            // The stop date and the last-transaction-day fields are shown for reference only and
            // are never editable here.
            Form.stopdate.IsReadOnly = true;
            Form.ltsaleoutsday.IsReadOnly = true;
            Form.ltbuyinsday.IsReadOnly = true;
            Form.ltsaleorderday.IsReadOnly = true;
            Form.ltbuyorderday.IsReadOnly = true;
            Form.ltsalertday.IsReadOnly = true;
            Form.ltbuyrtday.IsReadOnly = true;
        }
        /// <summary>
        /// Ctrl+S handler. It sets isShortcut and moves focus off the name field. Then it clicks OK
        /// right away, on the dispatcher, in three cases: the name is unchanged, both name and
        /// pinyin differ from the snapshot, or both pinyin values are empty. In any other case
        /// isShortcut stays true, doOk does nothing while it is set, and _fullNameExit clears it
        /// and clicks OK after recomputing the pinyin.
        /// </summary>
        private void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = true;
                Form.edFullName.FocusNext();
                if (oldData["fullname"].ToString() == Form.edFullName.Text)
                {
                    isShortcut = false;
                    // BeginInvoke puts the click after the focus change, so handlers raised by
                    // leaving the name field run first.
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
                else if ((oldData["fullname"].ToString() != Form.edFullName.Text) && (oldData["pycode"].ToString() != Form.edPinyin.Text))
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
                else if (oldData["pycode"].ToString() == "" && Form.edPinyin.Text == "")
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
            }
        }
        /// <summary>
        /// 获取typeid的前5位
        /// </summary>
        /// <returns></returns>
        private string GetLeft5()
        {
            string parid = PageParams.GetValue<string>("parid", "");
            if (parid == "")
            {
                parid = PageParams.GetValue<string>("typeid", "");
            }
            return AppUtils.Left(parid, 5);
        }
        /// <summary>
        ///     处理基本信息标题的变化
        /// </summary>
        /// <param name="typeidLeft">typeid的前5位</param>
        private void doTitle(string typeidLeft)
        {
            // The same label serves as the window title suffix and as the print report name.
            string IEditTitle = typeidLeft == "00001" ? "客户档案" : "供货商档案";
            Form.Title = "基本信息  ●  " + IEditTitle;
            Form.printReport.ReportName = IEditTitle;
            // In this edition the credit limit box and its unit label are hidden together, so the
            // layout stays aligned.
            if (SysData.IfSType)//微小版
            {
                Form.edarlimit.IsVisible = false;//授信额度
                Form.lblCredit.IsVisible = false;//"元" 又左对齐 
            }
        }
        /// <summary>
        /// Export and print permissions are checked separately for customers and suppliers, using
        /// the same prefix test.
        /// </summary>
        public override bool ExportLimit()
        {
            if (this.GetLeft5() == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_EXPORT;
            }
            else
            {
                return Limit.LIMIT_SUPPLY_BASE_EXPORT;
            }
        }
        public override bool PrintLimit()
        {
            if (this.GetLeft5() == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_PRINT;
            }
            else
            {
                return Limit.LIMIT_SUPPLY_BASE_PRINT;
            }
        }
        /// <summary>
        /// 处理各个字段的控制
        /// </summary>
        /// <param name="typeidLeft"></param>
        private void doControlShow(string typeidLeft)
        {
            if (typeidLeft == "00001")
            {
                Form.artotal00.IsVisible = !SysData.IfSType;
                Form.aptotal00.IsVisible = false;
                Form.artotal00.ReplaceText = Limit.LIMIT_INI_AR ? "" : "****";
                Form.artotal00.IsReadOnly = SysData.iniCanModify != "T" || !Limit.LIMIT_INI_AR;
            }
            else
            {
                Form.artotal00.IsVisible = false;
                Form.aptotal00.IsVisible = !SysData.IfSType;
                Form.aptotal00.ReplaceText = Limit.LIMIT_INI_AP ? "" : "****";
                Form.aptotal00.IsReadOnly = SysData.iniCanModify != "T" || !Limit.LIMIT_INI_AP;
            }
        }

        //业务单价方式选择
        public void SelectedPrice_Change(object sender, EventArgs e)
        {
            if (Form.edparice.SelectedIndex != 0)
            {
                Form.edchnoeditprice.IsEnabled = true;
                Form.edlbeditprice.IsEnabled = true;
            }
            else
            {
                Form.edchnoeditprice.IsChecked = false;
                Form.edchnoeditprice.IsEnabled = false;
                Form.edlbeditprice.IsEnabled = false;
            }
        }
        //选中不能修改单价，校验折扣是否为空
        public void CheckPrice_Checked(object sender, EventArgs e)
        {
            if (Form.edchnoeditprice.IsChecked)
            {
                UIUtils.CheckError(string.IsNullOrEmpty(Form.edsalezekou.Text), "请填写销售折扣");
            }
        }

        /// <summary>
        ///     确定添加按钮事件
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // When custom is "1" the page only maintains custom-field definitions, and the save is
            // handed to the form's own DoOk.
            if (PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                Form.DoOk();
            }
            else
            {
                // While a Ctrl+S save is still waiting for the name field to lose focus, the click
                // is ignored. _fullNameExit clicks again after it clears the flag.
                if (!isShortcut)
                {
                    UIUtils.CheckError(Form.edUserCode.Text == "", "编号不能为空");
                    UIUtils.CheckError(Form.edFullName.Text == "", "名称不能为空");

                    //当选中不能修改单价时，销售折扣不能为空
                    UIUtils.CheckError(string.IsNullOrEmpty(Form.edsalezekou.Text.ToString()) && Form.edchnoeditprice.IsChecked, "勾选不可修改单价时必须填写销售折扣");

                    // A term or discount may be left blank, but a typed value that converts to
                    // zero is rejected. For example "0.00" becomes 0 and is rejected, while ""
                    // skips the check.
                    UIUtils.CheckError(Form.edarlimittime.Text.ToString() != "" && Convert.ToSingle(Form.edarlimittime.Text.ToString()) == 0, "收款期限不能为0");
                    UIUtils.CheckError(Form.edpaydateline.Text.ToString() != "" && Convert.ToSingle(Form.edpaydateline.Text.ToString()) == 0, "付款期限不能为0");
                    UIUtils.CheckError(Form.edsalezekou.Text.ToString() != "" && Convert.ToSingle(Form.edsalezekou.Text.ToString()) == 0, "销售折扣不能为0");
                    UIUtils.CheckError(Form.edbuyzekou.Text.ToString() != "" && Convert.ToSingle(Form.edbuyzekou.Text.ToString()) == 0, "采购折扣不能为0");
                    // The root area and the root or super-user employee are placeholders that
                    // cannot be stored on a record.
                    UIUtils.CheckError(Form.areatypeid.Text == "所有地区", "此地区为根节点，不允许作为地区信息录入，请重新选择！");
                    UIUtils.CheckError(Form.employeeid.Text == "root" || Form.employeeid.Text == "超级用户",
                        "此职员不允许作为职员信息录入，请重新选择！");

                    //添加修改
                    IHashObject data = Form.SaveData();
                    // Always writes valeditprice from the checkbox, whether or not SaveData
                    // already put the key there.
                    if (!data.ContainsKey("valeditprice"))
                    {
                        data.Add("valeditprice", Form.edchnoeditprice.IsChecked ? true : false);
                    }
                    else
                    {
                        data["valeditprice"] = Form.edchnoeditprice.IsChecked ? true : false;
                    }
                    // Existence on the server is only checked for fields that are filled. An empty
                    // area or employee passes.
                    if (Form.areatypeid.Text != "")
                    {
                        UIUtils.CheckError(!Service.ExistsArea(data), "不存在此地区信息，请检查此地区是否被删除！");
                    }
                    if (Form.employeeid.Text != "")
                    {
                        UIUtils.CheckError(!Service.ExistsEmp(data), "不存在此职员信息，请检查此职员是否被删除！");
                    }

                    if (Form.Btype.Text.Length != 0)
                    {
                        // The settlement unit may not be the record's own parent node.
                        UIUtils.CheckError(Form.edParId.Value.ToString().Equals(Form.Btype.Value.ToString()), "不允许选择以父节点作为结算单位，请重新选择！");
                    }
                    // Lets the service disable the form while its calls are running.
                    Service.AutoDisableOwningForm = true;
                    // A duplicate user code blocks the save. A duplicate full name only asks for
                    // confirmation, and confirming still saves through AddData.
                    string str = Service.ExistsUserCode(data);
                    if (str == "")
                    {
                        string str2 = Service.ExistsFullName(data);
                        if (str2 != "")
                        {
                            string message = "与(" + str2 + ")的名称相同！\n\n点击【确定】继续保存，点击【取消】放弃保存";
                            MessageBox.ConfirmOk(message, () =>
                            {
                                this.Form.edFullName.Focus();
                                this.AddData(data);
                            });
                        }
                        else
                        {
                            AddData(data);
                        }
                    }
                    else
                    {
                        string Msg = "与(" + str + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                        MessageBox.Show(Msg, () => Form.edUserCode.Focus());
                    }
                }
            }
        }
        /// <summary>
        /// Set by DoCtrlS and cleared by DoCtrlS or _fullNameExit. While it is true, doOk does
        /// nothing.
        /// </summary>
        private bool isShortcut = false;
        /// <summary>
        /// Number of custom fields, read from the server context in Initialize. It is passed to
        /// every custom-field helper call.
        /// </summary>
        private int costomCount = 0;

        /// <summary>
        /// Adds the custom field values, their presence flag, the base type and the settlement unit
        /// to data, then saves. A non-empty typeid means an existing record, which is updated.
        /// Otherwise a non-empty parid means a new child, which is added. If both are empty,
        /// nothing is sent.
        /// </summary>
        public void AddData(IHashObject data)
        {
            string typeidLeft = GetLeft5();
            string bastype = typeidLeft == "00001" ? "btype" : "gtype";//基本信息类型
            IHashObject costomField = CostomFieldUtils.CoustomFiledBaseValue(this.Form,
                Convert.ToString(data.GetValue<string>("typeid")), bastype, costomCount);

            data["IsHaveCostom"] = CostomFieldUtils.IsHaveCostom(Form.vpCostom, bastype);
            data["costomField"] = costomField;
            data["basetype"] = bastype;
            // When no settlement unit is chosen, the record's own typeId takes its place. The add
            // branch overwrites this with Btype.Value again.
            data["denominatedid"] = Form.Btype.Value;//结算单位
            if (Form.Btype.Text.Trim().Length == 0)
                data["denominatedid"] = Form.typeId.Value;

            if (data.GetValue<string>("typeid") != "")//修改
            {
                Service.Save(data,
                    success1 =>
                    {
                        // Cached base info for this id is dropped under the record's type and
                        // under btype, jtype and gtype, so views that use any of these keys reload
                        // it.
                        XWClientBaseInfoCache.InvalidateBaseInfoCache(bastype, data["typeid"]);
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("btype", data["typeid"]);
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("jtype", data["typeid"]);
                        XWClientBaseInfoCache.InvalidateBaseInfoCache("gtype", data["typeid"]);
                        if (TargetForm != null)
                            Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);

                        new ShowAlertMessage(0, "0", "基本信息修改成功")
                            .doShowMessageDelegateOkCancel(0, Form, true, true);
                    });

            }
            else if (data.GetValue<string>("parid") != "")//添加
            {
                data["denominatedid"] = Form.Btype.Value;
                Service.Add(data,
                    succes2 =>
                    {
                        if (TargetForm != null)
                            PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                        newAddSucceed = true;
                        MessageBox.Show("基本信息添加成功!", () =>
                            {
                                // After an add the page stays open for the next entry. The form is
                                // reset from a clone of the load-time snapshot, and its user code
                                // is taken from AutoNumber applied to the code just saved.
                                IHashObject idata = oldData.Clone();

                                Form.edarlimittime.Text = string.Empty;
                                idata["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                this.Form.DataSource = idata;
                                // The reset can change the price mode, so the price-lock controls
                                // are brought back in line with the same rule as
                                // SelectedPrice_Change.
                                if (Form.edparice.SelectedIndex != 0)
                                {
                                    Form.edchnoeditprice.IsEnabled = true;
                                    Form.edlbeditprice.IsEnabled = true;
                                }
                                else
                                {
                                    Form.edchnoeditprice.IsChecked = false;
                                    Form.edchnoeditprice.IsEnabled = false;
                                    Form.edlbeditprice.IsEnabled = false;
                                }
                                Form.edUserCode.Focus();
                                CustomField();

                                // Custom field values are cleared for a new entry, but not when
                                // flag is "1".
                                if (PageParams.GetValue<string>("flag", "") != "1")//新建
                                    CostomFieldUtils.ClearCustomFiledValues(Form, Form.vpCostom, costomCount);

                        });

                    });

            }
        }

        /// <summary>
        ///客户or供应商将基本信息 下的 单据 查询传参常量2 2009-10-13 11:29
        /// </summary>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            // Sets up the bill selector with fixed query arguments for the documents tab of a
            // customer or supplier.
            new SearchOneTreeSingleBillDataSelectorInitHclearTraveler("3", "", "", "0")
                .doBillDataSelectorInit(sender, e);
        }

        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        /// <summary>
        ///     处理字段名称的离开事件
        /// </summary>
        public void _fullNameExit(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            //增加字段首字母缩写
            Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
            if (isShortcut)
            {
                isShortcut = false;
                Form.btnOk.DoClick();
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            // This local oldData shadows the field. It is the form's current data, not the
            // load-time snapshot, and if it is null the rest of the setup is skipped.
            IHashObject oldData = Form.SaveData(true);
            if (oldData == null) return;
            CustomField();//配置自定义属性
            // The custom-field panel can finish loading later, so its Loaded event builds the
            // fields once more; see vpCostom_Loaded.
            Form.VpanelCostom.Loaded += vpCostom_Loaded;
            // With no view parameter the page stays editable, and the photo button line below is
            // not reached either.
            if (!PageParams.ContainsKey("view")) return;
            //只允许查看
            if ((bool)PageParams["view"] || oldData["deleted"].ToString().ToLower() == "true")
            {
                foreach (IControl item in (Form.Controls as System.Collections.Generic.List<IControl>))
                {
                    if (item is SelectorEdit)
                    {
                        (item as SelectorEdit).IsEnabled = false;
                        continue;
                    }
                    if (item is CheckBox)
                    {
                        (item as CheckBox).IsEnabled = false;
                        continue;
                    }
                    if (item is ITextEditControl)
                    {
                        (item as ITextEditControl).IsReadOnly = true;
                        continue;
                    }
                }
            }
            //查看时不允许上传、删除照片
            Form.btnUpImg.IsEnabled = Form.btnDelImg.IsEnabled = !(Boolean)PageParams["view"];
        }

        /// <summary>
        /// One-shot handler: it builds the custom fields once the panel has loaded, then
        /// unsubscribes so later Loaded events do not build them again.
        /// </summary>
        void vpCostom_Loaded(object sender, EventArgs e)
        {
            this.CustomField();
            this.Form.VpanelCostom.Loaded -= vpCostom_Loaded;
        }

        /// <summary>
        /// Builds the custom-field panel. In custom mode (custom "1") every other tab is disabled
        /// and hidden, the custom tab is selected, and the fields are created disabled. Otherwise
        /// the fields are created and filled from the server's CustomField values when the record
        /// has an id or typeid1 is given. This method uses "gbtype" for suppliers, while AddData
        /// uses "gtype".
        /// </summary>
        private void CustomField()
        {
            string typeidLeft = GetLeft5();
            string bastype = typeidLeft == "00001" ? "btype" : "gbtype";
            CostomFieldUtils costomUtils = new CostomFieldUtils();
            //是否未起用的自定义属性类型
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                //隐藏其他tab，显示自定义属性tab
                this.Form.baseinfo.IsEnabled = false;
                this.Form.lianxiren1.IsEnabled = false;
                this.Form.lianxiren2.IsEnabled = false;
                this.Form.tabPhotos.IsEnabled = false;
                this.Form.btnPrint.IsVisible = false;
                this.Form.btnAddCustom.IsVisible = true;
                this.Form.hsCustom.IsVisible = true;
                this.Form.IsCarrier.IsVisible = false;
                this.Form.tabBaseinfo.IsVisible =
                this.Form.tabLxr.IsVisible =
                this.Form.tabLxr2.IsVisible =
                this.Form.tabPhotos.IsVisible = false;
                this.Form.pageContl.SelectedTab = Form.tbCostom;
                costomUtils.CreateCustomFiled(this.Form, this.Form.VpanelCostom, "base", string.Empty, bastype, costomCount);
                CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, Form.VpanelCostom, false, costomCount);
            }
            else
            {
                if (this.PageParams.GetValue<string>("flag", string.Empty) == "3")//查看
                    CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, Form.VpanelCostom, false, costomCount);
                costomUtils.CreateCustomFiled(this.Form, this.Form.VpanelCostom, "base", string.Empty, bastype, costomCount);
                if (!string.IsNullOrEmpty(Convert.ToString(Form.typeId.Value)) || PageParams.GetValue<string>("typeid1", "") != "")
                {
                    CostomFieldUtils.BindCoustomFieldValues(this.Form, this.Form.VpanelCostom, this.ServerContext["CustomField"] as IHashObject, costomCount);
                }
            }

        }


        /// <summary>
        ///     自定义属性维护功能
        /// </summary>
        public void doAddCustom(object sender, EventArgs e)
        {
            // When the messaging helper is available, the custom-field designer opens only if no
            // other valid user is online. The current user is registered as the configuring user
            // before the designer opens. Without the helper the designer opens directly.
            if (MainAction.iMNoSockUtils != null)
            {
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, delegate(System.Collections.IList onLineUser)
                {
                    if (onLineUser != null)
                        UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");

                    new CostomFieldUtils().Service.AddCustomConfigUser(() =>
                    {
                        string typeidLeft = GetLeft5();
                        // The designer opens with "jtype" for customers and "gtype" for suppliers.
                        if (typeidLeft == "00001")
                            XWClientUtils.FormDesign(this.Form, "VpanelCostom", "jtype", false);
                        else
                            XWClientUtils.FormDesign(this.Form, "VpanelCostom", "gtype", false);
                    });
                });
            }
            else
            {
                string typeidLeft = GetLeft5();
                if (typeidLeft == "00001")
                    XWClientUtils.FormDesign(this.Form, "VpanelCostom", "jtype", false);
                else
                    XWClientUtils.FormDesign(this.Form, "VpanelCostom", "gtype", false);
            }
        }


        /// <summary>
        ///     单位编辑上下文内容
        /// </summary>
        /// <param name="sender">Object对象</param>
        /// <param name="e">EventArgs事件参数对象</param>
        public void doLoading(object sender, EventArgs e)
        {
            //运输tab中的运输日志报表需要
            string typeidLeft = GetLeft5();
            // The form configuration ID differs between customer and supplier mode. The transport
            // log report on the transport tab needs it.
            Form.ConfigID = typeidLeft == "00001" ? 108 : 1012;
        }

        public void doUpImg(object sender, EventArgs e)
        {
            // No more than three photos can be attached to one record.
            UIUtils.CheckError((this.Form.imglist.DataSource as System.Collections.IList).Count >= 3, "最多上传3张照片！");
            IHashObject data = this.Form.SaveData();
            string ptypeid = data.GetValue<string>("typeid");
            PageAction mAction = ObjectFactory.Create<PageAction>(typeof(UpLoadPicAction));
            mAction.PageParams["style"] = "btype";
            mAction.PageParams["ptypeid"] = ptypeid;
            // The form's random value is passed along with the id. A record that has no typeid yet
            // can still hold uploaded photos, and those photos are keyed by this value.
            mAction.PageParams["random"] = Form.edRandom.Value;
            mAction.ExecuteModal(this.Form);
            Form.btnOk.Focus();
        }
        public void doDelImg(object sender, EventArgs e)
        {
            // The selected photo is read before the confirm dialog, and its orderid is the one
            // that gets deleted.
            IHashObject temp = (IHashObject)Form.imglist.SelectedItem;
            IHashObject data = Form.SaveData();
            string btypeid = data.GetValue<string>("typeid");

            MessageBoxConfirm.ConfirmOk("是否要删除照片？", () =>
            {
                UIUtils.CheckError(this.Form.imglist.SelectedItem == null, "请先选择要删除的照片！");
                data["btypeid"] = btypeid;
                data["random"] = Form.edRandom.Value;
                data["orderid"] = temp["orderid"];
                Service.DelImg(data,
                    result1 =>
                    {
                        MessageBox.Show(result1["msg"].ToString());
                        // Unsaved records store their photos under the random value, so the list
                        // is reloaded with that key instead of the empty id.
                        if ((String)data["btypeid"] == "")
                        {
                            updateImg((String)data["random"]);
                        }
                        else
                        {
                            updateImg((String)data["btypeid"]);
                        }
                    });
                Form.btnOk.Focus();
            });
        }
        //多张图片绑定
        public void updateImg(string etypeid)
        {
            // Replaces the photo list with the server's list for the given key, which is either a
            // record id or the random value.
            IList result = Service.GetImgList(etypeid);
            Form.imglist.DataSource = result;
        }
        /// <summary>
        /// Closing a record that was never saved removes the temporary data stored under its random
        /// value, such as uploaded photos.
        /// </summary>
        public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Convert.ToString(Form.typeId.Value) == "")
            {
                Service.DelTemp(Form.edRandom.Value.ToString());
            }
        }
        public BtypeEditAction(BtypeEditForm form)
            : base(form)
        {

        }
        public BtypeEditAction()
        {

        }
        /// <summary>
        /// The form's layout is read from the Base/BtypeEdit.gaml file.
        /// </summary>
        protected override BtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeEditForm>("Base/BtypeEdit.gaml");
        }
        /// <summary>
        /// Checks the payment terms when they lose focus, as doOk does at save time. A term of zero
        /// is cleared before the error is reported.
        /// </summary>
        internal void OnQXLost(object sender, EventArgs e)
        {
            if (Form.edarlimittime.Text.ToString() != "" && Convert.ToSingle(Form.edarlimittime.Text.ToString()) == 0)
            {
                Form.edarlimittime.Text = "";
                UIUtils.CheckError(true, "收款期限不能为0");
            }
            if (Form.edpaydateline.Text.ToString() != "" && Convert.ToSingle(Form.edpaydateline.Text.ToString()) == 0)
            {
                Form.edpaydateline.Text = "";
                UIUtils.CheckError(true, "付款期限不能为0");
            }
        }

        /// <summary>
        /// Applies the warning-day read-only rule again whenever either reconciliation day loses
        /// focus. The sender's value must be 1 to 31. For example 32 or 0 is cleared, both warning
        /// fields are locked, and an alert is shown.
        /// </summary>
        internal void OnDzdaysLostFocus(object sender, EventArgs e)
        {
            if (Form.skdzdays.Value == null || ServerContext["ifStop"].Equals(true))//收款对账日期为空时,到账预警日设置为只读
            {
                Form.skdzwarningdays.IsReadOnly = true;
            }
            else
            {
                Form.skdzwarningdays.IsReadOnly = false;
            }
            if (Form.fkdzdays.Value == null || ServerContext["ifStop"].Equals(true))//付款对账日期为空时,付款预警日设置为只读
            {
                Form.fkdzwarningdays.IsReadOnly = true;
            }
            else
            {
                Form.fkdzwarningdays.IsReadOnly = false;
            }

            Galbenia.Windows.Controls.NumberEdit edit = sender as Galbenia.Windows.Controls.NumberEdit;
            if (string.IsNullOrEmpty(edit.Text))
                return;
            // A blank value returns early, so Parse only sees text that the number editor
            // accepted.
            decimal num = decimal.Parse(edit.Text);
            if (num < 1 || num > 31)
            {
                edit.Text = "";
                Form.skdzwarningdays.IsReadOnly = true;
                Form.fkdzwarningdays.IsReadOnly = true;
                UIUtils.CheckAlert(true, "每月对账日期只是能是1-31的整数！");
            }

        }

        /// <summary>
        /// Month-end settlement days follow the same 1 to 31 rule, for example 0 or 40 is cleared
        /// with an alert.
        /// </summary>
        internal void OnMonthDayLost(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.NumberEdit edit = sender as Galbenia.Windows.Controls.NumberEdit;
            if (string.IsNullOrEmpty(edit.Text))
                return;
            decimal num = decimal.Parse(edit.Text);
            if (num < 1 || num > 31)
            {
                edit.Text = "";
                UIUtils.CheckAlert(true, "月结日期只是能是1-31的整数！");
            }

        }

        /// <summary>
        /// Each radio button, when checked, clears the input of the other option in its pair.
        /// Choosing a month day clears the fixed term, and the reverse.
        /// </summary>
        internal void doChsMonthCheck(object sender, System.EventArgs e)
        {
            Galbenia.Windows.Controls.RadioButton ck = sender as Galbenia.Windows.Controls.RadioButton;
            if (ck.IsChecked)
            {
                if (ck.Name == "chkskmonthday") Form.edarlimittime.Text = "";
                if (ck.Name == "ckarlimittime") Form.skmonthday.Text = "";
                if (ck.Name == "chkfkmonthday") Form.edpaydateline.Text = "";
                if (ck.Name == "ckpaymentltime") Form.fkmonthday.Text = "";
            }

        }

        /// <summary>
        ///是否承运商改变
        /// </summary>
        internal void doCarrierChange(object sender, System.EventArgs e)
        {
            // A carrier that a transport bill already refers to cannot be unmarked, so the
            // checkbox is set back to checked before the error is shown.
            bool ifused = Service.ifUsedByTrasportBill(Form.typeId.Value.ToString());
            if (Form.IsCarrier.IsChecked == false && ifused == true)
            {
                Form.IsCarrier.IsChecked = true;
                UIUtils.CheckError(true, "该承运商已被运输配送单引用，不能取消勾选！");

            }
        }
    }
}
