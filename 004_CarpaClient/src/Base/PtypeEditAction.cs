/*
 * Sets up the product edit page and handles its unit, supplier and Ctrl+S events. Initialize loads
 * the unit rows from ServerContext["list"] and keeps a serialized copy in str. It then locks or
 * unlocks the unit selectors, the barcode grid and the entry-code controls according to the page's
 * "flag", "view" and "ifptypedetail" parameters and the user's limits, and masks price columns the
 * user may not see. The selector handlers write one unit's name and id into the unit selectors
 * through Form.DataController. DoCtrlS reads oldData and, when its name and pinyin checks pass,
 * queues a click on btnOk.
 */
using System;
using System.Collections.Generic;
using Carpa.Silverlight.Framework;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using System.Collections;
using Galbenia.Windows.Common;
using System.Windows;
using Galbenia.Windows.Common.Internal;
using CarpaClient.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using Control = Galbenia.Windows.Controls.Control;

using Galbenia.Web.Ajax;

namespace CarpaClient.Base
{
    public partial class PtypeEditAction : ReportBasePager<PtypeEditForm, PtypeEditServiceProxy>
    {
        /// <summary>
        /// Snapshot of the saved record; DoCtrlS reads its "fullname" and "pycode" entries, so it
        /// must hold both before Ctrl+S is pressed.
        /// </summary>
        private IHashObject oldData;
        /// <summary>
        /// Serialized unit list as it stood when Initialize reached the serialize step.
        /// </summary>
        private string str;
        private string StopByColumnChange;
        /// <summary>
        /// Set once a create has succeeded; the list that opened this page reloads its grid on close.
        /// </summary>
        public bool newAddSucceed;
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        /// <summary>
        /// The page status the list opened this page in; the target grid is refreshed by it.
        /// </summary>
        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// The list form whose grid is refreshed after a save.
        /// </summary>
        public Form TargetForm { get; set; }
        /// <summary>
        /// Backed by _multibarcode, which Initialize fills from Service.FillMultibarcode when the
        /// "flag" parameter is "2", empty or missing.
        /// </summary>
        public HashObject MultiBarcode
        {
            get { return _multibarcode; }
            set { _multibarcode = value; }
        } 
        public override  void Initialize()
        {
            base.Initialize();
            TaxInfoSelector selector = (TaxInfoSelector)Form.SelectTaxInfo.Selector;
            selector.AfterSelected = doTaxInfoSelectorSelected;
            // The unit rows sent by the server. With double units they become the grid's data and
            // are also stored in moreUnitData; otherwise the grid is emptied further down.
            var list = ServerContext["list"] as IList;
            if (UserConfig.DoubleUnit)
            {
                Form.grid.DataSource = list;
                Form.moreUnitData.Value = list;
            }

            // Taken at this point, before GridOrderByUnit and the unit setup below run.
            str = serializer.Serialize(list); //渲染前的数据，用于O3C判断页面数据是否改变
            // Ctrl+S on this form is routed to DoCtrlS.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            //  挂载F1事件
            DoFormLoaded();

            //  厂商使用限制
            CheckLimit();

            if (UserConfig.DoubleUnit)
            {
                GridOrderByUnit();
            }
            else
            {
                // Clear runs only when a data source is bound and holds at least one row.
                if (Form.grid.DataSource != null && Form.grid.RowCount >= 1)
                    Form.grid.Clear();
            }

            //清空弹窗
            FloatingControlImplement.ClearAllPopup(Form);

            //新建商品时，在页面显示暂时停止进货，暂停资格功能
            if (ServerContext["stopbuy"].Equals(1))
                FloatingControlImplement.CreatePopupStopBuy(Form, BillState.StopBuy);
            //暂停销售
            if (ServerContext["ptypestop"].Equals(true))
                FloatingControlImplement.CreatePopupPtypeStop(Form, BillState.PtypeStop);

            // Compared with "F" just below to decide whether the serial option may change.
            Form.inicanmodify.Value = SysData.iniCanModify;

            //只能管理员修改
            if (UserInfo.UserID.ToString() != "00001" && Form.inicanmodify.Value.ToString() == "F")
            {
                // For such users the serial checkbox stays usable only while edTypeid is empty, so
                // it cannot be switched on an existing product.
                Form.ifserial.IsEnabled = string.IsNullOrEmpty(Form.edTypeid.Value.ToString());
            }
            //设置供应商选择器  
            if (!UserConfig.BtypeAll)
            {
                Form.selectBtype.TypeName = "rtgtype";
            }

            Ifshowprice();
            Form.SaveFormConfigSuccessed += new EventHandler(new CostomFieldUtils().Baseinfo_SaveFormConfigSuccessed);

            // Convert.ToInt32 turns a null entry into 0.
            costomCount = Convert.ToInt32(ServerContext["CustomFieldCount"]);
            // SetUnitDefalutRow fills the unit selectors for a new product before
            // SetUnitIsReadOnly decides which of them stay editable.
            SetUnitDefalutRow(list);
            SetUnitIsReadOnly();
            pricenamechange();
            Form.CurrentSortID.Value = PageParams.GetValue("sortid", 0);
            // Each price column shows its value when the matching Limit flag is true and "****" in
            // its place when it is false.
            Form.grid.Columns["presaleprice1"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Form.grid.Columns["presaleprice2"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Form.grid.Columns["presaleprice3"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Form.grid.Columns["presaleprice4"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Form.grid.Columns["presaleprice5"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
            Form.grid.Columns["presaleprice6"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
            Form.grid.Columns["presaleprice7"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
            Form.grid.Columns["presaleprice8"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
            Form.grid.Columns["presaleprice9"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
            Form.grid.Columns["presaleprice10"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****";

            Form.grid.Columns["prebuyprice1"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
            Form.grid.Columns["prebuyprice2"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
            Form.grid.Columns["prebuyprice3"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
            Form.grid.Columns["prebuyprice4"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
            Form.grid.Columns["prebuyprice5"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";
            Form.grid.Columns["topbuyprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPBUYPRICE ? "" : "****";
            Form.grid.Columns["retailprice"].ReplaceText = Limit.LIMIT_DEFAULT_RETAILPRICE ? "" : "****";
            Form.grid.Columns["topsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPSALEPRICE ? "" : "****";
            Form.grid.Columns["lowsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_LOWSALEPRICE ? "" : "****";
            int sonnum ;
            // TryParse leaves sonnum at 0 for a null or non-numeric SonNum, so the composite
            // option then stays enabled.
            int.TryParse((Form.SonNum.Value??string.Empty).ToString(), out sonnum);
            //有子商品时复合商品选项禁用
            if (sonnum > 0 && PageParams.GetValue("flag", "")!="1")
            {
                Form.iscombinationproduct.IsEnabled = false;
            }
            //称重的时候重量等非空验证  
            if (!Form.IsScaleWeight.IsChecked)
            {
                // The weighing type can only be chosen after IsScaleWeight is checked.
                Form.ScaleWeightType.IsEnabled = false;
            }
            //复合商品 选中时明细表设为不可操作
            Form.AddGridData.IsEnabled = Form.AddGridData.IsEnabled && !Form.iscombinationproduct.IsChecked;
            Form.btnTransRates.IsEnabled = UserConfig.DoubleUnit;
            //是否启用物流信息 获取物流信息控件是否可见
            Form.edWeight.IsVisible = SysData.UseTransport;
            Form.edVolume.IsVisible = SysData.UseTransport;
            // The cast throws if the server entry is missing or is not a bool.
            Form.edEntryCode.IsSelectOnly = (bool)ServerContext["entrycodeIsreadOnly"];   //只能选择
            // With "2" as the default, a page opened without a "flag" parameter also loads the
            // multi-barcode data.
            if (PageParams.GetValue("flag", "2") == "2" || PageParams.GetValue("flag", "2") == "")
                _multibarcode = (HashObject)Service.FillMultibarcode(PageParams.GetValue<string>("typeid"), PageParams.GetValue("flag","2"));
            //可以录入
            Form.grid.FindColumn("entrycode").IsReadOnly = false;
            Form.selectptypelanvato.IsVisible = SysData.useLanvatoType;
        }

        /// <summary>
        /// 界面加载后的，不管怎么设默认单位 基本计量单位都是最前面的一行
        /// </summary>
        private void GridOrderByUnit()
        {
            // Example: rows box, piece (default), carton become piece, box, carton. Only row 0 and
            // the found row swap places; the other rows keep their order.
            try
            {
                IHashObject obj = new HashObject();
                IHashObject obj1 = new HashObject();
                var dataSource = Form.grid.DataSource;
                if (dataSource == null) return;
                if (!(Form.grid.RowCount > 0)) return;
                // GetValue defaults to true here, so a first row without the "isdefaultunit" key
                // also counts as already ordered.
                if (Form.grid.GetRowData(0).GetValue("isdefaultunit", true)) return;
                var j = 0;
                obj1 = Form.grid.GetRowData(0);
                // If several rows are marked default, the last one found wins.
                for (int i = 0; i < Form.grid.RowCount; i++)
                {
                    if (Form.grid.GetRowData(i).GetValue("isdefaultunit", false))
                    {
                        obj = Form.grid.GetRowData(i);
                        j = i;
                    }
                }
                Form.grid.ModifyRowData(0, obj, true);
                Form.grid.ModifyRowData(j, obj1, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 根据代码查询所有价格名称
        /// </summary>
        private void pricenamechange()
        {
            // The price names arrive through a callback, so DoSetControlName can run after
            // Initialize has returned.
            Service.getPriceNameSet((list) =>
            {
                DoSetControlName(list);
            });
        }

        /// <summary>
        /// 设置单位的初始行，默认单位
        /// </summary>
        private void SetUnitDefalutRow(IList list)
        {
            // Only a page opened with "flag" set to "0" fills the unit selectors; for any other
            // value, or no "flag" at all, it returns.
            if (!PageParams.ContainsKey("flag")) return;
            string flag = PageParams.GetValue("flag", "0");
            if (flag != "0") return;
            UIUtils.CheckError(list == null || list.Count == 0, "基本信息中的商品默认计量单位出了问题！");
            // list[0] is read right after the check, so the list must hold at least one row.
            IHashObject hashObject = list[0] as IHashObject;
            Control[] controls = new Control[]
            {
                Form.BaseUnit, 
                Form.BuyUnit, 
                Form.SaleUnit, 
                Form.StockUnit, 
                Form.SaleAuxiliaryUnit
            };
            SetBaseUnitControllerValue(controls, hashObject["fullname"].ToString(), hashObject["unitsid"].ToString());
            // The auxiliary-unit data starts as a one-row list holding that same first unit row.
            HashObjectList hashObjectList = new HashObjectList { hashObject };
            Form.AuxiliaryUnitData.Value = hashObjectList;

        }

        /// <summary>
        /// 有做进销存的商品则不能改基本计量单位信息
        /// </summary>
        /// 加需要如果这个页面是从商品明细进入的， 那么所有单位都不能修改
        private void SetUnitIsReadOnly()
        {
            string flag = PageParams.GetValue<string>("flag", "");
            bool ptypeIsUsed = (bool)ServerContext["ptypeIsUsed"];
            bool isView = PageParams.GetValue<bool>("view", false);
            // The "0" and "1" branches set the same values. With double units the base unit is
            // locked and the other units follow the edit right; with a single unit the base unit
            // follows the edit right and the grid and the other units are locked.
            if (flag == "0")
            {
                if (UserConfig.DoubleUnit)
                {
                    Form.BaseUnit.IsReadOnly = true;
                    Form.BuyUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.SaleUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.StockUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.SaleAuxiliaryUnit.IsSelectOnly = false;
                }
                else
                {
                    Form.BaseUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.grid.IsEnabled = false;
                    Form.BuyUnit.IsReadOnly = true;
                    Form.SaleUnit.IsReadOnly = true;
                    Form.StockUnit.IsReadOnly = true;
                }
            }
            else if (flag == "1")
            {
                //基本计量单位不可修改
                if (UserConfig.DoubleUnit)
                {
                    Form.BaseUnit.IsReadOnly = true;
                    Form.BuyUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.SaleUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.StockUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.SaleAuxiliaryUnit.IsSelectOnly = false;
                }
                else
                {
                    Form.BaseUnit.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                    Form.grid.IsEnabled = false;
                    Form.BuyUnit.IsReadOnly = true;
                    Form.SaleUnit.IsReadOnly = true;
                    Form.StockUnit.IsReadOnly = true;
                }
            }
            else if (flag == "2")
            {

                Control[] controls = new Control[]
                {
                    Form.BuyUnit, 
                    Form.SaleUnit, 
                    Form.StockUnit, 
                    Form.SaleAuxiliaryUnit
                };
                // Example: with the edit right and double units, the four units are editable;
                // losing either one makes them read-only.
                SetControlIsReadOnly(controls, !Limit.LIMIT_GOODS_BASE_EDIT || !UserConfig.DoubleUnit);
                Form.SaleAuxiliaryUnit.IsSelectOnly = false;
                Form.IfUseGoodsNum.IsReadOnly = ptypeIsUsed || !Limit.LIMIT_GOODS_BASE_EDIT;
                Form.IfUseEntryCode.IsReadOnly = !Limit.LIMIT_GOODS_BASE_EDIT;
                // Example: single unit, edit right, product not yet used in bills gives !(true) ||
                // false = false, so editable; once used, or under double units, it is read-only.
                Form.BaseUnit.IsReadOnly = !(!ptypeIsUsed && Limit.LIMIT_GOODS_BASE_EDIT) || UserConfig.DoubleUnit; //单据已经使用过的商品,不可以修改计价单位 

                if (!UserConfig.DoubleUnit)
                {
                    Form.grid.IsEnabled = false;
                }
                else
                {
                    if (!Limit.LIMIT_GOODS_BASE_EDIT)
                    {
                        SetGridgray();
                    }
                }
            }
            else if (isView)
            {
                Control[] controls = new Control[] 
                {
                    Form.BaseUnit, 
                    Form.BuyUnit, 
                    Form.SaleUnit, 
                    Form.StockUnit, 
                    Form.SaleAuxiliaryUnit 
                };
                SetControlIsReadOnly(controls, true);

                SetGridgray();

                Form.IfUseGoodsNum.IsReadOnly = true;
                Form.IfUseEntryCode.IsReadOnly = true;

                //为了计算数量列显示完全
                Form.SaleAuxiliaryUnit.IsSelectOnly = false;
            }

            //是否服务商品不可选
            if (Form.IsService.IsChecked)
            {
                Form.IfUseGoodsNum.IsEnabled = false;
                Form.ifserial.IsEnabled = false;
                Form.selectCustomItemtype.IsEnabled = false;
            }
            // Adding barcode rows needs edit rights, double units and a page not in view mode;
            // Initialize then also locks it for a composite product.
            Form.AddGridData.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT && !isView && UserConfig.DoubleUnit;
            Form.btnTrans.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT && !isView && Form.IfUseEntryCode.IsChecked;
            // Editable only outside view mode, with the edit right and IfUseEntryCode checked; a
            // page opened with "ifptypedetail" "1" is always read-only.
            Form.edEntryCode.IsReadOnly = !(!isView
                && (bool)Limit.LIMIT_GOODS_BASE_EDIT
                && Form.IfUseEntryCode.IsChecked) || (PageParams.GetValue("ifptypedetail", ("0")) == "1");
            Form.grid.FindColumn("entrycode").IsVisible = !SysData.IfUseEntryCodeEXT;
            Form.IfUseGoodsNum.IsVisible = UserConfig.IfUseGoodsNumber;
            Form.iscombinationproduct.IsVisible = SysData.Iscombinationproduct;
            // This block runs last, so opening from product detail overrides every unit, barcode
            // and stock setting made above.
            if (PageParams.GetValue("ifptypedetail", ("0")) == "1")
            {
                Form.IfUseGoodsNum.IsReadOnly =true;
                Form.edEntryCode.IsReadOnly=true;
                Form.AddGridData.IsEnabled =false;//添加条码按钮
                if (UserConfig.DoubleUnit)
                {
                    SetGridgray();
                }
                else
                {
                    Form.grid.IsEnabled = false;
                }
                Control[] controls = new Control[] 
                {
                    Form.BaseUnit, 
                    Form.BuyUnit, 
                    Form.SaleUnit, 
                    Form.StockUnit, 
                    Form.SaleAuxiliaryUnit 
                }; 
                SetControlIsReadOnly(controls, true);
                Form.SaleAuxiliaryUnit.IsEnabled = false;
                Form.gridStock.Columns["kfullname_kfullname"].IsEnabled = false;
                Form.ktypeSelector.IsEnabled=false;
                Form.omuse.IsEnabled = false;
                Form.omprice.IsEnabled = false;
            }
        }

        /// <summary>
        /// 把所有的控件统一起来设置
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="isreadonly"></param>
        private void SetControlIsReadOnly(Control[] controls, bool isreadonly)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                // Each element must be a SelectorEdit, or the cast throws.
                var selectorEdit = (SelectorEdit)controls[i];
                selectorEdit.IsReadOnly = isreadonly;
            }
        }

        /// <summary>
        /// 基本计量单位选择：回车且改过文字时以其为过滤条件，选择页由控件的 Tag 指定
        /// </summary>
        public void doBaseUnitSelect(object sender, EventArgs e)
        {
            var filterControl = (SelectorEdit)sender;
            string filter;
            // Any other way of opening the selector sends an empty filter.
            if (filterControl.IsEnterPressed && filterControl.IsTextChanged)
                filter = filterControl.Text;
            else
                filter = "";
            filterControl.SelectorPageParams["filter"] = filter;
            filterControl.SelectorPageParams["isvisible"] = false;
            // Tag must be set on the control, since ToString is called on it.
            filterControl.SelectorPage = filterControl.Tag.ToString();
        }

        /// <summary>
        /// 选中基本计量单位后，各单位（进货、销售、库存、销售辅助）都取这个单位，同 SetUnitDefalutRow
        /// </summary>
        public void doBaseUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The selector page must be driven by a PtypeUnitSelectAction, or the cast throws.
            var row = ((PtypeUnitSelectAction)e.Form.Action).ReturnData;
            Control[] controls = new Control[]
            {
                Form.BaseUnit,
                Form.BuyUnit,
                Form.SaleUnit,
                Form.StockUnit,
                Form.SaleAuxiliaryUnit
            };
            SetBaseUnitControllerValue(controls, row["fullname"].ToString(), row["unitsid"].ToString());
        }

        /// <summary>
        /// 辅助、销售、进货、库存单位选中后：取单位换算页（doUnitSelect 打开的 UnitConvertSet）返回的行
        /// </summary>
        public void doUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var selector = (SelectorEdit)sender;
            IHashObject row = (IHashObject)((UnitConvertSetForm)e.Form).ReturnData.Value;
            // The display text is written through the data controller under the selector's
            // DisplayField, and the unit id goes into Value, as in SetBaseUnitControllerValue.
            Form.DataController.SetValue(selector.DisplayField, row["fullname"].ToString());
            selector.Value = row["unitsid"].ToString();
        }

        /// <summary>
        /// 供应商回车：按录入的编号取没有下级的往来单位填入（同分支机构编辑页的单位回车）
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            IHashObject filter = new HashObject();
            filter["tname"] = "btype";
            filter["usercode"] = Form.selectBtype.Text;
            IHashObject value = Service.getBase(filter);
            // When no record comes back or the match has child records (sonnum not 0), the method
            // returns without cancelling, so Enter keeps its normal handling.
            if (value == null || value.Count == 0 || Convert.ToInt32(value["sonnum"]) != 0)
                return;
            Form.selectBtype.Value = value.GetValue<string>("typeid", "");
            Form.selectBtype.Text = value.GetValue<string>("fullname", "");
            // Cancelling keeps the default Enter handling from running after the leaf supplier has
            // been filled in.
            e.Cancel = true;
        }

        /// <summary>
        /// Gives every selector in the array the same display name and id; each element must be a
        /// SelectorEdit, or the foreach cast throws.
        /// </summary>
        private void SetBaseUnitControllerValue(Control[] controls, string unitsName, string unitsNameId)
        {
            foreach (SelectorEdit control in controls)
            {
                Form.DataController.SetValue(control.DisplayField, unitsName);
                control.Value = unitsNameId;
            }
        }

        /// <summary>
        /// 快捷键保存，默认异步操作。
        /// </summary>
        private void DoCtrlS()
        {
            // Nothing happens while the OK button is disabled.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = true;//快捷键操作
                Form.edFullName.FocusNext();//让当前输入控件失去焦点
                //修改全称　未修改五笔码　编辑状态，执行快捷键保存时不开启异步流程
                if (oldData["fullname"].ToString() == Form.edFullName.Text)
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
                else if (oldData["fullname"].ToString() != Form.edFullName.Text && oldData["pycode"].ToString() != Form.edPinyin.Text)
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
                //五笔自动带出至五笔栏位时，Ctrl+S也能保存
                else if (oldData["pycode"].ToString() == "" && Form.edPinyin.Text == "")
                {
                    isShortcut = false;
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.btnOk.DoClick();
                    });
                }
            }
        }

        /// <summary>
        /// 根据是否显示进销价设置是否对基价页面进行控制
        /// </summary>
        private void Ifshowprice()
        {
            // The parameter defaults to "0", so the detail-price option is hidden only when the
            // page was opened with "ifshowprice" set to "1".
            if (!(PageParams.GetValue<string>("ifshowprice", ("0")) == "1")) return;
            Form.ifdetailprice.IsVisible = false;
        }

        /// <summary>
        /// 导出限制
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export is allowed only with the goods-base export right.
            return Limit.LIMIT_GOODS_BASE_EXPORT;
        }
        public override bool PrintLimit()
        {
            // Printing is allowed only with the goods-base print right.
            return Limit.LIMIT_GOODS_BASE_PRINT;
        }
    }
}
