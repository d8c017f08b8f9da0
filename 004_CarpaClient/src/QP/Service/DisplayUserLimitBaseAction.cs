/*
 * Drives a page for editing the permissions of one operator or one role. It loads a form, hides
 * buttons and panels according to the product name, the menu flags and the POS or ERP mode,
 * optionally adds tabs of permission check boxes built from plug-in data, and saves the result
 * through the service proxy. Check box names end in "_" plus a two-digit column and a two-digit
 * row, and every linkage handler decodes that suffix: column 00 starts a row, row 00 is a column
 * header, and "0000" is the corner of a panel. doCheckValueChange passes each change through
 * ChangeCheck to row, column or single-cell helpers, and ChangeCheck then recomputes the
 * select-all box. Blue button text marks the current menu button, and the search methods read it
 * back to find where to start.
 */
using System;
using System.Linq;
using System.Text;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using Visifire.Charts;
using Galbenia.Windows.Controls;
using CarpaServer.QP.Service.Proxy;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.QP.Service
{
    /// <summary>
    /// 用户权限设置Action
    /// </summary>
    public class DisplayUserLimitBaseAction : PageAction<DisplayUserLimitBaseForm, DisplayUserLimitBaseServiceProxy>
    {
        /// <summary>
        /// Button whose text is highlighted now. showTab recolours it back before marking the
        /// clicked one, so it must be non-null before the first showTab call; ManageListLimit
        /// assigns it first for that reason.
        /// </summary>
        Button _lastButton;     //临时按钮,用于权限页面按钮切换时使用
        /// <summary>
        /// Row counter for generated plug-in check boxes. BindTabPage resets it to 0 for each tab
        /// page, InitVpanel takes row 00 for the header, and each BindCheckBox call uses the next
        /// row, which becomes the last two digits of each generated name.
        /// </summary>
        private int LimitPointIndexX;
        private Dictionary<TabPage, int> dictionary = new Dictionary<TabPage, int>();
        /// <summary>
        /// 定位到设置权限时的字符
        /// </summary>
        public string limitstr = string.Empty;
        /// <summary>
        /// 存放符合条件的权限列表
        /// </summary>
        public IList limitcheckboxlist = new HashObjectList();
        /// <summary>
        /// 要查看的第几份符合权限的列表
        /// </summary>
        public int checkboxturn = 0;
        /// <summary>
        /// Maps plug-in limit type codes, the strings "0" to "19", to captions for header columns
        /// and hints. Only initplug fills it, so it stays empty when plug-ins are off.
        /// </summary>
        private IHashObject LimitName = new HashObject();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public DisplayUserLimitBaseAction(DisplayUserLimitBaseForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisplayUserLimitBaseAction()
        { }

        protected override DisplayUserLimitBaseForm CreateForm()
        {
            return GamlReader.LoadForm<DisplayUserLimitBaseForm>("QP/Service/DisplayUserLimitBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The setGroupLimit page parameter switches the page from one operator to a role;
            // SaveLimit and SaveSuccessAlert read the same flag.
            if (PageParams.GetValue<bool>("setGroupLimit"))
                Form.Title = "设置角色权限";
            Form.BuyFy.IsVisible = SysData.Costing == 0;//购物卡赠送只有序时用
            Form.billot_0019.IsVisible = false;//销售单草稿不用了,新的销售草稿兼容
            Form.billot_0021.IsVisible = false;//购物卡赠送单草稿不用了,新的销售草稿兼容
            // Plug-in tabs and check boxes are created before the later passes over Form.Controls,
            // so those passes also see them.
            if (new PlugCommon().enableplug())
                this.initplug();
            // The renaming runs inside the callback passed to the service, not in this method
            // body.
            pricenamechange();

            #region 初始化全选按钮选择状态

            // Runs before the POS pass hides buttons and panels, so it acts on the check boxes
            // that are visible now. In each row whose column 07, 09 or 02 box is already granted,
            // the column-08 view box is checked and locked.
            IniSetLimitCheckBoxIsEnable();

            #endregion

            #region QP的POS和ERP的隔离 和 SAP 的POS和 ERP的隔离

            setPosVisible();

            #endregion

            #region V3删除V1的重建期初的权限
            setAcSysRepairVisible();
            #endregion
            #region QP权限区分
            // Runs after the other visibility steps because it picks the first menu button that is
            // still visible and opens its tab.
            ManageListLimit();
            #endregion
            #region QP权限区分
            // Under the product name "V1" several labels get other texts; only the Text properties
            // change.
            if (AppUtilsClient.produceName == "V1")
            {
                Form.saot_0007.Text = "允许未销售过的序列号销售退货、零售退货入库";
                Form.saot_0024.Text = "允许超过信用额度的销售单保存";
                Form.saot_0025.Text = "允许超过信用额度的销售单过账";
                Form.btn2.Text = "仓储管理";
            }
            #endregion
        }

        /// <summary>
        /// 区分QP
        /// </summary>
        private void ManageListLimit()
        {
            // A button stays visible only if it already was and its SysData menu flag is set. The
            // AND keeps any hiding done earlier, such as by the POS pass.
            this.Form.btn0.IsVisible = this.Form.btn0.IsVisible && SysData.LIMIT_MENU_SALE;
            this.Form.btn1.IsVisible = this.Form.btn1.IsVisible && SysData.LIMIT_MENU_BUY;
            this.Form.btn2.IsVisible = this.Form.btn2.IsVisible && SysData.LIMIT_MENU_STOCK;
            this.Form.btn5.IsVisible = this.Form.btn5.IsVisible && SysData.LIMIT_MENU_COME;
            this.Form.btn6.IsVisible = this.Form.btn6.IsVisible && SysData.LIMIT_MENU_FINANCE;
            this.Form.btn14.IsVisible = this.Form.btn14.IsVisible && SysData.LIMIT_MENU_AC;
            this.Form.btn16.IsVisible = this.Form.btn16.IsVisible && SysData.LIMIT_MENU_TE;
            this.Form.btn15.IsVisible = this.Form.btn15.IsVisible && SysData.LIMIT_MENU_FIXE;
            this.Form.btn8.IsVisible = this.Form.btn8.IsVisible && SysData.LIMIT_MENU_VIP;
            // btn8 and btn23 both depend on the VIP flag, and CouponIni then follows the result
            // for btn23.
            this.Form.btn23.IsVisible = this.Form.btn23.IsVisible && SysData.LIMIT_MENU_VIP;
            this.Form.btn4.IsVisible = this.Form.btn4.IsVisible && SysData.LIMIT_MENU_REPAIR;
            this.Form.btn18.IsVisible = this.Form.btn18.IsVisible && SysData.LIMIT_MENU_MGR;
            this.Form.btn21.IsVisible = this.Form.btn21.IsVisible && SysData.LIMIT_MENU_CRM;
            Form.CouponIni.IsVisible = Form.btn23.IsVisible;

            #region    SAP11.21 新工作期间菜单权限

            // The order of this array decides which tab opens first. When the POS branch has run,
            // btn22 is the only one of these left visible, so it is the one chosen.
            string[] btns = { "btn0", "btn1", "btn2", "btn5", "btn6", "btn14", "btn16", "btn15", "btn8", "btn4", "btn17", "btn10", "btn11", "btn13", "btn18", "btn21", "btn20", "btn22", "btn23" };

            for (int i = 0; i < btns.Length; i++)//提取来第一个 可用菜单 用来显示
            {
                // _lastButton is set before showTab, so showTab's reset of the old highlight
                // touches this same button. If no listed button is visible, no tab is opened and
                // _lastButton keeps the last candidate.
                _lastButton = Form.FindControl(btns[i]) as Button;
                if (_lastButton.IsVisible)
                {
                    showTab(_lastButton, null);
                    break;
                }

            }

            #endregion
        }

        /// <summary>
        /// V3版本，设置隐藏 V1 系统初始化重建期初的权限
        /// </summary>
        private void setAcSysRepairVisible()
        {
            if (AppUtilsClient.produceName == "V3")
            {
                Form.btnRepair.IsVisible = false;
                Form.btnFperiodRepair.IsVisible = false;
                Form.acot_0045.Text = "所有期间数据修复";
                Form.acot_0046.Text = "当前期间数据修复";
            }
        }

        /// <summary>
        /// Qp的POS和ERP的隔离 和 SAP 的POS和 ERP的隔离
        /// </summary>
        private void setPosVisible()
        {
            // If allerp is "true", the full layout is kept and nothing below runs.
            if (this.PageParams.GetValue<string>("allerp") == "true")
                return;
            // If the server context has no optype entry, nothing is hidden.
            if (((Galbenia.Windows.Controls.GamlContext)ServerContext)["optype"] == null) return;

            // 设置pos 权限
            if ((((Galbenia.Windows.Controls.GamlContext)ServerContext)["optype"] as IHashObject).GetValue<bool>("iserp")
                && this.PageParams.GetValue<string>("allpos") != "true")
                return;

            // 去掉pos客户端有标签的菜单。并不可见
            this.Form.btn0vpanel.IsVisible = false;
            // POS mode: each existing button from btn0 to btn23 is hidden and set to black, except
            // btn22. btn22 is coloured blue, which marks it as current for SetLimitCheckBoxList,
            // and its Tag selects its tab.
            for (int i = 0; i <= 23; i++)
            {
                Button btn = this.Form.FindControl<Button>("btn" + i.ToString());
                if (btn == null)
                { }
                else
                {
                    #region sap5.10 新增pos权限标识 只允许设置pos权限
                    if (i != 22)
                    {
                        btn.IsVisible = false;
                        btn.TextColor = "black";
                    }
                    else
                    {
                        btn.TextColor = "blue";//name = 'sapos' classid ='0' order='22'
                        this.Form.tabSettings.SelectedTabIndex = Convert.ToInt16(btn.Tag);
                    }
                    #endregion
                }

            }
            ControlCollection css = this.Form.Controls;


            // Then every VPanel in Form.Controls is hidden unless its Tag is "ispos", so only
            // POS-marked panels remain.
            for (int i = 0; i < css.Count; i++)
            {
                if (css[i] is VPanel)
                {
                    css[i].IsVisible = false;
                    if ((css[i] as VPanel).Tag != null && (css[i] as VPanel).Tag.ToString() == "ispos")
                        css[i].IsVisible = true;
                }
            }
        }

        #region 设置权限部分，一部分功能需要另外一部分功能的支持，所以半选等，禁用等操作被添加入
        /// <summary>
        /// 根据CheckBox上面的Tag判断隐藏哪些CheckBox
        /// </summary>
        private void IniSetLimitCheckBoxIsEnable()
        {
            CheckBox currentCheck = null;
            // Only visible check boxes are handled, and selectAll is left out by reference.
            foreach (IControl control in Form.Controls)
                if (control is CheckBox && control.IsVisible && control != Form.selectAll)
                {

                    currentCheck = control as CheckBox;
                    string operationType = "";
                    string limitType = "";
                    string limitName = "";
                    if (currentCheck != null)
                    {
                        limitName = currentCheck.Name;
                        // A name such as "baseinfo_0703" splits into column "07" and row "03". For
                        // columns 07, 09 and 02, doSelectQuery then updates the column-08 view box
                        // of that row, using the current state of this box.
                        operationType = limitName.Substring(limitName.Length - 4, 2);
                        limitType = limitName.Substring(limitName.Length - 2, 2);
                    }
                    if (operationType == "07" || operationType == "09" || operationType == "02")
                        doSelectQuery(limitName, operationType, limitType, (control as CheckBox).IsChecked);
                }
        }
        /// <summary>
        /// 读取正式账情况下定货单，销售单，采购单显示的按钮名称
        /// </summary>
        /// <returns></returns>
        private void pricenamechange()
        {
            // For each configured price name, any base or price-type check box that still shows
            // the default text gets the configured text. Matching is by exact text, so a box that
            // was already renamed is left alone.
            Service.getPriceNameSet(delegate(IList list)
            {
                foreach (IHashObject priceName in list)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        // Two-digit index: i = 3 gives "03" and looks up "baseot_0003"; i = 12
                        // looks up "baseot_0012".
                        string baseIndex = i > 9 ? i.ToString() : "0" + i.ToString();
                        IControl baseCheck = Form.FindControl<Control>("baseot_00" + baseIndex);
                        if (baseCheck != null && baseCheck is CheckBox && (baseCheck as CheckBox).Text == priceName.GetValue<string>("defaultname"))
                        {
                            (baseCheck as CheckBox).Text = priceName.GetValue<string>("setname");
                        }
                        // Price-type boxes are offset by nine: i = 0 looks up "ptype_0009" and its
                        // view partner "ptype_0109", and i = 19 looks up "ptype_0028" and
                        // "ptype_0128".
                        string ptypeIndex = i + 9 > 9 ? (i + 9).ToString() : "0" + (i + 9).ToString();
                        IControl ptypeCheck = Form.FindControl<Control>("ptype_00" + ptypeIndex);
                        IControl ptypeViewCheck = Form.FindControl<Control>("ptype_01" + ptypeIndex);
                        if (ptypeCheck is CheckBox && (ptypeCheck as CheckBox).Text == priceName.GetValue<string>("defaultname"))
                        {
                            (ptypeCheck as CheckBox).Text = priceName.GetValue<string>("setname");
                            // The view partner only gets a hint, made of the new name plus the
                            // view suffix, and only when its entry partner was renamed.
                            if (ptypeViewCheck is CheckBox)
                                (ptypeViewCheck as CheckBox).Hint = priceName.GetValue<string>("setname") + "查看";
                        }
                    }
                }
            });
        }
        /// <summary>
        /// 读取新的配置文件
        /// </summary>
        private void GetLimt()
        {
            // Walks all check boxes and writes one block of text per qualifying box to the debug
            // trace; nothing on the form changes.
            ControlCollection control = this.Form.Controls;
            int limit = 0;
            int limtindex = 745;
            for (int i = 0; i < control.Count; i++)
            {
                if (control[i] is CheckBox)
                {
                    string limtnumber = (control[i] as CheckBox).DataField;
                    string limtname = (control[i] as CheckBox).Hint;
                    // Boxes without a DataField are skipped, and so are boxes whose Hint is
                    // missing or contains 调阅 or 过账.
                    if ((limtnumber ?? "").Equals("") || (limtnumber ?? "").Equals(""))
                    { continue; }
                    if (limtname == null || limtname.IndexOf("调阅") >= 0 || limtname.IndexOf("过账") >= 0)
                        continue;
                    // A DataField such as "QX_12" becomes 12 and is looked up in OperatorLimit.
                    // The traced line is that member's name plus "_PRINT", then "=" and a counter
                    // that starts at 745 and rises by one for each emitted box.
                    string typename = limtnumber.Replace("QX_", "");
                    string enumName = Enum.GetName(typeof(OperatorLimit), Convert.ToInt32(typename.Trim()));
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("/// <summary>");
                    sb.AppendLine("///" + limtname + "打印");
                    sb.AppendLine("/// </summary>");
                    string v = enumName + "_PRINT" + "=" + string.Format("{0}", limtindex++) + ",";
                    sb.AppendLine(v);
                    sb.AppendLine("");
                    DebugUtils.TraceDump(sb.ToString());
                }
            }
            DebugUtils.TraceDump(limit);
        }
        /// <summary>
        /// 判断是否全部的选择框都是被选择
        /// </summary>
        /// <returns></returns>
        private bool IsAllChecked()
        {
            // 如果有些没有发货不允许销售退回则不可选择“允许超过信用额度的销售单过账”
            this.Form.saot_0024.IsEnabled = !this.Form.saot_0025.IsChecked;

            // 如果有些没有进货未允许借入则不可选择“允许超过信用额度的采购单过账”
            this.Form.teot_0007.IsEnabled = !this.Form.teot_0008.IsChecked;

            // 如果有些没有借出未允许借还则不可选择“允许超过信用额度的借还出单过账”
            this.Form.teot_0002.IsEnabled = !this.Form.teot_0003.IsChecked;

            // 如果有些没有被添加入材料成本的单据则不可选择“允许超过信用额度的产成品单据过账”
            this.Form.acre_0120.IsEnabled = !this.Form.acre_0153.IsChecked;
            // The four paired boxes set above are enabled only while their partner is unchecked.
            // The loop below forces every disabled visible box to checked, so a locked dependent
            // always counts as granted.
            bool isChecked = true;
            CheckBox currentCheck = null;
            foreach (IControl control in Form.Controls)
            {
                if (control is CheckBox && control.IsVisible && control != Form.selectAll)
                {
                    currentCheck = control as CheckBox;
                    string operationType = "";
                    string limitType = "";
                    string limitName = "";
                    if (currentCheck != null)
                    {
                        limitName = currentCheck.Name;
                        operationType = limitName.Substring(limitName.Length - 4, 2);
                        limitType = limitName.Substring(limitName.Length - 2, 2);
                    }
                    if (!currentCheck.IsEnabled)
                        currentCheck.IsChecked = true;
                    // Header cells are left out of the all-checked test. These are every row-00
                    // box, every column-00 box except in panels whose names contain "oa" or "ot",
                    // and every box whose name contains "lend". Example: "baseinfo_0003" is
                    // skipped, but "saot_0025" is counted.
                    if (operationType == "00" && !limitName.Contains("oa") && !limitName.Contains("ot") || limitType == "00" || (operationType == "00" && limitType == "00") || limitName.Contains("lend"))
                    {
                        continue;
                    }
                    // Once one unchecked box is found, the result stays false. The loop still goes
                    // on, so the forced check still reaches every disabled box.
                    if (!isChecked)
                    {
                        continue;
                    }
                    isChecked = (control as CheckBox).IsChecked;
                }
            }
            return isChecked;
        }

        public void doAccountCheck(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 全选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void grantAll(object sender, EventArgs e)
        {
            // The state of selectAll is copied to every visible check box, selectAll included. The
            // four dependent boxes are locked when everything is granted and unlocked when
            // everything is cleared.
            bool isChecked = (sender as CheckBox).IsChecked;

            // 如果有些没有发货不允许销售退回则不可选择“允许超过信用额度的销售单过账，和允许超过信用额度的产成品单据过账”
            this.Form.saot_0024.IsEnabled = !isChecked;
            this.Form.teot_0002.IsEnabled = !isChecked;
            this.Form.teot_0007.IsEnabled = !isChecked;
            this.Form.acre_0120.IsEnabled = !isChecked;

            foreach (IControl control in Form.Controls)
            {
                if (!(control is CheckBox))
                    continue;
                if (!control.IsVisible)
                    continue;
                (control as CheckBox).IsChecked = isChecked;

                // Visible boxes marked as view ("查看") in their Text or Hint are locked while
                // everything is granted and unlocked when it is cleared. This applies in column
                // 08, and in column 01 when their Tag mentions sapos, which matches what
                // doSelectQuery and ChangeCheck do for single rows.
                string operationType = (control as CheckBox).Name.Substring((control as CheckBox).Name.Length - 4, 2);
                string limitType = (control as CheckBox).Name.Substring((control as CheckBox).Name.Length - 2, 2);
                //选择查看则 录入过账相关禁用
                if ((((control as CheckBox).Text != null && (control as CheckBox).Text.Contains("查看")) || ((control as CheckBox).Hint != null && (control as CheckBox).Hint.Contains("查看")))
                    && (operationType == "08" || ((control as CheckBox).Tag).ToString().Contains("sapos") && operationType == "01"))
                    control.IsEnabled = !isChecked;
            }
        }
        /// <summary>
        /// 用于改变状态
        /// 此方法可以重写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void showTab(object sender, EventArgs e)
        {
            // The old button is reset and the clicked one highlighted. Outside the V1 look the
            // highlight is blue, and SetLimitCheckBoxList looks for exactly that colour to find
            // the current button.
            if (AppUtilsClient.IsV1Version())
            {
                _lastButton.TextColor = "#FFFFFF";
                (sender as Button).TextColor = "Yellow";
            }
            else
            {
                _lastButton.TextColor = "black";
                (sender as Button).TextColor = "blue";
            }


           _lastButton = sender as Button;
            // A button's Tag holds its tab index in tabSettings; plug-in buttons get their Tags
            // from CreateBtnIndex and the counter in initplug.
            this.Form.tabSettings.SelectedTabIndex = System.Convert.ToInt16((sender as Button).Tag);
        }

        public void showAlert(object sender, EventArgs e)
        { }
        /// <summary>
        /// 当选择编初能否修改,选择时,按纽自动选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEditOtherDraft(object sender, EventArgs e)
        {
            // Granting through this handler also grants billot_0006; clearing leaves billot_0006
            // as it is.
            if ((sender as CheckBox).IsChecked)
                Form.billot_0006.IsChecked = true;
        }
        /// <summary>
        /// 当选择编初能否修改,没有选择时,查看按纽自动选择消失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckOtherDraft(object sender, EventArgs e)
        {
            // Clearing through this handler also clears billot_0005; checking changes nothing
            // else.
            if (!(sender as CheckBox).IsChecked)
                Form.billot_0005.IsChecked = false;
        }

        public void doViewChange(object sender, EventArgs e)
        { }

        public void doAddChange(object sender, EventArgs e)
        { }

        public void doModifyChange(object sender, EventArgs e)
        { }

        public void doClassChange(object sender, EventArgs e)
        { }
        /// <summary>
        /// 加载清单表入口业务处理,不使用XML方式
        /// </summary>
        public void billControlRight(object sender, EventArgs e)
        {
            // Opens the bill-control rights page modally and passes the current value of the
            // etypeid field as etypeID.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OperatorBillControlRightAction));
            action.PageParams["etypeID"] = Form.etypeid.Value;
            action.ExecuteModal();
        }
        /// <summary>
        /// 保存用户数据按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void save(object sender, EventArgs e)
        {
            //验证
            if (Form.systemot_0013.IsChecked && !Form.comere_0106.IsChecked && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "QP"))
            {
                // Under the product names V3 and QP, granting systemot_0013 without comere_0106
                // needs confirmation. Only OK goes on to SaveLimit, so declining saves nothing.
                string tip = "您设置了该操作员【自动提示超期应收款的权限】，\n\n但没有赋予该操作员【超期应收款的菜单权限】，要继续保存吗？";
                MessageBoxConfirm.ConfirmOk(tip, () => { SaveLimit(); });
            }
            else
            {
                SaveLimit();
            }
        }

        private void SaveLimit()
        {
            // When the product name is QP and QPVer is not "2", the key re-binding warnings after
            // a save are skipped and only the success message is shown.
            bool showRankALer = AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer != "2";
            // Form.SaveData collects the bound fields; setGroupLimit and ugid are then added from
            // the page parameters.
            IHashObject data = Form.SaveData();
            data["setGroupLimit"] = PageParams.GetValue<bool>("setGroupLimit");
            data["ugid"] = PageParams.GetValue<string>("ugid");

            #region 保存页面动态组建的权限选择
            HashObject pluglimitlist = new HashObject();
            foreach (IControl control in Form.Controls)
            {
                if (control is CheckBox && (control as CheckBox).Tag != null)
                    if ((control as CheckBox).Tag.ToString().IndexOf("_plug") > 0)
                    {
                        string value = (control as CheckBox).Tag.ToString();
                        // Only plug-in permission boxes have a Tag containing "_plug"; header
                        // boxes hold just the tab name. Example: Tag "5_0|12_plug" splits into
                        // plug id 5, limit type 0 and limit id 12, stored under the key "5,0,12"
                        // as 1 when checked and 0 when not.
                        pluglimitlist[value.Split('|')[0].Split('_')[0] + "," + value.Split('|')[0].Split('_')[1] + "," + value.Split('|')[1].Split('_')[0]] = Convert.ToInt32((control as CheckBox).IsChecked);
                    }
            }
            #endregion



            // The waiting indicator is shown before the save call; the callback chooses which
            // messages follow.
            Service.ShowWaiting(Form, "正在保存");
            Service.Save(data, pluglimitlist, delegate(bool result)
            {
                // After a successful save the user is warned that security keys must be re-bound:
                // for many operators when allEdit is set, otherwise for this one. The server
                // answers false when no re-binding is needed, so the plain success message follows.
                if (result)
                    if (showRankALer)
                        SaveSuccessAlert();
                    else if ((bool)Form.allEdit.Value)
                        MessageBox.Show("该操作可能会使部分操作员需要重新绑定安全钥匙，否则无法登录！", delegate
                        {
                            SaveSuccessAlert();
                        });
                    else
                        MessageBox.Show("该操作员需要重新绑定高级的安全钥匙，否则无法登录！", delegate()
                        {
                            SaveSuccessAlert();
                        });
                else
                    SaveSuccessAlert();
            });
        }

        private void SaveSuccessAlert()
        {
            // Both messages close the page through Form.DoOk once dismissed; the wording depends
            // on whether a role or an operator was edited.
            if (PageParams.GetValue<bool>("setGroupLimit"))
                MessageBox.Show("角色权限设置成功！", () => Form.DoOk());
            else
                MessageBox.Show("操作员权限设置成功！", () => Form.DoOk());
        }
        /// <summary>
        /// 勾选界面的各个功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckValueChange(object sender, EventArgs e)
        {
            // Central Change handler. It decodes the sender's name, reapplies fixed dependencies,
            // then hands off to ChangeCheck, possibly after asking whether to grant billot_0008
            // first.
            var check = sender as CheckBox;
            if (check == null)
                return;
            bool value = (sender as CheckBox).IsChecked;
            string checkName = (sender as CheckBox).Name;
            // For "baseinfo_0803", panelName is "baseinfo", x is "08" and y is "03". This holds
            // only for names ending in "_" plus four digits.
            string panelName = checkName.Substring(0, checkName.Length - 5);
            string x = checkName.Substring(checkName.Length - 4, 2);//operationType
            string y = checkName.Substring(checkName.Length - 2, 2);//limitType
            #region 禁用细节

            // These three pairs are checked again on every change of any box. While the master is
            // checked, its partner is forced on and locked; unchecking the master only unlocks the
            // partner and does not clear it.
            if (Form.teot_0003.IsChecked)// 如果联动启用配送单，需要需要启用关联借还出单
            {
                Form.teot_0002.IsChecked = true;
                Form.teot_0002.IsEnabled = false;
            }
            else
            {
                Form.teot_0002.IsEnabled = true;
            }

            if (Form.teot_0008.IsChecked)// 如果联动启用配送单，需要需要启用关联借还出单
            {
                Form.teot_0007.IsChecked = true;
                Form.teot_0007.IsEnabled = false;
            }
            else
            {
                Form.teot_0007.IsEnabled = true;
            }

            if (Form.acre_0153.IsChecked)// BBU单联动耗材成本单
            {
                Form.acre_0120.IsChecked = true;
                Form.acre_0120.IsEnabled = false;
            }
            else
            {
                Form.acre_0120.IsEnabled = true;
            }

            // Checking baseinfo_0154 also checks baseinfo_0153; unchecking leaves it.
            if ((sender as CheckBox).Name == "baseinfo_0154")
                if ((sender as CheckBox).IsChecked)
                    Form.baseinfo_0153.IsChecked = true;


            // 客户最大信用额度允许调整 需要有客户编辑权限
            if ((sender as CheckBox).Name == "systemre_0039" || (sender as CheckBox).Name == "systemre_0139")
            {
                // Checking either credit-limit box grants both systemre_0021 and systemre_0121,
                // and the read-only state of those two follows the sender.
                if ((sender as CheckBox).IsChecked)
                {
                    Form.systemre_0021.IsChecked = true;
                    Form.systemre_0121.IsChecked = true;
                }
                Form.systemre_0021.IsReadOnly = (sender as CheckBox).IsChecked;
                Form.systemre_0121.IsReadOnly = (sender as CheckBox).IsChecked;
            }


            #endregion
            #region 启用账套的选择
            string tag;
            // A missing Tag is treated as empty so the Contains tests below can run.
            if ((sender as CheckBox).Tag == null)
                tag = "";
            else
                tag = (sender as CheckBox).Tag.ToString();
            bool ischecked = false;
            // ischecked marks a grant that involves a Tag containing "account". Either the
            // sender's own Tag has it, or the sender starts a row (x is "00") and some visible box
            // in the same panel and row has it.
            if (value)
            {
                if (tag.Contains("account"))
                {
                    ischecked = true;
                }
                else
                {
                    if (x == "00")
                    {
                        foreach (IControl i in Form.Controls)
                        {
                            if (i is CheckBox)
                            {
                                string Tags = (i as CheckBox).Tag == null ? "" : (i as CheckBox).Tag.ToString();
                                string girdcl = i.Name.Substring(i.Name.Length - 2, 2);
                                if (i.IsVisible && i.Name.Contains(panelName) && Tags.Contains("account") && girdcl == y)
                                {
                                    ischecked = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Unchecking asks for nothing and goes straight to the linkage step.
                ChangeCheck(checkName, panelName, value, x, y, tag);
                return;
            }
            // For billot_0033 this only warns when billot_0008 is off; the grant still goes ahead.
            if (!Form.billot_0008.IsChecked && checkName == "billot_0033" && value)
            {
                MessageBox.Show("注意：此权限需要同时拥有单据过账权限才生效!");
            }
            // If such a grant is made while billot_0008 is off, the user is asked to grant it too.
            // On yes, billot_0008 is checked and the linkage runs; on no, the sender is unchecked
            // again and this call runs no linkage.
            if (ischecked && !Form.billot_0008.IsChecked)
            {
                var confirmAlert = "《单据中心》中的\"允许过账\"没有被选中！\n\n如果\"允许过账\"没有选中，所有单据的过账权限都将无效。\n\n现在要选中\"允许过账\"吗？";
                MessageBox.Confirm(confirmAlert, delegate(bool cresult)
                {
                    if (cresult)
                    {
                        Form.billot_0008.IsChecked = true;
                        ChangeCheck(checkName, panelName, value, x, y, tag);
                    }
                    else
                    {
                        check.IsChecked = false;
                    }
                });
            }
            else
            {
                ChangeCheck(checkName, panelName, value, x, y, tag);
            }
            #endregion
        }
        /// <summary>
        /// 按照权限勾选状态改变界面上的其他部分
        /// </summary>
        private void ChangeCheck(string checkName, string panelName, bool value, string x, string y, string tag)
        {
            // Picks the scope of a change from the decoded name: panel corner, whole row, whole
            // column or single cell. Every path ends by recomputing selectAll.
            string operationType = "";
            // A corner box "_0000" sets every visible box whose name starts with panelName plus
            // "_". View boxes among them are locked while granted, except baseot_0020 and
            // baseot_0022.
            if (checkName.Contains("0000"))
            {
                foreach (IControl i in Form.Controls)
                {
                    if (i is CheckBox)
                    {
                        if (i.IsVisible && i.Name.Length > panelName.Length && i.Name.Substring(0, panelName.Length + 1).Equals(panelName + "_"))
                        {
                            (i as CheckBox).IsChecked = value;
                            if (i.Name != "baseot_0020" && i.Name != "baseot_0022")
                                if ((i as CheckBox).Text != null && (i as CheckBox).Text.Contains("查看") || (i as CheckBox).Hint != null && (i as CheckBox).Hint.Contains("查看"))
                                    i.IsEnabled = !value;
                        }
                    }
                }
            }
            else
                if (x == "00")
                {
                    // A box that starts a row (column 00) sets every visible box whose name
                    // contains panelName and ends in the same row digits. For saot_0025, checksave
                    // first handles saot_0024.
                    if (checkName == "saot_0025")
                    {
                        checksave(checkName, value);
                    }
                    foreach (IControl i in Form.Controls)
                    {
                        if (i is CheckBox)
                        {
                            // Here operationType holds the row digits and limitType the column
                            // digits. A column-08 box in the row is locked while granted, except
                            // in the baseinfo panel.
                            operationType = i.Name.Substring(i.Name.Length - 2, 2);
                            string limitType = i.Name.Substring(i.Name.Length - 4, 2);
                            if (i.IsVisible && i.Name.Contains(panelName) && operationType == y)
                            {
                                (i as CheckBox).IsChecked = value;
                                // sap5.10 客户编辑中与否，客户查看禁用
                                if (limitType == "08" && panelName != "baseinfo")
                                    i.IsEnabled = !value;
                            }
                        }
                    }
                }
                else if (y == "00")
                    doSelectY(checkName, panelName, value, x, tag, operationType);
                else
                {
                    // Single cell: columns 07, 09 and 02 drive the column-08 view box of their
                    // row. Other columns follow the Tag rules in doSelctSingle.
                    if (x == "07" || x == "09" || x == "02")
                        doSelectQuery(checkName, x, y, value);
                    else
                        doSelctSingle(value, x, y, tag, checkName);
                }
            // This runs after every branch. IsAllChecked also forces locked boxes back to checked.
            Form.selectAll.IsChecked = IsAllChecked();
        }

        private void checksave(string checkname, bool value)
        {
            // Granting saot_0025 forces saot_0024 on and locks it; clearing only unlocks saot_0024
            // and keeps its value.
            CheckBox ivalue = Form.FindControl<CheckBox>("saot_0024"); ;
            if (value)
                ivalue.IsChecked = true;
            ivalue.IsEnabled = !value;
        }
        /// <summary>
        /// 当选择编辑时，其他的同一行也选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void doSelectY(string checkName, string panelName, bool value, string x, string tag, string colname)
        {
            // Handles a column-header box (row 00), and the header's Tag decides which
            // neighbouring columns follow. For x "05", view and add point to column "03", while
            // edit and class point to column "07".
            bool isedit = tag.Contains("edit");
            bool isclass = tag.Contains("class");
            bool isview = tag.Contains("view");
            bool isadd = tag.Contains("add");
            string view = "0" + (int.Parse(x) - 2).ToString();
            string add = "0" + (int.Parse(x) - 2).ToString();
            string edit = "0" + (int.Parse(x) + 2).ToString();
            string clas = "0" + (int.Parse(x) + 2).ToString();
            string curentlimit = "";
            foreach (IControl i in Form.Controls)
            {
                if (i is CheckBox && i.Name.Contains(panelName))
                {
                    // For each box in the panel, colname takes its column digits and curentlimit
                    // its row digits.
                    colname = i.Name.Substring(i.Name.Length - 4, 2);
                    curentlimit = i.Name.Substring(i.Name.Length - 2, 2);
                    if (i.IsVisible && colname == x)
                    {
                        (i as CheckBox).IsChecked = value;
                    }
                    // For columns 07, 09 and 02, each row reached in the panel updates its
                    // column-08 view box, using the header's name prefix with that row's digits.
                    if (x == "07" || x == "09" || x == "02")
                        doSelectQuery(checkName, x, curentlimit, value);
                    // The Tag rules in doSelectYCol run only for rows where a box named
                    // "baseinfo_" plus x plus the row digits exists.
                    if (Form.FindControl<CheckBox>("baseinfo_" + x + curentlimit) == null)
                    { continue; }
                    doSelectYCol(isedit, i, value, panelName, colname, view, x, curentlimit, isclass, add, edit, clas, isview, isadd);
                }
            }
        }

        /// <summary>
        /// 将录入右边的所有权限都选中，或者将调阅左边的权限也都选中
        /// </summary>
        /// <param name="isedit"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="panelName"></param>
        /// <param name="colname"></param>
        /// <param name="view"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="isclass"></param>
        /// <param name="add"></param>
        /// <param name="edit"></param>
        /// <param name="clas"></param>
        /// <param name="isview"></param>
        /// <param name="isadd"></param>
        private void doSelectYCol(bool isedit, IControl col, bool value, string panelName, string colname, string view, string x, string y, bool isclass, string add, string edit, string clas, bool isview, bool isadd)
        {
            // Applies one of four rules to one box. Granting an edit column grants the view column
            // two to the left, and granting a class column grants the add column two to the left.
            // Clearing a view column clears the edit column two to the right, and clearing an add
            // column clears the class column. Only the two granting rules exclude header row 00.
            if (isedit && value != false && col.IsVisible && col.Name.Contains(panelName) && colname == view && y != "00")
            {
                (col as CheckBox).IsChecked = value;
            }
            else
                if (isclass && value != false && col.IsVisible && col.Name.Contains(panelName) && colname == add && y != "00")
                {
                    (col as CheckBox).IsChecked = value;
                }
                else
                    if (isview && value == false && col.IsVisible && col.Name.Contains(panelName) && colname == edit)
                    {
                        (col as CheckBox).IsChecked = value;

                    }
                    else
                        if (isadd && value == false && col.IsVisible && col.Name.Contains(panelName) && colname == clas)
                        {
                            (col as CheckBox).IsChecked = value;
                        }
        }

        /// <summary>
        /// Keeps the column-08 view box of a row in step with the boxes in columns 09, 07 and 02.
        /// Example: granting "baseinfo_0903" checks "baseinfo_0803" and keeps it disabled while
        /// 0903 stays checked.
        /// </summary>
        private void doSelectQuery(string checkName, string x, string y, bool value)
        {
            CheckBox checkQuery = null;
            string queryName = checkName.Substring(0, checkName.Length - 4) + "08" + y;
            checkQuery = Form.FindControl<CheckBox>(queryName);
            if (checkQuery == null)
                return;
            // The partner must be labelled as a view box; a non-null Hint or Text without "查看"
            // ends the method here.
            if (checkQuery.Hint != null && !checkQuery.Hint.Contains("查看"))
                return;
            if (checkQuery.Text != null && !checkQuery.Text.Contains("查看"))
                return;
            // Clearing a dependent never clears the view box; it only affects the lock decided
            // below.
            if (value)
                checkQuery.IsChecked = value;
            string printName = checkName.Substring(0, checkName.Length - 4) + "09" + y;
            string derivedName = checkName.Substring(0, checkName.Length - 4) + "07" + y;
            string tipName = checkName.Substring(0, checkName.Length - 4) + "02" + y;
            CheckBox check_print = Form.FindControl<CheckBox>(printName);
            CheckBox check_derived = Form.FindControl<CheckBox>(derivedName);
            CheckBox check_tip = Form.FindControl<CheckBox>(tipName);
            bool print = check_print != null ? check_print.IsChecked : false;
            bool derived = check_derived != null ? check_derived.IsChecked : false;
            bool tip = check_tip != null ? check_tip.IsChecked : false;
            // The view box is locked while any of the three dependents is checked and unlocked
            // once none is; a dependent that does not exist counts as unchecked.
            checkQuery.IsEnabled = !print && !derived && !tip;
        }

        /// <summary>
        /// 当只选中其中的某一项的时候，查找其对应的查询权限或者查看权限
        /// </summary>
        /// <param name="value"></param>
        /// <param name="checkname"></param>
        /// <param name="industry"></param>
        /// <param name="Limit"></param>
        private void doSelctSingle(bool value, string x, string y, string tag, string checkName)
        {
            // headName keeps the name up to the first column digit: for "baseinfo_0503" it is
            // "baseinfo_0", and 5 - 2 = 3 gives "baseinfo_0303". Granting an edit or class cell
            // grants the cell two columns to the left. Clearing a view or add cell clears the cell
            // two columns to the right. Other cases change nothing.
            int x_int = int.Parse(x);
            CheckBox check = null;
            string headName = checkName.Substring(0, checkName.Length - 3);
            if (tag.Contains("edit") && value)
            {
                check = Form.FindControl<CheckBox>(headName + (x_int - 2).ToString() + y);
                if (check != null) check.IsChecked = value;
            }
            else
                if (tag.Contains("class") && value)
                {
                    check = Form.FindControl<CheckBox>(headName + (x_int - 2).ToString() + y);
                    if (check != null) check.IsChecked = value;
                }
                else if (tag.Contains("view") && !value)
                {
                    check = Form.FindControl<CheckBox>(headName + (x_int + 2).ToString() + y);
                    if (check != null) check.IsChecked = value;
                }
                else if (tag.Contains("add") && !value)
                {
                    check = Form.FindControl<CheckBox>(headName + (x_int + 2).ToString() + y);
                    if (check != null) check.IsChecked = value;
                }
        }

        /// <summary>
        /// 计算已经选择的CheckBox
        /// </summary>
        /// <returns></returns>
        public void doloading(object sender, EventArgs e)
        {
            // Recomputes selectAll from the current state of the boxes.
            Form.selectAll.IsChecked = IsAllChecked();
        }

        #region 为解决效能做的代码
        /// <summary>
        /// 查询要找的字符
        /// </summary>
        /// <param name="limitstr"></param>
        /// <returns></returns>
        public void doFindLimit(object sender, EventArgs e)
        {
            // CheckError is given the empty-text condition and its prompt. If the search text
            // differs from the last one, the match list is rebuilt and the cursor reset.
            UIUtils.CheckError(this.Form.limittextfiled.Text == "", "请输入要查找的内容！");
            if (limitstr != this.Form.limittextfiled.Text)
            {
                SetLimitCheckBoxList();
                // The cursor starts just outside the list: at Count for "《" and at -1 otherwise,
                // so the step below lands on the last or the first match. Example: three matches
                // and a forward search give -1, then 0.
                if (sender is Button && (sender as Button).Text == "《")
                    checkboxturn = limitcheckboxlist.Count;
                else
                    checkboxturn = -1;
            }
            if (sender is Button && (sender as Button).Text == "《")
                checkboxturn--;
            else
                checkboxturn++;
            limitstr = this.Form.limittextfiled.Text;
            if (limitcheckboxlist == null || limitcheckboxlist.Count == 0)
            {
                MessageBox.Show("没有符合要求的权限！");
            }
            else
                if (checkboxturn > limitcheckboxlist.Count - 1)
                {
                    MessageBox.Show("已超过查询结果尾部！");
                    checkboxturn--;
                }
                else
                    if (checkboxturn < 0)
                    {
                        MessageBox.Show("已超过查询结果尾部！");
                        checkboxturn++;
                    }
                    else
                    {
                        string name = ((IHashObject)limitcheckboxlist[checkboxturn]).GetValue<string>("name");
                        string name_old = string.Empty;
                        string name_new = string.Empty;

                        // The matches on either side are set back to blue, so the match that was
                        // green before loses its highlight whichever way the user moves.
                        if (checkboxturn < limitcheckboxlist.Count - 1)
                            name_new = ((IHashObject)limitcheckboxlist[checkboxturn + 1]).GetValue<string>("name");
                        if (checkboxturn >= 1)
                            name_old = ((IHashObject)limitcheckboxlist[checkboxturn - 1]).GetValue<string>("name");

                        if (name_new != string.Empty)
                        {
                            CheckBox check_new = Form.FindControl<CheckBox>(name_new);
                            check_new.TextColor = "blue";
                        }
                        if (name_old != string.Empty)
                        {
                            CheckBox check_old = Form.FindControl<CheckBox>(name_old);
                            check_old.TextColor = "blue";
                        }

                        CheckBox check = Form.FindControl<CheckBox>(name);
                        // The tab page has the box's name without its "_" and four digits. Its
                        // PageControl's name without the five-character "pagec" suffix is the menu
                        // button. Example: "5_0|_0103" maps to tab "5_0|", and "btn24pagec" maps
                        // to "btn24".
                        TabPage tab = Form.FindControl<TabPage>(name.Substring(0, name.Length - 5));
                        Button button = Form.FindControl<Button>(((tab.Parent as PageControl).Name.Substring(0, (tab.Parent as PageControl).Name.Length - 5)));

                        check.TextColor = "green";
                        showTab(button, null);
                        PageControl pageControl = (PageControl)tab.Parent;
                        // SelectedTabIndex is set to the number of visible tab pages before the
                        // target, so hidden tabs ahead of it are not counted.
                        int index = 0;
                        foreach (TabPage item in pageControl.Items)
                        {
                            if (item == tab)
                            {
                                break;
                            }
                            if (item.IsVisible)
                            {
                                index++;
                            }
                            continue;
                        }
                        pageControl.SelectedTabIndex = index;
                        check.Focus();
                    }
        }

        /// <summary>
        /// 整理符合查询条件的权限（需注意：这里所保存的CheckBox依赖页面的数据加载，并且对隐藏栏目需进行判断）
        /// </summary>
        private void SetLimitCheckBoxList()
        {
            // The current menu button is the first of btn0 to btn22 whose text is blue. The corner
            // box ("_0000") of the selected tab of its PageControl marks where the walk over
            // Form.Controls begins.
            limitcheckboxlist.Clear();
            Button currentButton = null;
            string tabControlName = string.Empty;
            string nextableName = string.Empty;
            for (int i = 0; i < 23; i++)
            {
                currentButton = Form.FindControl<Button>("btn" + i.ToString());
                if (currentButton == null)
                    continue;
                if (currentButton.TextColor != "blue")
                    continue;
                tabControlName = "btn" + i.ToString() + "pagec";
                PageControl pc = Form.FindControl<PageControl>(tabControlName);
                nextableName = ((pc.SelectedTab).Name).ToString() + "_0000";
                break;
            }
            // The first pass covers visible boxes from the marker to the end. The second pass
            // wraps from the start up to the marker, so matches run from the current tab round to
            // the others.
            bool isStart = false;
            foreach (IControl control in Form.Controls)
            {
                if (!(control is CheckBox))
                    continue;
                if (!control.IsVisible)
                    continue;
                if ((control as CheckBox).Name == nextableName)
                    isStart = true;
                if (!isStart)
                    continue;
                // A box whose text lacks the search text is painted black, unless its text is null
                // or empty. A match is painted blue and recorded only when its tab page and a
                // visible menu button can be found.
                if ((control as CheckBox).Text == null || (control as CheckBox).Text.IndexOf(Form.limittextfiled.Text) == -1)
                {
                    if ((control as CheckBox).Text == null || (control as CheckBox).Text == "")
                        continue;
                    (control as CheckBox).TextColor = "black";
                    continue;
                }
                TabPage tabpage = Form.FindControl<TabPage>((control as CheckBox).Name.Substring(0, (control as CheckBox).Name.Length - 5));
                if (tabpage == null)
                    continue;
                Button button = Form.FindControl<Button>((((tabpage as TabPage).Parent as PageControl).Name.Substring(0, ((tabpage as TabPage).Parent as PageControl).Name.Length - 5)));
                if (button == null)
                    continue;
                if (!button.IsVisible)
                    continue;
                IHashObject lee = new HashObject();
                lee["name"] = (control as CheckBox).Name;
                lee["text"] = (control as CheckBox).Text;
                (control as CheckBox).TextColor = "blue";
                limitcheckboxlist.Add(lee);
            }
            // This pass does not test the box's own visibility and stops at the marker box.
            foreach (IControl control in Form.Controls)
            {
                if (!(control is CheckBox))
                    continue;
                if ((control as CheckBox).Name == nextableName)
                    break;
                if ((control as CheckBox).Text == null || (control as CheckBox).Text.IndexOf(Form.limittextfiled.Text) == -1)
                {
                    if ((control as CheckBox).Text == null || (control as CheckBox).Text == "")
                        continue;
                    (control as CheckBox).TextColor = "black";
                    continue;
                }
                TabPage tabpage = Form.FindControl<TabPage>((control as CheckBox).Name.Substring(0, (control as CheckBox).Name.Length - 5));
                if (tabpage == null)
                    continue;
                Button button = Form.FindControl<Button>((((tabpage as TabPage).Parent as PageControl).Name.Substring(0, ((tabpage as TabPage).Parent as PageControl).Name.Length - 5)));
                if (button == null)
                    continue;
                if (!button.IsVisible)
                    continue;
                IHashObject lee = new HashObject();
                lee["name"] = (control as CheckBox).Name;
                lee["text"] = (control as CheckBox).Text;
                (control as CheckBox).TextColor = "blue";
                limitcheckboxlist.Add(lee);

            }
        }
        #endregion

        #region QP 动态创建权限组建
        private void initplug()
        {
            //初始化权限名称
            LimitName.Add("0", "");
            LimitName.Add("1", "录入");
            LimitName.Add("2", "过账");
            LimitName.Add("3", "调阅");
            LimitName.Add("4", "打印");
            LimitName.Add("5", "导出");
            LimitName.Add("6", "导入");
            LimitName.Add("7", "查询");
            LimitName.Add("8", "打印");
            LimitName.Add("9", "导出");
            LimitName.Add("10", "查看");
            LimitName.Add("11", "添加");
            LimitName.Add("12", "修改");
            LimitName.Add("13", "分类");
            LimitName.Add("14", "停用");
            LimitName.Add("15", "删除");
            LimitName.Add("16", "打印");
            LimitName.Add("17", "导出");
            LimitName.Add("18", "导入");
            LimitName.Add("19", "查看");

            // Each plug-in in the server context's pluglist becomes a menu button, a tab in
            // tabSettings and a PageControl of generated tab pages. The numbering continues after
            // the highest existing button number and Tag.
            IList pluglist = (IList)((Galbenia.Windows.Controls.GamlContext)ServerContext)["pluglist"];
            int btnindex = 0;
            int tag = 0;
            CreateBtnIndex(ref btnindex, ref tag);
            for (int k = 0; k < pluglist.Count; k++)
            {
                IHashObject plug = (IHashObject)pluglist[k];
                Button btnplugnew = new Button();
                btnplugnew.Name = "btn" + btnindex++;
                // Names longer than five characters are cut to their first five plus "...", and
                // the full name becomes the hint.
                btnplugnew.Text = plug["plugname"].ToString().Length > 5 ? plug["plugname"].ToString().Substring(0, 5) + "..." : plug["plugname"].ToString();
                if (plug["plugname"].ToString().Length > 5)
                    btnplugnew.Hint = plug["plugname"].ToString();

                btnplugnew.Click += new EventHandler(showTab);
                btnplugnew.Width = 90;
                // The Tag is the tab index that showTab will select, so it has to match the
                // position the new tab page takes in tabSettings.
                btnplugnew.Tag = tag++;
                TabPage tabpage = new TabPage();
                tabpage.Caption = plug["plugname"].ToString();
                VPanel vpanel = new VPanel();
                tabpage.Content = vpanel;
                PageControl pageToAdd = new PageControl();
                // The "pagec" suffix is what doFindLimit and SetLimitCheckBoxList strip off to get
                // back to the button name.
                pageToAdd.Name = btnplugnew.Name + "pagec";
                vpanel.Items.Add(pageToAdd);
                pageToAdd.Height = 490;

                List<TabPage> tabpages = CreateTabPage(Convert.ToInt32(plug["id"]));

                tabpages.ForEach(m => pageToAdd.Items.Add(m));

                BindTabPage(Convert.ToInt32(plug["id"]), tabpages);
                // A plug-in without tab pages gets neither a button nor a tab. Both counters are
                // stepped back so the next plug-in reuses the number and the index.
                if (tabpages.Count > 0)
                {
                    Form.ManageList.Items.Add(btnplugnew);
                    Form.tabSettings.Items.Add(tabpage);
                }
                else
                {
                    btnindex--;
                    tag--;
                }
            }
            Form.ResetControls();
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="btnindex"></param>
        /// <param name="tag"></param>
        private void CreateBtnIndex(ref int btnindex, ref int tag)
        {
            // Finds the highest number among the ManageList button names and the highest Tag, then
            // returns one more of each. Example: with buttons up to btn23 and a largest Tag of 15,
            // the first plug-in becomes btn24 with Tag 16. An empty list leaves both at 0.
            if (Form.ManageList.Items.Count == 0)
                return;
            for (int i = 0; i < Form.ManageList.Items.Count; i++)
            {
                int _btnindex = Convert.ToInt32((Form.ManageList.Items[i] as Button).Name.Replace("btn", ""));
                if (btnindex < _btnindex)
                    btnindex = _btnindex;
                int _tag = Convert.ToInt32((Form.ManageList.Items[i] as Button).Tag);
                if (tag < _tag)
                    tag = _tag;
            }
            btnindex = btnindex + 1;
            tag = tag + 1;
        }

        /// <summary>
        /// 绑定每个页面类型
        /// </summary>
        /// <param name="plugid">插件ID</param>
        /// <returns></returns>
        private List<TabPage> CreateTabPage(int plugid)
        {
            // Builds one tab page for each limit type the service reports; only the codes 0 to 4
            // have captions here. The Name is the plug id, "_", the type and "|", so plug 5 with
            // type 0 gives "5_0|", which later prefixes its check box names and Tags.
            Dictionary<string, string> limittype = new Dictionary<string, string>();
            limittype.Add("0", "单据权限");
            limittype.Add("1", "报表权限");
            limittype.Add("2", "基本信息");
            limittype.Add("3", "菜单权限");
            limittype.Add("4", "其他权限");
            List<TabPage> tabpages = new List<TabPage>();

            IList pagetypes = Service.GetPageType(plugid);
            foreach (IHashObject pagetype in pagetypes)
            {
                TabPage tabpage = new TabPage
                {
                    Caption = limittype[pagetype.GetValue<string>("limittype")],
                    Name = string.Format("{0}_{1}|", plugid, pagetype.GetValue<string>("limittype")),
                    Tag = pagetype.GetValue<string>("limittype")
                };
                tabpages.Add(tabpage);
            }

            return tabpages;
        }

        /// <summary>
        /// 绑定页面控件
        /// </summary>
        /// <param name="tabpages"></param>
        private void BindTabPage(int plugid, List<TabPage> pages)
        {
            foreach (TabPage page in pages)
            {
                // Row numbering restarts on each page, so generated names are unique only together
                // with the page name prefix.
                LimitPointIndexX = 0;//新建每个VPanel的时候，初始化一次
                VPanel vpanel = new VPanel();
                page.Content = vpanel;
                // A type "4" page is built from one flat list of permissions; other types get one
                // row for each item returned by GetPageList.
                if (page.Tag.ToString() == "4")
                {
                    BindCheckBox(plugid, vpanel, page.Tag.ToString(), page.Name);
                }
                else
                {
                    IList list = Service.GetPageList(plugid, Convert.ToInt32(page.Tag));
                    for (int j = 0; j < list.Count; j++)
                    {
                        IHashObject data = (IHashObject)list[j];
                        BindCheckBox(plugid, vpanel, page.Tag.ToString(), page.Name, data);


                    }
                }
            }
        }

        /// <summary>
        /// 绑定页面权限控件
        /// </summary>
        /// <param name="data"></param>
        private void BindCheckBox(int plugid, VPanel vpanel, string type, string plugname, IHashObject data)
        {
            // Builds one data row. It fetches the item's permissions for the role or operator,
            // using typeid and falling back to ugid, and builds the header first if the panel has
            // no name yet. It then adds a leading box in column 00 and one box per permission from
            // column 01 on, all on row LimitPointIndexX.
            int colIndex = 0;
            IList list;
            //单据权限另外读取

            list = Service.GetTabPage(plugid, Convert.ToInt32(data["id"]), PageParams.GetValue<bool>("setGroupLimit", false), type, PageParams.GetValue<string>("typeid", PageParams.GetValue<string>("ugid")));


            // InitVpanel names the panel for types 0 to 3, so the header is built once per page
            // and takes row 00, and data rows start at 01.
            if (String.IsNullOrEmpty(vpanel.Name))
                InitVpanel(vpanel, type, plugname, list);

            #region insert data (left)
            HPanel hpanelleft = new HPanel();
            CheckBox leftcheckbox = new CheckBox()
                {
                    Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00"),
                    Tag = plugname
                };
            leftcheckbox.Change += new EventHandler(doCheckValueChange);
            vpanel.Items.Add(hpanelleft);
            leftcheckbox.Text = data["name"].ToString();
            hpanelleft.Items.Add(leftcheckbox);
            this.Form.Controls.Add(hpanelleft);
            this.Form.Controls.Add(leftcheckbox);

            #endregion
            #region insert data (right)
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                // Each permission box gets the Tag plugname + id + "_plug", which SaveLimit
                // parses. Its state comes from the item's lim field, and its hint is the row name
                // plus the LimitName caption. Example: the second data row of page "5_0|" is named
                // "5_0|_0002", "5_0|_0102" and so on.
                CheckBox leftcheckbox2 = new CheckBox()
                {
                    Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00"),
                    Tag = plugname + item["id"].ToString() + "_plug"
                };
                leftcheckbox2.Change += new EventHandler(doCheckValueChange);
                leftcheckbox2.IsChecked = Convert.ToBoolean(item["lim"]);
                leftcheckbox2.Hint = data["name"].ToString() + LimitName[item["limittype"].ToString()].ToString();
                hpanelleft.Items.Add(leftcheckbox2);
                this.Form.Controls.Add(leftcheckbox2);
            }
            #endregion
            // Moves to the next row for the following item on this page.
            LimitPointIndexX++;
        }


        /// <summary>
        /// 绑定页面权限控件
        /// </summary>
        private void BindCheckBox(int plugid, VPanel vpanel, string type, string plugname)
        {
            // Builds a type-4 page. Permissions are fetched with item id 0, and each gets its own
            // HPanel line with its qxname as text. All of them share row LimitPointIndexX and take
            // columns 01, 02 and so on.
            int colIndex = 0;
            IList list;
            //单据权限另外读取

            list = Service.GetTabPage(plugid, 0, PageParams.GetValue<bool>("setGroupLimit", false), type, PageParams.GetValue<string>("typeid", PageParams.GetValue<string>("ugid")));


            // For type 4, InitVpanel builds only the corner box at row 00, leaves the panel
            // unnamed and moves the row on, so the boxes below sit on row 01.
            if (String.IsNullOrEmpty(vpanel.Name))
                InitVpanel(vpanel, type, plugname, list);


            #region insert data (left)

            CheckBox rightcheckbox = new CheckBox()
            {
                Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00"),
                Tag = plugname
            };
            rightcheckbox.Change += new EventHandler(doCheckValueChange);
            this.Form.Controls.Add(rightcheckbox);
            #endregion
            #region insert data (right)

            for (int i = 0; i < list.Count; i++)
            {
                HPanel hpanelright = new HPanel();
                IHashObject item = (IHashObject)list[i];
                CheckBox leftcheckbox2 = new CheckBox()
                {
                    Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00"),
                    Tag = plugname + item["id"].ToString() + "_plug"
                };
                leftcheckbox2.Change += new EventHandler(doCheckValueChange);

                leftcheckbox2.IsChecked = Convert.ToBoolean(item["lim"]);
                leftcheckbox2.Text = item["qxname"].ToString();
                hpanelright.Items.Add(leftcheckbox2);
                this.Form.Controls.Add(hpanelright);
                vpanel.Items.Add(hpanelright);
                this.Form.Controls.Add(leftcheckbox2);
            }
            #endregion
            LimitPointIndexX++;
        }

        /// <summary>
        /// 初始化VPanel
        /// </summary>
        private void InitVpanel(VPanel vpanel, string type, string plugname, IList list)
        {
            // Builds the coloured header line of a plug-in page. Its first box uses column 00 on
            // the current row, which is row 00 at first, so its name ends in "_0000". For types 0
            // to 3, one header box follows for each permission column, captioned from LimitName.
            // Checking the corner selects the whole page, and a column header box selects its
            // column.
            int colIndex = 0;
            Brush brush = new SolidColorBrush(Color.FromArgb(255, 24, 137, 191));
            HPanel hpanelleft = new HPanel();
            vpanel.Items.Add(hpanelleft);
            this.Form.Controls.Add(vpanel);
            CheckBox leftVpanelCheck = new CheckBox();
            HSpacer oHSpacer = new HSpacer();
            hpanelleft.Items.Add(leftVpanelCheck);
            this.Form.Controls.Add(hpanelleft);
            this.Form.Controls.Add(leftVpanelCheck);
            leftVpanelCheck.Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00");
            leftVpanelCheck.Tag = plugname;
            leftVpanelCheck.Change += new EventHandler(doCheckValueChange);
            leftVpanelCheck.TextColor = "white";
            // Types 0 to 3 name the panel "vpanel_" plus the page name, "_" and the type, so later
            // rows do not build the header again. Type 4 leaves it unnamed and returns after the
            // corner box.
            switch (type)
            {
                case "0":
                    vpanel.Name = string.Format("vpanel_{0}_{1}", plugname, type);
                    vpanel.Width = 660;
                    hpanelleft.BackColor = brush;
                    hpanelleft.Width = 658;
                    leftVpanelCheck.Width = 150;
                    leftVpanelCheck.Text = "单据";
                    oHSpacer.Width = 40;
                    break;
                case "1":
                    vpanel.Name = string.Format("vpanel_{0}_{1}", plugname, type);
                    vpanel.Width = 643;
                    hpanelleft.BackColor = brush;
                    hpanelleft.Width = 643;
                    leftVpanelCheck.Width = 150;
                    leftVpanelCheck.Text = "报表";
                    oHSpacer.Width = 235;
                    break;
                case "2":
                    vpanel.Name = string.Format("vpanel_{0}_{1}", plugname, type);
                    vpanel.Width = 660;
                    hpanelleft.BackColor = brush;
                    hpanelleft.Width = 658;
                    leftVpanelCheck.Width = 150;
                    leftVpanelCheck.Text = "基本信息";
                    oHSpacer.Width = 40;
                    break;
                case "3":
                    vpanel.Name = string.Format("vpanel_{0}_{1}", plugname, type);
                    vpanel.Width = 670;
                    hpanelleft.BackColor = brush;
                    hpanelleft.Width = 658;
                    leftVpanelCheck.Width = 150;
                    leftVpanelCheck.Text = "菜单";
                    oHSpacer.Width = 410;
                    break;
                case "4":
                    vpanel.HAlign = HorizontalAlignment.Left;
                    vpanel.Width = 660;
                    hpanelleft.BackColor = brush;
                    hpanelleft.Width = 658;
                    leftVpanelCheck.Text = "其他";
                    oHSpacer.Width = 462;
                    hpanelleft.Items.Add(oHSpacer);
                    // Type 4 still uses up the header row before it returns, so its data sit on
                    // row 01.
                    LimitPointIndexX++;
                    return;
                default:
                    break;
            }
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];

                CheckBox col = new CheckBox()
                 {
                     Name = plugname + "_" + (colIndex++).ToString("00") + LimitPointIndexX.ToString("00"),
                     Tag = plugname
                 };
                col.Change += new EventHandler(doCheckValueChange);
                hpanelleft.Items.Add(col);

                this.Form.Controls.Add(col);
                col.TextColor = "white";
                // Header column boxes are 50 wide on bill pages and 70 on report pages; other
                // types keep the default width.
                if (type == "0")
                    col.Width = 50;
                else if (type == "1")
                    col.Width = 70;
                col.Text = LimitName[item["limittype"].ToString()].ToString();
            }
            // The row counter moves past the header so the next data row starts at 01, and the
            // spacer goes after the column boxes.
            LimitPointIndexX++;
            hpanelleft.Items.Add(oHSpacer);
        }
        #endregion
        #endregion
    }
}
