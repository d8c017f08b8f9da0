/*
 * Edits an operator's permissions on a form of checkboxes spread over tabs. Initialize sets the
 * select-all box from the current boxes and marks btn0 as the active tab button. Change handlers
 * keep linked boxes consistent: a box's Tag names a dependent box that follows it. grantAll pushes
 * the select-all state to every box. save checks that a default price is selected, may ask for
 * confirmation, then SaveLimit posts the form data to the service and shows notices in a chain
 * before closing the form.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 显示操作员权限控制动作集
    /// </summary>
    /// <remarks>
    /// 根据显示操作员权限窗体定义显示操作员权限控制动作集。
    /// 完成基于操作员信息的权限管理.
    /// </remarks>
    public class DisplayUserLimitBaseAction : 
        PageAction<DisplayUserLimitBaseForm, DisplayUserLimitBaseServiceProxy>
    {
        /// <summary>
        /// 指定要调用动作的权限窗体初始化新的动作集实例
        /// </summary>
        /// <param name="form">显示操作员权限窗体</param>
        public DisplayUserLimitBaseAction(DisplayUserLimitBaseForm form)
            : base(form) { }

        /// <summary> 初始化动作集的新实例 </summary>
        public DisplayUserLimitBaseAction() { }

        /// <summary>创建窗体</summary>
        protected override DisplayUserLimitBaseForm CreateForm()
        {
            // The layout must define every control this class reaches through Form, such as
            // selectAll, btn0, tabSettings, the four defaultPrice toggles and allEdit.
            DisplayUserLimitBaseForm Form =
                Galbenia.Windows.Gaml.GamlReader.LoadForm<DisplayUserLimitBaseForm>(
                    "Service/DisplayUserLimitBase.gaml");
            return Form;
        }

        /// <summary>
        /// showTab dereferences this field unconditionally, so Initialize must have set it before
        /// any tab button is pressed.
        /// </summary>
        private Button _lastButton = null;  //选项卡按钮上一次被按过的按钮
        
        public override void Initialize()
        {
            base.Initialize();

            //初始化时判断是否全选
            (Form.selectAll as ToggleButton).IsChecked = IsAllChecked();
            _lastButton = Form.btn0;
        }

        /// <summary>
        /// 当某个权限勾儿的值发生变化时联动全选按钮
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doCheckValueChange(object sender, EventArgs e)
        {
            //确认是否全选
            (Form.selectAll as ToggleButton).IsChecked = IsAllChecked();
        }

        /// <summary>
        /// 检查是否全选权限
        /// </summary>
        /// <returns></returns>
        private bool IsAllChecked()
        {
            // The scan starts at true and stops at the first visible unchecked box; hidden boxes
            // and selectAll itself are skipped. For example, three visible boxes checked,
            // unchecked, checked give false after the second.
            bool result = true;
            foreach (IControl ctrl in Form.Controls)
            {
                if (ctrl is CheckBox && ctrl.IsVisible && ctrl != Form.selectAll)
                {
                    result = (ctrl as CheckBox).IsChecked;
                    if (!result) break;
                }
            }
            return result;
        }

        /// <summary>
        /// 勾选单据管理时如果未勾选系统过账，提示是否选中系统过账
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doAccountCheck(object sender, EventArgs e)
        {
            // Only checking the box prompts. If allowAccount is already on, or the box is being
            // unchecked, nothing happens.
            if ((sender as CheckBox).IsChecked)
            {
                if (!(Form.allowAccount as ToggleButton).IsChecked)
                {                    
                    MessageBox.Confirm("《单据管理》中的\"系统过账\"没有被选中！\n\n如果\"系统过账\"没有选中，"
                        + "所有单据的过账权限都将无效。\n\n现在要选中\"系统过账\"吗？",
                        (cresult) =>
                        {
                            // Accepting turns on allowAccount. Declining unchecks the box that
                            // raised the prompt, so no dependent box stays on without
                            // allowAccount.
                            if (cresult)
                            {
                                (Form.allowAccount as ToggleButton).IsChecked = true;
                            }
                            else
                            {
                                (sender as CheckBox).IsChecked = false;
                            }
                        });
                }
            }
        }

        /// <summary>
        /// 权限全选按钮被按下时反馈到所有复选框
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void grantAll(object sender, EventArgs e)
        {
            // The select-all box's own new state is the value applied everywhere.
            bool value = (sender as CheckBox).IsChecked;
            IHashObject data = Form.DataSource as IHashObject;
            foreach (IControl ctrl in Form.Controls)
            {
                if (ctrl is CheckBox)
                {
                    // Visible boxes are set through the control. Hidden boxes have no visible
                    // control to toggle, so their value is written straight into the data source
                    // under their DataField, which lets SaveData still carry them.
                    if (ctrl.IsVisible)
                        (ctrl as CheckBox).IsChecked = value;
                    else
                        data[(ctrl as CheckBox).DataField] = value;
                }
            }
        }

        /// <summary>
        /// 当有人按某个选项按钮时该方法被调用，显示不同的选项内容
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void showTab(object sender, EventArgs e)
        {
            // The previous button is reset to black and the pressed one highlighted before the
            // pressed one is remembered, so only one tab button is ever highlighted.
            _lastButton.TextColor = "black";            
            (sender as Button).TextColor = "#3421EF";
            _lastButton = sender as Button;
            // The button's Tag holds the tab index; a Tag of "2", for example, selects the third
            // tab.
            Form.tabSettings.SelectedTabIndex =
                Convert.ToInt16((sender as Button).Tag);
        }        

        /// <summary>
        /// 如果没有该权限，则提示用户进行修改
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void showAlert(object sender, EventArgs e)
        {
            MessageBox.Show("该操作员必须拥有 “全部仓库” 的权限范围，才能执行此功能！");
        }
        
        /// <summary>
        /// 如果想修改他人的草稿，编辑权限中修改他人草稿的权限自动勾选
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doEditOtherDraft(object sender, EventArgs e)
        {
            if ((sender as CheckBox).IsChecked)
                (Form.checkOtherDraft as ToggleButton).IsChecked = true;
        }

        /// <summary>
        /// 如果取消查看他人草稿，则编辑权限中修改他人草稿权限取消
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doCheckOtherDraft(object sender, EventArgs e)
        {
            if (!(sender as CheckBox).IsChecked)
                (Form.editOtherDraft as ToggleButton).IsChecked = false;
        }

        /// <summary>
        /// 查看权限发生变化
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doViewChange(object sender, EventArgs e)
        {            
            // Unchecking a view right also unchecks the box named in its Tag. Checking it changes
            // nothing else.
            if (!(sender as CheckBox).IsChecked)
                Form.GetControl<CheckBox>((sender as CheckBox).Tag.ToString()).IsChecked = false;
        }

        /// <summary>
        /// 增加权限发生变化
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doAddChange(object sender, EventArgs e)
        {
            // Same rule as doViewChange, applied to add rights: losing the right clears the
            // dependent box.
            if (!(sender as CheckBox).IsChecked)
                Form.GetControl<CheckBox>((sender as CheckBox).Tag.ToString()).IsChecked = false;
        }

        /// <summary>
        /// 修改权限发生变化
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doModifyChange(object sender, EventArgs e)
        {
            // Checking a modify right turns on the box named in its Tag. Unchecking leaves that
            // box as it is.
            if ((sender as CheckBox).IsChecked)
                Form.GetControl<CheckBox>((sender as CheckBox).Tag.ToString()).IsChecked = true;
        }

        /// <summary>
        /// 分类权限发生变化
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doClassChange(object sender, EventArgs e)
        {
            // Same rule as doModifyChange, applied to class rights.
            if ((sender as CheckBox).IsChecked)
                Form.GetControl<CheckBox>((sender as CheckBox).Tag.ToString()).IsChecked = true;
        }
        
        /// <summary>
        /// 当单据控制的权利被单击
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void billControlRight(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void save(object sender, EventArgs e)
        {
            //检查错误的操作
            UIUtils.CheckError(!(Form.defaultPrice1 as ToggleButton).IsChecked
                && !(Form.defaultPrice2 as ToggleButton).IsChecked
                && !(Form.defaultPrice3 as ToggleButton).IsChecked
                && !(Form.defaultPrice4 as ToggleButton).IsChecked, "您必须选中一个预设售价！");
            // Enabling autoAlert without overDue asks for confirmation first, and SaveLimit then
            // runs from the confirmation callback. In every other case it runs directly.
            if ((Form.autoAlert as CheckBox).IsChecked && !(Form.overDue as CheckBox).IsChecked)
            {
                MessageBoxConfirm.ConfirmOk("你设置了该操作员【自动提示超期应收款的权限】，\n\n" +
                    "但没有赋予该操作员【超期应收款的菜单权限】，要继续保存吗？", () => { SaveLimit(); });
            }
            else SaveLimit();
        }

        /// <summary>
        /// 保存权限
        /// </summary>
        private void SaveLimit()
        {
            // The form's full data, including the values grantAll wrote for hidden boxes, is what
            // gets saved.
            IHashObject data = Form.SaveData();
            Service.ShowWaiting(Form, "正在保存");
            // Save is asynchronous. Every follow-up message and the form close happen inside this
            // callback.
            Service.Save(data, (result) =>
            {
                if (result)
                {
                    // A true result shows a key-rebinding notice, worded by whether allEdit is
                    // set, and SaveSuccessAlert runs only after that notice is closed.
                    if ((bool)Form.allEdit.Value)
                    {
                        MessageBox.Show("该操作可能会使部分操作员需要重新绑定安全钥匙，否则无法登陆！", 
                            () => { SaveSuccessAlert(); });
                    }
                    else
                    {
                        MessageBox.Show("该操作员需要重新绑定高级的安全钥匙，否则无法登陆！", 
                            () => { SaveSuccessAlert(); });
                    }
                }
                else SaveSuccessAlert();
            });        
        }

        /// <summary>
        /// 保存成功后的处理
        /// </summary>
        private void SaveSuccessAlert()
        {
            // DoOk is deferred until the success message is dismissed, so the form stays open
            // while the message shows.
            MessageBox.Show("操作员权限设置成功！", () => { Form.DoOk(); });
        }
    }
}
