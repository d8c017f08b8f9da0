/*
 * Drives the client-side product edit form by reacting to checkbox, grid-column and selector
 * events, enabling, disabling, clearing or reverting related controls so that the service,
 * combination, scale-weight, serial and goods-number options stay consistent with each other.
 * Several handlers ask the server proxy (Service) before accepting a change, and when it refuses
 * they roll the checkbox back and show an error. The unit grid (grid) and the default-stock grid
 * (gridStock) are edited through column-change handlers, and stock rows are filled from a modal
 * selector page or from an exact-match lookup. Barcode entries are read from MultiBarcode under
 * keys built from the product or parent id, the flag page parameter, the user code and a unit id.
 * The isEnter field ties the Enter-key handler and the button handler of the stock selector
 * together.
 */
using System;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;
using Galbenia.Web.Ajax;


using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;

using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public partial class PtypeEditAction : ReportBasePager<PtypeEditForm, PtypeEditServiceProxy>
    {
        private bool isShortcut = false;
        //自建货品总数
        private int costomCount = 0;
        /// <summary>
        /// 修改自建货品时使用
        /// </summary>
        private string CustomItemId = string.Empty;
        /// <summary>
        /// 修改自建货品时使用
        /// </summary>
        private string CustomItemFrom = string.Empty;
        /// <summary>
        /// 修改自建货品时使用
        /// </summary>
        private string CustomItemName = string.Empty;
        /// <summary>
        /// 修改自建货品时使用
        /// </summary>
        private string CustomItemRefId = string.Empty;
        //是否修改数据
        private bool isModify = false;
        //是否删除多计量表的行
        private bool isdel = false;
        JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
        HashObject _multibarcode = new HashObject();

        public PtypeEditAction(PtypeEditForm form) : base(form) { }

        public PtypeEditAction() : base() { }

        protected override PtypeEditForm CreateForm()
        {
            // Supplies this action's form by loading the Base/PtypeEdit.gaml layout.
            return GamlReader.LoadForm<PtypeEditForm>("Base/PtypeEdit.gaml");
        }

        /// <summary>
        /// Keeps service products apart from the other product kinds. Checking IsService clears and
        /// locks serial, goods-number, combination, weight, volume and scale-weight controls.
        /// Unchecking it unlocks them, but does not restore values that were cleared. Both paths
        /// end in dochangeitype, so the inventory-type selector follows the new state.
        /// </summary>
        internal void doCheckIsService(object sender, EventArgs e)
        {
            //IsService是否勾选,勾选则禁止勾选崎形
            if (Form.IsService.IsChecked)
            {
                // The checks are cleared before the boxes are locked, so a service product cannot
                // be saved with serial or goods-number tracking left on.
                Form.ifserial.IsChecked = false;
                Form.IfUseGoodsNum.IsChecked = false;
                Form.IfUseGoodsNum.IsEnabled = false;
                Form.ifserial.IsEnabled = false;
                Form.serialcount.Text = "0";
                Form.serialcount.IsEnabled = false;
                Form.iscombinationproduct.IsEnabled = false;
                Form.edWeight.IsEnabled = false;
                Form.edVolume.IsEnabled = false;
                Form.IsScaleWeight.IsEnabled = false;
                //自由项
                if (SysData.IsFreeItem)
                {
                    // With free items enabled, the custom item type is emptied as well as locked,
                    // so no stale type stays on a service product.
                    Form.selectCustomItemtype.Text = "";
                    Form.selectCustomItemtype.IsEnabled = false;
                }
                //Adicend8
                if (this.ServerContext["version"].ToString() == "A8")
                {
                    // The version value from ServerContext is compared as text. A8 hides the stock
                    // tab, and V3 clears and locks the warehouse selector instead.
                    Form.tbStock.IsVisible = false;
                }
                if (this.ServerContext["version"].ToString() == "V3")
                {
                    Form.ktypeSelector.IsEnabled = false;
                    Form.ktypeSelector.Text = "";
                }

            }
            //如果没有勾选则启用崎形控件
            if (!Form.IsService.IsChecked)
            {
                Form.IfUseGoodsNum.IsEnabled = true;
                Form.ifserial.IsEnabled = true;
                Form.serialcount.IsEnabled = true;
                // The IsService term is always false inside this branch, so combination depends
                // only on the two tracking boxes. For example, goods-number checked and serial
                // unchecked gives false, which keeps combination locked.
                Form.iscombinationproduct.IsEnabled = !Form.IfUseGoodsNum.IsChecked && !Form.ifserial.IsChecked && !Form.IsService.IsChecked;
                Form.edWeight.IsEnabled = true;
                Form.edVolume.IsEnabled = true;
                // Scale weight is re-enabled only when the server's scaleweightenabled flag is
                // true. The flag is cast directly to bool.
                Form.IsScaleWeight.IsEnabled = (bool)ServerContext["scaleweightenabled"];
                //自由项
                if (SysData.IsFreeItem)
                {
                    Form.selectCustomItemtype.IsEnabled = true;
                }
                //Adicend8
                if (this.ServerContext["version"].ToString() == "A8")
                {
                    Form.tbStock.IsVisible = true;
                }
                if (this.ServerContext["version"].ToString() == "V3")
                {
                    Form.ktypeSelector.IsEnabled = true;
                }
            }
            dochangeitype();
        }
        /// <summary>
        /// Accepts or rejects a change of the combination-product checkbox. The edTypeid value is
        /// empty for a product that has no id yet, so every server check is skipped in that case. A
        /// rejected change resets the box, shows the error and returns before dochangeitype runs.
        /// An accepted change locks the multi-unit grid and the service, goods-number and serial
        /// options, or unlocks them.
        /// </summary>
        internal void doCheckiscombinationproduct(object sender, EventArgs e)
        {
            string typeid = (Form.edTypeid.Value ?? string.Empty).ToString();
            if (Form.iscombinationproduct.IsChecked)
            {
                //如果货品已经存在多单位信息，那么将不允许设置为组合品
                if (Form.grid.SaveData().Count > 1)
                {
                    SetMultUnitEndabledWhenCombination(true);
                    Form.IsService.IsEnabled = !Form.IsScaleWeight.IsChecked && (bool)ServerContext["IsServiceEnable"];
                    Form.iscombinationproduct.IsChecked = false;
                    UIUtils.CheckError(true, "该商品已有多单位，不能设置为组合品！");
                    return;
                }
                //如果该货品被其他单据使用，那么将不允许设置为组合品
                if (!string.IsNullOrEmpty(typeid) && Service.CheckPTypeCanBeSetCombined(typeid))
                {
                    SetMultUnitEndabledWhenCombination(true);
                    Form.iscombinationproduct.IsChecked = false;
                    UIUtils.CheckError(true, "该商品已被使用，不能设置为组合品！");
                    return;
                }
                //如果该商品已经被组合品模板使用，那么将不允许设置为组合品
                if (!string.IsNullOrEmpty(typeid) && Service.CheckPTypeHasUsedByCombinationTemplate(typeid))
                {
                    SetMultUnitEndabledWhenCombination(true);
                    Form.IsService.IsEnabled = !Form.IsScaleWeight.IsChecked && (bool)ServerContext["IsServiceEnable"];
                    Form.iscombinationproduct.IsChecked = false;
                    UIUtils.CheckError(true, "该商品已被组合品模板明细使用，不能设置为组合品！");
                    return;
                }

                // Passing false locks every unit row except the base unit and hides the delete
                // column, so no further units can be added to a combination product.
                SetMultUnitEndabledWhenCombination(false);
                Form.IsService.IsEnabled = false;
                Form.IfUseGoodsNum.IsEnabled = false;
                Form.ifserial.IsEnabled = false;
            }
            else
            {
                // Unchecking is reversed when the server reports that a combination template
                // exists for this product. The box is ticked again and the same locks as an
                // accepted check are reapplied.
                if (!string.IsNullOrEmpty(typeid) && Service.CheckCombinePTypeHasTemplate(typeid))
                {
                    Form.iscombinationproduct.IsChecked = true;
                    SetMultUnitEndabledWhenCombination(false);
                    Form.IsService.IsEnabled = false;
                    Form.IfUseGoodsNum.IsEnabled = false;
                    Form.ifserial.IsEnabled = false;
                    UIUtils.CheckError(true, "该商品已存在组合品模版，不能取消组合品！");
                    return;
                }
                //单位设置
                SetMultUnitEndabledWhenCombination(true);

                // IsService is unlocked only when the product is not weighed by scale and the
                // server allows services. doScaleWeightChange uses the same rule.
                Form.IsService.IsEnabled = !Form.IsScaleWeight.IsChecked && (bool)ServerContext["IsServiceEnable"];
                Form.IfUseGoodsNum.IsEnabled = true;
                Form.ifserial.IsEnabled = true;
            }
            dochangeitype();
        }
        //增加文本输入框是否可用的逻辑
        internal void doTextEnable(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler only fits CheckBox events. Unchecking
            // also empties omprice, so a hidden value is not saved.
            Galbenia.Windows.Controls.CheckBox toggle = (Galbenia.Windows.Controls.CheckBox)sender;
            if (toggle.IsChecked)
                Form.omprice.IsEnabled = true;
            else
            {
                Form.omprice.IsEnabled = false;
                Form.omprice.Text = "";
            }
        }
        ////----------------------计量表控件
        public void IsUseCheckedChange(object sender, ColumnChangeEventArgs e)
        {

            IHashObject rowData = e.RowData as HashObject;

            if (rowData != null)
            {
                //单位编码
                string unitsCode = rowData.GetValue<string>("unitsid", "");
                // Rows without a unitsid are skipped.
                if (unitsCode == "") //防止在读取时触发此事件
                    return;
                string fullname = rowData.GetValue<string>("fullname", "");
                string ratetype = rowData.GetValue<string>("ratetype", ""); ;

                // isuse is false here, meaning the unit is being turned off. That is refused while
                // the unit is the default base unit or is referenced by the floating, sale,
                // purchase or stock unit selectors.
                if (!rowData.GetValue<bool>("isuse"))
                {
                    if (UIUtils.CheckAlert(rowData.GetValue<string>("isdefaultunit", "0") == "1", "默认基本单位不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (UIUtils.CheckAlert(Form.FZUnit.Value.ToString().Trim().Equals(unitsCode), "该计量单位为当前浮动计量单位，不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (UIUtils.CheckAlert(Form.SaleUnit.Value.ToString().Equals(unitsCode), "该计量单位为当前销售默认单位，不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (UIUtils.CheckAlert(Form.BuyUnit.Value.ToString().Equals(unitsCode), "该计量单位为当前采购默认单位，不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (UIUtils.CheckAlert(Form.StockUnit.Value.ToString().Equals(unitsCode), "该计量单位为当前存货默认单位，不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The auxiliary unit check uses Contains rather than Equals, so the unit is
                    // blocked whenever its code appears anywhere inside that selector's value.
                    if (UIUtils.CheckAlert(Form.SaleAuxiliaryUnit.Value.ToString().Contains(unitsCode), "该计量单位被当前自定义辅助单位使用，不能取消"))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Only one floating-rate row (ratetype "1") may exist. The grid's saved rows
                    // are counted, and this row is included in the count.
                    if (ratetype == "1")//1为浮动 0为固定
                    {
                        int count = 0;
                        foreach (HashObject row in Form.grid.SaveData())
                        {
                            if (row.GetValue<string>("ratetype", "") == "1")
                            {
                                count++;
                            }
                        }
                        IHashObject newRow = e.RowData as IHashObject;
                        // A count of 2 means another floating row already exists. For example, row
                        // A floating plus row B switched to floating gives 2, so B is turned back
                        // to fixed and the method returns without rebuilding the auxiliary units.
                        if (count == 2)
                        {
                            newRow["ratetype"] = "0";//把浮动变为固定，从而可以选择浮动
                            Form.grid.ModifySelectedRowData(newRow);
                            Galbenia.Windows.Common.MessageBox.Show("浮动单位只能选一个！要选择这个,请将另一个浮动单位变成固定单位");
                            return;
                        }
                        else
                        {
                            // Otherwise this row becomes the floating unit shown in FZUnit.
                            Form.FZUnit.Value = newRow.GetValue<string>("unitsid", "");
                            Form.FZUnit.Text = newRow.GetValue<string>("fullname", "");
                        }
                    }
                }
            }
            // Runs whenever no early return was taken, including when the row data is null.
            AddAuxiliaryUnitData();
        }

        /// <summary>
        /// Set by doKEnterPress. The next doSelectDefaultstock call sees it, resets it and does
        /// nothing, so an Enter press is not followed by a second selector dialog.
        /// </summary>
        bool isEnter = false;
        /// <summary>
        /// Opens the single-row selector page for a default warehouse in the selected stock row.
        /// The warehouse must belong to the row's stypeid class. On Ok, the first selected
        /// warehouse's id and name are written into that row.
        /// </summary>
        public void doSelectDefaultstock(object sender, Galbenia.Windows.Controls.SelectorButtonClickEventArgs e)
        {
            if (isEnter)
            {
                isEnter = false;
                return;
            }

            IHashObject row = Form.gridStock.SelectedRowData;
            // 当选择仓库所属类别下的仓库时
            if (row == null)
            {
                return;
            }
            // Unless the page was opened with flag "1", a row whose kfullname is the literal
            // "******" cannot be changed.
            if (PageParams.GetValue<string>("flag", "") != "1")//如果是从货品档案进入此档案，则所有的都可以进行重新录入
                if (row.GetValue<string>("kfullname") == "******") return;


            IHashObject args = new HashObject();
            args["OperateType"] = "stockselecter";
            //当前操作员
            args["OperatorId"] = UserInfo.UserID;
            //当前选择类别ID
            args["STypeID"] = row["stypeid"];
            //选择框类型
            args["typename"] = "";
            //选择的是语句, 不选择父类
            args["isson"] = 0;
            //选择的是语句, 不选择父类
            args["isstop"] = 0;
            //子帐套帐号控制列
            args["islimit"] = 1;
            //列表中的自己找自己数据
            args["filter"] = "";
            // 是否搜索父类,因为实现的需要
            args["isselectfather"] = "0";
            //选择仓库类别
            args["selectortype"] = "vk";
            //通过typeid 显示出仓库 默认的仓库  因为仓库类别改成  vk 了
            args["typeid"] = "00000";
            // 单据进行标记;
            args["isnext"] = "1";
            args["flag"] = "1";
            //增加存储过程判断是否启用业务员校区，默认不启用
            args["rsprocedurename"] = "Web_DefaultStock";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction));
            action.PageParams = args;
            action.ExecuteModal();

            // The Ok handler reads gridStock's selected row when Ok fires, not the row captured
            // above, and returns if no row is selected then.
            action.Form.Ok += delegate(object s, CancelEventArgs arg)
                    {
                        Galbenia.Windows.Controls.Form gamlWindow = s as Galbenia.Windows.Controls.Form;
                        ISelectorSingle baseForm = gamlWindow.Action.Form as ISelectorSingle;
                        List<HashObject> result = baseForm.SelectedRows;

                        if (result != null)
                        {
                            IHashObject row1 = Form.gridStock.SelectedRowData;
                            if (row1 == null)
                            {
                                return;
                            }
                            row1["ktypeid"] = result[0].GetValue<string>("typeid");
                            row1["kfullname"] = result[0].GetValue<string>("fullname");
                            Form.gridStock.ModifySelectedRowData(row1);
                        }
                    };
        }

        /// <summary>
        /// 仓库名称清空时同步清空仓库ID
        /// </summary>
        public void setKfullname(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;

            if (rowData == null)
                return;
            if (e.OldValue == null)
                return;
            // Outside flag "1", a cell that held "******" is written back to that literal, which
            // undoes the edit.
            if (PageParams.GetValue<string>("flag", "") != "1")//如果是从货品档案进入此档案，则所有的都可以进行重新录入
                if ((string)e.OldValue == "******")
                {
                    rowData["kfullname"] = "******";
                    Form.gridStock.ModifyRowData(e.RowIndex, rowData, true);
                    return;
                }
            // Trimming treats a name of only spaces as empty. For example, "  " clears ktypeid.
            if (rowData.GetValue<string>("kfullname").Trim() == "")
            {
                rowData["ktypeid"] = "";
                Form.gridStock.ModifyRowData(e.RowIndex, rowData, true);
            }
        }


        /// <summary>
        /// 下面两个控件是为了综合其它控件写的
        /// </summary>

        public void doKEnterPress(object sender, Galbenia.Windows.Controls.SelectorEnterPressEventArgs e)
        {
            // Set before any early return, so the next button-click handler call is skipped even
            // when this method ends early.
            isEnter = true;
            IHashObject row = Form.gridStock.SelectedRowData;
            // 当选择仓库所属类别下的仓库时
            if (row == null)
            {
                return;
            }
            if (PageParams.GetValue<string>("flag", "") != "1")//如果是从货品档案进入此档案，则所有的都可以进行重新录入
                if (row.GetValue<string>("kfullname") == "******") return;

            IHashObject args = new HashObject();
            args["OperateType"] = "stockselecter";
            //当前操作员
            args["OperatorId"] = UserInfo.UserID;
            //当前选择类别ID
            args["STypeID"] = row["stypeid"];
            //选择框类型
            args["typename"] = "";
            //选择的是语句, 不选择父类
            args["isson"] = 0;
            //选择的是语句, 不选择父类
            args["isstop"] = 0;
            //子帐套帐号控制列
            args["islimit"] = 1;
            //列表中的自己找自己数据
            args["filter"] = e.Edit.Text;
            // 是否搜索父类,因为实现的需要
            args["isselectfather"] = "0";
            //选择仓库类别
            args["selectortype"] = "vk";
            //通过typeid 显示出仓库 默认的仓库  因为仓库类别改成  vk 了
            args["typeid"] = "00000";
            // 单据进行标记;
            args["isnext"] = "1";
            args["flag"] = "1";
            //增加存储过程判断是否启用业务员校区，默认不启用
            args["rsprocedurename"] = "Web_DefaultStock";

            IHashObject result = Service.IsPrecise(row.GetValue<string>("stypeid", ""), e.Edit.Text);
            // A successful exact match sets e.Cancel only when the selected row is not the last
            // one. For example, with 3 rows and index 2 selected, flag is 3, which equals count,
            // so the method returns with e.Cancel left false.
            if (result.GetValue<bool>("state", false))
            {
                row["ktypeid"] = result["typeid"];
                row["kfullname"] = result["fullname"];
                Form.gridStock.ModifySelectedRowData(row);

                int flag = Form.gridStock.SelectedRowIndex + 1;
                int count = Form.gridStock.RowCount;
                if (flag == count)
                {
                    return;
                }
                e.Cancel = true;
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction));
            action.PageParams = args;
            action.ExecuteModal();

            action.Form.Ok += delegate(object s, CancelEventArgs arg)
            {
                Galbenia.Windows.Controls.Form gamlWindow = s as Galbenia.Windows.Controls.Form;
                ISelectorSingle baseForm = gamlWindow.Action.Form as ISelectorSingle;
                List<HashObject> selectList = baseForm.SelectedRows;

                if (selectList != null)
                {
                    IHashObject resultRow = selectList[0];
                    IHashObject row1 = Form.gridStock.SelectedRowData;
                    if (row1 == null)
                    {
                        return;
                    }
                    row1["ktypeid"] = resultRow.GetValue<string>("typeid");
                    row1["kfullname"] = resultRow.GetValue<string>("fullname");
                    Form.gridStock.ModifySelectedRowData(row1);
                }
            };
        }

        #region 仓库停用判断
        /// <summary>
        /// Asks the server whether the warehouse typed into ktypeSelector is stopped. If it is, the
        /// selector's text and value are cleared and focus goes back to it, so the entry has to be
        /// made again.
        /// </summary>
        public void isStop(object sender, EnterPressEventArgs e)
        {
            string fullname = Form.ktypeSelector.Text;
            bool result = Service.isStop(fullname);
            if (result)
            {
                Galbenia.Windows.Common.MessageBox.Show("录入的仓库[" + fullname + "]已经停用,不能录入");
                Form.ktypeSelector.Text = "";
                Form.ktypeSelector.Value = "";
                Form.ktypeSelector.Focus();
            }
        }
        #endregion

        public void doIfInput(object sender, EventArgs e)
        {
        }

        #region 硬件编码改变时
        //改变包装编码时
        public void doUserCodeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count == 0) return;
            string usercode = rowData.GetValue<string>("usercode");
            if (string.IsNullOrEmpty(usercode))
            {
                //当第一行硬件编码为空的时候，将该行的信息全部清空,其它为空时，直接删除改行
                if (Form.grid.SelectedRowIndex == 0)
                {
                    rowData["usercode"] = "";
                    rowData["fullname"] = "";
                    Form.grid.ModifySelectedRowData(rowData);
                }
                else
                {
                    Form.grid.ClearSelectedRowData();
                    Form.grid.DeleteRow(Form.grid.SelectedRowIndex);
                }
            }
            DeleteAuxiliaryUnitData(rowData);
        }
        //改变包装简名
        public void doFullNameChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count == 0) return;
            string fullname = rowData.GetValue<string>("fullname");
            if (string.IsNullOrEmpty(fullname))
            {
                if (Form.grid.SelectedRowIndex == 0)
                {
                    rowData["usercode"] = "";
                    rowData["fullname"] = "";
                    Form.grid.ModifySelectedRowData(rowData);
                }
                else
                {
                    Form.grid.ClearSelectedRowData();
                    Form.grid.DeleteRow(Form.grid.SelectedRowIndex);
                }
            }
            DeleteAuxiliaryUnitData(rowData);
        }
        #endregion



        /// <summary>
        /// Requires a selected unit row with a non-empty unitsid. The product's typeid from the
        /// form is stored on that row data as PtypeID, and the row data is then passed to
        /// TransRatesAction, which opens modally.
        /// </summary>
        internal void dobtnTransRates(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(TransRatesAction));
            IHashObject pageParams = Form.grid.SelectedRowData;
            if ((pageParams == null) || (pageParams.ContainsKey("unitsid") == false) || (pageParams["unitsid"].ToString() == ""))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择单位");
                return;
            }
            pageParams["PtypeID"] = Form.SaveData()["typeid"];
            action.PageParams = Form.grid.SelectedRowData;
            action.ExecuteModal();
        }

        #region 称重
        internal void doScaleWeightChange(object sender, EventArgs e)
        {
            if (Form.IsScaleWeight.IsChecked)
            {
                Form.IsService.IsEnabled = false;
                Form.ScaleWeightType.IsEnabled = true;
                return;
            }
            Form.IsService.IsEnabled = !Form.iscombinationproduct.IsChecked && (bool)ServerContext["IsServiceEnable"];
            Form.ScaleWeightType.IsEnabled = false;
        }
        #endregion

        #region 重量体积
        /// <summary>
        /// Null values are ignored, which also covers the value this method clears below. The
        /// weight is read back through Form.SaveData as pweight with a default of 0, so entering 0
        /// or -1 raises the alert and empties the editor.
        /// </summary>
        internal void doWeightChange(object sender, EventArgs e)
        {
            if (Form.edWeight.Value == null) return;
            //如果是休闲商品且重量为0则保存后会自动转为常规商品业务有问题，需提示
            IHashObject ptype = Form.SaveData();
            decimal pweight = ptype.GetValue<decimal>("pweight", 0);
            if (pweight <= 0)
            {
                UIUtils.CheckAlert(true, "商品重量必须大于0");
                Form.edWeight.Value = null;
            }
        }

        /// <summary>
        /// Same rule for volume, read as volume. A non-positive entry is alerted and cleared.
        /// </summary>
        internal void doVolumeChange(object sender, EventArgs e)
        {
            if (Form.edVolume.Value == null) return;
            //如果是休闲商品且体积为0则保存后会自动转为常规商品业务有问题，需提示
            IHashObject ptype = Form.SaveData();
            decimal pvolume = ptype.GetValue<decimal>("volume", 0);
            if (pvolume <= 0)
            {
                UIUtils.CheckAlert(true, "商品体积必须大于0");
                Form.edVolume.Value = null;
            }
        }
        #endregion

        /// <summary>
        /// Locks or unlocks multi-unit editing. The add button and the delete column follow the
        /// flag, and each row is enabled by the flag except the base-unit row, which stays enabled.
        /// For example, with base unit "1" and rows "1" and "2" passed false, row 0 stays enabled
        /// and row 1 is disabled.
        /// </summary>
        private void SetMultUnitEndabledWhenCombination(bool endabled)
        {
            Form.AddGridData.IsEnabled = endabled;

            string baseUnit = Form.BaseUnit.Value.ToString();
            // The saved data is used only to see whether any rows exist. The loop itself walks
            // RowCount and skips null rows.
            IList allMultUnitData = Form.grid.SaveData(false);
            if (allMultUnitData != null && allMultUnitData.Count > 0)
            {
                for (int i = 0; i < Form.grid.RowCount; i++)
                {
                    IHashObject row = Form.grid.GetRowData(i);
                    if (row is null)
                        continue;
                    if (row.GetValue<string>("unitsid", string.Empty) == baseUnit)
                        Form.grid.SetRowEnabled(i, true);
                    else
                        Form.grid.SetRowEnabled(i, endabled);
                }
            }
            RowDeleteColumn deColumn = Form.grid.FindColumn("deletecolumn") as RowDeleteColumn;

            deColumn.IsVisible = endabled;
        }

        /// <summary>
        /// Syncs the inventory-type selector with the product kind. An ordinary product, which is
        /// neither combination nor service, can pick freely and keeps its current value. Otherwise
        /// the first type returned by Service.InitInventoryType is written into the selector and
        /// the selector is locked. If that list is empty, the selector is locked without changing
        /// its value.
        /// </summary>
        private void dochangeitype()
        {
            bool state = !Form.iscombinationproduct.IsChecked && !Form.IsService.IsChecked;
            if (state)
            {
                Form.itypeselector.IsEnabled = true;

            }
            else
            {
                IList items = new HashObjectList();
                items = Service.InitInventoryType();
                IHashObject item = (items != null && items.Count > 0) ? items[0] as IHashObject : null;
                if ((items != null) && (items.Count > 0))
                {
                    SelectorEdit current = Form.FindControl<SelectorEdit>("itypeselector");
                    // The display name is set in the selector form's data under itypefullname, and
                    // the id is set as Value, so both parts of the selection agree.
                    current.Form.DataController.SetValue("itypefullname", item.GetValue<string>("ifullname"));
                    current.Value = item.GetValue<string>("itypeid");
                }
                Form.itypeselector.IsEnabled = false;

            }
        }

        /// <summary>
        /// Makes the entry-code cell read-only when no unit row is selected, or when the row's unit
        /// has more than one barcode stored.
        /// </summary>
        internal void entrycodeIsReadOnly(object sender, ColumnInitEditEventArgs e)
        {
            IHashObject args = Form.grid.SelectedRowData;
            if (args is null)
            {
                e.IsReadOnly = true;
            }
            else
            {

                e.IsReadOnly = false;
                // The key is the typeid when flag is "2" or missing, otherwise parid, followed by
                // flag, user code and unitsid, joined with "_". For example, typeid P01, user U1
                // and unit 2 give "P01_2_U1_2".
                string barcodekey = (PageParams.GetValue<string>("flag", "2") == "2" ? PageParams.GetValue<string>("typeid") : PageParams.GetValue<string>("parid")) + "_" + PageParams.GetValue<string>("flag", "2") + "_" + UserInfo.UserCode + "_" + args.GetValue<string>("unitsid");

                string multibarcodes = string.Empty;
                if (MultiBarcode.ContainsKey(barcodekey))
                    multibarcodes = MultiBarcode.GetValue<string>(barcodekey, "");



                // Outer semicolons are trimmed before splitting. For example, "a;b;" gives 2
                // entries and is read-only, while "a;" gives 1 and stays editable.
                if ((!string.IsNullOrEmpty(multibarcodes) && multibarcodes.Trim(';').Split(';').Length > 1))
                    e.IsReadOnly = true;

            }
        }


        internal void ValidateChars(object sender, EventArgs e)
        {
            System.Windows.Input.KeyEventArgs kevent = e as System.Windows.Input.KeyEventArgs;
            if (kevent.Key == System.Windows.Input.Key.Unknown)//阻止特殊输入法输入的字符
            {
                // Keys the input method reports as Unknown are marked handled, so they are not
                // processed further.
                kevent.Handled = true;
            }
        }

        /// <summary>
        /// 终审时更新条码
        /// </summary>
        private void UpdateDefaultBarCode(string defaultPtypeentrycode, HashObject defalutUnitsid)
        {
            #region 默认注码

            // Same key format as entrycodeIsReadOnly, with "0" as the unit part for the default
            // entry code.
            string key = (PageParams.GetValue<string>("flag", "2") == "2" ? PageParams.GetValue<string>("typeid") : PageParams.GetValue<string>("parid")) + "_" + PageParams.GetValue<string>("flag", "2") + "_" + UserInfo.UserCode + "_0";
            string multibarcodes = MultiBarcode.GetValue<string>(key, "");

            // A stored value with no ";" after trailing ones are trimmed holds at most one entry,
            // so it is replaced by "<code>_1". For example, "A_1;" is overwritten, while "A_1;B_1"
            // is kept.
            if (!multibarcodes.TrimEnd(';').Contains(";"))
            {
                MultiBarcode[key] = string.Format("{0}_1", defaultPtypeentrycode);
            }


            #endregion

            #region 各多计量条码
            // Each pair maps a unit id, used as the key suffix, to that unit's default code, and
            // the same at-most-one-entry rule decides whether it is overwritten.
            foreach (KeyValuePair<string, object> defaultUnit in defalutUnitsid)
            {
                string subkey = (PageParams.GetValue<string>("flag", "2") == "2" ? PageParams.GetValue<string>("typeid") : PageParams.GetValue<string>("parid")) + "_" + PageParams.GetValue<string>("flag", "2") + "_" + UserInfo.UserCode + "_" + defaultUnit.Key;
                string multibarcode = MultiBarcode.GetValue<string>(subkey, "");

                if (!multibarcode.TrimEnd(';').Contains(";"))
                {

                    MultiBarcode[subkey] = string.Format("{0}_1", defaultUnit.Value.ToString());
                }
            }


            #endregion

        }

        #region 自由项设置

        bool StopBydoSelectionBeforeChanged = false;
        bool isChange = false;


        #endregion
    }
}
