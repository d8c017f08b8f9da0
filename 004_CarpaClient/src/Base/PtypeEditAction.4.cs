using System;
using System.Collections;                      // IList
using CarpaClient.ReportSelectorBase;
using CarpaServer.Base.Proxy;                  // PtypeEditServiceProxy
using Carpa.Collections;                       // HashObject
using Galbenia.Windows.Controls;                  // PageAction
using Galbenia.Windows.Common;                    // UIUtils
using Carpa.Net;                               // WebServiceSucceedEventHandler
namespace CarpaClient.Base
{
    public partial class PtypeEditAction :
        ReportBasePager<PtypeEditForm, PtypeEditServiceProxy>
    {
        // 分配编辑字段名称
        private void DoSetControlName(IList list)
        {
            IControl ctl;
            foreach (IHashObject item in list)
            {
                // Each settings item names a field in "filedname"; the editor is looked up as "ed"
                // plus that name in lower case, and only NumberEdit controls take "setname" as
                // their label. Items with no matching NumberEdit are skipped.
                ctl = Form.FindControl<Control>("ed" + item.GetValue<string>("filedname").ToLower());
                if (ctl != null && ctl is NumberEdit)
                {
                    (ctl as NumberEdit).Label = item.GetValue<string>("setname");
                }
            }
        }

        // 按Enter，模拟保存按钮单击事件
        private void DoPressEnter()
        {
            Form.btnOk.DoClick();
        }

        private void DoEditClick()
        {
            Form.btnOk.DoClick();
        }
        
        private void DoCloseFormClick()
        {
            Form.btnOk.DoClick();
        }

        // 记录编辑前的数据
        private void Cancel_TextChanged(object sender, EventArgs e)
        {
            // The snapshot is a clone, so later edits to the bound data leave the recorded
            // pre-edit values unchanged.
            oldData = ((IHashObject)Form.DataSource).Clone();
        }

        private void doEdCode()
        {
            Form.edUserCode.Focus();
        }

        private void DoIfserialChanged(bool ok)
        {
            if (ok)
            {
                // Serial tracking is being switched on, so the serial count is cleared before it
                // is enabled and focused for new input.
                Form.serialcount.Value = null;
                Form.ifserial.IsChecked = true;
                Form.serialcount.IsEnabled = true;

                //第二种业务,如果选中按序列号管理,则套装子件同批不可选中 
                Form.iscombinationproduct.IsEnabled = false;

                Form.serialcount.Focus();
            }
            else
            {
                Form.ifserial.IsChecked = false;
                Form.serialcount.IsEnabled = false;

                //第二种业务, 如果取消序列号管理, 则可选中
                Form.iscombinationproduct.IsEnabled = true;

                Form.edComment.Focus();
            }
        }

        private void dochangeitype(bool ok)
        {
            if (ok)
            {
                Form.serialcount.Value = null;
                Form.edComment.Focus();
            }
            else
            {
                // When the change is declined, serial tracking is turned back on with the count
                // enabled and the bundle option disabled, matching the serial-on state in
                // DoIfserialChanged.
                Form.ifserial.IsChecked = true;
                Form.serialcount.IsEnabled = true;

                Form.iscombinationproduct.IsEnabled = false;

                Form.serialcount.Focus();
            }
        }

        /// <summary>
        /// A null list skips the online-staff check, so the designer opens without it.
        /// </summary>
        private void CustomFieldSetting(IList onLineUser)
        {
            // 检查是否有职员登陆
            if (onLineUser != null)
                UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");

            //自定义字段的设置，暂时无权限控制，所以不用验证权限
            var customFieldUtils = new CostomFieldUtils();
            // DoSuperformDesign is passed as the callback, so the designer opens only after
            // AddCustomConfigUser calls back.
            customFieldUtils.Service.AddCustomConfigUser(DoSuperformDesign);
        }

        /// <summary>
        /// 页面加载：记录编辑前的数据（快捷键保存比较全名、拼音码时用），焦点到编号
        /// </summary>
        public void doLoad(object sender, EventArgs e)
        {
            Cancel_TextChanged(sender, e);
            doEdCode();
        }

        /// <summary>
        /// 确定：快捷键保存进行中时由 _fullNameExit 再点确定；否则先检查价格和单位明细，再按
        /// CheckWdModify 的链（同步检查、全名重复检查、保存）保存
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            if (isShortcut) return;
            CheckPriceMin();
            CheckUnitData();
            CheckWdModify(Form.SaveData(false, true));
        }

        /// <summary>
        /// 自定义属性：有在线服务时先取在线职员交 CustomFieldSetting 检查，否则直接设计（同其他基础资料编辑页）
        /// </summary>
        public void doAddCustom(object sender, EventArgs e)
        {
            if (MainAction.iMNoSockUtils != null)
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, CustomFieldSetting);
            else
                CustomFieldSetting(null);
        }

        /// <summary>
        /// 关闭时未保存的商品（无 typeid）删除按随机号暂存的图片（同职员编辑页）
        /// </summary>
        public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Convert.ToString(Form.edTypeid.Value) == "")
                Service.DelTemp(Form.edRandom.Value.ToString());
        }

        /// <summary>
        /// 清空单位明细各行的条码
        /// </summary>
        private void ClearGridEntryCode()
        {
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                IHashObject row = Form.grid.GetRowData(i);
                row["entrycode"] = "";
                Form.grid.ModifyRowData(i, row, true);
            }
        }

        private void DoSuperformDesign( )
        {
            XWClientUtils.FormDesign(Form, "VpanelCostom", "ptype", false);
        }

        /// <summary>
        /// 使用条形码改变后的操作
        /// </summary>
        private void DoIfUseEntryCodeChanged(bool ok)
        {
            if (ok)
            {
                // Turning barcodes off clears the single entry code, the grid codes and the
                // multi-barcode list together, so no stale codes remain.
                Form.edEntryCode.Value = "";
                Form.edEntryCode.IsReadOnly = true;
                ClearGridEntryCode();
                MultiBarcode.Clear();
            }
            else
            {
                // When the change is declined, the barcode box is checked again.
                Form.IfUseEntryCode.IsChecked = true;
            }
        }

    }
}
