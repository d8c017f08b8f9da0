/*
 * Runs the retail settings page: Initialize copies server-supplied settings into the form's
 * controls, and DoSave checks them with CheckSetting, asks about a POS name that is already in the
 * list, then has SaveSetting write system values, the per-machine retail config and the hotkeys
 * through the service proxy. When "haspos" is set, a second area lists stores in a tree and
 * toggles per-store rights on three grids chosen by the selected tab's ModuleTag ("P", "B", "A").
 * Double-clicking a row drills down one level and closing goes back up by parid. The afterSave
 * field and the cancel button's text ("取消(C)" or "返回(C)") decide whether closing the form really
 * closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Tc;
using System.ComponentModel;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient;
using GraspControls.Tc;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Bill.RetailBill;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    ///<summary>
    ///零售参数设置操作对象。
    ///</summary>
    public class RetailBillSettingAction : PageAction<RetailBillSettingForm, RetailBillSettingServiceProxy>
    {
        /// <summary>
        /// Set only at the end of SaveSetting, just before DoOk, so that DoClosing lets the form
        /// close even while a rights grid is drilled down.
        /// </summary>
        private bool afterSave;
        /// <summary>
        /// Read once in Initialize; it decides whether the rights tab is kept, whether the tree and
        /// grids are set up, and whether POSCostMode is saved.
        /// </summary>
        private bool haspos;
        /// <summary>
        /// True when the server's store list is non-empty; ChangeMainTab checks it before it opens
        /// the rights tab.
        /// </summary>
        private bool hasMenInfo;
        /// <summary>
        /// Comes from the page parameters (empty by default) and is sent unchanged as "mac" in the
        /// retail config on save.
        /// </summary>
        private string macValue;

        public override void Initialize()
        {
            base.Initialize();
            macValue = PageParams.GetValue<string>("MacAddress", "");
            // The direct cast needs ServerContext to hold a boxed bool under "haspos".
            haspos = (bool)ServerContext["haspos"];
            // The same "TreeDataSource" list feeds BindUsers, so an empty list means there are no
            // stores to show.
            this.hasMenInfo = !(((IList)(ServerContext["TreeDataSource"] as IList)).Count == 0);
            // The "src" hash holds the saved rounding settings and hotkey values read below.
            IHashObject pSetting = ServerContext["src"] as IHashObject;
            // Both rounding values are stored 1-based, with 0 meaning off (SaveSetting writes
            // drp1.SelectedIndex + 1). For example, retailzero 2 gives mode 0 and drp1 index 1.
            // retailzero is tested first, so it wins when both are positive.
            if (pSetting.GetValue<int>("retailzero", 0) > 0)
            {
                this.Form.ck1.IsChecked = true;
                this.Form.RetailZeroMode.SelectedIndex = 0;
                this.Form.drp1.SelectedIndex = pSetting.GetValue<int>("retailzero", 0) - 1;
            }
            else if (pSetting.GetValue<int>("retailqz", 0) > 0)
            {
                this.Form.ck1.IsChecked = true;
                this.Form.RetailZeroMode.SelectedIndex = 1;
                this.Form.drp1.SelectedIndex = pSetting.GetValue<int>("retailqz", 0) - 1;
            }
            else
            {
                // With neither value set, the mode and level stay read-only until ck1 is ticked,
                // which DoCheck1 handles.
                this.Form.RetailZeroMode.IsReadOnly = true;
                this.Form.drp1.IsReadOnly = true;
            }
            // An amount limit that is off keeps MaxTotal at zero and locked. SaveSetting later
            // turns a MaxTotal text of "0" into 999999.99.
            if (this.Form.ck3.IsChecked == false)//金额限制
            {
                this.Form.MaxTotal.IsReadOnly = true;
                this.Form.MaxTotal.Value = 0;
            }
            // With POS enabled, the store tree is filled and the three rights grids lose base-info
            // filtering, expressions, export and filtering. Without it, item 1 of TabList0 is
            // removed, and that is the index ChangeMainTab treats as the rights tab.
            if (this.haspos)
            {
                BindUsers();
                this.Form.GridPtype.AllowBaseInfoFilter = false;
                this.Form.GridPtype.AllowExpression = false;
                this.Form.GridPtype.AllowExport = false;
                this.Form.GridPtype.AllowFilter = false;
                this.Form.GridBtype.AllowBaseInfoFilter = false;
                this.Form.GridBtype.AllowExpression = false;
                this.Form.GridBtype.AllowExport = false;
                this.Form.GridBtype.AllowFilter = false;
                this.Form.GridAccount.AllowBaseInfoFilter = false;
                this.Form.GridAccount.AllowExpression = false;
                this.Form.GridAccount.AllowExport = false;
                this.Form.GridAccount.AllowFilter = false;
            }
            else
            {
                this.Form.TabList0.Items.RemoveAt(1);
            }
            // The store drop-down is filled from "menInfo" whether or not a RetailConfig record
            // exists.
            this.Form.MenName.DataSource = ServerContext["menInfo"] as System.Collections.IEnumerable;
            // The selector is cloned before its Param is set here and in doChange. It is attached
            // to Etype after the RetailConfig block, whether or not a record was found.
            SelectorMode selector = CarpaClient.Tc.GraspSelectorManager.FindSelector("etype", "etypenoadd").Clone();//销售员选择器
            // A null record means this machine has no saved config yet, so the default unit,
            // warehouse, operator, store and POS fields stay empty.
            IHashObject record = ServerContext["RetailConfig"] as IHashObject;
            if (record != null)
            {
                // Each value is written both to the control (Value and Text) and to DataController
                // under the same field name, in id and full-name pairs.
                this.Form.Btype.Value = record.GetValue<string>("btypeid", string.Empty);
                this.Form.Btype.Text = record.GetValue<string>("bfullname", string.Empty);
                this.Form.DataController.SetValue("btypeid", record.GetValue<string>("btypeid", string.Empty));
                this.Form.DataController.SetValue("bfullname", record.GetValue<string>("bfullname", string.Empty));
                this.Form.Ktype.Value = record.GetValue<string>("ktypeid", string.Empty);
                this.Form.Ktype.Text = record.GetValue<string>("kfullname", string.Empty);
                this.Form.DataController.SetValue("ktypeid", record.GetValue<string>("ktypeid", string.Empty));
                this.Form.DataController.SetValue("kfullname", record.GetValue<string>("kfullname", string.Empty));
                this.Form.Etype.Value = record.GetValue<string>("etypeid", string.Empty);
                this.Form.Etype.Text = record.GetValue<string>("efullname", string.Empty);
                this.Form.DataController.SetValue("etypeid", record.GetValue<string>("etypeid", string.Empty));
                this.Form.DataController.SetValue("efullname", record.GetValue<string>("efullname", string.Empty));
                // Filters the operator selector by the saved store, the same parameter doChange
                // sets when the store changes.
                selector.Param["menid"] = record.GetValue<string>("menid", string.Empty);
                // The POS list comes from the saved record's "posinfo". The saved POS name is only
                // restored when a store name was restored too.
                this.Form.PosName.DataSource = record.GetValue<IList>("posinfo", null);
                this.Form.MenName.Text = record.GetValue<string>("menname", string.Empty);
                if (!CustomString.Empty(Form.MenName.Text))
                {
                    this.Form.PosName.Text = record.GetValue<string>("posname", string.Empty);
                }
            }
            this.Form.Etype.Mode = selector;//默认经办人选择器 只是更改现实数据的路径
            // A stored serial-input hotkey longer than three characters (for example "ABCD") is
            // replaced by "X" in both the settings hash and the edit box.
            if (pSetting.GetValue<string>("hotkey_sninput", "").Length > 3)
            {
                pSetting["hotkey_sninput"] = "X";
                this.Form.SnInputEdit.Value = "X";
            }
            // The extra input hotkey is shown only for TraDevVersion 1, 3 and 4, each with its own
            // label. For other versions it is hidden and its label is left unchanged.
            this.Form.SnInputEdit.IsVisible = SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4 || SysData.TraDevVersion == 1;
            switch (SysData.TraDevVersion)
            {
                case 3:
                    this.Form.SnInputEdit.Label = "序列号录入";
                    break;
                case 1://副单位
                    this.Form.SnInputEdit.Label = "副单位数量";
                    break;
                case 4:
                    this.Form.SnInputEdit.Label = SysData.KwTypeName + "录入";
                    break;
            }
            //显示整单设置信息
            this.Form.ModeTab.SelectedTabIndex = 1;
            // Opens the second mode tab on its first page. Unlike DoChangeMainTab, this call does
            // not update PageTitle.
            this.ChangeMainTab(1, 0);
        }

        /// <summary>
        /// Validation runs first. A POS name that matches an existing item's text triggers a
        /// confirmation, and SaveSetting then runs from the callback only when the user agrees.
        /// Otherwise it runs at once. Both paths set "posname_return" to true.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            this.CheckSetting();
            IHashObject retailConfig = new HashObject();
            bool flag = false;
            // The search stops at the first item whose text equals the POS name typed in, which
            // means that name is already registered.
            foreach (ListItem item in this.Form.PosName.Items)
            {
                if (item.Text == this.Form.PosName.Text)
                {
                    flag = true;
                    break;
                }
            }
            if ((this.Form.PosName.Items.Count != 0) && flag)
            {
                GraspMessageBox.Confirm("POS机号已存在，是否确认？", delegate(bool ok)
                {
                    if (ok)
                    {
                        retailConfig["posname_return"] = ok;
                        this.SaveSetting(retailConfig);
                    }
                });
            }
            else
            {
                retailConfig["posname_return"] = true;
                this.SaveSetting(retailConfig);
            }
        }

        /// <summary>
        /// The four required fields must be filled, and the warehouse must not be one for which
        /// IsKtypeUseSL returns 1. Every non-empty "hotkey_" value is then compared, ignoring case,
        /// with all the others. For example, "f2" under one key and "F2" under another fail, while
        /// a value compared with its own key passes.
        /// </summary>
        internal void CheckSetting()
        {
            // SaveData collects the form's bound field values. The hotkey check below only uses
            // the keys that start with "hotkey_".
            IHashObject hashObject = this.Form.SaveData();
            UIUtils.CheckError(CustomString.Empty(this.Form.Btype.Text), "请设置默认往来单位。");
            UIUtils.CheckError(CustomString.Empty(this.Form.Ktype.Text), "请设置默认仓库。");
            UIUtils.CheckError(CustomString.Empty(this.Form.MenName.Text), "请设置所属门店。");
            UIUtils.CheckError(CustomString.Empty(this.Form.PosName.Text), "请设置POS机号。");
            UIUtils.CheckError(AppUtilsClient.IsKtypeUseSL(this.Form.Ktype.Value.ToString()) == 1, "发货仓库不能配置为货位仓库！");
            IHashObject hashObject1 = new HashObject();
            foreach (KeyValuePair<string, object> v in hashObject)
            {
                if (v.Key.StartsWith("hotkey_"))
                    hashObject1.Add(v.Key, v.Value);
            }
            foreach (KeyValuePair<string, object> v in hashObject1)
            {
                if (!string.IsNullOrEmpty(v.Value.ToString()))
                {
                    // The key comparison skips the pair where a value meets itself. Empty values
                    // are never used as the outer value, so two blank hotkeys do not clash.
                    foreach (KeyValuePair<string, object> hv in hashObject1)
                        UIUtils.CheckError(v.Value.ToString().ToUpper() == hv.Value.ToString().ToUpper() && v.Key.ToUpper() != hv.Key.ToUpper(), "功能键不能重复！");
                }
            }
        }

        /// <summary>
        /// The order is: system flags and values first, then the retail config, then the hotkeys
        /// through the service, then the hotkey style. Only after all of these are afterSave set
        /// and the form closed with DoOk.
        /// </summary>
        internal void SaveSetting(IHashObject retailConfig)
        {
            IHashObject hashObject = this.Form.SaveData();
            // The numeric SysCon ids are each read from the SaveData key with the same digits, and
            // default to false when the key is missing.
            SysCon.SetSysCon(105, hashObject.GetValue<bool>("105", false));
            SysCon.SetSysCon(106, hashObject.GetValue<bool>("106", false));
            SysCon.SetSysCon(111, hashObject.GetValue<bool>("111", false));
            SysCon.SetSysCon(112, hashObject.GetValue<bool>("112", false));
            SysData.SetSysData("retail_ptypecon", hashObject.GetValue<bool>("retail_ptypecon", false) ? "1" : "0");
            // Only the key that matches the selected mode gets drp1.SelectedIndex + 1, and the
            // other gets 0. For example, mode 1 with drp1 index 2 stores retailzero "0" and
            // retailqz "3". When ck1 is cleared, DoCheck1 sets the mode to -1, so both keys store
            // 0.
            SysData.SetSysData("retailzero",(this.Form.RetailZeroMode.SelectedIndex == 0 ? this.Form.drp1.SelectedIndex + 1 : 0).ToString());
            SysData.SetSysData("retailqz",(this.Form.RetailZeroMode.SelectedIndex == 1? this.Form.drp1.SelectedIndex + 1 : 0).ToString());
            SysData.SetSysData("retailmwipezero", hashObject.GetValue<bool>("retailmwipezero", false) ? "1" : "0");
            // A MaxTotal text of "0" is stored as 999999.99, the same value DoMaxTotal_LostFocus
            // puts in when the limit is on but zero.
            SysData.SetSysData("retailmwiptotal", this.Form.MaxTotal.Text == "0" ? "999999.99" : hashObject.GetValue<string>("retailmwiptotal", "0"));
            SysData.SetSysData("leave_print", hashObject.GetValue<bool>("leave_print", false) ? "1" : "0");
            SysData.SetSysData("retail_save_option", this.Form.SaveType.Value.ToString());
            SysData.SetSysData("js_print", hashObject.GetValue<bool>("js_print", false) ? "1" : "0");
            // The POS cost mode is saved only when POS is enabled, because otherwise the rights
            // tab and its settings are removed.
            if (this.haspos)
                SysData.SetSysData("POSCostMode", this.Form.PosCostMode.Value.ToString());

            retailConfig["mac"] = this.macValue;
            retailConfig["btypeid"] = this.Form.Btype.Value.ToString();
            retailConfig["ktypeid"] = this.Form.Ktype.Value.ToString();
            // An empty operator is saved as an empty string, and a store with no value is saved as
            // 0.
            retailConfig["etypeid"] = this.Form.Etype.Value == null ? string.Empty : this.Form.Etype.Value.ToString();
            retailConfig["menname"] = this.Form.MenName.Text;
            retailConfig["menid"] = this.Form.MenName.Value == null ? 0 : this.Form.MenName.Value;
            this.Form.PosName.ShowHint = false;
            retailConfig["posname"] = this.Form.PosName.Text;
            this.Service.SaveRetailConfig(retailConfig);
            IHashObject dat = new HashObject();
            // The same "hotkey_" filter as in CheckSetting, so every hotkey checked there is the
            // one sent to UpdateHotKey.
            foreach (KeyValuePair<string, object> v in hashObject)
            {
                if (v.Key.StartsWith("hotkey_"))
                    dat.Add(v.Key, v.Value);
            }
            this.Service.UpdateHotKey(dat);
            SysData.SetSysData("HotKeyDefStyle", this.Form.HotKeyOperationMode.Value.ToString());
            this.afterSave = true;
            this.Form.DoOk();
        }

        /// <summary>
        /// While a rights grid is drilled down (the button reads "返回(C)") and nothing has been
        /// saved, closing is cancelled. Instead, the grid is reloaded at the parent level that
        /// CloseCilck computes, and CloseCilck also resets the button text.
        /// </summary>
        internal void DoClosing(object sender, CancelEventArgs e)
        {
            if (!this.afterSave && this.Form.btnCancel.Text == "返回(C)")
            {
                e.Cancel = true;
                this.Refresh(this.CloseCilck());
            }
        }
        internal void DoChangeMainTab(object sender, EventArgs e)
        {
            // The tab index is read from TabList0 or TabList1 to match the current mode, and the
            // title becomes "mode caption-tab caption".
            int modeIndex = this.Form.ModeTab.SelectedTabIndex;
            int tabIndex = modeIndex == 0 ? this.Form.TabList0.SelectedIndex : this.Form.TabList1.SelectedIndex;
            var mainTab = modeIndex == 0 ? this.Form.MainTab0 : this.Form.MainTab1;
            this.Form.PageTitle.Text = ((TabPage)this.Form.ModeTab.Items[modeIndex]).Caption + "-" 
                + ((TabPage)mainTab.Items[tabIndex]).Caption;
            this.ChangeMainTab(modeIndex, tabIndex);
        }

        /// <summary>
        /// Each switch resets the button to "取消(C)". In mode 0, index 1 is the rights tab.
        /// </summary>
        internal void ChangeMainTab(int mode, int mainTabIndex)
        {
            this.Form.btnCancel.Text = "取消(C)";
            if (mode == 0)
            {
                if (mainTabIndex == 1)
                {
                    #region

                    // When a precondition fails, the list goes back to tab 0 and DoChangeMainTab
                    // runs again (which calls ChangeMainTab(0, 0)) before the error is raised. The
                    // POS check comes before the store check.
                    if (!this.Form.ck_pos.IsChecked)
                    {
                        this.Form.TabList0.SelectedIndex = 0;
                        this.DoChangeMainTab(null, null);
                        UIUtils.CheckError(true, "您没有启用POS基本信息授权控制，不能使用此功能！");
                    }
                    if (!this.hasMenInfo)
                    {
                        this.Form.TabList0.SelectedIndex = 0;
                        this.DoChangeMainTab(null, null);
                        UIUtils.CheckError(true, "没有门店信息！请先到门店登记中设置门店信息！");
                    }
                    // Loads the grid of the selected rights type, so the rights tab shows data as
                    // soon as it opens.
                    this.ChangeAccreditType();
                    #endregion

                }
                this.Form.MainTab0.SelectedTabIndex = mainTabIndex;
            }
            else if (mode == 1)
            {
                this.Form.MainTab1.SelectedTabIndex = mainTabIndex;
            }
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic given by name.
            HelpOcx uw = new HelpOcx();
            uw.UseHelpChm("零售设置");
        }
        #region 校验
        /// <summary>
        /// Ticking the box unlocks the mode and level and selects mode 0 with level index 1, which
        /// is stored as 2. Clearing it locks both and sets them to -1, so SaveSetting writes 0 to
        /// both rounding keys.
        /// </summary>
        internal void DoCheck1(object sender, EventArgs e)
        {
            if (this.Form.ck1.IsChecked)
            {
                this.Form.RetailZeroMode.IsReadOnly = false;
                this.Form.drp1.IsReadOnly = false;
                this.Form.RetailZeroMode.SelectedIndex = 0;
                this.Form.drp1.SelectedIndex = 1;
            }
            else
            {
                this.Form.RetailZeroMode.IsReadOnly = true;
                this.Form.drp1.IsReadOnly = true;
                this.Form.RetailZeroMode.SelectedIndex = -1;
                this.Form.drp1.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Unticking the amount limit puts MaxTotal back to 0 and locks it, to match the state
        /// Initialize sets up.
        /// </summary>
        internal void DoCheck3(object sender, EventArgs e)
        {
            if (this.Form.ck3.IsChecked == true)
            {
                this.Form.MaxTotal.IsReadOnly = false;
            }
            else
            {
                this.Form.MaxTotal.Value = 0;
                this.Form.MaxTotal.IsReadOnly = true;
            }
        }

        internal void DoMaxTotal_LostFocus(object sender, EventArgs e)
        {
            // A zero limit while the limit is on becomes 999999.99, the same value SaveSetting
            // stores for a text of "0".
            if (FormatData.StringToTotal(this.Form.MaxTotal.Text) == 0 && this.Form.ck3.IsChecked == true)
            {
                this.Form.MaxTotal.Value = 999999.99;	
            }
        }
       /// <summary>
       /// 零售开单零单位配置逻辑切换
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        internal void RetailZeroModeChange(object sender, EventArgs e)
        {
            // Each mode gets its own default level: mode 0 selects index 1 (stored as 2), mode 1
            // selects index 2 (stored as 3), and anything else selects 0.
            int retailzeromode=this.Form.RetailZeroMode.SelectedIndex;
            int selectedindex=0;
            if(retailzeromode==0)
            {
               selectedindex = 1;
            }
            else if(retailzeromode==1)
            {
               selectedindex = 2;
            }
            this.Form.drp1.SelectedIndex = selectedindex;
        }
        #endregion

        #region 单位权限
        /// <summary>
        /// 显示部门信息
        /// </summary>
        private void BindUsers()
        {
            // Each store record becomes one expanded top-level node, and its hash is kept in Data.
            // DoTreeChange, Refresh and the rights handlers read "menid" from it.
            IList users = ServerContext["TreeDataSource"] as IList;
            TreeNodeCollection topNodes = new TreeNodeCollection();
            TreeNode topNode;
            foreach (HashObject hobj in users)
            {
                topNode = new TreeNode();
                topNode.IsExpanded = true;
                topNode.Text = hobj.GetValue<string>("menname", string.Empty);
                topNode.Data = hobj;
                topNodes.Add(topNode);
            }
            this.Form.tree.UpdateChildNodes(topNodes);
            // Once the tree has loaded, tree_Loaded selects the first store, so a selection exists
            // before any rights action runs.
            this.Form.tree.Loaded += tree_Loaded;
        }
        void tree_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reads ChildNodes[0], so at least one store node must exist.
            this.Form.tree.SelectedNode = this.Form.tree.ChildNodes[0];
            this.DoTreeChange(sender, e);
        }
        /// <summary>
        /// Shows the selected store's name, and from the second call on reloads the current rights
        /// grid at the top level "0". The first call, from tree_Loaded, does not load anything;
        /// ChangeAccreditType loads the grid when the rights tab opens.
        /// </summary>
        internal void DoTreeChange(object sender, EventArgs e)
        {
            TreeNode selectNode = this.Form.tree.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            HashObject data = selectNode.Data as HashObject;
            this.Form.lblMdName.Text = data.GetValue<string>("menname", string.Empty);

            if (index >= 1)
            {
                this.Refresh("0");
            }
            this.Form.btnCancel.Text = "取消(C)";
            index++;
        }
        /// <summary>
        /// Counts DoTreeChange calls. The local variables named index in other methods are separate
        /// from this field.
        /// </summary>
        int index = 0;

        /// <summary>
        /// Builds the query for one rights grid: the right mode from the tab's ModuleTag, the
        /// parent id to list (typeid), an empty "Return" and the selected store's menid. The
        /// matching grid is cleared at once and its pager is refreshed through GetService. A
        /// ModuleTag other than "P", "B" or "A" clears and loads nothing.
        /// </summary>
        private void Refresh(string typeid, TabPage tab = null)
        {
            TreeNode selectNode = this.Form.tree.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            HashObject data = selectNode.Data as HashObject;
            TabPage tabPage = new TabPage();
            // DoGridDoubleClike passes the tab it captured, while other callers use whichever
            // rights tab is selected now.
            if (tab == null)
            {
                tabPage = this.Form.AccreditTypeTab.SelectedTab;
               
            }
            else
            {
                tabPage = tab;
            }
            IHashObject dataobj = new HashObject();
            dataobj["RightMode"] = tabPage.ModuleTag;
            dataobj["szTypeID"] = typeid;
            dataobj["Return"] = string.Empty;
            dataobj["MenID"] = data.GetValue<string>("menid", string.Empty);
            switch (tabPage.ModuleTag.ToString())
            {
                case "P":
                    this.Form.GridPtype.Clear();
                    break;
                case "B":
                    this.Form.GridBtype.Clear();
                    break;
                case "A":
                    this.Form.GridAccount.Clear();
                    break;
                default:
                    break;
            }
            this.Service.GetService(delegate()
            {
                switch (tabPage.ModuleTag.ToString())
                {
                    case "P":
                        this.Form.GridPtype.Pager.Refresh(dataobj);
                        break;
                    case "B":
                        this.Form.GridBtype.Pager.Refresh(dataobj);
                        break;
                    case "A":
                        this.Form.GridAccount.Pager.Refresh(dataobj);
                        break;
                    default:
                        break;
                }
            });
            return;
        }
        #endregion

        #region 权限
        /// <summary>
        /// Only a left click on the "rstatename" column toggles a right. The change is sent to the
        /// server first, and the row is updated only when the callback result is above 0.
        /// </summary>
        internal void DoCellClick(object sender, DataGridCellClickEventArgs e)
        {
            if (!e.IsLeftClick)
            {
                return;
            }
            XWGrid grid = sender as XWGrid;
            if (e.Column.DataField != "rstatename")
            {
                return;
            }
            TreeNode selectNode = this.Form.tree.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            HashObject data = selectNode.Data as HashObject;
            // The store with menid "00000" is refused with a message and no call is made.
            if (data.GetValue<string>("menid", string.Empty) == "00000")
            {
                GraspMessageBox.Show("不能修改超级用户权限！");
                return;
            }
            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            IHashObject selectRowData = e.RowData as HashObject;
            IHashObject dataDic = new HashObject();
            dataDic["RightMode"] = tabPage.ModuleTag.ToString();
            dataDic["MenID"] = data.GetValue<string>("menid", string.Empty);
            // The id field is the lowercased ModuleTag plus "typeid"; for example, "P" reads
            // "ptypeid" and "A" reads "atypeid".
            dataDic["szTypeID"] = selectRowData[tabPage.ModuleTag.ToLower() + "typeid"].ToString();
            // A missing state counts as 1. State 2 toggles to 0, and any other state toggles to 2.
            // For example, 1 becomes 2.
            dataDic["RState"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
            this.Service.SetBaseRight(dataDic, delegate(int rs)
            {
                if (rs > 0)
                {
                    // The star is set before rstate is overwritten, so both lines still read the
                    // old state. Old state 2 gives an empty mark and 0, anything else gives "★"
                    // and 2.
                    selectRowData["rstatename"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? string.Empty : "★";
                    selectRowData["rstate"] = selectRowData.GetValue<int>("rstate", 1) == 2 ? 0 : 2;
                    grid.ModifyRowData(e.RowIndex, selectRowData, true);
                }

            });
        }
        /// <summary>
        /// Toggles the selected row of the current rights grid for the selected store: states 0 and
        /// 1 become 2, and any other state becomes 0. The row is updated at once, without waiting
        /// for the callback.
        /// </summary>
        internal void DoRowSelect(object sender, EventArgs e)
        {
            TreeNode selectNode = this.Form.tree.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            HashObject data = selectNode.Data as HashObject;
            string menid = data.GetValue<string>("menid", string.Empty);
            // The "00000" store is rejected through CheckError here, whereas DoCellClick shows a
            // message box instead.
            UIUtils.CheckError(menid == "00000", "不能修改超级用户权限！");
            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
                default:
                    break;
            }

            // -1 means no row is selected, so nothing is sent or changed.
            int index = grid.SelectedRowIndex;
            if (index == -1)
            {
                return;
            }
            int rstate = grid.GetRowData(index).GetValue<int>("rstate");
            rstate = rstate == 0 || rstate == 1 ? 2 : 0;
            IHashObject DataDic = new HashObject();
            DataDic["RightMode"] = tabPage.ModuleTag;
            DataDic["MenID"] = menid;
            DataDic["szTypeID"] = grid.GetRowData(index).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
            DataDic["RState"] = rstate;
            this.Service.SetBaseRight(DataDic, delegate(int result)
            {
            });
            IHashObject selectRowData = grid.GetRowData(index);
            selectRowData["rstate"] = rstate;
            selectRowData["rstatename"] = rstate == 0 ? string.Empty : "★";
            grid.ModifyRowData(index, selectRowData, true);
        }

        internal void DoAllSelect(object sender, EventArgs e)
        {
            SelectAll(2);
        }

        internal void DoClear(object sender, EventArgs e)
        {
            SelectAll(0);
        }

        /// <summary>
        /// Sets every row of the current grid to flag (2 grants with "★", 0 clears). Only rows
        /// whose state differs get a SetBaseRight call and a local update. For example, rows in
        /// states 0, 2 and 1 with flag 2 send two calls.
        /// </summary>
        private void SelectAll(int flag)
        {
            TreeNode selectNode = this.Form.tree.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            HashObject data = selectNode.Data as HashObject;
            string menid = data.GetValue<string>("menid", string.Empty);
            UIUtils.CheckError(menid == "00000", "不能修改超级用户权限！");
            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
                default:
                    break;
            }
            for (int index = 0; index < grid.RowCount; index++)
            {
                if (grid.GetRowData(index).GetValue<int>("rstate") != flag)
                {
                    IHashObject DataDic = new HashObject();
                    DataDic["RightMode"] = tabPage.ModuleTag;
                    DataDic["MenID"] = menid;
                    DataDic["szTypeID"] = grid.GetRowData(index).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
                    DataDic["RState"] = flag;
                    this.Service.SetBaseRight(DataDic, delegate(int result)
                    {
                    });
                    IHashObject selectRowData = grid.GetRowData(index);
                    selectRowData["rstate"] = flag;
                    selectRowData["rstatename"] = flag == 0 ? string.Empty : "★";
                    grid.ModifyRowData(index, selectRowData, true);
                }
            }
        }

        internal void DoGridDoubleClike(object sender, EventArgs e)
        {
            string tablestr = string.Empty;
            string tablestrid = string.Empty;
            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            XWGrid grid = null;
            // Each ModuleTag selects its grid and the table and id column names that IsSonNuber
            // needs.
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    tablestr = "ptype";
                    tablestrid = "ptypeid";
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    tablestr = "btype";
                    tablestrid = "btypeid";
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    tablestr = "atype";
                    tablestrid = "atypeid";
                    break;
                default:
                    break;
            }
            int index = grid.SelectedRowIndex;
            // Double-clicking drills into the selected row's children. This only happens when the
            // server reports that children exist; otherwise the "no data" error is raised.
            string typeid = grid.GetRowData(index).GetValue<string>(tabPage.ModuleTag.ToLower() + "typeid");
            string parid = grid.GetRowData(index).GetValue<string>("parid");
            // The callback reloads the grid with the clicked row's id as the parent, on the tab
            // captured at click time. It then raises the error when there are no children and sets
            // the button to "返回(C)", so a later close goes back up instead.
            this.Service.IsSonNuber(typeid, tablestr, tablestrid, delegate(bool result)
            {
                if (result)
                {
                    System.Threading.Thread.Sleep(500);
                    if (parid == string.Empty)
                    {
                        parid = "0";
                    }
                    this.Refresh(typeid, tabPage);
                }
                UIUtils.CheckError(!result, "数据库中没有符合要求的数据");
                this.Form.btnCancel.Text = "返回(C)";
            });
        }

        /// <summary>
        /// Works out the parent id to go back to from the current rows' parid, treating ids as
        /// chains of five-character segments. Returns "0" for the top level, and also sets the
        /// button text to match.
        /// </summary>
        private string CloseCilck()
        {

            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
                default:
                    break;
            }
            int index = grid.SelectedRowIndex;
            // With no selection the first row is used, since all rows on one level share a parid;
            // an empty grid counts as the top level's "00000" and so goes back to the top.
            IHashObject row = grid.GetRowData(index == -1 ? 0 : index);
            string parid = row == null ? "00000" : row.GetValue<string>("parid");
            // For accounts, "00000" and "00001" go to "0". Other five-character ids and the two
            // listed ten-character ids go to "00000". Longer ids lose their last segment, so
            // "000020000300001" becomes "0000200003".
            if (tabPage.ModuleTag == "A")
            {
                if (parid == "00000" || parid == "00001")
                {
                    parid = "0";
                }
                else if (parid.Length == 5 && parid != "00000" || (parid == "0000100003" || parid == "0000100004"))
                {
                    parid = "00000";
                }
                else
                {
                    parid = parid.Substring(0, parid.Length - 5);
                }
            }
            else if (parid.Length == 5 && parid != "00000")
            {
                parid = "00000";
            }
            else if (parid.Length >= 10)
            {
                parid = parid.Substring(0, parid.Length - 5);
            }
            else
            {
                parid = "0";
            }
            this.Form.btnCancel.Text = parid == "0" || parid == "root" ? "取消(C)" : "返回(C)";
            return parid;
        }

        internal void DoChangeAccreditType(object sender, EventArgs e)
        {
            ChangeAccreditType();
        }
        /// <summary>
        /// Reloads the selected rights grid at the level it is already showing, using the parid of
        /// row 0, or at "0" when the grid is empty. The button reads "取消(C)" at the top level (an
        /// empty id, "0" or "root") and "返回(C)" otherwise.
        /// </summary>
        internal void ChangeAccreditType()
        {
            string parid = string.Empty;
            TabPage tabPage = this.Form.AccreditTypeTab.SelectedTab;
            XWGrid grid = null;
            switch (tabPage.ModuleTag)
            {
                case "P":
                    grid = this.Form.GridPtype;
                    break;
                case "B":
                    grid = this.Form.GridBtype;
                    break;
                case "A":
                    grid = this.Form.GridAccount;
                    break;
                default:
                    break;
            }
            int count = grid.RowCount;
            if (count > 0)
            {
                parid = grid.GetRowData(0).GetValue<string>("parid");
                this.Refresh(parid);
            }
            else
            {
                this.Refresh("0");
            }
            this.Form.btnCancel.Text = string.IsNullOrEmpty(parid) || parid == "0" || parid == "root" ? "取消(C)" : "返回(C)";
        }
        #endregion

        /// <summary>
        /// 设置默认经办人和默认业务类型
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            // -1 means no store is selected, so nothing changes.
            if (this.Form.MenName.SelectedIndex != -1)
            {
                string text = this.Form.MenName.SelectedText;
                // The POS name is captured before the asynchronous call, so an empty result can
                // put it back as the only item.
                string posname = this.Form.PosName.Text;
                string menval = this.Form.MenName.Value.ToString();
                // Filters the operator selector (the clone attached in Initialize) by the new
                // store.
                this.Form.Etype.Mode.Param["menid"] = menval;
                // A default unit is filled from the store's first linked unit only when none is
                // set yet. Missing display or data field names fall back to "bfullname" and
                // "btypeid" before they are written to both DataController and the control.
                if (this.Form.Btype.Value == null || string.IsNullOrEmpty(this.Form.Btype.Value.ToString()))
                {
                    IList list = this.Service.GetMenBtype(menval);
                    if (list != null && list.Count > 0)
                    {
                        IHashObject dat = (IHashObject)list[0];
                        string bfullname = dat.GetValue<string>("bfullname");
                        string btypeid = dat.GetValue<string>("btypeid");
                        if (string.IsNullOrEmpty(this.Form.Btype.DisplayField))
                        {
                            this.Form.Btype.DisplayField = "bfullname";
                        }
                        if (string.IsNullOrEmpty(this.Form.Btype.DataField))
                        {
                            this.Form.Btype.DataField = "btypeid";
                        }
                        this.Form.DataController.SetValue(this.Form.Btype.DisplayField, bfullname);
                        this.Form.DataController.SetValue(this.Form.Btype.DataField, btypeid);
                        this.Form.Btype.Text = bfullname;
                        this.Form.Btype.Value = btypeid;
                    }
                }
                // Looks up POS machines by the store's display text. An empty result leaves one
                // item with the earlier name, and a non-empty list replaces the items. Either way,
                // the first item is selected.
                this.Service.GetPosInfo(this.Form.MenName.SelectedText, delegate(IList list)
                {
                    if (list == null || list.Count == 0)
                    {
                        this.Form.PosName.Items.Clear();
                        ListItem item = new ListItem();
                        item.Text = posname;
                        this.Form.PosName.Items.Add(item);
                        this.Form.PosName.SelectedIndex = 0;
                        return;
                    }
                    this.Form.PosName.DataSource = list;
                    this.Form.PosName.SelectedIndex = 0;
                });
            }
        }

        internal void DoKeyOne(object sender, EventArgs e)
        {
           
        }

        internal void DoDefaultHotKey(object sender, EventArgs e)
        {
            // After confirmation the server returns the default hotkeys. Each TextEdit in
            // Form.Controls that is bound to a "hotkey_" field takes its value from them, or an
            // empty string when the field is missing.
            GraspMessageBox.ConfirmOk("功能键将还原到系统初始设置，请确认是否继续？", delegate()
            {
                this.Service.HotKeyDefaul(delegate(IHashObject data)
                {
                    foreach (IControl control in this.Form.Controls)
                    {
                        if (control is TextEdit)
                        {
                            TextEdit textEdit = control as TextEdit;
                            string field = textEdit.DataField;
                            if (!string.IsNullOrEmpty(field) && field.StartsWith("hotkey_"))
                            {
                                textEdit.Text = data.GetValue<string>(field, "");
                            }
                        }
                    }
                });
            });
        }
        internal void PosSetting(object sender, EventArgs e)
        {
            // The export string from the service is written to a fixed file path before the POS
            // device configuration dialog opens.
            string exportDataStr = this.Service.GetExportDate();
            ExportDateOcx ex = new ExportDateOcx();
            ex.ExportDate(exportDataStr, @"C:\QuavoZa\Print\ExportDateTo.cds");
            this.Form.Pos.Config();
        }
        internal void BarCodeSetting(object sender, EventArgs e)
        {
            // Opens the barcode scale settings as a modal action.
            var paction = new BarCodeScaleConfigAction();
            paction.ExecuteModal();
        }
        internal void RetailPosPrint(object sender, EventArgs e)
        {
            // The button's Tag picks the template: "1" is the retail POS slip, "3" is the shift
            // handover, and any other value is the return slip.
            string type = (sender as Button).Tag.ToString();
            string name = type == "1" ? "零售单POS" : "零售退货单POS";
            if (type == "3")
                name = "零售交班";
            ClientBillUtils.PosPrintConfig(name, true);
        }

        /// <summary>
        /// POS打印零售交班小票-测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void LeaveWorkPosPrint(object sender, EventArgs e)
        {
            // Builds three tables, each with one row of empty strings whose length matches its
            // name list. This lets the handover template be printed or designed under the same
            // name as RetailPosPrint's Tag "3", with field names but no data. Tables 0 and 2 have
            // the same fields.
            ReportDevice device = new ReportDevice();
            //搭建POS测试模板
            device.AddTable(0, new[] {
                "收银员",
                "门店",
                "POS机号",
                "当班时间",
                "交班时间",
                "业务笔数",
                "实收金额",
                "零售笔数",
                "零售金额",
                "零售退货笔数",
                "零售退货金额",
                "公司全名",
                "公司电话",
                "公司地址",
                "公司账号",
                "公司税号",
                "公司传真号",
                "打印日期",
                "打印时间"
            }, new[]{
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            });
            device.AddTable(1, new[] { 
                "行号", 
                "账户编号", 
                "账户名称", 
                "收银金额" 
            }, new[]{
                "",
                "",
                "",
                ""
            });
            device.AddTable(2, new[] {
                "收银员",
                "门店",
                "POS机号",
                "当班时间",
                "交班时间",
                "业务笔数",
                "实收金额",
                "零售笔数",
                "零售金额",
                "零售退货笔数",
                "零售退货金额",
                "公司全名",
                "公司电话",
                "公司地址",
                "公司账号",
                "公司税号",
                "公司传真号",
                "打印日期",
                "打印时间"
            }, new[]{
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            });
            device.PosPrint("零售交班", true, 1);
        }

        /// <summary>
        /// 重量盘设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btnSetZLPosClick(object sender, EventArgs e)
        {
            // The scale device settings open only when CheckOCX returns true; otherwise nothing
            // happens.
            if (TFunWeight.CheckOCX())
            {
                TFunWeight wei = TFunWeight.CreateInstance();
                wei.SetDev();
            } 
        }
        /// <summary>
        /// 标签自动打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void LabelAutoPrintSet(object sender, EventArgs e)
        {
            // Opens the label auto-print settings as a modal action.
            var paction = new LableAutoPrintSetAction();
            paction.ExecuteModal();
        }
        #region Constructor
        ///<summary>
        ///使用已生成的实例，创建 Action 的实例。
        ///</summary>
        ///<param name="form">已生成的Form对象。</param>
        public RetailBillSettingAction(RetailBillSettingForm form)
            : base(form)
        {
        }



        ///<summary>
        ///创建 Action 的实例。
        ///</summary>
        public RetailBillSettingAction()
        {
        }

        /// <summary>
        /// Loads the form from its GAML file whenever the action is created without a form.
        /// </summary>
        protected override RetailBillSettingForm CreateForm()
        {
                return GamlReader.LoadForm<RetailBillSettingForm>("Bill/RetailBill/RetailBillSetting.gaml");
        }
        #endregion
    }
}
