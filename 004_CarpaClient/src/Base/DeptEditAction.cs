/*
 * Drives the department edit page: it snapshots the loaded record, checks code and name against
 * the server before saving, and then either updates an existing department (when typeid is set) or
 * adds a new one under parid and resets the form for the next entry. Ctrl+S, the full-name exit
 * handler and doOk work together through the isShortcut flag, so a shortcut save can first refresh
 * the pinyin code. Custom-attribute controls are sized by costomCount, which is read once in
 * Initialize, and are rebuilt on load, after the custom panel loads and after each add. With page
 * parameter custom set to "1", the page becomes a custom-attribute designer instead of an editor.
 */
using CarpaClient;
using System;

using Galbenia;
using SelneFen;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows;
using CarpaClient.Plug;
using SelneFen.Report;
using CarpaClient.Finance;
using SelneFen.Utils;
using CarpaClient.Base;
namespace CarpaClient.Base
{
    public class DeptEditAction : PageAction<DeptEditForm, CarpaServer.Base.Proxy.DeptEditServiceProxy>
    {
        /// <summary>
        /// DoCtrlS sets this when a save must wait for _fullNameExit. While it is true, doOk skips
        /// validation and saving, and _fullNameExit clears it before clicking OK.
        /// </summary>
        private bool isShortcut = false;
        /// <summary>
        /// Number of custom-attribute fields. It is taken from the server context in Initialize and
        /// passed to every CostomFieldUtils call that builds, reads, binds or clears those fields.
        /// </summary>
        private int costomCount = 0;
        /// <summary>
        /// Clone of the data source taken when the form loads. DoCtrlS compares the current name
        /// and pinyin against it, and AddData uses it as the template for the next new record.
        /// </summary>
        IHashObject oldData;
        public override void Initialize()
        {
            // !!!重要，必须首先调用基类函数
            base.Initialize();

            //绑定快捷键crtl + s 响应操作
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            // Taken on Loaded, so the snapshot reflects the record as it was bound when the page
            // opened.
            Form.Loaded += (sender, e) =>
            {
                oldData = ((IHashObject)Form.DataSource).Clone();
            };
            //自定义属性控件
            Form.SaveFormConfigSuccessed += new EventHandler(new CostomFieldUtils().Baseinfo_SaveFormConfigSuccessed);       //监听保存窗体配置成功之后事件
            // Convert.ToInt32 yields 0 when the context entry is null, which leaves no custom
            // fields.
            costomCount = Convert.ToInt32(((GamlContext)ServerContext)["CustomFieldCount"]);
            
        }

        /// <summary>
        /// Ctrl+S handler. When the pinyin field needs no refresh, it posts the OK click through
        /// the dispatcher. Otherwise isShortcut stays true, and _fullNameExit regenerates the
        /// pinyin and clicks OK itself.
        /// </summary>
        private void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                // 保存
                isShortcut = true;
                // Focus leaves the name field with isShortcut already true, so if _fullNameExit
                // runs it carries out the save itself.
                Form.edFullName.FocusNext();
                // If the name is unchanged, the pinyin is still current and the save goes ahead at
                // once.
                if (oldData["fullname"].ToString() == Form.edFullName.Text)
                {
                       isShortcut = false;
                    // BeginInvoke defers the click until the current dispatcher work, including
                    // the focus change, has finished.
                    Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
                else if (oldData["fullname"].ToString() != Form.edFullName.Text && oldData["pycode"].ToString()!=Form.edPinyin.Text)
                {
                   isShortcut =false;
                   Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
                else if (oldData["pycode"].ToString() == "" && Form.edPinyin.Text == "")
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
            }
        }

