/*
 * Backs the stock edit dialog. Initialize registers Ctrl+S, takes a snapshot of the data source
 * when the form loads, locks or hides the branch selector and reads the custom field count. Saving
 * runs from doOk through the branch-change check, code and name duplicate checks and
 * CheckWdAllowModify to AddData, which either saves an existing record or adds a new one. The
 * isShortcut flag links DoCtrlS, _fullNameExit and doOk. Custom fields are built by CustomField,
 * which runs from doLoaded, from the one-shot panel Loaded handler and after each successful add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using System.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class StockEditAction : PageAction<StockEditForm, StockEditServiceProxy>
    {
        public StockEditAction(StockEditForm form)
            : base(form)
        {

        }
        public StockEditAction()
            : base()
        {

        }

        protected override StockEditForm CreateForm()
        {
            return GamlReader.LoadForm<StockEditForm>("Base/StockEdit.gaml");
        }

        /// <summary>
        /// This is a clone of DataSource taken on the form's Loaded event. DoCtrlS compares its
        /// "fullname" and "pycode", and AddData uses it as the template for the next new record.
        /// </summary>
        IHashObject oldData;
        /// <summary>
        /// Set by DoCtrlS and cleared either there or in _fullNameExit. While it is true, doOk
        /// skips validation and saving.
        /// </summary>
        bool isShortcut = false;
        /// <summary>
        /// Filled from ServerContext "CustomFieldCount" in Initialize and passed to every custom
        /// field helper.
        /// </summary>
        private int costomCount = 0;
        public override void Initialize()
        {
            base.Initialize();
            //生成快捷键Ctrl+S的方法，用于保存
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);


            // The snapshot is taken on Loaded, not here, so it reflects the data the form actually
            // shows.
            this.Form.Loaded += (sender, e) => { oldData = this.Form.DataSource.Clone(); };
            // Only a result of exactly 1 counts as true. The "typeid" is read from a clone of the
            // current data source.
            bool ifUserInPos = Service.Ifuserinpos(this.Form.DataSource.Clone().GetValue<string>("typeid")) == 1;
            // The branch selector stays editable only when the parent id text equals "00000" and
            // Ifuserinpos did not return 1.
            if (this.Form.edParId.Value.ToString() != "00000" || ifUserInPos == true)//如果是下级仓不允许更改分支机构
            {
                this.Form.FindControl<XWSelectorEdit>("stype").IsReadOnly = true;
            }
            // When the branch feature is off, the panel is hidden, and doOk also skips its "branch
            // required" check.
            if (!SysData.IfSType)
            {
                this.Form.sTypeHPanel.IsVisible = false;
            } 
            // Uses a fresh CostomFieldUtils instance, because the handler is not static.
            this.Form.SaveFormConfigSuccessed += (new CostomFieldUtils()).Baseinfo_SaveFormConfigSuccessed;

            //设置字段个数
            costomCount = Convert.ToInt32(this.ServerContext["CustomFieldCount"]);
            // Runs last so the branch value loaded into the form is the one tested.
            LimitSet(this.Form.stype.Value.ToString());
        }

        /// <summary>
        /// 设置是否默认分店的限制条件
        /// </summary>
        public void LimitSet(string stypeid)
        {
            // Value and Text are both cleared so the selector shows no branch instead of a stale
            // caption.
            if (!Service.HaveDefaultStype(stypeid))
            {
                this.Form.stype.Value = "";
                this.Form.stype.Text = "";
            }
        }
        /// <summary>
        /// 生成快捷键Ctrl+S的方法，用于保存
        /// </summary>
        private void DoCtrlS()
        {
            // A disabled OK button makes Ctrl+S do nothing.
            if (this.Form.btnOk.IsEnabled)
            {
                isShortcut = true;
                // Leaving the full-name box raises _fullNameExit, which regenerates pinyin and
                // clicks OK if isShortcut is still set. The three cases below cover three
                // situations: the name is unchanged, both name and pinyin differ from the
                // snapshot, or the old and current pinyin are both empty. In those cases the flag
                // is cleared here and the click is queued on the dispatcher. For example, if the
                // name changes but the pinyin still matches the snapshot, none of the cases match
                // and the flag is left for _fullNameExit.
                this.Form.edFullName.FocusNext();
                if (oldData["fullname"].ToString() == this.Form.edFullName.Text)
                {
                    isShortcut = false;
                    this.Form.Dispatcher.BeginInvoke(delegate { this.Form.btnOk.DoClick(); });
                }
                else
                    if (oldData["fullname"].ToString() != this.Form.edFullName.Text && oldData["pycode"].ToString() != this.Form.edPinyin.Text)
                    {
                        isShortcut = false;
                        this.Form.Dispatcher.BeginInvoke(delegate { this.Form.btnOk.DoClick(); });
                    }
                    else if (oldData["pycode"].ToString() == "" && this.Form.edPinyin.Text == "")
                    {
                        isShortcut = false;
                        this.Form.Dispatcher.BeginInvoke(delegate { this.Form.btnOk.DoClick(); });
                    }
            }
        }

        public void doOk(object sender, System.EventArgs e)
        {
            // In custom mode "1" this page only edits custom fields, so OK hands off to the form's
            // DoOk and skips all stock validation.
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                this.Form.DoOk();
                return;
            }
            IHashObject savedata = this.Form.SaveData();
            string strresult = "";
            string stypeid = savedata.GetValue<string>("stypeid", "");
            // IniStypeid is set in doLoaded. The server is consulted only when the branch differs
            // from it, and any non-empty reply is shown and stops the save.
            if (stypeid != this.IniStypeid)
            {
                string typeid = savedata.GetValue<string>("typeid", "");
                string fullname = savedata.GetValue<string>("fullname", "");
                strresult = this.Service.isInDefaultStock(this.IniStypeid, typeid, fullname, this.IniSfullname);
                if (strresult != "")
                {
                    MessageBox.Show(strresult);
                    return;
                }
            }
            // While a Ctrl+S save is pending, this pass performs only the branch check above.
            if (!isShortcut)
            {
                // Each of these checks reports its message when its condition is true.
                UIUtils.CheckError("".Equals(this.Form.edUserCode.Text), "编号不能为空！");
                UIUtils.CheckError("".Equals(this.Form.edFullName.Text), "名称不能为空！");
                UIUtils.CheckError(this.Form.edFullName.Text == "代销库", "仓库名称不能为代销库！");
                // A branch is required only when the branch feature is enabled.
                UIUtils.CheckError(SysData.IfSType && this.Form.stype.Text == "", "分支机构不能为空");
                // "posktypeadd" is copied from the page parameters, defaulting to "", so the
                // server receives it with the record.
                savedata["posktypeadd"] = PageParams.GetValue<string>("posktypeadd", "");
                this.Service.AutoDisableOwningForm = true;
                // ExistsUserCode returns an empty string when the code is free. Otherwise it
                // returns the name of the record that holds the code, and that name appears in the
                // message below.
                var result = this.Service.ExistsUserCode(savedata); //校验编号
                //保存之前检查是否重复
                if (result == "")
                {
                    // Follows the same convention: empty means the name is unique, otherwise the
                    // clashing record's name.
                    var fullname = this.Service.ExistsFullName(savedata); //校验名称
                    if (fullname != "")
                    {
                        string message = "与(" + fullname + ")的名称相同，请另取一个名称！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                        MessageBox.Show(message, () => { this.Form.edFullName.Focus(); });
                    }
                    else
                    {
                        //用来判断是否有修改在线网店的权限
                        CheckWdAllowModify(savedata);
                    }
                }
                else
                {
                    string message = "与(" + result + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                    MessageBox.Show(message, () => { this.Form.edUserCode.Focus(); });
                }
            }

        }
        /// <summary>
        /// 用来判断是否有修改在线网店的权限,然后保存实时同步的数据
        /// </summary>
        /// <param name="data"></param>
        private void CheckWdAllowModify(IHashObject data)
        {
            // An empty reply saves at once. A non-empty reply gets the confirmation text appended:
            // OK saves without updating the online shop, and Cancel saves nothing.
            this.Service.SyncStockInfo(data, delegate(string mess)
            {
                if (!string.IsNullOrEmpty(mess))
                {
                    string message = mess;
                    message += "点击确定继续保存修改,但不会更新网店仓库信息, 点击取消不保存！若不需要此提示，请在网店业务配置中取消【基本信息实时同步】选项！";
                    MessageBox.Confirm(message, ok => {
                        if (ok)//同意修改,保存但不会更新网店仓库信息
                        {
                            this.AddData(data);
                        }
                        else//不同意 放弃修改
                        {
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
        /// 存储数据
        /// </summary>
        /// <param name="data"></param>
        public void AddData(IHashObject data)
        {
            //将自定义属性的值保存到IHashObject里面
            string typeid = Convert.ToString(this.Form.ktypeid.Value);
            // Gathers the custom field values for "ktype" using costomCount, and they travel
            // inside the same data object.
            IHashObject costomField = CostomFieldUtils.CoustomFiledBaseValue(this.Form, typeid, "ktype", costomCount);
            var isCostompayment = CostomFieldUtils.IsHaveCostom(this.Form.vpCostom, "ktype");
            data["IsHaveCostom"] = isCostompayment;
            data["costomField"] = costomField;
            // A non-empty "typeid" means an existing record, which is saved. Otherwise a non-empty
            // "parid" means a new record, which is added. If both are empty, nothing is sent.
            if (data.GetValue<string>("typeid") != "")
            {
                this.Service.Save(data, delegate(bool success1)
                {
                    // On failure the cache is not invalidated and no message appears.
                    if (!success1)
                        return;
                    //实时更新其他终端数据
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("ktype", data["typeid"]);
                    new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, this.Form, true, false); ;
                });

            }
            else if (data.GetValue<string>("parid") != "")
            {

                // The callback does not read its argument and always shows the success message.
                this.Service.Add(data, success2 =>
                {
                    MessageBox.Show("基本信息添加成功!", () =>
                    {
                        // The form resets to the loaded snapshot with the next code from
                        // AutoNumber, so another warehouse can be entered right away under the
                        // same parent.
                        var newdata = oldData.Clone();
                        newdata["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        this.Form.DataSource = newdata;
                        this.Form.edUserCode.Focus();

                        CustomField();
                        // Custom field values are kept for the next record only when "flag" is
                        // "1".
                        if (this.PageParams.GetValue<string>("flag", "") != "1")
                            CostomFieldUtils.ClearCustomFiledValues(this.Form, this.Form.vpCostom, costomCount);

                    });
                });
            }
        }

        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            new SearchOneTreeSingleBillDataSelectorInitHclearTraveler("3", "", "", "0").doBillDataSelectorInit(sender, e); ;
        }

        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        /// <summary>
        /// 失去焦点时生成拼音码
        /// </summary>
        public void _fullNameExit(object sender, System.EventArgs e)
        {

            // SaveData reads the text currently typed. The pinyin is rebuilt on every exit, which
            // overwrites any hand-edited pinyin.
            IHashObject data = this.Form.SaveData();
            this.Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
            // Completes a Ctrl+S save that DoCtrlS left pending, now with the regenerated pinyin
            // in place.
            if (isShortcut == true)
            {
                isShortcut = false;
                this.Form.btnOk.DoClick();
            }
        }

        public void doPrint(object sender, System.EventArgs e)
        {

        }

        public void doLoaded(object sender, System.EventArgs e)
        {
            // The custom field panel is editable only with the stock edit permission.
            this.Form.vpCostom.IsEnabled = Limit.LIMIT_STOCK_BASE_EDIT;
            // When SaveData returns null, IniStypeid and IniSfullname stay "".
            IHashObject data = this.Form.SaveData(true);
            if (data == null)
                return;
            CustomField();

            //绑定loaded事件（重复调用）
            this.Form.VpanelCostom.Loaded += vpCostom_Loaded;

            // Without a "view" parameter this returns before IniStypeid is set. It then stays "",
            // so doOk runs the branch check whenever the saved "stypeid" is non-empty.
            if (!this.PageParams.ContainsKey("view"))
                return;
            // The page goes read-only in view mode, or when "deleted" is "true" in any letter
            // case.
            if ((bool)this.PageParams["view"] || data["deleted"].ToString().ToLower() == "true")
            {
                CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, this.Form.vpCostom, false, 16);
                this.Form.edComment.IsReadOnly = true;
                //bug32516
                this.Form.edFullName.IsReadOnly = true;
                this.Form.edPinyin.IsReadOnly = true;
                this.Form.edUserCode.IsReadOnly = true;
                //bug32516 end
                this.Form.edName.IsReadOnly = true;
                this.Form.edAdd.IsReadOnly = true;
                this.Form.edLinkMan.IsReadOnly = true;
                this.Form.edTel.IsReadOnly = true;
                this.Form.FindControl<XWSelectorEdit>("stype").IsReadOnly = true;
            }
            //仓库修改时用于判断是否需要重新设置库存
            IniStypeid = data.GetValue<string>("stypeid", "");
            //仓库修改时用于判断是否需要重新设置库存
            IniSfullname = data.GetValue<string>("sfullname", "");
        }

        /// <summary>
        /// Runs once: it builds the fields on the panel's first load and then detaches itself, so
        /// later loads do not rebuild them.
        /// </summary>
        void vpCostom_Loaded(object sender, EventArgs e)
        {
            CustomField();
            //解绑loaded事件
            this.Form.VpanelCostom.Loaded -= vpCostom_Loaded;
        }

        /// <summary>
        /// 编号enter事件，解决Bug16480 
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            // Looks up the typed branch code in the "stype" table.
            var filterObject = new HashObject();
            IHashObject valueObject = new HashObject();
            filterObject["tname"] = "stype";
            filterObject["usercode"] = this.Form.stype.Text;
            valueObject = Service.getBase(filterObject);
            if (valueObject != null && valueObject.Count > 0)
            {
                // A non-zero "sonnum" leaves the typed text and lets normal Enter handling run.
                // For example, "sonnum" "0" fills the selector and cancels the key, while "3" just
                // returns.
                if (Convert.ToInt16(valueObject["sonnum"].ToString()) != 0)
                {
                    return;
                }
                this.Form.stype.Value = valueObject.GetValue<string>("typeid", "");
                this.Form.stype.Text = valueObject.GetValue<string>("fullname", "");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 刚进入，检查“默认分店”修改权限
        /// </summary>
        private void CheckQtyOrTotal()
        {
            // The branch selector is enabled according to CheckNumOrTotal, and only when a
            // warehouse id is present.
            if (this.Form.ktypeid.Value != null && !string.IsNullOrEmpty(this.Form.ktypeid.Value.ToString()))
            {
                this.Form.stype.IsEnabled = Service.CheckNumOrTotal(this.Form.ktypeid.Value.ToString());
            }
        }

        public void doAddCustom(object sender, EventArgs e)
        {
            // When iMNoSockUtils is set, the online users are checked first, then the configuring
            // user is registered, and only then does the designer open. Otherwise the designer
            // opens directly.
            if (MainAction.iMNoSockUtils != null)
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, delegate(IList onLineUser)
                {
                    if (onLineUser != null)
                        UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");
                    (new CostomFieldUtils()).Service.AddCustomConfigUser(delegate
                    {
                        XWClientUtils.FormDesign(this.Form, "VpanelCostom", "ktype", false);
                    });

                });
            else 
                XWClientUtils.FormDesign(this.Form, "VpanelCostom", "ktype", false);
        }

        /// <summary>
        /// 自定义字段
        /// </summary>
        private void CustomField()
        {
            CostomFieldUtils costom = new CostomFieldUtils();
            // Custom mode "1" disables and hides the base info tab, selects the custom tab and
            // builds the fields read-only.
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                //禁用基本信息页
                this.Form.baseinfo.IsEnabled = false;
                this.Form.pageControl.SelectedTab = this.Form.tbCostom;
                this.Form.btnAddCustom.IsVisible = true;
                this.Form.hsCustom.IsVisible = true;//spacer
                this.Form.tabBaseinfo.IsVisible = false;
                costom.CreateCustomFiled(this.Form, this.Form.VpanelCostom, "base", string.Empty, "Ktype", costomCount);
                CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, this.Form.VpanelCostom, false, costomCount);
            }
            else
            {
                //判断当前是否为编辑状态，若是编辑状态则禁用自定义字段的显示以及编辑
                if (this.PageParams.GetValue<string>("flag", string.Empty) == "3")
                    CostomFieldUtils.SetCustomFiledIsEnabled(this.Form, this.Form.VpanelCostom, false, costomCount);
                costom.CreateCustomFiled(this.Form, this.Form.VpanelCostom, "base", string.Empty, "Ktype", costomCount);
                //表单传值
                if (!string.IsNullOrEmpty(Convert.ToString(this.Form.ktypeid.Value)) || this.PageParams.GetValue<string>("typeid1", "") != "")
                {
                    CostomFieldUtils.BindCoustomFieldValues(this.Form, this.Form.VpanelCostom, this.ServerContext["CustomField"] as IHashObject, costomCount);
                }
            }
        }
        /// <summary>
        /// 初始仓库类型
        /// </summary>
        private string IniStypeid = "";
        /// <summary>
        /// 初始所属仓库
        /// </summary>
        private string IniSfullname = "";
    }
}
