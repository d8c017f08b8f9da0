/*
 * Page for customising how bill numbers are built, one bill category at a time. Initialize first
 * shows the category buttons the user's menu permissions allow. It then selects the first visible
 * one, which loads that category's bills into the grid and records the button in _lastButton.
 * Every later action (settings dialog, apply-to-all, rule config, clear, clear all) ends by
 * calling doChangeCategory with _lastButton, which reloads the same category. _lastButton
 * therefore must point at a real button before any of them runs. doAfter and doCellRendering work
 * on the loaded rows: doAfter normalises empty codes to 无, and doCellRendering colours cells by
 * whether a code exists.
 */
using System;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CommonAttribute;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Service
{
    /// <summary>
    /// 单据编号自定义
    /// </summary>
    public class BillNumberCustomDefineAction : PageAction<BillNumberCustomDefineForm, CarpaServer.Service.Proxy.BillNumberCustomDefineServiceProxy>
    {
        /// <summary>
        /// 记录上一次摁下的按钮
        /// </summary>
        private Button _lastButton;
        /// <summary>
        /// Sets up buttons before the help text, so the grid is already loaded with the first
        /// permitted category when the labels are written.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            GetBtnLimit();
            // The help text depends on the IfSType flag. When it is set, the default pattern
            // includes a branch-number segment.
            if(SysData.IfSType)
                Form.lable1.Text = "1、当在【全局配置】中勾选【系统自动生成单据编号】且单据样式设置为无时，系统默认单据样式为【单据类型前缀-分支机构编号-T-YYYYMMDD-流水号】。\n   例：分支机构编号为001,采购订单为JD-001-T-2010-08-28-0001。";
            else
                Form.lable1.Text = "1、当在【全局配置】中勾选【系统自动生成单据编号】且单据样式设置为无时，系统默认单据样式为【单据类型前缀-T-YYYYMMDD-流水号】。例：采购订单为JD-T-2010-08-28-0001。";
            // When IfQP is set, the notes also mention the bills excluded from the global
            // configuration and the limit on repair-estimate bills.
            if (SysData.IfQP)
            {
                Form.lable2.Text = "2、全局配置功能对单据编号设置中的所有单据有效(除积分调整单，消费调整单外)。";
                Form.lable3.Text = "3、每一栏中允许录入字母或汉字，也可以从弹出的选择框中选择（维修估价单不能选择经手人编号，没有仓库的单据不能选择仓库编号）。";
            }
            else
            {
                Form.lable2.Text = "2、全局配置功能对单据编号设置中的所有单据有效。";
                Form.lable3.Text = "3、每一栏中允许录入字母或汉字，也可以从弹出的选择框中选择（没有仓库的单据不能选择仓库编号）。";
            }
            if (SysData.IfSType)
                Form.lable4.Text = "4、系统默认第一项为单据类型前缀，第二项为分支机构编号，用户不能修改。最后一项为流水号，可以在全局配置中设置。";
            else
                Form.lable4.Text = "4、系统默认第一项为单据类型前缀，用户不能修改。最后一项为流水号，可以在全局配置中设置。";
            Form.lable5.Text = "5、单据编号长度（加流水号）不能超过200个字符。";
            // In the V1 version, the stock category button gets a different caption.
            if (AppUtilsClient.IsV1Version())
            {
                Form.limit_menu_stock.Text = "仓储类";
            }
        }
        /// <summary>
        /// 得到按钮的权限
        /// </summary>
        private void GetBtnLimit()
        {
            // Each category button's visibility comes straight from its menu permission flag in
            // SysData.
            Form.limit_menu_sale.IsVisible = SysData.LIMIT_MENU_SALE;
            Form.limit_menu_buy.IsVisible = SysData.LIMIT_MENU_BUY;
            Form.limit_menu_stock.IsVisible = SysData.LIMIT_MENU_STOCK;
            Form.limit_menu_come.IsVisible = SysData.LIMIT_MENU_COME;
            Form.limit_menu_finance.IsVisible = SysData.LIMIT_MENU_FINANCE;
            // The fixed-asset button keeps any visibility the form layout gave it, and is hidden
            // further if the permission is missing.
            Form.limit_menu_fixe.IsVisible = Form.limit_menu_fixe.IsVisible && SysData.LIMIT_MENU_FIXE;
            // The two repair buttons are mutually exclusive. The IfQP flag picks which one shows
            // when repair permission exists.
            Form.limit_menu_repair.IsVisible = SysData.LIMIT_MENU_REPAIR && !SysData.IfQP;
            Form.limit_menu_repair1.IsVisible = SysData.LIMIT_MENU_REPAIR && SysData.IfQP;
            // The order here decides which category opens first. Note that repair comes before
            // come, unlike the assignments above. The other button is not set here, so its
            // visibility is whatever the layout gives it.
            string[] btnName = new string[]{"limit_menu_sale",
                                            "limit_menu_buy",
                                            "limit_menu_stock",
                                            "limit_menu_repair",
                                            "limit_menu_come",
                                            "limit_menu_finance",
                                            "limit_menu_repair1",
                                            "other",
                                            "limit_menu_fixe"};
            for (int i = 0; i < 9; i++)
            {
                // Each candidate is stored in _lastButton before testing. This is required because
                // doChangeCategory reads _lastButton to reset its colour before switching. If no
                // button is visible, the loop ends with _lastButton on the last one and nothing is
                // loaded.
                _lastButton = Form.FindControl(btnName[i]) as Button;
                if (_lastButton.IsVisible)
                {
                    doChangeCategory(_lastButton, null);
                    return;
                }
            }
        }
        #region 单据编号自定义
        /// <summary>
        /// 显示设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void showSettings(Object sender, EventArgs e)
        {
            // Nothing happens without a selected row.
            IHashObject hashdata = Form.grid.SelectedRowData;
            if (hashdata == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(BillNumberSettingAction));
            Form form = action.Form;
            // The selected bill's type and name are handed to the settings page as the page
            // parameters bill and billName.
            action.PageParams.Add("bill", hashdata["billtype"]);
            action.PageParams.Add("billName", hashdata["billname"]);
            action.ExecuteModal();
            form.Ok += (sendPup, ePup) =>
            {
                IHashObject result = new HashObject();
                result["billType"] = Form.currentType.Value;
                // After the settings dialog's OK, the grid is reloaded for the category still
                // highlighted.
                doChangeCategory(_lastButton, e);
            };
        }
        /// <summary>
        /// 应用到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void applyto(Object sender, EventArgs e)
        {
            // Confirms twice when the selected format uses warehouse or department segments.
            IHashObject hashdata = Form.grid.SelectedRowData;
            if (hashdata == null) return;
            string tip = "您确定要把当前单据的编号设置应用到所有单据吗？";
            MessageBoxConfirm.ConfirmOk(tip, () =>
            {
                // The flags come from the displayed code text. For example, a billcode containing
                // 仓库编号 but not 部门编号 gives IfKType true and ifdtype false. That selects the
                // no-warehouse warning and later calls doApplyTo(hashdata, 1, 0).
                bool IfKType = hashdata["billcode"].ToString().Contains("仓库编号");
                bool ifdtype = hashdata["billcode"].ToString().Contains("部门编号");
                if (IfKType && ifdtype)
                    tip = string.Format("没有仓库的单据（如受托代销结算单等）和没有部门(盘点单)的单据，将不被更新为当前格式设置，请确认是否继续？");
                else if (IfKType || ifdtype)
                    tip = string.Format("{0}，将不被更新为当前格式设置，请确认是否继续？", IfKType ? "没有仓库的单据（如受托代销结算单等）" : "没有部门的单据（如盘点单)");
                // The second confirmation only appears when a segment that some bills cannot use
                // is present. Otherwise the format is applied straight away with both flags 0.
                if (IfKType && ifdtype)
                {
                    MessageBoxConfirm.ConfirmOk(tip, () =>
                        {
                            doApplyTo(hashdata, IfKType ? 1 : 0, ifdtype ? 1 : 0);
                        });

                }
                else if (IfKType || ifdtype)
                {
                    MessageBoxConfirm.ConfirmOk(tip, () =>
                        {
                            doApplyTo(hashdata, IfKType ? 1 : 0, ifdtype ? 1 : 0);
                        });

                }
                else
                {
                    doApplyTo(hashdata, IfKType ? 1 : 0, ifdtype ? 1 : 0);
                }
            });
        }
        /// <summary>
        /// 应用到当前编号设置
        /// </summary>
        /// <param name="hashdata">当前自定义编号设置对象</param>
        private void doApplyTo(IHashObject hashdata, int IfKType, int Ifdtype)
        {
            // billtype is converted to an int through its string form, and the two flags are sent
            // as 1 or 0. The callback reloads the current category once the server call completes.
            Service.ApplyTo(Convert.ToInt32(hashdata["billtype"].ToString()), IfKType, Ifdtype, resultService =>
            {
                doChangeCategory(_lastButton, null);
            });
        }
        /// <summary>
        /// 单据编码规则设置
        /// </summary>
        public void config(Object sender, EventArgs e)
        {
            // Closed is attached before ExecuteModal, so the grid is reloaded whenever the rule
            // dialog closes, whichever way it is closed.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CodeConfigAction));
            action.Form.Closed += (sender_, e_) =>
            {
                doChangeCategory(_lastButton, e);
            };
            action.ExecuteModal();
        }
        /// <summary>
        ///  切换单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeCategory(Object sender, EventArgs e)
        {
            // sender must be a Button, because its Tag supplies the bill types to load.
            Button clickButton = (Button)sender;
            // Clears the highlight on the previously selected button before switching. This
            // dereferences _lastButton, so it must not be null here.
            _lastButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastButton = clickButton;
            // The highlight colour depends on the version: yellow for V1, blue otherwise.
            clickButton.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            Object billType = clickButton.Tag;
            // The current type is kept on the form so later actions can read it.
            Form.currentType.Value = billType;
            IHashObject param = new HashObject();
            param["strbilltypes"] = billType;
            // Unlike Clear and ApplyTo, GetChangeCategory returns its data directly, and that data
            // becomes the grid's DataSource.
            Form.grid.DataSource = Service.GetChangeCategory(param);
            // The caption shows the clicked button's text after the prefix 当前类型.
            Form.currentCategory.Text = "当前类型：" + clickButton.Text;
        }
        /// <summary>
        /// 修改编号在界面里显示的方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellRendering(Object sender, DataGridCellRenderingEventArgs e)
        {
            XWGrid grid = (XWGrid)sender;
            IHashObject rowData = grid.GetRowData(e.RowIndex);
            // The bill name column keeps its default colour. Every other cell in the row is
            // coloured by the row's billcode.
            if (e.Column.DataField != "billname")
            {
                // An empty or missing billcode and the placeholder 无 both count as having no
                // custom format and show red. Any other value shows green.
                if (rowData.GetValue<string>("billcode", "") == "" || rowData.GetValue<string>("billcode", "") == "无")
                {
                    e.TextColor = "red";
                }
                else
                {
                    e.TextColor = "green";
                }
            }
        }
        /// <summary>
        /// 清除单据编号自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClear(Object sender, EventArgs e)
        {
            // Clearing needs a selected row. That whole row is sent to the server.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            MessageBoxConfirm.ConfirmOk("确定要清除当前单据的自定义编号格式吗？", () =>
            {
                Service.Clear(data, resultService =>
                    {
                        // The result is a bool. CheckAlert receives its negation as the first
                        // argument, and the message is chosen to match the outcome.
                        string msg = resultService ? "成功清除单据编号自定义！" : "清除单据编号自定义失败！";
                        UIUtils.CheckAlert(!resultService, msg);
                        IHashObject result = new HashObject();
                        result["billType"] = Form.currentType.Value;
                        // The grid is reloaded whether the clear succeeded or failed.
                        doChangeCategory(_lastButton, e);
                    });
            });
        }
        /// <summary>
        /// 清除所有单据编号自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void clearall(Object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("确定要清除所有单据的自定义编号格式吗？", () =>
            {
                // Clear all takes no row and goes through the same result message and reload as
                // doClear.
                Service.ClearAll(resultService =>
                {
                    string msg = resultService ? "成功清除单据编号自定义！" : "清除单据编号自定义失败！";
                    UIUtils.CheckAlert(!resultService, msg);
                    doChangeCategory(_lastButton, e);
                });
            });
        }
        /// <summary>
        /// Runs over every loaded row. Rows with an empty or 无 billcode get 无 written into both
        /// billcode and prebillcode and are written back through ModifyRowData. Empty codes
        /// therefore display the same as explicit 无 and are coloured red by doCellRendering.
        /// </summary>
        public void doAfter(Object sender, EventArgs e)
        {
            int recordCount = Form.grid.RecordCount;
            for (int i = 0; i < recordCount; i++)
            {
                IHashObject Data = Form.grid.GetRowData(i);
                if (Data.GetValue<string>("billcode", "") == "" || Data.GetValue<string>("billcode", "") == "无")
                {
                    Data["billcode"] = "无";
                    Data["prebillcode"] = "无";
                    Form.grid.ModifyRowData(i, Data, true);
                }
            }
        }
        #endregion
        #region 构造函数

        /// <summary>
        /// 指定窗体对象的构造函数
        /// </summary>
        /// <param name="form">窗体实例</param>
        public BillNumberCustomDefineAction(BillNumberCustomDefineForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无指定窗体对象的构造函数
        /// </summary>
        public BillNumberCustomDefineAction()
        {
        }

        #endregion

        #region 窗体操作定义

        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns>页面类</returns>
        protected override BillNumberCustomDefineForm CreateForm()
        {
            // The form layout is loaded from this GAML path.
            return GamlReader.LoadForm<BillNumberCustomDefineForm>("Service/BillNumberCustomDefine.gaml");
        }

        #endregion
    }
}