        /// <summary>
        /// OK handler. In custom mode it only closes the page. Otherwise, unless a shortcut save is
        /// pending, it requires code and name and asks the server about duplicate codes first, then
        /// duplicate names. It passes the data to AddData only when neither clashes; a clash names
        /// the conflicting record and puts focus back on that field.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                Form.DoOk();
            }
            else
            {
                if (!isShortcut)
                {
                    UIUtils.CheckError(Form.edUserCode.Text == "", "编号不能为空");
                    UIUtils.CheckError(Form.edFullName.Text == "", "名称不能为空");

                    IHashObject data = Form.SaveData();
                    Service.AutoDisableOwningForm = true;
                    // An empty string means no other record uses this code. Any other value is the
                    // clashing record, which is quoted in the message.
                    string result1 = Service.ExistsUserCode(data);
                    if ("" == result1)
                    {
                        string result2 = Service.ExistsFullName(data); if ("" != result2)
                        {
                            MessageBox.Show("与(" + result2 + ")的名称相同，请另取一个名称！" + "\n\n要放弃编辑，按【Esc】键可关闭窗口退出", () =>
                            {
                                Form.edFullName.Focus();
                            });
                        }
                        else
                        {
                            AddData(data);
                        }
                    }
                    else
                    {
                        MessageBox.Show("与(" + result1 + ")的编号相同，请重新进行编号！" + "\n\n要放弃编辑，按【Esc】键可关闭窗口退出", () =>
                        {
                            Form.edUserCode.Focus();
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the custom-attribute values, then saves an edit when typeid is present, or adds
        /// a new record under parid when only parid is present. With neither, nothing is sent.
        /// </summary>
        public void AddData(IHashObject data)
        {
            IHashObject costomField = CostomFieldUtils.CoustomFiledBaseValue(Form, Convert.ToString(Form.typeid.Value), "dtype", costomCount);
            data["IsHaveCostom"] = CostomFieldUtils.IsHaveCostom(Form.vpCostom, "dtype");     //是否有自定义属性
            data["costomField"] = costomField;                                                  //添加自定义属性
            if (data.GetValue<string>("typeid") != "")
            {
                Service.Save(data, success1 =>
                {
                    // Drops the cached dtype data for this typeid, so other pages that use it read
                    // the change.
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("dtype", data["typeid"]);                //使结算纬度修改时，立即更新使用处的缓存
                    new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                });
            }
            else if (data.GetValue<string>("parid") != "")
            {
                Service.Add(data, succes2 =>
                {
                    MessageBox.Show("基本信息添加成功!", () =>
                    {
                        // After an add, the form is reset from the load snapshot, with the next
                        // code produced from the one just used, ready for another entry.
                        IHashObject newData = oldData.Clone();
                        newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        Form.DataSource = newData;
                        Form.edUserCode.Focus();
                        CustomField();
                        // Custom values are kept when the flag parameter is "1".
                        if (PageParams.GetValue<string>("flag", "") != "1") CostomFieldUtils.ClearCustomFiledValues(Form, Form.vpCostom, costomCount);      //清空自定义控件值
                    });
                });
            }
        }
        #region 单据类型点击重新获取单据代码
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            // Selector setup is handed to a shared helper with fixed arguments.
            new SearchOneTreeSingleBillDataSelectorInitHclearTraveler("3", "", "", "0").doBillDataSelectorInit(sender, e);
        }
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        #endregion
        #region 字段退出事件
        /// <summary>
        /// Rebuilds the pinyin code from the full name each time this handler runs, then completes
        /// a pending Ctrl+S save. The flag is cleared first so that doOk runs its normal
        /// validation.
        /// </summary>
        public void _fullNameExit(object sender, EventArgs e)
        {
             IHashObject dataA = Form.SaveData();
             Form.edPinyin.Text = StringUtils.GetPinyinCode(dataA["fullname"].ToString());
             //ctrl+s快捷键保存
             if (isShortcut)
             {
                 isShortcut = false;
                 Form.btnOk.DoClick();
             }   
        }
        #endregion
        #region 点击打印
        public void doPrint(object sender, EventArgs e)
        {
        }
        #endregion

        #region 调用加载的时候调用
        /// <summary>
        /// Load handler. Editing of custom attributes follows the department edit permission,
        /// custom controls are built, and the page becomes read-only in view mode or for a deleted
        /// record. It returns early when no data is bound or when no view parameter was passed.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
           Form.vpCostom.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            IHashObject data = Form.SaveData(true);
            if (data == null) return;
            CustomField();
            Form.VpanelCostom.Loaded += new System.Windows.RoutedEventHandler(vpCostom_Loaded);
            if (!PageParams.ContainsKey("view")) return;

            // The deleted flag is compared as lower-cased text, so "True" and "true" both count.
            if ((bool)PageParams["view"] || data["deleted"].ToString().ToLower() == "true")
            {
                Form.edComment.IsReadOnly = true;
                Form.edFullName.IsReadOnly = true;
                Form.edPinyin.IsReadOnly = true;
                Form.edUserCode.IsReadOnly = true;
                Form.edName.IsReadOnly = true;
                Form.edLinkMan.IsReadOnly = true;
                Form.edTel.IsReadOnly = true;
                Form.edFax.IsReadOnly = true;
            }

        }

        /// <summary>
        /// Rebuilds the custom controls once the panel exists, then unhooks itself so it runs only
        /// once. Removing a new delegate instance works because delegates compare by target and
        /// method.
        /// </summary>
        void vpCostom_Loaded(object sender, EventArgs e)
        {
            CustomField();
            Form.VpanelCostom.Loaded -= new System.Windows.RoutedEventHandler(vpCostom_Loaded);
        }

        /// <summary>
        /// Builds custom-attribute controls for dtype. Custom mode (custom = "1") hides the base
        /// tab, shows the designer tools and disables the generated controls. Normal mode binds
        /// stored values only when a typeid is known from the form or from the typeid1 parameter,
        /// so a new record starts blank.
        /// </summary>
        private void CustomField()
        {
            CostomFieldUtils costomFieldUtils = new CostomFieldUtils();
            if (PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                Form.baseinfo.IsEnabled = false;
                Form.pageControl.SelectedTab = Form.tbCostom;
                Form.btnAddCustom.IsVisible = true;
                Form.hsCustom.IsVisible = true;
                Form.tabBaseinfo.IsVisible = false;
                costomFieldUtils.CreateCustomFiled(Form, Form.VpanelCostom, "base", "", "dtype", costomCount);                 
                CostomFieldUtils.SetCustomFiledIsEnabled(Form, Form.VpanelCostom, false, costomCount);
            }
            else
            {
                costomFieldUtils.CreateCustomFiled(Form, Form.VpanelCostom, "base", "", "dtype", costomCount);             //建立自定义属性控件
                if (!string.IsNullOrEmpty(Convert.ToString(Form.typeid.Value)) || PageParams.GetValue<string>("typeid1", "") != "")
                {
                    CostomFieldUtils.BindCoustomFieldValues(Form, Form.VpanelCostom, ((GamlContext)ServerContext)["CustomField"] as IHashObject, costomCount);             //绑定自定义属性值
                }
            }
        }

        /// <summary>
        /// Opens the form designer for the custom panel. When the messaging helper exists, it first
        /// fetches the online users and refuses while other valid users are online, then registers
        /// the configuring user before opening the designer.
        /// </summary>
        public void doAddCustom(object sender, EventArgs e)
        {
            if (MainAction.iMNoSockUtils != null)
            {
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, onLineUser =>
                {
                    if (onLineUser != null) UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");

                    new CostomFieldUtils().Service.AddCustomConfigUser(() =>
                    {
                        XWClientUtils.FormDesign(Form, "VpanelCostom", "dtype",false);
                    });
                });
            }
            else
            {
                XWClientUtils.FormDesign(Form, "VpanelCostom", "dtype",false);
            }
        }
        #endregion

        public DeptEditAction(DeptEditForm form)
            : base(form)
        {
        }

        public DeptEditAction()
        {
        }

        protected override DeptEditForm CreateForm()
        {
            // Loads the page layout from its GAML file.
            return GamlReader.LoadForm<DeptEditForm>("Base/DeptEdit.gaml");
        }
    }
  
}
