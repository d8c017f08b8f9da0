/*
 * Drives the retail "other settings" page. Initialize fills the form from ServerContext: the POS
 * flag, store list, saved retail defaults and payment-method rows. DoSave checks the POS name
 * against the loaded list and, directly or after a confirmation, calls SaveSetting. SaveSetting
 * validates the form and sends the retail config, hot keys and payment-method rows to the service.
 * The remaining handlers drive the tab switch, store-driven POS lookup, grid shortcut entry and
 * device and print setup dialogs. The haspos field, read once in Initialize, decides which
 * controls are shown and which system setting SaveSetting writes.
 */
using System;
using System.Collections;
using Carpa.Collections;
using System.ComponentModel;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Galbenia.Windows.Common;
using System.Collections.Generic;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailOtherSettingAction : PageAction<RetailOtherSettingForm, RetailOtherSettingServiceProxy>
    {
        string macValue;
        bool haspos;

        public override void Initialize()
        {
            base.Initialize();

            // Kept in a field so SaveSetting can send it back as "mac". It falls back to an empty
            // string when the page was opened without it.
            macValue = PageParams.GetValue<string>("MacAddress", "");
            haspos = (bool)ServerContext["haspos"];
            if (haspos)
            {
                Form.Pass.IsVisible = false;
            }

            Form.MenName.DataSource = ServerContext["menInfo"] as System.Collections.IEnumerable;

            // Each default (business unit, warehouse, employee) is written both to the control's
            // Value/Text and to the DataController fields, so the visible picker and the bound
            // form data start out equal.
            IHashObject retailConfig = ServerContext["RetailConfig"] as IHashObject;
            if (retailConfig != null)
            {
                Form.Btype.Value = retailConfig.GetValue<string>("btypeid", string.Empty);
                Form.Btype.Text = retailConfig.GetValue<string>("bfullname", string.Empty);
                Form.DataController.SetValue("btypeid", retailConfig.GetValue<string>("btypeid", string.Empty));
                Form.DataController.SetValue("bfullname", retailConfig.GetValue<string>("bfullname", string.Empty));
                Form.Ktype.Value = retailConfig.GetValue<string>("ktypeid", string.Empty);
                Form.Ktype.Text = retailConfig.GetValue<string>("kfullname", string.Empty);
                Form.DataController.SetValue("ktypeid", retailConfig.GetValue<string>("ktypeid", string.Empty));
                Form.DataController.SetValue("kfullname", retailConfig.GetValue<string>("kfullname", string.Empty));
                Form.Etype.Value = retailConfig.GetValue<string>("etypeid", string.Empty);
                Form.Etype.Text = retailConfig.GetValue<string>("efullname", string.Empty);
                Form.DataController.SetValue("etypeid", retailConfig.GetValue<string>("etypeid", string.Empty));
                Form.DataController.SetValue("efullname", retailConfig.GetValue<string>("efullname", string.Empty));

                Form.PosName.DataSource = retailConfig.GetValue<IList>("posinfo", null);
                Form.MenName.Text = retailConfig.GetValue<string>("menname", string.Empty);
                // The saved POS name is restored only when a store name was restored, since POS
                // names are listed per store.
                if (!CustomString.Empty(Form.MenName.Text))
                {
                    Form.PosName.Text = retailConfig.GetValue<string>("posname", string.Empty);
                }
            }
            //序列号录入允许按序列号出库
            Form.SnInputEdit.IsVisible = (SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4 || SysData.TraDevVersion == 1);
            //如果是pos机程序不显示系统快捷键设置项。
            Form.SysHotKey.IsVisible = !haspos;


            switch (SysData.TraDevVersion)
            {
                case 3:
                    Form.SnInputEdit.Label = "序列号录入";
                    break;
                case 1:
                    Form.SnInputEdit.Label = "副单位数量";
                    break;
                case 4:
                    Form.SnInputEdit.Label = "" + SysData.KwTypeName + "录入";
                    break;
                default:
                    break;
            }

            Form.bkGrid.ConfigID = 1514;
            Form.bkGrid.AllowBaseInfoFilter = false;
            Form.bkGrid.AllowExpression = false;
            Form.bkGrid.AllowExport = false;
            Form.bkGrid.AllowFilter = false;

            Form.bkGrid.RowEnterPress += new EventHandler<CancelEventArgs>(DoRowEnterPress);
            Form.bkGrid.KeyDown += new System.Windows.Input.KeyEventHandler(DoKeyDown);

            // Caps the grid at the number of rows the server sent in bkSource, so no
            // payment-method rows can be added beyond that list.
            Form.bkGrid.MaxRowCount = (ServerContext["bkSource"] as IList).Count;//收付款方式设置数据源由后台传入
            ShowMainTab(0);
        }

        /// <summary>
        /// Looks for an item whose Text equals the typed POS name. With no items or no match, the
        /// name is saved as new ("insertPos"). On a match, the user must confirm, and "insertPos"
        /// is left unset. For example, with items "01" and "02", typing "03" saves directly, while
        /// typing "02" asks first.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {

            IHashObject defaultSetting = new HashObject();
            bool flag = false;
            foreach (ListItem listItem in Form.PosName.Items)
            {
                if (listItem.Text == Form.PosName.Text)
                {
                    flag = true;
                    break;
                }
            }
            if (Form.PosName.Items.Count == 0 || !flag)
            {
                defaultSetting["insertPos"] = true;
                defaultSetting["posname_return"] = true;
                this.SaveSetting(defaultSetting);
                return;
            }
            GraspMessageBox.Confirm("POS机号已存在，是否确认？",
                    (bool ok) =>
                    {
                        // Declining the confirmation ends here, so nothing is saved.
                        if (!ok)
                        {
                            return;
                        }
                        defaultSetting["posname_return"] = ok;
                        this.SaveSetting(defaultSetting);
                    });
        }

        internal void SaveSetting(IHashObject defaultSetting)
        {

            // All four texts are checked before any value is gathered or any service call is made.
            UIUtils.CheckError(CustomString.Empty(Form.Btype.Text), "请设置默认往来单位。");
            UIUtils.CheckError(CustomString.Empty(Form.Ktype.Text), "请设置默认仓库。");
            UIUtils.CheckError(CustomString.Empty(Form.MenName.Text), "请设置所属门店。");
            UIUtils.CheckError(CustomString.Empty(Form.PosName.Text), "请设置POS机号。");

            defaultSetting["mac"] = macValue;
            defaultSetting["btypeid"] = Form.Btype.Value.ToString();
            defaultSetting["ktypeid"] = Form.Ktype.Value.ToString();
            // An empty employee is sent as an empty string, and an empty store id is sent as 0.
            // The business unit and warehouse values are read without such a fallback.
            defaultSetting["etypeid"] = Form.Etype.Value == null ? string.Empty : Form.Etype.Value.ToString();
            defaultSetting["menname"] = Form.MenName.Text;
            defaultSetting["menid"] = Form.MenName.Value == null ? 0 : Form.MenName.Value;
            Form.PosName.ShowHint = false;
            defaultSetting["posname"] = Form.PosName.Text;
            Service.SaveRetailConfig(defaultSetting);

            // On a POS install the cost mode is stored. Otherwise the save option is stored, and
            // each control's value is read only in its own branch.
            if (haspos)
            {
                SysData.SetSysData("POSCostMode", Form.PosCostMode.Value.ToString());
            }
            else
            {
                SysData.SetSysData("retail_save_option", Form.SaveType.Value.ToString());
            }
            //快捷键
            IHashObject data = Form.SaveData();
            // Only entries whose key starts with "hotkey_" are sent. For example, {hotkey_save,
            // menname} yields just {hotkey_save}.
            IHashObject saveData = new HashObject();
            // 快捷键保存
            foreach (var _pair in data)
            {
                if (_pair.Key.StartsWith("hotkey_"))
                {
                    saveData.Add(_pair.Key, _pair.Value);
                }
            }


            //保存快捷键
            Service.UpdateHotKey(saveData);

            SysData.SetSysData("HotKeyDefStyle", Form.HotKeyOperationMode.Value.ToString());

            // 保存付款方式
            IList bkSaveData = Form.bkGrid.SaveData();
            Service.SaveBalanceKey(bkSaveData);

            // Runs only after the config, hot key, hot key style and payment-method calls have all
            // been issued.
            Form.DoOk();
        }

        internal void OnMainTabChange(object sender, EventArgs e)
        {
            int iTabIndex = Convert.ToInt32(Form.tabList.Value);
            ShowMainTab(iTabIndex);
        }

        /// <summary>
        /// Tab 1 shows only the hot key buttons, and tab 2 shows only the payment-method buttons.
        /// Any other index, such as 0 at start-up, hides both panels.
        /// </summary>
        internal void ShowMainTab(int tabIndex)
        {
            Form.mainTab.SelectedTabIndex = tabIndex;
            Form.HotKeyBtnPnl.IsVisible = tabIndex == 1;
            Form.BalanceKeyBtnPnl.IsVisible = tabIndex == 2;
        }

        /// <summary>
        /// Runs only while a store is selected. The current POS text is captured before the
        /// asynchronous lookup so that the callback can keep it when the store has no POS entries.
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            if (Form.MenName.SelectedIndex != -1)
            {
                string menname = Form.MenName.SelectedText;
                string posname = Form.PosName.Text;

                // The business unit is filled from the store only when none is set, and only when
                // the store maps to exactly one unit. Zero or several matches leave it empty.
                if (Form.Btype.Value == null || string.IsNullOrEmpty(Form.Btype.Value.ToString()))
                {
                    IList menBtypelist = Service.GetMenBtype(Form.MenName.Value.ToString());
                    if (menBtypelist != null && menBtypelist.Count == 1)
                    {
                        IHashObject item = (IHashObject)menBtypelist[0];
                        string bfullname = item.GetValue<string>("bfullname");
                        string btypeid = item.GetValue<string>("btypeid");
                        // Empty field names get defaults so the DataController keys below are
                        // never empty.
                        if (string.IsNullOrEmpty(Form.Btype.DisplayField))
                        {
                            Form.Btype.DisplayField = "bfullname";
                        }
                        if (string.IsNullOrEmpty(Form.Btype.DataField))
                        {
                            Form.Btype.DataField = "btypeid";
                        }
                        Form.DataController.SetValue(Form.Btype.DisplayField, bfullname);
                        Form.DataController.SetValue(Form.Btype.DataField, btypeid);
                        Form.Btype.Text = bfullname;
                        Form.Btype.Value = btypeid;
                    }
                }

                // The callback either replaces the list with a single item holding the previous
                // POS name, or binds the returned list. Either way it selects the first entry.
                Service.GetPosInfo(Form.MenName.SelectedText,
                    (IList list) =>
                    {
                        if (list == null || list.Count == 0)
                        {
                            Form.PosName.Items.Clear();
                            ListItem listItem = new ListItem();
                            listItem.Text = posname;
                            Form.PosName.Items.Add(listItem);
                            Form.PosName.SelectedIndex = 0;
                        }
                        else
                        {
                            Form.PosName.DataSource = list;
                            Form.PosName.SelectedIndex = 0;
                        }
                    }
                );
            }
        }

        internal void DoKeyOne(object sender, EventArgs e)
        {
        }

        internal void DoDefaultHotKey(object sender, EventArgs e)
        {
            GraspMessageBox.ConfirmOk("快捷键将还原到系统初始设置，请确认是否继续？"
                , () =>
                {
                    // The current form data is the base, and the server defaults are copied over
                    // it. Fields the defaults do not contain keep their values when the form is
                    // rebound.
                    Service.HotKeyDefaul((data) =>
                    {
                        IHashObject dataSource = Form.SaveData();
                            data.CopyTo(dataSource);
                            Form.DataSource = dataSource;
                    }
                    );
                }
            );
        }

        /// <summary>
        /// 键盘选择回车事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowEnterPress(object sender, CancelEventArgs e)
        {
            DoRowEnterPress();
        }


        /// <summary>
        /// 表格内容选中回车事件。
        /// </summary>
        internal void DoRowEnterPress()
        {
            // The 1-based position of the selected row is compared with the row count. With 3 rows
            // and index 2, the result is 3 == 3, so this is the last row and focus stays on its
            // "afullname" column. Otherwise focus moves to the next row's "shortcut" column.
            int curRowIndex = Form.bkGrid.SelectedRowIndex + 1;
            if (curRowIndex == Form.bkGrid.RowCount)
            {
                Form.bkGrid.FocusSelectedRowColumn("afullname");
            }
            else
            {
                Form.bkGrid.FocusNextRowColumn("shortcut");
            }
        }

        #region 快捷键Grid编辑处理
        internal void DoKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Rows without an atypeid cannot take a shortcut, so their keys pass through
            // untouched.
            if (Form.bkGrid.SelectedRowData == null || Form.bkGrid.SelectedRowData.GetValue<string>("atypeid", "") == "")
            {
                return;
            }
            if (Form.bkGrid.FocusedColumn.DataField == "shortcut")
            {
                // Every key pressed in the shortcut column is marked handled, so it does not reach
                // the grid's normal editing. Keys outside the accepted range are therefore
                // dropped.
                e.Handled = true;

                int ikey = (int)e.Key;

                // The key's name and its numeric code are both stored on the row. Then focus
                // advances exactly as Enter would.
                if (ikey >= 30 && ikey <= 67)
                {
                    //字母及功能键
                    Form.bkGrid.SelectedRowData["shortcut"] = System.Enum.GetName(typeof(System.Windows.Input.Key), e.Key);
                    Form.bkGrid.SelectedRowData["shortcutcode"] = ikey;
                    DoRowEnterPress();
                }
            }
        }
        #endregion
        #region 上移下移

        internal void DoMoveUp(object sender, EventArgs e)
        {

            AppUtilsClient.RowMoveUp(Form.bkGrid);
        }

        internal void DoMoveDown(object sender, EventArgs e)
        {
            AppUtilsClient.RowMoveDown(Form.bkGrid);
        }

        #endregion

        /// <summary>
        /// The service data is written to a fixed file through ExportDateOcx before the POS
        /// configuration is opened.
        /// </summary>
        internal void PosSetting(object sender, EventArgs e)
        {
            string data = Service.GetExportDate();
            ExportDateOcx ex = new ExportDateOcx();
            ex.ExportDate(data, "C:\\QuavoZa\\Print\\ExportDateTo.cds");
            Form.Pos.Config();
        }

        internal void BarCodeSetting(object sender, EventArgs e)
        {

            BarCodeScaleConfigAction action = new BarCodeScaleConfigAction();
            action.ExecuteModal();
        }

        internal void RetailPosPrint(object sender, EventArgs e)
        {
            // Tag "1" picks the first table type and "3" replaces it with the third. Any other
            // tag, for example "2", keeps the second.
            string type = ((sender as Button).Tag).ToString();
            string tableType = type == "1" ? "零售单POS" : "零售退货单POS";

            if (type == "3")
            {
                tableType = "零售交班";
            }

            ClientBillUtils.PosPrintConfig(tableType, true);
        }

        internal void LeaveWorkPosPrint(object sender, EventArgs e)
        {
            /******************************交班打印收银统计*****/
            ReportDevice devJbhz = new ReportDevice();
            // Tables 0 and 2 carry the same 19 field names, and table 1 carries 4. Each name is
            // paired by position with an empty value in the second array.
            devJbhz.AddTable(0,
                new[] { "收银员", "门店", "POS机号", "当班时间", "交班时间", "业务笔数", "实收金额", "零售笔数", "零售金额", "零售退货笔数", "零售退货金额", "公司全名", "公司电话", "公司地址", "公司账号", "公司税号", "公司传真号", "打印日期", "打印时间" },
                new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            );
            devJbhz.AddTable(1,
                new[] { "行号", "账户编号", "账户名称", "收银金额" },
                new[] { "", "", "", "" }
            );
            devJbhz.AddTable(2,
                new[] { "收银员", "门店", "POS机号", "当班时间", "交班时间", "业务笔数", "实收金额", "零售笔数", "零售金额", "零售退货笔数", "零售退货金额", "公司全名", "公司电话", "公司地址", "公司账号", "公司税号", "公司传真号", "打印日期", "打印时间" },
                new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            );
            devJbhz.PosPrint("零售交班", true, 1);
        }

        /// <summary>
        /// 设置重量秤。
        /// </summary>
        internal void btnSetZLPosClick(object sender, EventArgs e)
        {
            // The scale setup instance is created only when CheckOCX reports true.
            if (TFunWeight.CheckOCX())
            {
                TFunWeight ocx = TFunWeight.CreateInstance();
                ocx.SetDev();
            }
        }

        #region 标签自动打印设置
        internal void LabelAutoPrintSet(object sender, EventArgs e)
        {
            LableAutoPrintSetAction action = new LableAutoPrintSetAction();
            action.ExecuteModal();
        }
        #endregion

        #region init
        public RetailOtherSettingAction(RetailOtherSettingForm form)
            : base(form)
        {
        }
        #endregion

        public RetailOtherSettingAction()
        {
        }

        #region 创建页面控件
        /// <summary>
        /// The form is built from its GAML layout rather than constructed in code.
        /// </summary>
        protected override RetailOtherSettingForm CreateForm()
        {
            return GamlReader.LoadForm<RetailOtherSettingForm>("Bill/RetailBill/RetailOtherSetting.gaml");
        }
        #endregion
    }
}
