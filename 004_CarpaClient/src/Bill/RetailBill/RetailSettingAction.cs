/*
 * Edits and saves the retail POS configuration. Initialize and FormLoaded fill the form from
 * ServerContext["obj"] and ServerContext["RetailConfig"]. DoSelect, DoDrpChange, DoGetFocus and
 * DoMaxTotal_LostFocus keep three options exclusive: ck1 with drp1, ck2 with drp2, and ck3 with
 * the MaxTotal box. DoSave validates the form and settles whether the POS name is new.
 * SaveRetailConfig then calls the server and, once the save completes, writes the same values into
 * SysCon and SysData. The other handlers open printer, scale, label, hotkey and POS-grant
 * settings, or print test layouts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Carpa.Collections;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailSettingAction : PageAction<RetailSettingForm, RetailSettingServiceProxy>
    {
        public RetailSettingAction(RetailSettingForm form)
            : base(form)
        {
        }

        public RetailSettingAction()
        {
        }

        /// <summary>
        /// Taken once when the action is built, and sent as "mac" with every save so the
        /// configuration is tied to this machine's address.
        /// </summary>
        string macValue = AppUtilsClient.MacAddress;
         protected override RetailSettingForm CreateForm()
        {
            return GamlReader.LoadForm<RetailSettingForm>("Bill/RetailBill/RetailSetting.gaml");
        }
         public override void Initialize()
         {
             base.Initialize();
             var obj = ServerContext["obj"] as IHashObject;
             if (Service.HadPosData())
             {
                 Form.Pass.IsVisible = false;
             }
             if (Form.ck1.IsChecked)
             {
                 // The stored "retailzero" value is 1-based, while drp1.SelectedIndex is 0-based.
                 // A stored 3 selects index 2, and any value of 0 or less falls back to index 0.
                 Form.drp1.SelectedIndex = obj.GetValue<int>("retailzero",0) > 0 ? obj.GetValue<int>("retailzero",0) - 1 : 0;
             }
             if (Form.ck2.IsChecked)
             {
                 Form.drp2.SelectedIndex = obj.GetValue<int>("retailqz", 0) > 0 ? obj.GetValue<int>("retailqz", 0) - 1 : 0;
             }
             if (Form.ck3.IsChecked)
             {
                 Form.MaxTotal.IsReadOnly = false;
             }
             // The stored option is used directly as an index, while SaveRetailConfig stores the
             // selected item's Value, so the two agree only when each item's Value equals its
             // position.
             Form.SaveType.SelectedIndex = obj.GetValue<int>("retail_save_option", 0);
             Form.MenName.DataSource = ServerContext["menInfo"] as System.Collections.IEnumerable;
         }
         /// <summary>
         /// Shared handler for ck1, ck2 and ck3, told apart by the sender's Name. Checking one of
         /// them unchecks the other two and clears their dropdowns, while unchecking one only
         /// clears its own dropdown or locks MaxTotal.
         /// </summary>
         internal void DoSelect(object sender, EventArgs e)
         {
             CheckBox checkBox = sender as CheckBox;
             if (checkBox.Name == "ck1")
             {
                 if (!checkBox.IsChecked) Form.drp1.Text = string.Empty;
                 else
                 {
                     Form.drp1.SelectedIndex = 1;
                     Form.drp2.Text = string.Empty;
                     Form.ck2.IsChecked = Form.ck3.IsChecked = false;
                 }
             }
             if (checkBox.Name == "ck2")
             {
                 if (!checkBox.IsChecked) Form.drp2.Text = string.Empty;
                 else
                 {
                     Form.drp2.SelectedIndex = 1;
                     Form.drp1.Text = string.Empty;
                     Form.ck1.IsChecked = Form.ck3.IsChecked = false;
                     // Choosing ck2 locks MaxTotal at "0", which SaveRetailConfig turns into
                     // 999999.99 when it stores "retailmwiptotal".
                     Form.MaxTotal.IsReadOnly = true;
                     Form.MaxTotal.Text = "0";
                 }
             }

            if (checkBox.Name == "ck3"){
                if (!checkBox.IsChecked)
                {
                    Form.MaxTotal.IsReadOnly = true;
                }
                else
                {
                    Form.drp2.SelectedIndex = 1;
                    Form.MaxTotal.IsReadOnly = false;
                    Form.ck1.IsChecked = Form.ck2.IsChecked = false;
                    Form.drp1.Text = Form.drp2.Text = string.Empty;
                }
            }
        }
         internal void DoSave(object sender, EventArgs e)
         {
             IHashObject data = Form.SaveData();
             // Only the default trading unit and warehouse ids are read from the saved data; the
             // store and POS number are checked as the text shown in their controls.
             UIUtils.CheckError(CustomString.Empty(data.GetValue<string>("btypeid", string.Empty)), "请设置默认往来单位。");
             UIUtils.CheckError(CustomString.Empty(data.GetValue<string>("ktypeid", string.Empty)), "请设置默认仓库。");

             UIUtils.CheckError(CustomString.Empty(Form.MenName.Text), "请设置所属门店。");
             UIUtils.CheckError(CustomString.Empty(Form.PosName.Text), "请设置POS机号。");

             data["mac"] = macValue;
             data["menname"] = Form.MenName.SelectedText;
             // A store with no selected value is saved with id 0.
             data["menid"] = Form.MenName.Value == null ? 0 : Form.MenName.Value;
             Form.PosName.ShowHint = false;
             data["posname"] = Form.PosName.Text;
             bool b = false;
             // A linear search for the typed POS name among the existing items, matched on exact
             // Text.
             foreach (ListItem item in Form.PosName.Items)
             {
                 if (item.Text == Form.PosName.Text)
                 {
                     b = true;
                     break;
                 }
             }
             // A name not in the list, or an empty list, is saved at once and flagged "insertPos"
             // so a new POS record is added. A name that is already listed needs the user's
             // confirmation first.
             if(Form.PosName.Items.Count==0||!b){
                 data["insertPos"] = true;
                 data["posname_return"] = true;
                 SaveRetailConfig(data);
             }
             else
             {
                 // Cancelling leaves nothing saved. Confirming saves with "menname" taken from
                 // MenName.Text rather than SelectedText, and without "insertPos".
                 GraspMessageBox.Confirm("POS机号已存在，是否确认？",ok=>{
                     if (!ok) return;
                     data["posname_return"] = ok;
                     data["menname"] = Form.MenName.Text;
                     SaveRetailConfig(data);
                 });
             }
         }
         private void SaveRetailConfig(IHashObject data)
         {
             // The SysCon and SysData updates run only in the server callback, so a save that
             // never completes leaves them unchanged.
             Service.ShowWaiting(Form, "配置保存中...");
             Service.SaveRetailConfig(data, () =>
             {
                 SysCon.SetSysCon(105, data.GetValue<bool>("105", false));
                 SysCon.SetSysCon(106, data.GetValue<bool>("106", false));
                 SysCon.SetSysCon(111, data.GetValue<bool>("111", false));

                 SysData.SetSysData("retail_ptypecon", data.GetValue<bool>("retail_ptypecon", false) ? "1" : "0");
                 // The dropdown indexes are stored 1-based, the reverse of Initialize. For
                 // example, drp1 at index 1 is stored as "2", and a cleared dropdown at index -1
                 // is stored as "0".
                 SysData.SetSysData("retailzero", (Form.drp1.SelectedIndex + 1).ToString());
                 SysData.SetSysData("retailqz", (Form.drp2.SelectedIndex + 1).ToString());
                 SysData.SetSysData("retailmwipezero", data.GetValue<bool>("retailmwipezero", false) ? "1" : "0");
                 // A MaxTotal text of exactly "0" is stored as 999999.99. Any other text stores
                 // the "retailmwiptotal" value from the form data, with "0" as the default.
                 SysData.SetSysData("retailmwiptotal", Form.MaxTotal.Text == "0" ? "999999.99" : data.GetValue<string>("retailmwiptotal", "0"));
                 SysData.SetSysData("retail_save_option", Form.SaveType.Items[Form.SaveType.SelectedIndex].Value.ToString());
                 SysData.SetSysData("leave_print", data.GetValue<bool>("leave_print", false) ? "1" : "0");
                 // POSCostMode is written only when its control is visible, so a hidden control
                 // keeps whatever value was stored earlier.
                 if (Form.PosCostMode.IsVisible)
                 {
                     SysData.SetSysData("POSCostMode", Form.PosCostMode.Items[Form.PosCostMode.SelectedIndex].Value.ToString());
                 }
                 Form.DoOk();
             });
         }
         /// <summary>
         /// Restores the checkboxes, dropdowns and defaults when the form loads. A stored
         /// "retailzero" or "retailqz" of 0 gives index -1 and an unchecked box; a value of 2 gives
         /// index 1 and a checked box.
         /// </summary>
         internal void FormLoaded(object sender, EventArgs e)
         {
             IHashObject data = ServerContext["obj"] as IHashObject;
             Form.drp2.SelectedIndex = data.GetValue<int>("retailqz", 0) - 1;
             Form.ck2.IsChecked = data.GetValue<int>("retailqz", 0) > 0;
             Form.drp1.SelectedIndex = data.GetValue<int>("retailzero", 0) - 1;
             Form.ck1.IsChecked = data.GetValue<int>("retailzero", 0) > 0;
             if (!Form.ck3.IsChecked)
             {
                 // MaxTotal is zeroed whenever ck3 is off, so the box never shows a stale limit
                 // for an inactive option.
                 Form.MaxTotal.Value = 0;
             }
             var DTControl = ServerContext["RetailConfig"] as IHashObject;
             // Without a stored RetailConfig the trading unit, warehouse, employee and POS fields
             // keep their form defaults.
             if (DTControl == null) return;
             Form.Btype.Value = DTControl.GetValue<string>("btypeid", string.Empty);
             Form.Btype.Text = DTControl.GetValue<string>("bfullname", string.Empty);
             // Each default is written both to the edit control and to the DataController, so the
             // value shows on screen and is also picked up by Form.SaveData in DoSave.
             Form.DataController.SetValue("btypeid", DTControl.GetValue<string>("btypeid", string.Empty));
             Form.DataController.SetValue("bfullname", DTControl.GetValue<string>("bfullname", string.Empty));
             
             Form.Ktype.Value = DTControl.GetValue<string>("ktypeid", string.Empty);
             Form.Ktype.Text = DTControl.GetValue<string>("kfullname", string.Empty);
             Form.DataController.SetValue("ktypeid", DTControl.GetValue<string>("ktypeid", string.Empty));
             Form.DataController.SetValue("kfullname", DTControl.GetValue<string>("kfullname", string.Empty));

             Form.Etype.Value = DTControl.GetValue<string>("etypeid", string.Empty);
             Form.Etype.Text = DTControl.GetValue<string>("efullname", string.Empty);
             Form.DataController.SetValue("etypeid", DTControl.GetValue<string>("etypeid", string.Empty));
             Form.DataController.SetValue("efullname", DTControl.GetValue<string>("efullname", string.Empty));

             Form.PosName.DataSource = DTControl.GetValue<IList>("posinfo", null);
             Form.MenName.Text = DTControl.GetValue<string>("menname", string.Empty);
             // The POS name is restored only when a store name was restored too.
             if (!CustomString.Empty(Form.MenName.Text))
             {
                 Form.PosName.Text = DTControl.GetValue<string>("posname", string.Empty);
             }
         }
         /// <summary>
         /// Runs when the store selection changes. It fills a missing trading unit from the store's
         /// first linked unit, then reloads the POS list for that store.
         /// </summary>
         internal void doChange(object sender, EventArgs e)
         {
             if (Form.MenName.SelectedIndex != -1)
             {
                 var menName = Form.MenName.SelectedText;

                 // The typed POS name is captured before the asynchronous reload replaces the
                 // list, so it can be restored as the only item when the store has no POS records.
                 string posname = Form.PosName.Text;
                 if (Form.Btype.Value == null || string.IsNullOrEmpty(Form.Btype.Value.ToString()))
                 {
                     // This lookup is synchronous and runs only when no trading unit is set yet,
                     // so a unit the user has already chosen is never overwritten.
                     var btyplist = Service.GetMenBtype(Form.MenName.Value.ToString());
                     if (btyplist != null && btyplist.Count > 0)
                     {
                         IHashObject hash = (IHashObject)btyplist[0];
                         var bfullname = hash.GetValue<string>("bfullname");
                         var btypeid = hash.GetValue<string>("btypeid");
                         // If the control has no field names configured, "bfullname" and "btypeid"
                         // are assigned so the DataController calls below have keys to write to.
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
                 //显示门店关联的POS机信息
                 Service.GetPosInfo(Form.MenName.SelectedText, (list) =>
                 {
                     if (list == null||list.Count==0)
                     {
                         Form.PosName.Items.Clear();
                         ListItem posValue = new ListItem();
                         posValue.Text = posname;
                         Form.PosName.Items.Add(posValue);
                         Form.PosName.SelectedIndex = 0;
                     }
                     else
                     {
                         // With existing POS records the first one is preselected, replacing
                         // whatever name was typed.
                         Form.PosName.DataSource = list;
                         Form.PosName.SelectedIndex = 0;
                     }
                 });
             }
             
         }
         internal void PosSetting(object sender, EventArgs e)
         {
             // Export data is fetched from the server and written to a fixed file before the POS
             // device configuration opens.
             string info = Service.GetExportDate();
             ExportDateOcx export = new ExportDateOcx();
             export.ExportDate(info, "C:\\QuavoZa\\Print\\ExportDateTo.cds");
             Form.Pos.Config();
         }
         internal void BarCodeSetting(object sender, EventArgs e)
         {
             BarCodeScaleConfigAction action = new BarCodeScaleConfigAction();
             action.ExecuteModal();
         }
         // 零售打印设置
         internal void RetailPosPrint(object sender, EventArgs e)
         {
             // The button's Tag chooses the print layout: "1" picks the sale POS layout, "3" the
             // shift-handover layout, and any other tag the return layout.
             string type = (sender as Button).Tag.ToString();
             string bill_name = type == "1" ? "零售单POS" : "零售退货单POS";
             if (type == "3")
             {
                 bill_name = "零售交班";
             }
             ClientBillUtils.PosPrintConfig(bill_name, true);
         }
         /// <summary>
         /// 交班打印测试
         /// </summary>
         internal void LeaveWorkPosPrint(object sender, EventArgs e)
         {
             // Prints the shift-handover layout with every field blank. Tables 0 and 2 carry the
             // same 19 header fields, and table 1 carries the 4 per-account detail fields.
             ReportDevice info = new ReportDevice();
             info.AddTable(
                 0,
                 new string[] { "收银员", "门店", "POS机号", "当班时间", "交班时间", "业务笔数", "实收金额", "零售笔数", "零售金额", "零售退货笔数", "零售退货金额", "公司全名", "公司电话", "公司地址", "公司账号", "公司税号", "公司传真号", "打印日期", "打印时间" },
                 new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" });
             info.AddTable(
                 1,
                 new string[] { "行号", "账户编号", "账户名称", "收银金额" },
                 new string[] { "", "", "", "" }
             );
             info.AddTable(
                2,
                new string[] { "收银员", "门店", "POS机号", "当班时间", "交班时间", "业务笔数", "实收金额", "零售笔数", "零售金额", "零售退货笔数", "零售退货金额", "公司全名", "公司电话", "公司地址", "公司账号", "公司税号", "公司传真号", "打印日期", "打印时间" },
                new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" });
             info.PosPrint("零售交班", true, 1);
         }
         internal void DoPrint(object sender, EventArgs e)
         {
             // Prints a fixed sample master table and detail table under a test title.
             ReportDevice info = new ReportDevice();
             info.AddTable(
                 0,
                 new string[] { "mfield1", "mfield2" },
                 new[] { "aa", "bb", "cc", "dd" });
             info.AddTable(
                 1,
                 new string[] { "dfield1", "dfield2" },
                 new[] { "aa1", "bb2", "cc3", "dd4" }
                 );
             info.PosPrint("测试", false, 1);
         }
         
         /// <summary>
         /// Focusing any checkbox other than ck3 zeroes and locks MaxTotal, so the limit can only
         /// be edited while ck3 is the active option.
         /// </summary>
         internal void DoGetFocus(object sender, EventArgs e)
         {
             var ck = sender as CheckBox;
             if (ck.Name != "ck3")
             {
                 Form.MaxTotal.Value = 0;
                 Form.MaxTotal.IsReadOnly = true;
             }
         }
         internal void DoDrpChange(object sender, EventArgs e)
         {
             var drp = sender as DropDownEdit;
             // Each dropdown's Tag holds the Name of the checkbox it belongs to. Picking a value
             // therefore checks that box and unchecks the other two.
             CheckBox ck = Form.FindControl<CheckBox>(drp.Tag.ToString());
             ck.IsChecked = true;
             Form.ck3.IsChecked = false;
             Form.MaxTotal.Value = 0;
             Form.MaxTotal.IsReadOnly = true;
             if (ck.Name == "ck1")
             {
                 Form.ck2.IsChecked = false;
                 // The other dropdown is reset to index -1, which SaveRetailConfig stores as "0".
                 Form.drp2.SelectedIndex = -1;
             }
             else
             {
                 Form.ck1.IsChecked = false;
                 Form.drp1.SelectedIndex = -1;
             }
         }
         internal void DoMaxTotal_LostFocus(object sender, EventArgs e)
         {
             // An empty, zero or unparsable limit entered while ck3 is on becomes 999999.99, the
             // same value SaveRetailConfig stores for a MaxTotal of "0".
             if (FormatData.StringToTotal(Form.MaxTotal.Text, 0) == 0 && Form.ck3.IsChecked)
             {
                 Form.MaxTotal.Value = 999999.99;
             }
         }

         // 零售票据打印测试
         private void RetailPosPrintSet(int tag, string title)
         {
             ReportDevice info = new ReportDevice();
             info.AddTable(
                 0,
                 new string[] { "mfield1", "mfield2" },
                 new[] { "aa", "bb", "cc", "dd" });
             info.AddTable(
                 1,
                 new string[] { "dfield1", "dfield2" },
                 new[] { "aa1", "bb2", "cc3", "dd4" }
                 );
             info.PosPrint("测试", true, 1);
         }  

         internal void btnSetZLPosClick(object sender, EventArgs e)
         {
             // The scale settings open only when TFunWeight.CheckOCX succeeds; otherwise the click
             // does nothing here.
             if (TFunWeight.CheckOCX())
             {
                 var tf = TFunWeight.CreateInstance();
                 tf.SetDev();
             }
         }

         internal void LabelAutoPrintSet(object sender, EventArgs e)
         {
             LableAutoPrintSetAction action = new LableAutoPrintSetAction();
             action.ExecuteModal();
         }
         internal void PosGrant(object sender, EventArgs e)
         {
             // Two preconditions are reported before the grant dialog opens: POS authorization
             // control must be enabled, and at least one store must exist.
             if (!Form.ck_pos.IsChecked)
             {
                 UIUtils.CheckError(true, "您没有启用POS基本信息授权控制，不能使用此功能！");
             }
             var count = Service.GetMDCount();
             if (count == 0)
             {
                 UIUtils.CheckError(true, "没有门店信息！请先到门店登记中设置门店信息！");
             }
             Base.PosAccreditRightAction action = new CarpaClient.Base.PosAccreditRightAction();
             action.ExecuteModal();
         }
         internal void FuncKeySet(object sender, EventArgs e)
         {
             RetailHotKeyAction action = new RetailHotKeyAction();
             action.ExecuteModal();
         }
    }
}
