/*
 * Drives the employee edit page: it loads the form layout, sets field visibility from product and
 * system flags, and handles saving, department and branch lookup, photos and custom fields. A save
 * runs doOk, which validates the form and asks the server about duplicate codes and names. It then
 * goes to CheckWdAllowModify, which syncs with the online store and may ask for confirmation, and
 * finally to AddData. AddData calls Save when a typeid exists and Add when only a parid does.
 * Ctrl+S, doOk and _fullNameExit share the isShortcut flag and the oldData snapshot, so a shortcut
 * save waits until the pinyin code has been regenerated. costomCount, read in Initialize, sizes
 * every custom-field call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Common;
using CarpaServer.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Base;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action for EmployeeEditForm with its service proxy; apart from vpCostom_Loaded, the
    /// public (sender, args) handlers are not subscribed inside this class.
    /// </summary>
    public class EmployeeEditAction : PageAction<EmployeeEditForm, EmployeeEditServiceProxy>
    {
        /// <summary>
        /// Snapshot of the form's data source, cloned on Loaded and null until then; DoCtrlS
        /// compares its fullname and pycode with the current edits, and AddData clones it again to
        /// reset the form after an add.
        /// </summary>
        private IHashObject oldData;

        public EmployeeEditAction(EmployeeEditForm form)
            : base(form)
        {
        }

        public EmployeeEditAction()
        {
        }

        protected override EmployeeEditForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeEditForm>("Base/EmployeeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);
            // The snapshot is taken on Loaded rather than in Initialize because the data source is
            // read at that point; later edits to the form are compared against this clone.
            Form.Loaded += (sender, e) =>
            {
                //带自动生成名称的默认输入法，拼音码都是空，这里引用一下，修正下面的BUG
                this.oldData = ((IHashObject)this.Form.DataSource).Clone();
            };
            // Team is hidden for A8 and V3 and shown for QP; any other product keeps the
            // visibility set by the layout.
            if (AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V3")
            {
                Form.Team.IsVisible = false;
            }
            if (AppUtilsClient.produceName == "QP")
            {
                Form.Team.IsVisible = true;
            }

            // Only when the HR key is present is the random page parameter copied into edRandom,
            // which later keys photos and temp rows for an unsaved employee.
            if (PageParams.ContainsKey("HR")) Form.edRandom.Value = this.PageParams["random"];

            Form.percent.IsVisible = Form.edTichengRate.IsVisible;
            //根据卡券系统的启用而显示职员分支机构
            this.Form.Stype.IsVisible = SysData.IfSType;

            this.Form.SaveFormConfigSuccessed += new EventHandler(new CostomFieldUtils().Baseinfo_SaveFormConfigSuccessed);
            // Convert.ToInt32 returns 0 for a null entry, so a missing CustomFieldCount means no
            // custom fields are sized.
            costomCount = Convert.ToInt32(this.ServerContext["CustomFieldCount"]);
        }

        /// <summary>
        /// Handles Ctrl+S only while OK is enabled. FocusNext moves focus off the name field, which
        /// lets _fullNameExit regenerate the pinyin. The three branches click OK themselves when
        /// the name is unchanged, when both name and pinyin differ from the snapshot, or when both
        /// pinyin values are empty. Otherwise isShortcut stays true and the click is left to
        /// _fullNameExit. Example: snapshot name "Zhang" with pinyin "ZH", typed name "Li", pinyin
        /// still "ZH": no branch matches, so the click waits for the regenerated pinyin.
        /// </summary>
        private void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = true;//表示按下ctrl+s
                Form.edFullName.FocusNext();
                if (oldData["fullname"].ToString() == Form.edFullName.Text)
                {
                    isShortcut = false;
                    // BeginInvoke queues the click after the current focus change has been
                    // processed, and isShortcut is cleared first so doOk does not skip the save.
                    this.Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    }
                    );
                }
                else if (oldData["fullname"].ToString() != Form.edFullName.Text && oldData["pycode"].ToString() != Form.edPinyin.Text)
                {
                    isShortcut = false;
                    this.Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    }
                    );
                }
                else if (oldData["pycode"].ToString() == "" && Form.edPinyin.Text == "")
                {
                    isShortcut = false;
                    this.Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    }
                    );
                }
            }
        }


        /// <summary>
        /// In custom-field mode the form is closed through DoOk without validation; otherwise
        /// nothing happens while isShortcut is set, because the shortcut path clicks OK again once
        /// the pinyin is ready.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            //如果自定义模块打开时，直接保存
            if (PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                Form.DoOk();
            }
            else if (!this.isShortcut)
            {
                IHashObject data = Form.SaveData();
                // Checked in order: code, name, branch (only when IfSType is on), then department.
                UIUtils.CheckError(Form.edUserCode.Text == "", "编号不能为空");
                UIUtils.CheckError(Form.edFullName.Text == "", "名称不能为空");
                UIUtils.CheckError(SysData.IfSType && Form.Stype.Text == "", "分支机构不能为空");
                UIUtils.CheckError(Form.Dtype.Text == "", "部门名称不能为空");
                data["flag"] = PageParams.GetValue<string>("flag");
                // Ensures the dfullname key exists, as null, before the data is sent to the
                // server.
                if (!data.ContainsKey("dfullname"))
                {
                    data["dfullname"] = null;
                }
                //检查编号
                Service.AutoDisableOwningForm = true;
                // An empty string means no other employee uses this code; otherwise the returned
                // text names the clashing record in the message. The name check runs only after
                // the code check passes.
                string existsUserCode = Service.ExistsUserCode(data);
                if (existsUserCode == "")
                {
                    string existsFullName = Service.ExistsFullName(data);
                    if (existsFullName != "")
                    {
                        string msg = "与(" + existsFullName + ")的名称相同，请另取一个名称！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                        MessageBox.Show(msg, () =>
                        {
                            this.Form.edFullName.Focus();
                        });
                    }
                    else CheckWdAllowModify(data);
                }
                else
                {
                    string msg = "与(" + existsUserCode + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                    MessageBox.Show(msg, () =>
                    {
                        this.Form.edUserCode.Focus();
                    });
                }
            }
        }


        /// <summary>
        /// 同步网店职员信息，同步有提示时询问是否继续保存
        /// </summary>
        /// <param name="data"></param>
        private void CheckWdAllowModify(IHashObject data)
        {
            // The callback receives the sync message: empty goes straight to AddData, non-empty
            // asks for confirmation, and Cancel leaves the data unsaved.
            Service.SyncEmployeeInfo(data, (mess) =>
            {
                if (!string.IsNullOrEmpty(mess))
                {
                    string temp = mess;
                    temp += "\n点击确定继续保存修改,但不会更新网店职员信息, 点击取消不保存！" +
                        "\n若不需要此提示，请在网店业务配置中取消【基本信息实时同步】选项！";
                    MessageBox.Confirm(temp, delegate(bool ok)
                    {
                        if (ok)
                        {
                            this.AddData(data);
                        }
                        else
                        {

                            return;
                        }
                    });
                }
                else
                {
                    this.AddData(data);
                }
            });
        }


        /// <summary>
        ///  增加一条新的记录
        /// </summary>
        public void AddData(IHashObject data)
        {
            // Custom-field values are gathered for the current typeid and sized by costomCount,
            // then sent with the record together with whether the custom panel has any fields.
            IHashObject customField = CostomFieldUtils.CoustomFiledBaseValue(this.Form,
                                        Convert.ToString(this.Form.typeid.Value),
                                        "etype",
                                        this.costomCount);
            data["IsHaveCostom"] = CostomFieldUtils.IsHaveCostom(this.Form.vpCostom, "etype");
            data["costomField"] = customField;

            // A non-empty typeid means an existing employee and calls Save; otherwise a non-empty
            // parid calls Add. When both are empty nothing is sent.
            if (data.GetValue<string>("typeid") != "")
            {
                Service.Save(data, (success1) =>
                {

                    //自定义属性，修改了属性名，需要更新缓存
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("etype", data["typeid"]);

                    new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, this.Form, true, false);
                });
            }
            else if (data.GetValue<string>("parid") != "")
            {
                Service.Add(data, (succes2) =>
                {
                    //HR人事管理界面，添加了人事变动，临时人员转为试用期，但是没有添加等级，需要特殊处理
                    if (this.PageParams.ContainsKey("HR"))
                    {
                        MessageBox.Show("人员已转为试用期!", () =>
                        {
                            this.Form.DoOk();
                        });
                    }
                    else
                    {
                        //基础信息----添加时，跳转到编辑界面
                        MessageBox.Show("基本信息添加成功!", () =>
                        {
                            // After a plain add, the form is reset from the load-time snapshot
                            // rather than left on the saved record. It takes usercode from
                            // AutoNumber of the saved code and keeps maxpre, so the next entry can
                            // start straight away.
                            IHashObject oldDatas = this.oldData.Clone();
                            oldDatas["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            oldDatas["maxpre"] = data.GetValue<string>("maxpre");
                            this.Form.DataSource = oldDatas;
                            this.Form.imglist.DataSource = Service.GetImgList(data.GetValue<string>("typeid"));
                            this.Form.edUserCode.Focus();
                            //添加自定义属性
                            CustomField();
                            //不取流程号
                            if (this.PageParams.GetValue<string>("flag", "") != "1")
                                CostomFieldUtils.ClearCustomFiledValues(this.Form, this.Form.vpCostom, this.costomCount);
                        });
                    }
                });
            }
        }


        /// <summary>
        /// 部门选择器初始化过滤
        /// </summary>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            // Department selector filtering is delegated to a traveler built with fixed arguments.
            SearchOneTreeSingleBillDataSelectorInitHclearTraveler SearchOneSingleTreeTraveler = new SearchOneTreeSingleBillDataSelectorInitHclearTraveler("3", "", "", "0");
            SearchOneSingleTreeTraveler.doBillDataSelectorInit(sender, e);
        }


        //选择部门的时候填充部门编号
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BillDataSelectorSelectedTraveler billDataSelectorSelectedTraveler = new BillDataSelectorSelectedTraveler();
            billDataSelectorSelectedTraveler.doBillDataSelectorSelected(sender, e);
        }

        public void _fullNameExit(object sender, EventArgs e)
        {
            // Pinyin is regenerated from the full name on every exit, so any pinyin typed by hand
            // is overwritten.
            IHashObject data = Form.SaveData();
            Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());

            //当按了ctrl+S快捷键、没有填拼音码时，就会出现空的BUG，所以在生成拼音码后再保存
            if (this.isShortcut)
            {
                // The flag is cleared before the click so that doOk runs the save instead of
                // returning early.
                this.isShortcut = false;
                this.Form.btnOk.DoClick();
            }
        }

        /// <summary>
        /// 在界面加载事件中调用此方法
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            this.Form.vpCostom.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            // When there is no data the method returns before any custom layout or read-only
            // handling.
            IHashObject model = Form.SaveData(true);

            //如果没有数据则不执行方法
            if (model == null)
            {
                return;
            }

            //自定义属性布局
            this.CustomField();

            //自定义属性控件布局加载完成后，绑定的事件
            this.Form.VpanelCostom.Loaded += new System.Windows.RoutedEventHandler(vpCostom_Loaded);

            //当其它类型下调用该界面执行下面语句
            if (PageParams.ContainsKey("view"))
            {
                //判断如果为查看或流程撤回则设为只读
                if ((bool)this.PageParams["view"] || model["deleted"].ToString().ToLower() == true.ToString().ToLower())
                {
                    foreach (IControl iControl in this.Form.Controls)
                    {
                        if (iControl is SelectorEdit)
                        {
                            (iControl as SelectorEdit).IsEnabled = false;
                        }
                        else
                        {
                            if (iControl is ITextEditControl)
                            {
                                (iControl as ITextEditControl).IsReadOnly = true;
                            }
                            if (iControl is Button && iControl.Name.Equals("btnUpImg") || iControl.Name.Equals("btnDelImg"))
                            {
                                (iControl as Button).IsEnabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by DoCtrlS and cleared by whichever path finally clicks OK; while it is true, doOk
        /// does nothing outside custom mode.
        /// </summary>
        private bool isShortcut = false;
        private Int32 costomCount = 0;  //自定义字段个数
        /// <summary>
        /// 自定义属性控件布局加载完成后，触发此方法。
        /// </summary>
        void vpCostom_Loaded(object sender, EventArgs e)
        {
            //自定义属性布局
            this.CustomField();
            // Delegates compare by target and method, so this new instance removes the earlier
            // subscription and the handler runs once.
            this.Form.VpanelCostom.Loaded -= new System.Windows.RoutedEventHandler(vpCostom_Loaded);//移除绑定事件
        }


        /// <summary>
        /// Looks up a department by the typed code. On a hit it fills id and name and cancels the
        /// default Enter handling; on no match Enter proceeds as usual.
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            IHashObject data = new HashObject();
            IHashObject baseData = new HashObject();
            data["tname"] = "Department";
            data["usercode"] = this.Form.Dtype.Text;
            baseData = Service.getBase(data);
            if (baseData != null && baseData.Count > 0)
            {
                this.Form.Dtype.Value = baseData.GetValue<string>("typeid", "");
                this.Form.Dtype.Text = baseData.GetValue<string>("fullname", "");
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Same lookup for the branch, except that a record whose sonnum is non-zero is neither
        /// filled in nor cancelled (a missing sonnum converts to 0).
        /// </summary>
        public void doSEnterPress(object sender, EnterPressEventArgs e)
        {
            IHashObject data = new HashObject();
            IHashObject baseData = new HashObject();
            data["tname"] = "stype";
            data["usercode"] = this.Form.Stype.Text;
            baseData = Service.getBase(data);
            if (baseData != null && baseData.Count > 0)
            {
                if (Convert.ToInt16(baseData.GetValue<string>("sonnum")) != 0)
                {
                    return;
                }
                this.Form.Stype.Value = baseData.GetValue<string>("typeid", "");
                this.Form.Stype.Text = baseData.GetValue<string>("fullname", "");
                e.Cancel = true;
            }

        }

        /// <summary>
        /// 照片上传
        /// </summary>
        public void doUpImg(object sender, EventArgs e)
        {
            // At most three photos; the upload page receives the employee id, which is empty
            // before the first save, and the random key.
            UIUtils.CheckError(Form.imglist.DataSource.Count >= 3, "每个职员最多上传3张照片！");
            IHashObject data = Form.SaveData();
            string id = data.GetValue<string>("typeid");
            PageAction upload = ObjectFactory.Create<PageAction>(typeof(UpLoadPicAction));
            upload.PageParams["style"] = "etype";
            upload.PageParams["ptypeid"] = id;
            upload.PageParams["random"] = this.Form.edRandom.Value;
            upload.ExecuteModal(this.Form);
            this.Form.btnOk.Focus();
        }


        /// <summary>
        /// 删除图片
        /// </summary>
        public void doDelImg(object sender, EventArgs e)
        {
            // The selected photo is captured before the confirmation dialog opens.
            IHashObject temp = (IHashObject)Form.imglist.SelectedItem;
            IHashObject data = Form.SaveData();
            string etypeid = data.GetValue<string>("typeid");
            MessageBoxConfirm.ConfirmOk("是否要删除照片？",delegate()
            {
                UIUtils.CheckError(Form.imglist.SelectedItem == null, "请先选择要删除的照片！");
                data["etypeid"] = etypeid;
                data["random"] = this.Form.edRandom.Value;
                data["orderid"] = temp["orderid"];
                Service.DelImg(data, (result1) =>
                {
                    Galbenia.Windows.Common.MessageBox.Show(result1["msg"].ToString());
                    // An unsaved employee has no etypeid, so its photos are reloaded by the random
                    // key instead.
                    if ((string)data["etypeid"] == "")
                    {
                        updateImg((string)data["random"]);
                    }
                    else
                    {
                        updateImg((string)data["etypeid"]);
                    }
                });
                this.Form.btnOk.Focus();
            });
        }


        /// <summary>
        /// Fetches the photo list synchronously and rebinds it; the argument is either an employee
        /// id or a random key.
        /// </summary>
        public void updateImg(string etypeid)
        {
            IList imglist = Service.GetImgList(etypeid);
            Form.imglist.DataSource = imglist;
        }
        /// <summary>
        /// 职员没保存时，如果点击了取消，需要删除temp表中的数据
        /// </summary>
        public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty typeid means the employee was never saved, so temp rows stored under the
            // random key are removed.
            string id = Convert.ToString(Form.typeid.Value);
            if (id == "")
            {
                Service.DelTemp(Form.edRandom.Value.ToString());
            }
        }


        /// <summary>
        ///自定义属性表格布局
        /// </summary>
        private void CustomField()
        {
            // Builds the custom-field layout. In custom mode every other tab is disabled and
            // hidden, the custom tab is selected and its fields are created disabled for design.
            // Otherwise the fields are created and filled from ServerContext when a typeid or the
            // typeid1 parameter exists.
            CostomFieldUtils costomFieldUtils = new CostomFieldUtils();
            //如果自定义模块打开时，布局隐藏
            if (PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                this.Form.baseinfo.IsEnabled = false;
                this.Form.linktype.IsEnabled = false;
                this.Form.details.IsEnabled = false;
                this.Form.photos.IsEnabled = false;
                this.Form.pageControl.SelectedTab = Form.tbCostom;
                this.Form.btnAddCustom.IsVisible = true;
                this.Form.hsCustom.IsVisible = true;
                this.Form.tabBaseinfo.IsVisible = Form.tabLinktype.IsVisible = Form.tabDetails.IsVisible = Form.tabPhotos.IsVisible = false;

                costomFieldUtils.CreateCustomFiled(this.Form, Form.VpanelCostom, "base", string.Empty, "etype",costomCount);
                CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, Form.VpanelCostom, false,costomCount);
            }
            else
            {
                costomFieldUtils.CreateCustomFiled(this.Form, Form.VpanelCostom, "base", string.Empty, "etype", costomCount);
                if (!string.IsNullOrEmpty(Convert.ToString(Form.typeid.Value)) || PageParams.GetValue<string>("typeid1", "") != "")
                {
                    CostomFieldUtils.BindCoustomFieldValues(this.Form, Form.VpanelCostom,
                        this.ServerContext["CustomField"] as IHashObject, this.costomCount);
                }
            }
        }


        /// <summary>
        /// 增加自定义属性（参照QT的部门）
        /// </summary>
        public void doAddCustom(object sender, EventArgs e)
        {
            // When iMNoSockUtils exists, the designer opens only after the online-user check and
            // after registering as config user. If the check finds an active user, the error
            // message is reported instead. Without iMNoSockUtils the designer opens directly.
            if (MainAction.iMNoSockUtils != null)
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, new WebServiceSucceedEventHandler<IList>(onLineUser =>
                {
                    if (onLineUser != null)
                        UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");
                new CostomFieldUtils().Service.AddCustomConfigUser(() =>
                    {
                        XWClientUtils.FormDesign(this.Form, "VpanelCostom", "etype", false);
                    });
                }));
            else            
                XWClientUtils.FormDesign(this.Form, "VpanelCostom", "etype", false);
        }
    }
}
