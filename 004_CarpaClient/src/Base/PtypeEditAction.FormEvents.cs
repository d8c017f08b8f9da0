/*
 * Handles the events of the goods edit page. Serial, batch, service and combination check boxes
 * switch each other on and off. The sales auxiliary units are kept in step with the unit detail
 * grid, and barcodes are generated only after a service check. Edited unit rows get a state so the
 * save knows what to do, and saving goes through the OK chain. Every path that changes the
 * auxiliary units ends in SetAuxiliaryUnitData, which writes the stored list and its displayed
 * text together. The Enter, edit and close helpers all click the OK button, so they pass through
 * doOk's checks.
 */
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
            // Each list item names a field by "filedname"; the matching control is "ed" plus its
            // lowercase name, so "Price1" looks up "edprice1".
            IControl ctl;
            foreach (IHashObject item in list)
            {
                ctl = Form.FindControl<Control>("ed" + item.GetValue<string>("filedname").ToLower());
                // Only NumberEdit controls take the "setname" label; a missing or other kind of
                // control is skipped.
                if (ctl != null && ctl is NumberEdit)
                {
                    (ctl as NumberEdit).Label = item.GetValue<string>("setname");
                }
            }
        }

        // 按Enter，模拟保存按钮单击事件
        private void DoPressEnter()
        {
            // Clicking the button rather than saving directly sends the save through doOk and its
            // checks.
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
            // Runs on Form.Loaded (hooked by DoFormLoaded), so the clone of the data source taken
            // here is the pre-edit snapshot kept in oldData.
            oldData = ((IHashObject)Form.DataSource).Clone();
        }

        private void doEdCode()
        {
            Form.edUserCode.Focus();
        }

        private void DoIfserialChanged(bool ok)
        {
            // Turning serial management on clears the serial count, opens it for entry and locks
            // the combination option; turning it off reverses this and moves focus to the comment.
            if (ok)
            {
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
            // When ok is true only the serial count is cleared; otherwise serial management is put
            // back on, the same as DoIfserialChanged(true) but keeping the count.
            if (ok)
            {
                Form.serialcount.Value = null;
                Form.edComment.Focus();
            }
            else
            {
                Form.ifserial.IsChecked = true;
                Form.serialcount.IsEnabled = true;

                Form.iscombinationproduct.IsEnabled = false;

                Form.serialcount.Focus();
            }
        }

        private void CustomFieldSetting(IList onLineUser)
        {
            // 检查是否有职员登陆
            if (onLineUser != null)
                UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置基本信息自定义属性！");

            //自定义字段的设置，暂时无权限控制，所以不用验证权限
            var customFieldUtils = new CostomFieldUtils();
            // The form designer opens only through the DoSuperformDesign callback, after
            // AddCustomConfigUser has answered.
            customFieldUtils.Service.AddCustomConfigUser(DoSuperformDesign);
        }

        /// <summary>
        /// 页面加载：焦点到编号（编辑前的数据由 DoFormLoaded 挂的 Cancel_TextChanged 记录）
        /// </summary>
        public void doLoad(object sender, EventArgs e)
        {
            doEdCode();
        }

        /// <summary>
        /// 页面加载时记录编辑前的数据（快捷键保存比较全名、拼音码时用），同客户编辑页的 DoFormLoaded
        /// </summary>
        private void DoFormLoaded()
        {
            Form.Loaded += Cancel_TextChanged;
        }

        /// <summary>
        /// 自定义属性随商品编辑权限，同客户、职员、仓库编辑页
        /// </summary>
        private void CheckLimit()
        {
            // The custom attribute panel is editable only with the goods base edit right.
            Form.vpCostom.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT;
        }

        /// <summary>
        /// 单位明细置灰：各行不可编辑，删除列隐藏（同组合品时的 SetMultUnitEndabledWhenCombination，连基本单位行）
        /// </summary>
        private void SetGridgray()
        {
            // Every row is disabled, including the base unit row.
            for (int i = 0; i < Form.grid.RowCount; i++)
                Form.grid.SetRowEnabled(i, false);
            // The delete column is hidden only if the grid has one by that name.
            RowDeleteColumn deColumn = Form.grid.FindColumn("deletecolumn") as RowDeleteColumn;
            if (deColumn != null)
                deColumn.IsVisible = false;
        }

        /// <summary>
        /// 删除图片的参数：商品、随机号（未保存的商品按它暂存图片）、选中图片的地址和序号（同 POS 编辑页删除图片）
        /// </summary>
        private IHashObject GetImgData()
        {
            IHashObject temp = (IHashObject)Form.imglist.SelectedItem;
            IHashObject data = new HashObject();
            // A goods item that has not been saved has no typeid, so the random number is what
            // identifies its temporarily stored images.
            data["ptypeid"] = Form.SaveData().GetValue<string>("typeid");
            data["random"] = Form.edRandom.Value;
            data["url"] = temp.GetValue<string>("onlyurl");
            data["orderid"] = temp["orderid"];
            return data;
        }

        #region 销售辅助单位
        /// <summary>
        /// 销售辅助单位随单位明细：AuxiliaryUnitData 中各单位取明细中同一单位的当前行，明细中已不启用或已没有的单位去掉
        /// </summary>
        private void AddAuxiliaryUnitData()
        {
            // With no stored auxiliary units there is nothing to keep in step.
            IList units = Form.AuxiliaryUnitData.Value as IList;
            if (units == null) return;
            HashObjectList list = new HashObjectList();
            foreach (IHashObject unit in units)
            {
                // Each stored unit is replaced by the first grid row with the same unitsid whose
                // "isuse" is missing or true. So the list takes the row's current values, such as
                // a new conversion rate. With units A and B, where B is unused in the grid, the
                // result is only A's row.
                foreach (IHashObject row in Form.grid.SaveData(false))
                {
                    // The different defaults ("" and "-") stop a unit with no unitsid from
                    // matching a grid row with no unitsid.
                    if (row != null && row.GetValue<string>("unitsid", "") == unit.GetValue<string>("unitsid", "-")
                        && (!row.ContainsKey("isuse") || row.GetValue<bool>("isuse")))
                    {
                        list.Add(row);
                        break;
                    }
                }
            }
            SetAuxiliaryUnitData(list);
        }

        /// <summary>
        /// 单位明细删去（或改掉）一行时，销售辅助单位中去掉该行的单位
        /// </summary>
        private void DeleteAuxiliaryUnitData(IHashObject row)
        {
            IList units = Form.AuxiliaryUnitData.Value as IList;
            if (units == null || row == null) return;
            string unitsid = row.GetValue<string>("unitsid", "");
            // A row with no unit cannot be in the list, so nothing is removed.
            if (unitsid == "") return;
            HashObjectList list = new HashObjectList();
            foreach (IHashObject unit in units)
            {
                if (unit.GetValue<string>("unitsid", "") != unitsid)
                    list.Add(unit);
            }
            // The list and its display are rewritten only when at least one unit was dropped.
            if (list.Count != units.Count)
                SetAuxiliaryUnitData(list);
        }

        /// <summary>
        /// 记下销售辅助单位，并在选择框中显示它们的名称和单位号（逗号分隔）
        /// </summary>
        private void SetAuxiliaryUnitData(HashObjectList list)
        {
            Form.AuxiliaryUnitData.Value = list;
            string names = string.Empty;
            string ids = string.Empty;
            foreach (IHashObject unit in list)
            {
                // The comma goes before every name except the first; units "box" (3) and "pack"
                // (5) give "box,pack" and "3,5". An empty list gives two empty strings.
                names += (names == string.Empty ? "" : ",") + unit.GetValue<string>("fullname", "");
                ids += (ids == string.Empty ? "" : ",") + unit.GetValue<string>("unitsid", "");
            }
            // Names go to the display field through the data controller, and the ids become the
            // selector's value.
            Form.DataController.SetValue(Form.SaleAuxiliaryUnit.DisplayField, names);
            Form.SaleAuxiliaryUnit.Value = ids;
        }

        /// <summary>
        /// 销售辅助单位选中后：取辅助单位换算页（doAuxiliaryUnitSelect 打开的 AuxiliaryUnitConvertSet）表格中已选的单位
        /// </summary>
        public void doAuxiliaryUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            HashObjectList list = new HashObjectList();
            foreach (IHashObject row in ((AuxiliaryUnitConvertSetForm)e.Form).grid.SaveData())
            {
                // Blank grid rows without a unit are left out.
                if (row != null && row.GetValue<string>("unitsid", "") != "")
                    list.Add(row);
            }
            SetAuxiliaryUnitData(list);
        }
        #endregion

        #region 条码、批号、序列号
        /// <summary>
        /// 使用条形码：勾选时商品条码和“生成条码”可用（同 SetUnitIsReadOnly 的规则），取消时清空各条码（DoIfUseEntryCodeChanged）
        /// </summary>
        public void doIfUseEntryCode(object sender, EventArgs e)
        {
            bool isView = PageParams.GetValue<bool>("view", false);
            if (Form.IfUseEntryCode.IsChecked)
            {
                // The code is editable only outside view mode, with the edit right, and when
                // "ifptypedetail" is not "1".
                Form.edEntryCode.IsReadOnly = !(!isView && Limit.LIMIT_GOODS_BASE_EDIT)
                    || PageParams.GetValue("ifptypedetail", "0") == "1";
            }
            else
            {
                // Unchecking clears the main code, each grid code and the multiple barcodes.
                DoIfUseEntryCodeChanged(true);
            }
            // The generate button follows the same right and view rules, and also needs the box
            // checked.
            Form.btnTrans.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT && !isView && Form.IfUseEntryCode.IsChecked;
        }

        /// <summary>
        /// 批号管理：组合品只在批号、序列号、服务商品都未勾选时可选（同 doCheckIsService）
        /// </summary>
        public void doIfUseGoodsNum(object sender, EventArgs e)
        {
            // A combination product is allowed only when batch, serial and service are all
            // unchecked.
            Form.iscombinationproduct.IsEnabled = !Form.IfUseGoodsNum.IsChecked && !Form.ifserial.IsChecked && !Form.IsService.IsChecked;
        }

        /// <summary>
        /// 序列号管理勾选改变：按勾选状态设序列号位数和组合品（DoIfserialChanged）
        /// </summary>
        public void doCheckSerial(object sender, EventArgs e)
        {
            DoIfserialChanged(Form.ifserial.IsChecked);
        }

        /// <summary>
        /// 编号生成条码（同商品列表的 diTrans）：商品编号作商品条码，与各单位行的条码一起交服务检查（CheckEntrycode），
        /// 通过后填入并记入多条码（UpdateDefaultBarCode）
        /// </summary>
        public void diTrans(object sender, EventArgs e)
        {
            string entrycode = Form.edUserCode.Text;
            UIUtils.CheckError(string.IsNullOrEmpty(entrycode), "没有可以生成条码的商品！");
            HashObject units = new HashObject();
            // Only rows that have both a unit and a barcode are sent; if two rows share a unitsid,
            // the later barcode wins.
            foreach (IHashObject row in Form.grid.SaveData(false))
            {
                if (row != null && row.GetValue<string>("unitsid", "") != "" && row.GetValue<string>("entrycode", "") != "")
                    units[row.GetValue<string>("unitsid")] = row.GetValue<string>("entrycode");
            }
            Service.CheckEntrycode(Convert.ToString(Form.edTypeid.Value), entrycode, units, delegate
            {
                // This runs only in the service's success callback, so a rejected code never
                // reaches the form.
                Form.edEntryCode.Value = entrycode;
                Form.edEntryCode.Text = entrycode;
                UpdateDefaultBarCode(entrycode, units);
            });
        }
        #endregion

        #region 价格
        /// <summary>
        /// 价格录入后显示真实数字而不是屏蔽文字（同价格信息修改页的 doTextChanged）
        /// </summary>
        public void doTextChanged(object sender, EventArgs e)
        {
            var currentEdit = sender as NumberEdit;
            if (currentEdit != null)
                currentEdit.ReplaceText = null;
        }

        /// <summary>
        /// 单位明细改了价格：已保存商品的已有单位行记为修改（表格的 state 记下保存时要做的事，同 doSelectPtypeUnit）
        /// </summary>
        public void onchangeprice(object sender, ColumnChangeEventArgs e)
        {
            MarkUnitRowUpdated(e);
        }

        /// <summary>
        /// 单位明细改了换算率：行记为修改（同 onchangeprice），销售辅助单位取新的换算率
        /// </summary>
        public void onchangetranslateRate(object sender, ColumnChangeEventArgs e)
        {
            MarkUnitRowUpdated(e);
            // The stored auxiliary units are rebuilt so they carry the row's new conversion rate.
            AddAuxiliaryUnitData();
        }

        private void MarkUnitRowUpdated(ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            // Only rows that already have a ptypeunitsid (saved unit rows) are marked, because new
            // rows need no update state.
            if (row == null || row.GetValue<string>("ptypeunitsid", "") == "") return;
            // A row that already has a state keeps it, so its earlier state is not overwritten by
            // "update".
            if (row.GetValue<string>("state", "") != "") return;
            row["state"] = "update";
            // The changed row is written back so the grid keeps the state until saving.
            Form.grid.ModifyRowData(e.RowIndex, row, true);
        }
        #endregion

        /// <summary>
        /// 确定：快捷键保存进行中时由 _fullNameExit 再点确定；否则先检查价格和单位明细，再按
        /// CheckWdModify 的链（同步检查、全名重复检查、保存）保存
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // While a shortcut save is running, a click here does nothing.
            if (isShortcut) return;
            // Price and unit checks come before CheckWdModify, so the save chain starts only after
            // they have run.
            CheckPriceMin();
            CheckUnitData();
            CheckWdModify(Form.SaveData(false, true));
        }

        /// <summary>
        /// 自定义属性：有在线服务时先取在线职员交 CustomFieldSetting 检查，否则直接设计（同其他基础资料编辑页）
        /// </summary>
        public void doAddCustom(object sender, EventArgs e)
        {
            // Without the online service there are no users to check, so CustomFieldSetting gets
            // null.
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
            // An empty typeid means the goods item was never saved, so its temporary images are
            // deleted by random number.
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
                // Each cleared row is written back to the grid one at a time.
                Form.grid.ModifyRowData(i, row, true);
            }
        }

        private void DoSuperformDesign( )
        {
            // Opens the designer for the "VpanelCostom" panel of the "ptype" form.
            XWClientUtils.FormDesign(Form, "VpanelCostom", "ptype", false);
        }

        /// <summary>
        /// 使用条形码改变后的操作
        /// </summary>
        private void DoIfUseEntryCodeChanged(bool ok)
        {
            // When ok is true every barcode is cleared and the code field is locked; otherwise the
            // use-barcode box is checked again.
            if (ok)
            {
                Form.edEntryCode.Value = "";
                Form.edEntryCode.IsReadOnly = true;
                ClearGridEntryCode();
                MultiBarcode.Clear();
            }
            else
            {
                Form.IfUseEntryCode.IsChecked = true;
            }
        }

    }
}
