/*
 * Drives the edit form for one accounting-subject record. Initialize loads the GAML form,
 * registers Ctrl+S, sets read-only and enabled states from the server-supplied "data" object, and
 * keeps a cloned copy of that object in oldData. A save starts at doOk, passes through
 * CheckDataBeforSave and a server name-usage check with an optional confirmation, and ends in
 * SaveData, which packs the auxiliary items, group and checktype fields and calls
 * Service.SaveAccount. After a successful add the form is refilled from oldData for the next
 * entry; after an edit it closes through Form.DoOk. The isShortcut flag coordinates DoCtrlS,
 * _fullNameExit and doOk so a Ctrl+S save can wait for the pinyin code to be regenerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Text.RegularExpressions;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Base
{
    /// <summary>
    /// 会计科目基础资料编辑
    /// </summary>
    public class Ac_AccountEditAction : ReportBasePager<Ac_AccountEditForm ,Ac_AccountEditServiceProxy>
    {
        /// <summary>
        /// Set by DoCtrlS while a keyboard save is pending. doOk ignores clicks while it is true,
        /// and _fullNameExit clears it and clicks OK itself.
        /// </summary>
        private bool isShortcut = false;

        /// <summary>
        /// 取得指定科目的所属科目类别的父类别的名称
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public IHashObject GetStockName(string typeid)
        {
            return null;
        }

        /// <summary>
        /// 取得指定类别的存货数据
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }

        /// <summary>
        /// Clone of the server "data" object taken in Initialize. DoCtrlS compares the name and
        /// pinyin fields against it, and a successful add uses it as the template that refills the
        /// form.
        /// </summary>
        private Carpa.Collections.IHashObject oldData;

        /// <summary>
        /// 构造器。
        /// </summary>
        public Ac_AccountEditAction()
            : base()
        {
        }

        /// <summary>
        /// 构造器。
        /// </summary>
        public Ac_AccountEditAction(Ac_AccountEditForm form)
            : base(form)
        {
        }

        protected override  Ac_AccountEditForm CreateForm() 
        {
            // The form layout comes from the GAML resource at this path, so control names used
            // below must match that file.
            Ac_AccountEditForm mForm = Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_AccountEditForm>("Base/Ac_AccountEdit.gaml");
            return mForm;
        }

        #region Initialize
        /// <summary>
        /// 窗体的初始化方法。
        /// </summary>
        public override void Initialize()
        {
            // Base initialization runs first so Form, ServerContext and PageParams are available
            // to the steps that follow.
            base.Initialize();

            //绑定键盘快捷事件
            Galbenia.Windows.Common.CarpaBrowser.RegisterHotKeyMethod(Form, Galbenia.Windows.Controls.Shortcut.CtrlS, DoCtrlS);

            // Control states are set from the server data before oldData is captured. Neither step
            // depends on the other.
            this.InitialControls();

            #region
            oldData = ServerContext["data"] as IHashObject;
            if (oldData != null)
            {
                // A separate clone is kept so later changes to the server object do not alter the
                // reference values. Its isstyperef flag is forced to false in the copy only.
                oldData = oldData.Clone();
                oldData["isstyperef"] = false;
            }
        #endregion
            //编辑删除列（固定列）
            RowDeleteColumn rdcTemp = Form.grid.FindColumn("deleteColumn") as RowDeleteColumn;
            //添加新行时 点击标题行不可增加新行。
            rdcTemp.AllowAppendRowByClickHeader = false;
            // Only the caption of the fixed delete column is blanked. Row removal itself is
            // redirected by onRowDelete.
            rdcTemp.Caption = "";

        }

        /// <summary>
        /// 获取导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ATYPE_BASE_EXPORT;
        }

        /// <summary>
        /// 获取打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ATYPE_BASE_PRINT;
        }

        /// <summary>
        /// 初始化显示界面
        /// </summary>
        private void InitialControls()
        {
            // A subject type of "00000" only renames the title and tab caption. The control states
            // are decided from the loaded data below.
            if ("00000".Equals(Form.stype.Value))
            {
                Form.Title = Form.Title.Replace("会计科目","科目表");
                Form.tp_Main.Caption = "科目表";
            }
            IHashObject objData = ServerContext["data"] as IHashObject;
            // The remaining steps read every flag from objData, so a missing "data" object is
            // reported here first.
            UIUtils.CheckError(objData == null, "获取数据失败。");
            //是否编辑：修改bug 8662
            bool isNew = PageParams.GetValue<string>("action", string.Empty) == "ACTION_NEWCATEbyPARENT";
            ///isdist => V3中是否存在系统设置中的科目分类下的明细科目,不分行业V6.5中开启了科目编码定义
            bool isDist = objData.GetValue<bool>("isdist");
            // Under the V3 product isDist is always treated as false, so only isUsed can lock the
            // base fields there.
            if (AppUtilsClient.produceName == "V3") isDist = false;
            //isused => 是否被引用(在辅助核算项目中使用)
            bool isUsed = objData.GetValue<bool>("isused");
            //禁用基本项
            bool isReadOnlyBase =isDist?true:isUsed;

            //科目是否是根节点科目 stypeid = 00000
            bool isRoot = objData.GetValue<string>("stypeid", string.Empty).Equals("00000");
            //#1080 科目账户类型是否根节点及部分科目 resumeName不同
            bool isCashParent = objData.GetValue<string>("parid", string.Empty).Length == 5;
            //是否启用外币
            bool isUseForeignCurency = (bool)ServerContext["ifuseforeigncurency"];

            // A root-type subject that is already referenced gets no per-field rules: every
            // control of the five listed types is disabled instead. doOk then just closes the form
            // for this case outside V3.
            if (isRoot && isUsed)
            {
                //建立允许编辑控件的类型字典
                IHashObject control_AllowEdit_Type_Dic = new HashObject();
                // Keys are full type names, and controls are matched by exact runtime type. A
                // subclass of one of these types is not disabled.
                control_AllowEdit_Type_Dic[typeof(TextEdit).ToString()] = 1;
                control_AllowEdit_Type_Dic[typeof(DropDownEdit).ToString()] = 1;
                control_AllowEdit_Type_Dic[typeof(CheckBox).ToString()] = 1;
                control_AllowEdit_Type_Dic[typeof(XWGrid).ToString()] = 1;
                control_AllowEdit_Type_Dic[typeof(Galbenia.Windows.Controls.XWSelectorEdit).ToString()] = 1;

                int group = objData.GetValue<int>("group", 0);

                // Only groups 500 through 507 are shown as a value. For example, 503 selects that
                // entry and drops item 0, while 0 or 510 selects item 0.
                if (group < 500 || group > 507)
                {
                    Form.dde_group.SelectedIndex = 0;
                }
                else
                {
                    ((EditControl)Form.dde_group).Value = objData.GetValue<string>("group");
                    // Item 0 is removed once a special group is shown, so the user can no longer
                    // pick item 0 for this record.
                    Form.dde_group.Items.RemoveAt(0);
                }

                foreach (IControl control in Form.Controls)
                {
                    if (control_AllowEdit_Type_Dic.ContainsKey(control.GetType().ToString()))
                    {
                        control.IsEnabled = false;
                    }
                }
            }
            else
            {
                #region 科目基础信息部分
                ((TextEditBase)Form.edUserCode).IsReadOnly = isReadOnlyBase && !isNew;
                ((TextEditBase)Form.edFullName).IsReadOnly = isDist && !isNew;
                ((TextEditBase)Form.dde_category).IsReadOnly = true;
                ((TextEditBase)Form.dde_fdc).IsReadOnly = isReadOnlyBase || isNew;
                //1080 1-5级科目设置外币核算后，其下级有明细科目，则不能修改外币核算
                ((TextEditBase)Form.dde_cid).IsReadOnly = !isUseForeignCurency || isUsed &&  objData.GetValue<int>("cid", 0) != 0;
                //固定汇率不可编辑：已被使用且设置了固定汇率
                ((ToggleButton)Form.chk_fadj).IsReadOnly = isUsed && objData.GetValue<bool>("fadjustrate", false) || isNew;

                #endregion
                //现金、银行存款、其他货币资金在此时若是V3需要禁止修改  
                if (AppUtilsClient.produceName == "V3")
                {
                    ((ToggleButton)Form.iscash).IsReadOnly = !isCashParent || isNew;
                    ((ToggleButton)Form.isbank).IsReadOnly = !isCashParent || isNew;
                    ((ToggleButton)Form.isother).IsReadOnly = !isCashParent || isNew;
                }
                else
                {
					((ToggleButton)Form.iscash).IsReadOnly = !(isRoot && isCashParent != false) || isNew;
					((ToggleButton)Form.isbank).IsReadOnly = !(isRoot && isCashParent != false) || isNew;
					((ToggleButton)Form.isother).IsReadOnly = !(isRoot && isCashParent != false) || isNew;
                }
                ((ToggleButton)Form.isdiary).IsReadOnly = isReadOnlyBase || isNew;
                ((ToggleButton)Form.fcontact).IsReadOnly = isUsed || isNew;

                #region 会计科目属性
                //group => 特殊类别【0 | 无  500坏账准备；501累计折旧\农林牧渔业生物性资产累计折旧；502累计摊销；503累计损耗；504存货跌价准备；505长期股权投资减值准备；506投资性房地产累计折旧（摊销）；507固定资产减值准备;508无形资产减值准备;509在建工程减值准备;510商誉减值准备;511债权投资减值准备;512其他债权投资减值准备;513长期应收款坏账准备;1001其他债权投资减值准备;1002坏账准备】
                int group = objData.GetValue<int>("group", 0);
                // Same group display rule as the root branch. Here the dropdown's read-only state
                // is also set from the group value.
                if (group < 500 || group > 507)
                {
                    Form.dde_group.SelectedIndex = 0;
                }
                else
                {
                    ((EditControl)Form.dde_group).Value = objData.GetValue<string>("group");
                    Form.dde_group.Items.RemoveAt(0);
                }
                //如果科目已被使用 或者 集团设置中已设置科目  不能修改特殊类别
                ((TextEditBase)Form.dde_group).IsReadOnly = !(!isUsed && !isDist && (group >= 500 && group <= 507)) || isNew;
                //检查类型   核算往来已使用 或者 数据库中存在此科目
                ((TextEditBase)Form.dde_checktype).IsReadOnly = isUsed || isNew;
                ((DataGrid)Form.grid).IsReadOnly = isUsed || isNew;
                ((ToggleButton)Form.ckAdjustAccounts).IsReadOnly = objData.GetValue<bool>("ckadjustaccounts", false);
                #endregion
                ((TextEditBase)Form.AtypeUnit).IsReadOnly = objData.GetValue<bool>("ckadjustaccounts", false);
                ((EditBase)Form.dde_cid).RaiseChange();

                ((EditBase)Form.fcontact).RaiseChange();

                // The cash-flow item fields and checktype are aligned with the category and
                // toggles that were just set.
                SetCashMoneyItemsEnable();
                // With foreign currency off, the currency field is made optional, locked and reset
                // to item 0, overriding the rule set above.
                if (!isUseForeignCurency)
                {
                    ((TextEditBase)Form.dde_cid).Required = false;
                    ((TextEditBase)Form.dde_cid).IsReadOnly = true;
                    Form.dde_cid.SelectedIndex = 0;
                }
                // Called with null arguments only to apply the unit field's enabled state for the
                // loaded adjust-accounts value.
                doAdjustAccountsChange(null, null);
            }
        }

        /// <summary>
        /// 核对数据后处理实际保存该数据的方法。
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data)
        {

            // An empty pinyin code is generated from the full name. Any other stored value,
            // including null, is kept as is.
            data["pycode"] = string.Empty.Equals(data["pycode"]) ? StringUtils.GetPinyinCode(data["fullname"].ToString()) : data["pycode"];

            //辅助核算项目
            string ascids = string.Empty;
            // The auxiliary items are read from the grid's data source, not from the form data.
            // Rows blanked by onRowDelete have an empty typeid and are skipped.
            IList objAscidsSure = ((DataGrid)Form.grid).DataSource;

            if (objAscidsSure != null && objAscidsSure.Count > 0)
            {
                foreach (IHashObject objRow in objAscidsSure)
                {
                    if (objRow.GetValue<string>("typeid", "") == "")
                    {
                        continue;
                    }
                    // Example: rows with typeid "12", "" and "34" build "12,34,", and the trim
                    // below gives "12,34".
                    ascids += objRow.GetValue<string>("typeid")+",";
                }
            }
            if (ascids.Length > 0)
            {
                ascids=ascids.TrimEnd(',');
            }

            //是否启用辅助核算
            data["facnt"] = ascids.Length > 0 ? 1 : 0;

           
            data["ascids"] = ascids;
            int group = -1;
            // The dropdown value is read under the key "dde_group". A value in 500..507 replaces
            // group, otherwise the existing group value is kept, or 0 when it is missing.
            group = data.GetValue<int>("dde_group", 0);
            //特殊类别【0 | 无  500坏账准备；501累计折旧\农林牧渔业生物性资产累计折旧；502累计摊销；503累计损耗；504存货跌价准备；505长期股权投资减值准备；506投资性房地产累计折旧（摊销）；507固定资产减值准备;508无形资产减值准备;509在建工程减值准备;510商誉减值准备;511债权投资减值准备;512其他债权投资减值准备;513长期应收款坏账准备;1001其他债权投资减值准备;1002坏账准备】
            if (group >= 500 && group <= 507)
            {
                data["group"] = group;                               
            }
            else
            {
                data["group"] = data.GetValue<int>("group", 0);
            }
            // With fcontact unticked, checktype is always stored as 0. With it ticked, a zero
            // checktype is reported as an error.
            if (!data.GetValue<bool>("fcontact", false))
            {
                data["checktype"] = 0;
            }
            else
            {
                UIUtils.CheckError(data.GetValue<int>("checktype", 0) == 0, "请选择核算性质。");
                data["checktype"] = data.GetValue<int>("checktype", 0);
                
            }
            // An empty unitid, for example when no unit is chosen, is sent as 0. Any other value
            // passes through unchanged.
            data["unitid"] = data.GetValue<string>("unitid", "") ==""? 0: data["unitid"];
            Service.SaveAccount(data, delegate(IHashObject bRet)
            {
                // The client cache entry for this key id is refreshed only when the server reports
                // issave. A failure shows the add or edit error chosen by typeid.
                if (bRet.GetValue<bool>("issave"))
                {
                    XWClientBaseInfoCache.UpdateCache("account", "keyid", bRet["keyid"].ToString());
                    // An empty typeid marks a new record. After the success message the form is
                    // reset for another entry instead of closing.
                    if (string.IsNullOrEmpty(data.GetValue<string>("typeid", string.Empty)))
                    {
                        MessageBox.Show("科目信息添加成功.", delegate
                        {
                            // The grid may have been locked for the previous record, so it is
                            // re-enabled and refreshed before the form is refilled.
                            Form.grid.IsReadOnly = false;
                            Form.grid.IsEnabled = true;
                            Form.grid.Refresh(null);
                            IHashObject objNewData = oldData.Clone();
                            // The template is a fresh clone of oldData. Only the code is changed,
                            // to the value BaseUtilsClient.AutoNumber derives from the code just
                            // saved.
                            objNewData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                              
                            // For copy and new-category actions, the auxiliary-item grid is
                            // reloaded from the service using the page's stypeid, typeid and
                            // isused parameters, with isused passed as 1 or 0.
                            if (oldData["actionedit"].ToString() == "ACTION_COPYNEW" || oldData["actionedit"].ToString() == "ACTION_NEWCATE" || oldData["actionedit"].ToString() == "ACTION_NEWCATEbyPARENT")
                                Form.grid.DataSource = Service.GetAssistCheckItems(PageParams.GetValue<string>("stypeid"),PageParams.GetValue<string>("typeid"), PageParams.GetValue<bool>("isused") ? 1 : 0);
                            Form.DataSource = objNewData;
                            //group => 特殊类别【0 | 无  500坏账准备；501累计折旧\农林牧渔业生物性资产累计折旧；502累计摊销；503累计损耗；504存货跌价准备；505长期股权投资减值准备；506投资性房地产累计折旧（摊销）；507固定资产减值准备;508无形资产减值准备;509在建工程减值准备;510商誉减值准备;511债权投资减值准备;512其他债权投资减值准备;513长期应收款坏账准备;1001其他债权投资减值准备;1002坏账准备】
                            if (group >= 500 && group <= 507)
                            {
                                ((EditControl)Form.dde_group).Value = data.GetValue<string>("group");
                            }
                            else
                            {
                                Form.dde_group.SelectedIndex = 0;
                            }

                            // Rebinding the form data can undo the currency lock, so the
                            // foreign-currency reset from InitialControls is applied again.
                            if (!(bool)ServerContext["ifuseforeigncurency"])
                            {
                                ((TextEditBase)Form.dde_cid).Required = false;
                                ((TextEditBase)Form.dde_cid).IsReadOnly = true;
                                Form.dde_cid.SelectedIndex = 0;
                            }
                            //检查类型判断：如果核算往来未选中，检查类型置空
                            //fcontact => 是否设定业务单据
                            if (!Form.fcontact.IsChecked)
                            {
                                ((TextEditBase)Form.dde_checktype).IsEnabled = false;
                                Form.dde_checktype.Value = string.Empty;
                            }
                            // Focus returns to the code field so the next subject can be typed at
                            // once. The cash-flow field states are then recomputed.
                            Form.edUserCode.Focus();
                            SetCashMoneyItemsEnable();
                        });
                    }
                    else
                    {
                        // An edit shows a success message and then runs Form.DoOk when the message
                        // is closed.
                        MessageBox.Show("科目信息修改成功.", Form.DoOk);
                    }
                }
                else
                {
                    MessageBox.Show(string.IsNullOrEmpty(data.GetValue<string>("typeid", string.Empty)) ? "科目信息添加失败." : "科目信息修改失败.");
                }
            }); 
        }

        private void SetCashMoneyItemsEnable()
        {
            // Only category "00001", with one of the fund toggles ticked, leaves both cash-flow
            // item fields editable. "00003" keeps only the addition field editable, and every
            // other category clears and locks both.
            string category = Form.dde_category.Value as string;
            if ("00001".Equals(category) && (Form.isbank.IsChecked || Form.iscash.IsChecked || Form.isother.IsChecked))
            {
                Form.mainitems.IsReadOnly = false;
                Form.additionitems.IsReadOnly = false;
            }
            else if ("00003".Equals(category))
            {
                // The value and the text are both cleared so no hidden selection stays behind the
                // locked field.
                Form.mainitems.Value = string.Empty;
                Form.mainitems.Text = string.Empty;
                Form.mainitems.IsReadOnly = true;
                //现金流量附加项目
                Form.additionitems.IsReadOnly = false;
            }
            else
            {
                Form.mainitems.Value = string.Empty;
                Form.mainitems.Text = string.Empty;
                Form.additionitems.Value = string.Empty;
                Form.additionitems.Text = string.Empty;
                Form.mainitems.IsReadOnly = true;
                Form.additionitems.IsReadOnly = true;
            }
            //fcontact => 核算往来
            if (Form.fcontact.IsChecked)
                Form.dde_checktype.IsEnabled = true;
            else
                Form.dde_checktype.IsEnabled = false;
        }
        #endregion

        #region Events
        private void DoCtrlS()
        {
            // The shortcut does nothing while the OK button is disabled.
            if (Form.btnOk.IsEnabled)
            {
                this.isShortcut = true;
                // Moving focus off the name field can run _fullNameExit. That handler clicks OK
                // itself only while isShortcut is still true.
                Form.edFullName.FocusNext();
                // If the name is unchanged, if both the name and pinyin differ from the stored
                // ones, or if both pinyin codes are empty, the flag is cleared and the click is
                // queued on the dispatcher. In any other case the click is left to the name exit
                // handler.
                if (oldData.GetValue<string>("fullname", string.Empty) == Form.edFullName.Text)
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
                else if (oldData.GetValue<string>("fullname", string.Empty) != Form.edFullName.Text && oldData.GetValue<string>("pycode", string.Empty) != Form.edPinyin.Text)
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
                else if (string.IsNullOrEmpty(oldData.GetValue<string>("pycode", string.Empty)) && string.IsNullOrEmpty(Form.edPinyin.Text))
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
                }
            }
        }


        #region mouse/keyboard events
        /// <summary>
        /// 确定保存方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOk(object sender,EventArgs e)
        {
            // While a Ctrl+S save is pending, clicks are ignored until the flag is cleared.
            if (!this.isShortcut)
            {
                IHashObject data = Form.SaveData(false, true);
                bool isused = data.GetValue<bool>("isused");

                // A root-type subject that is in use outside V3 has all its editors disabled, so
                // OK only closes the form.
                if(data.GetValue<string>("stypeid",string.Empty).Equals("00000")&&AppUtilsClient.produceName!="V3"&&isused!=false)
                {
                    Form.Close();
                }
                else
                {

                    CheckDataBeforSave();

                    string stype = data.GetValue<string>("stypeid", string.Empty);

                    string typeid = data.GetValue<string>("typeid", string.Empty);
                    
                    IHashObject checkData = new HashObject();

                    checkData["stypeid"] = stype;
                    // The server name check receives the record's typeid under the key "atypeid",
                    // together with its type and full name.
                    checkData["atypeid"] = data.GetValue<string>("typeid", string.Empty);
                    checkData["fullname"] = data.GetValue<string>("fullname", string.Empty);

                    Service.CheckNameUsage(checkData, delegate(bool result)
                    {
                        // A true result means the name already exists. The user is asked to
                        // confirm, and SaveData runs only on OK.
                        if (result)
                        {
                            MessageBoxConfirm.MessageBoxConfirmOkHandler handler2 = null;
                            string confirmMessage = string.Format("当前已存在会计科目【{0}】,是否继续保存。",data.GetValue<string>("fullname",string.Empty));
                            if (handler2 == null)
                            {
                                handler2 = delegate { SaveData(data); };
                            }
                            MessageBoxConfirm.ConfirmOk(confirmMessage, handler2);
                        }
                        else
                        {
                            SaveData(data);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 币别发生改变事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCurrencyChange(object sender, EventArgs e)
        {
            // The server data is read again here to get the isused flag.
            IHashObject objData = ServerContext["data"] as IHashObject;
            ///"账户取值 0:0 或者 数字(存储currency的auoid 系统可能存在有相同币别在账套中允许创建不止一次) 不能修改币别为null
            if (Form.dde_cid.SelectedIndex <= 0)
            {                
                //bug #9003 不能设置为null
                Form.chk_fadj.IsChecked = false;
                Form.chk_fadj.IsReadOnly = true;
                return;
            }
            // For a used record with the fixed rate already ticked, the box stays locked.
            // Otherwise it becomes editable.
            if (objData.GetValue<bool>("isused", false) && Form.chk_fadj.IsChecked)
            {
                Form.chk_fadj.IsReadOnly = true;
            }
            else
            {
                Form.chk_fadj.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Unticking fcontact both disables and empties checktype, so SaveData stores checktype 0.
        /// </summary>
        public void OnFacntChange(object sender, EventArgs e)
        {
            if (Form.fcontact.IsChecked)
                Form.dde_checktype.IsEnabled = true;
            else
            {
                Form.dde_checktype.IsEnabled = false;
                Form.dde_checktype.Value = string.Empty;
            }
        }

        /// <summary>
        /// 名称离开时生成拼音码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void _fullNameExit(object sender, EventArgs e)
        {
            // The pinyin code is rebuilt from the current full name each time the name field is
            // left, overwriting any manual pinyin.
            IHashObject data = Form.SaveData(false, true);
            Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
            if (isShortcut)
            {
                // The flag is cleared before the click so doOk does not ignore it.
                isShortcut = false;
                Form.btnOk.DoClick();
            }
        }

        /// <summary>
        /// 数据校验
        /// </summary>
        private void CheckDataBeforSave()
        {

                UIUtils.CheckError(Form.edUserCode.Text == "", "编号不能为空");
                String pattern = @"^[0-9]*$";
                // The pattern accepts only digits. "0123" passes and "12a" fails, and an empty
                // code passes the pattern, which is why emptiness is checked first.
                Match ma = Regex.Match(Form.edUserCode.Text, pattern);
                UIUtils.CheckError(!ma.Success, "编号必须为纯数字！");
            UIUtils.CheckError(Form.edFullName.Text == "", "名称不能为空");
            // The single-digit code "0" is rejected separately, even though it passes the digit
            // check.
            UIUtils.CheckError(Form.edUserCode.Text == "0", "与系统会计科目编号重复，不能输入这样的会计科目编号！");
            //计量单位检查
            UIUtils.CheckError(Form.ckAdjustAccounts.IsChecked && Form.AtypeUnit.Value.ToString() == "", "计量单位不能为空！");
            // Blank rows are skipped. The ids map collects each remaining typeid, so a second row
            // with the same typeid is reported by its full name.
            IList assistCheckItems = Form.grid.SaveData();
            IHashObject ids = new HashObject();
            foreach (IHashObject objRow in assistCheckItems)
            {
                if (objRow.GetValue<string>("typeid") == "")
                {
                    continue;
                }
                string typeID = objRow.GetValue<string>("typeid");
                string fullname = objRow.GetValue<string>("fullname");
                UIUtils.CheckError(ids.ContainsKey(typeID), string.Format("辅助核算项目【{0}】重复。", fullname));
                ids[typeID] = fullname;
            }
            //检验，用户设置【核算往来】，则至少选择一项辅助核算项目
            UIUtils.CheckError(Form.fcontact.IsChecked && ids.Count == 0, "选择核算往来则必须选择至少一项辅助核算。");
        }

        public void dochangecheck(object sender, EventArgs e)
        {
            CheckBox obj = sender as CheckBox;
            if (obj == null) return;
            // The sender's new state is saved, all three fund toggles are cleared, and only the
            // sender is restored. For example, ticking isbank while iscash is ticked leaves only
            // isbank ticked.
            bool _newValue = obj.IsChecked;
            Form.iscash.IsChecked = false;
            Form.isbank.IsChecked = false;
            Form.isother.IsChecked = false;
            obj.IsChecked = _newValue;
            // The cash-flow item fields depend on these toggles, so they are recomputed after
            // every change.
            SetCashMoneyItemsEnable();
        }

        /// <summary>
        /// 行修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            //改变行数据之前检验数据有效性
            IHashObject selectedRowdata = (sender as DataGrid).SelectedRowData;
            if (selectedRowdata == null) return;
            string usercode = selectedRowdata.GetValue<string>("usercode");
            string fullname = selectedRowdata.GetValue<string>("fullname");
            // A selected row with no code or no name is cleared before the selection moves.
            if (string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(fullname))
                Form.grid.ClearSelectedRowData();
        }

        /// <summary>
        /// 辅助核算项目划掉行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            // Instead of removing the row, its typeid, code and name are blanked and the delete is
            // cancelled. The save and check steps skip rows whose typeid is empty.
            IHashObject newrowdata = new HashObject();
            newrowdata["typeid"] = "";
            newrowdata["usercode"] = "";
            newrowdata["fullname"] = "";
            Form.grid.ModifyRowData(e.RowIndex, newrowdata);
            e.Cancel = true;
        }

        /// <summary>
        /// 核算项目列变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAssistChange(object sender, ColumnChangeEventArgs e)
        {

            IHashObject rowData = e.RowData as HashObject;
            // The changed row data is written back to the grid at the same row index.
            Form.grid.ModifyRowData(e.RowIndex, rowData);
        }
        #endregion


        internal void doAdjustAccountsChange(object sender, EventArgs e)
        {
            if (Form.ckAdjustAccounts.IsChecked)
            {
                Form.AtypeUnit.IsEnabled = true;
            }
            else
            {
                // Unticking adjust-accounts disables the unit field and clears its text and value.
                // This also runs once from InitialControls.
                Form.AtypeUnit.IsEnabled = false;
                //#19071
                Form.AtypeUnit.Text = "";
                Form.AtypeUnit.Value = "";
            }
        }
        #endregion
    }
}
