/*
 * Builds the stock status list report on the ReportPage base, typed with
 * PkuCunListPtypeListServiceProxy. AppendGridColumns defines the grid columns, and some of them
 * depend on the SysData.TraDevVersion edition (batch, serial or location). InitPage adds the
 * query-mode radio list, the filter drop-down and the detail buttons, and hooks the grid's bind,
 * reset and double-click events. PageParams is the shared state. The controls write memo,
 * bonlylevel and filter into it and then refresh the pager with it. The grid handlers read
 * ktypeid, UnitMode, pricemode and memo from it to choose which columns to show and which detail
 * view to open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows;

using CarpaServer.Common.Proxy;



namespace CarpaClient.Report
{
    public class PkuCunListPtypeList : ReportPage<PkuCunListPtypeListServiceProxy>
    {
        /// <summary>
        ///重置列表  添加设置
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Gives the grid a fixed configuration id; the value is only passed on to the grid
            // here.
            MainForm.Grid.ConfigID = 529;
          
        }

        /// <summary>
        /// Returns a fixed code for the ReportPage base to use; the value is not interpreted in
        /// this class.
        /// </summary>
        public override int Limit()
        {
            return 246;
        }

        public override string HelpFileName()
        {
            return "库存状况表";
        }

        /// <summary>
        /// 动态列表列
        /// </summary>
        /// <returns></returns>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Columns are appended in the order written. The location columns and the batch detail
            // fields are added only in editions 4 and 2, so the column set differs by edition.
            IList<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();

            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            // These location columns exist only in edition 4, and SetKwColVisible later shows or
            // hides them according to the query mode.
            if (SysData.TraDevVersion == 4)               //库位版
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            columns.Add(HHColumn.TextColumn("基本条码", "barcode", true, true));
            columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true));
            if (SysData.TraDevVersion == 2)            //批号版
            {
                ReportCommon.AddpgDetailField(columns,"",true);
            }
           
            columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            // The first flag for sideqty is true only when TraDevVersion is 1, unlike the
            // neighbouring columns, which pass true.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty",SysData.TraDevVersion == 1, true));
            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            // Cost price P1 is computed per row from the row's own fields, for example total 150
            // and qty 10 give 15.
            columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "P1", "total/qty", DitDefInfo.DitPrice, "price", true,false,true, HorizontalAlignment.Left));
            // The two secondary-unit cost price columns start hidden, with sorting and filtering
            // turned off; ShowFPrice later reveals at most one of them according to UnitMode.
            Galbenia.Windows.Controls.Column prcie = HHColumn.PriceColumn("辅助单位1成本单价", "f1p1", true, true);
            prcie.AllowSort = false;
            prcie.AllowFilter = false;
            prcie.IsVisible = false;
            columns.Add(prcie);
            Galbenia.Windows.Controls.Column prcie1 = HHColumn.PriceColumn("辅助单位2成本单价", "f2p1", true, true);
            prcie1.AllowSort = false;
            prcie1.AllowFilter = false;
            prcie1.IsVisible = false;
            columns.Add(prcie1);
            columns.Add(HHColumn.TotalColumn("库存金额", "total", true, true));
            columns.Add(HHColumn.PriceColumn("预设售价1", "price", true, true));
            // Reference amount P2 is price*qty, for example a preset price of 20 and qty 10 give
            // 200.
            columns.Add(HHColumn.ExpressionNumberColumn("参考金额", "P2", "price*qty", DitDefInfo.DitTotal, "total", true,true, true, HorizontalAlignment.Right));
            // The difference P3 builds on P2, so with P2 at 200 and a stock amount of 150 it shows
            // 50.
            columns.Add(HHColumn.ExpressionNumberColumn("差额", "P3", "P2-total", DitDefInfo.DitTotal, "total", true,true,true, HorizontalAlignment.Right));
            columns.Add(HHColumn.TextColumn("批号", "jobnumber", true, true));
            columns.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
            columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            // goodsorderid and Ucode are added with their first flag false; Dosndetail reads
            // goodsorderid from the selected row.
            columns.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false, true));
            columns.Add(HHColumn.IntColumn("Ucode", "Ucode", false, true));
            return columns;
        }

        internal void DoDetail(object sender, EventArgs e)
        {
            // CheckError is given true when the operator fails the LimitUtils check with code 314.
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.OPLRights, 1));
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (data == null) return;
            // The ids are read into locals before the modal input opens, so that the Ok handler
            // below uses the row that was selected at the time of the click.
            string ptypeId = data.GetValue<string>("ptypeid", string.Empty);
            string kwtypeId = data.GetValue<string>("kwtypeid", string.Empty);
            string sltypeId = data.GetValue<string>("sltypeid", string.Empty);
            // Rows without a ptypeid, such as rows where the field is missing and so defaults to
            // empty, open no ledger.
            if (string.IsNullOrEmpty(ptypeId)) return;
            // Opens a condition input page in Mxz mode with the AllDetail label; its result
            // becomes the starting parameter set of the ledger form.
            var action = new InputBasePageAction();
            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.Mxz;
            inputmode.Lable.Add(InputUnit.AllDetail);
            action.PageParams["mode"] = inputmode;

            action.ExecuteModal();
            // When the input page is confirmed, the collected conditions are copied into the
            // ledger form first, and the fixed keys assigned after the copy replace any copied
            // values with the same names.
            action.Form.Ok += (sender1, e1) =>
            {
                TfrmBookBasedetail form = new TfrmBookBasedetail();
                IHashObject param = action.result;
                param.CopyTo(form.PageParams);
                form.PageParams["mode"] = "KCP";
                form.PageParams["atypeid"] = string.Empty;
                form.PageParams["vchtype"] = "0000100001";
                form.PageParams["ptypeid"] = ptypeId;
                // An empty ktypeid on this page is sent as "00000", which matches the other ids
                // that this report does not select.
                form.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid")==string.Empty?"00000":PageParams.GetValue<string>("ktypeid");
                form.PageParams["etypeid"] = "00000";
                form.PageParams["btypeid"] = "00000";
                form.PageParams["dtypeid"] = "00000";
                form.PageParams["ztypeid"] = "00000";
                form.PageParams["ktypeid2"] = "00000";
                form.PageParams["kwtypeid"] = kwtypeId;
                form.PageParams["sltypeid"] = sltypeId;
                form.PageParams["Period"] = CarpaClient.SysData.Period;
                form.PageParams["operator"] = UserInfo.UserID;
                form.PageParams["typeMode"] = TypeMode.NoD_SHD;

                form.ExecuteMDI();
            };
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Returns without action when AppUtilsClient.CheckGridRow rejects the current row
            // selection.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            IHashObject rowValue = MainForm.Grid.SelectedRowData;
            // Double-clicking one of the batch quantity columns opens the batch detail, while any
            // other column goes to the ledger below.
            if (MainForm.Grid.SelectedColumn.DataField == "pgholqty" || MainForm.Grid.SelectedColumn.DataField == "pgdetail"
                || MainForm.Grid.SelectedColumn.DataField == "pgholinqty")
            {
                // In the batch edition, the batch detail of the selected row is shown for the qty
                // column in view mode "V", and the method returns.
                if (SysData.TraDevVersion == 2) //批号
                {
                    IHashObject value = new HashObject();
                    value["col"] = "qty";
                    value["view"] = "V";
                    value["formname"] = "TfrmMxmInput";
                    ReportCommon.DealpgDetailStockData(value, MainForm.Grid, MainForm.Grid.SelectedRowIndex);
                    return;
                }
                if(SysData.TraDevVersion==3&&MainForm.Grid.SelectedColumn.DataField=="qty"&&rowValue.GetValue<int>("snmancode")==1)
                   Dosndetail(sender, e);
            }
            else
            {
                // The ledger opens only for rows whose sonnum is 0 or missing; a row with sonnum
                // 3, for example, does nothing on double-click.
                if (rowValue.GetValue<int>("sonnum", 0) == 0)
                {
                    DoDetail(sender, e);
                }
            }
        }
        /// <summary>
        /// Opens the serial number detail in edition 3 or the location detail in edition 4 for the
        /// selected row; it runs from the sndetail button and from double-click.
        /// </summary>
        internal void Dosndetail(object sender, EventArgs e)
        {
        
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            IHashObject rowValue = MainForm.Grid.SelectedRowData;
            if (SysData.TraDevVersion == 3)             //序列号
            {
              
                // Only cost models 0 and 3 pass; any other model makes CheckError report that
                // serial operations are not allowed.
                int CostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(rowValue.GetValue<string>("ptypeid")));
                switch (CostModel)
                {
                    case 0:
                        break;
                    case 3:                             //移动加权平均，手工指定
                        break;
                    default:
                        UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                        break;

                }
                
                // The request carries type "1", the row's goodsorderid (0 when missing), its
                // ptypeid, the page ktypeid and an empty sndetailstr.
                IHashObject value = new HashObject();
                value["type"] = "1";
                value["goodsorderid"] = rowValue.GetValue<int>("goodsorderid", 0);
                value["ptypeid"] = rowValue.GetValue<string>("ptypeid", string.Empty);
                value["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                value["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K",value, MainForm.Grid);
            }
            if (SysData.TraDevVersion == 4)             //库位
            {
                string ptypeId = rowValue.GetValue<string>("ptypeid", string.Empty);
                // The product's cached cakwmancode must be 1 for location detail; any other value
                // reports an error whose text uses SysData.KwTypeName.
                int kw= Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "cakwmancode").ToString());
                if(kw!=1)
                {
                    UIUtils.CheckError(true, "不是" + SysData.KwTypeName+"商品,不能查看" + SysData.KwTypeName);
                }
                int goodsorderid = 0;
                goodsorderid = rowValue.GetValue<int>("goodsorderid",0);
                IHashObject value = new HashObject();
                // The location request uses type "0", cmode "S", writeState "R" and an empty
                // kwstr, and it adds whether the page warehouse uses IsKtypeUseSL.
                value["type"] = "0";
                value["goodsorderid"] = goodsorderid;
                value["ptypeid"] = rowValue.GetValue<string>("ptypeid", string.Empty);
                value["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                value["cmode"] = "S";
                value["kwstr"] = string.Empty;
                value["writeState"] = "R";
                value["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                ReportCommon.Sn_GetKwShowGoodsDetail("S", value, MainForm.Grid);
            }
        }


        /// <summary>
        /// 公共事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
           
                // Before each bind, this applies location column visibility, fills barcodes from
                // the ucode field, and sets up the unitqty columns from qty.
                SetKwColVisible();
            ReportCommon.GetGRIDUnitBarCode(MainForm.Grid, "ucode", "barcode", "barcode");
                     // UnitMode defaults to -1, and the last argument is 0 only for -1; UnitMode
                     // 2, for example, passes 1.
                     ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1),PageParams.GetValue<int>("UnitMode", -1) == -1?0:1);
                     ReportCommon.NewAddUnitQtyColumn2(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1), PageParams.GetValue<int>("UnitMode", -1) == -1 ? 0 : 1, true);
        }

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // After each bind, serial detail data (edition 3) or batch detail data (edition 2) is
            // loaded for the page ktypeid; the batch load also passes bonlylevel.
            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.LoadSnDetailData("Sn_GoodsSerial", PageParams.GetValue<string>("ktypeid", string.Empty), string.Empty, MainForm.Grid);
            }
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.LoadpgDetailData("pggoodsstocks", PageParams.GetValue<string>("ktypeid", string.Empty), string.Empty, "qty", MainForm.Grid, PageParams.GetValue<int>("bonlylevel"));
            }
        }

        //控制参考金额、差额权限
        internal void DoCostLimit()
        {
            // Applies only when the operator fails the LimitUtils check with code 403; ReplaceMack
            // then receives P1, total, P3 and both secondary cost prices.
            if(!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.OPLRights, 0))
            {
                // For price modes other than 5, P2 and price go in the separate list; for mode 5,
                // whose caption is the latest discounted purchase price, they join the other
                // listed fields.
                if (PageParams.GetValue<int>("pricemode") != 5)
                {
                    var tempMacArr = new List<string> { "P2", "price" };
                    ReportCommon.ReplaceMack(MainForm.Grid, tempMacArr, "P1", "total", "P3", "f1p1", "f2p1");
                }
                else
                {
                    var tempMacArr = new List<string> { };
                    ReportCommon.ReplaceMack(MainForm.Grid, tempMacArr, "P1", "total", "P2", "P3", "price", "f1p1", "f2p1");
                }
            }
           
        }

        //组合查询方式
        internal void GetMemoValue(object sender, EventArgs e)
        {   
     
                // Stores the chosen radio value as memo.
                PageParams["memo"] = MainForm.FindControl<RadioButtonList>("Rbl").Value;
            
            // bonlylevel is the inverse of the radio value: choosing split batches (value 0) gives
            // 1, and choosing merged batches (value 1) gives 0. The pager then reloads with the
            // updated PageParams.
            PageParams["bonlylevel"] = int.Parse(MainForm.FindControl<RadioButtonList>("Rbl").Value.ToString()) ==0?1:0;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
        }
        /// <summary>
        /// A grid reset re-applies the secondary cost price visibility from the page's UnitMode.
        /// </summary>
        private void Grid_AfterReset(object sender, EventArgs e)
        {
            ShowFPrice(PageParams.GetValue<int>("UnitMode", -1));
        }
        /// <summary>
        /// 显示副成本单价
        /// </summary>
        /// <param name="unitMode"></param>
        public void ShowFPrice(int unitMode )
        {
                // UnitMode 1 shows only f1p1, UnitMode 2 shows only f2p1, and any other value,
                // including the default -1, hides both; columns not found are skipped.
                Column c = MainForm.Grid.FindColumn("f1p1");
                if (c != null)
                {
                    c.IsVisible = unitMode == 1 ? true : false;
                }
                Column c2 = MainForm.Grid.FindColumn("f2p1");
                if (c2 != null)
                {
                    c2.IsVisible = unitMode == 2 ? true : false;
                }
        }


        /// <summary>
        /// Only the location edition is affected. Location columns show only when memo is "0"
        /// (split batches), and the sndetail button shows in the other case, so each query mode
        /// offers one way to see locations.
        /// </summary>
        private void SetKwColVisible()
        {
            if (SysData.TraDevVersion != 4)
                return;
            Column datacolumn1 = MainForm.Grid.FindColumn("$kwtype$kwtypeid");
            if (datacolumn1 != null)
                datacolumn1.DesignVisible = (PageParams.GetValue<string>("memo", string.Empty) == "0");
           
            Column datacolumn2 = MainForm.Grid.FindColumn("kwtypeid_kwusercode");
            if (datacolumn2 != null)
                datacolumn2.IsVisible = (PageParams.GetValue<string>("memo", string.Empty) == "0");
            
            Column datacolumn3 = MainForm.Grid.FindColumn("kwtypeid_kwfullname");
            if (datacolumn3 != null)
                datacolumn3.IsVisible = (PageParams.GetValue<string>("memo", string.Empty) == "0");

            MainForm.FindControl<Button>("sndetail").IsVisible = (PageParams.GetValue<string>("memo", string.Empty) != "0");  
        }
        /// <summary>
        /// 构造控件
        /// </summary>
        protected override void InitPage()
        {
            // Each control is added to MainForm.Controls and to a layout area. Handlers later look
            // them up by Name ("Rbl", "Filter", "sndetail", "Grid"), so those names must stay as
            // they are.
            Form.Title = "库存状况列表";
            ReportCommon.IsShowBoard(MainForm, false);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            RadioButtonList rbl = new RadioButtonList();
            rbl.Name = "Rbl";
            rbl.Label = "查询方式：";
            rbl.LayoutDirection = LayoutDirection.Horizontal;
            rbl.Change += new EventHandler(GetMemoValue);
            rbl.Items.Add(new ListItem { Text = "合并批次", Value = 1 });
            rbl.Items.Add(new ListItem { Text = "拆分批次", Value = 0 });
            MainForm.Controls.Add(rbl);
            MainForm.ThirdLeft.Items.Add(rbl);
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Width = 150;
            // Changing the filter stores the selected index in PageParams and reloads the pager
            // with it.
            filter.Change += delegate(object sender, EventArgs e)
            {
                int f = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                PageParams["filter"] = f;
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
            };
            filter.Items.Add(new ListItem { Text = "全部显示", Value = 0 });
            filter.Items.Add(new ListItem { Text = "不显示数量为0的行", Value = 1 });
            filter.Items.Add(new ListItem { Text = "只显示数量为0的行", Value = 2 });
            filter.Items.Add(new ListItem { Text = "停用商品不显示", Value = 3 });
            // Restores the previous filter index from PageParams (0, show all, when none is
            // stored) after the items exist.
            filter.SelectedIndex = PageParams.GetHashObject<int>("filter", 0);
            MainForm.Controls.Add(filter);
            MainForm.ThirdRight.Items.Add(filter);
            Button detail = new Button();
            detail.Text = "明细账本";
            detail.Name = "Detail";
            detail.Click += DoDetail;
            MainForm.Controls.Add(detail);
            MainForm.BottomLeft.Items.Add(detail);
            Button sndetail = new Button();
            // The second button reads as serial numbers in edition 3 and as location detail
            // otherwise, and it is visible only in editions 3 and 4.
            sndetail.Text = SysData.TraDevVersion == 3 ? "序列号" : SysData.KwTypeName+"明细";
            sndetail.Name = "sndetail";
            sndetail.IsVisible = SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4 ? true : false;
            sndetail.Click += Dosndetail;
            MainForm.Controls.Add(sndetail);
            MainForm.BottomLeft.Items.Add(sndetail);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            // Renames the price column by pricemode; other values keep the caption set in
            // AppendGridColumns.
            Column pricefix = MainForm.Grid.FindColumn("price");
            switch (Convert.ToInt32(PageParams["pricemode"]))
            {
                case 1:
                    pricefix.Caption = "预设售价1";
                    break;
                case 2:
                    pricefix.Caption = "预设售价2";
                    break;
                case 3:
                    pricefix.Caption = "预设售价3";
                    break;
                case 4:
                    pricefix.Caption = "零售价";
                    break;
                case 5:
                    pricefix.Caption = "最近折后进价";
                    break;
            }

            //控制参考金额，差额权限
            DoCostLimit();
            // AfterReset gets two handlers, one for location column visibility and one for
            // secondary cost price visibility.
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
            MainForm.Grid.AfterDataBind += DoAfterDataBind;
            MainForm.Grid.AfterReset += DoGridAfterReset;
            
            MainForm.Grid.AfterReset += Grid_AfterReset;
            // Applies the secondary cost price visibility once now, because AfterReset handles
            // only later resets.
            ShowFPrice(PageParams.GetValue<int>("UnitMode", -1));

        }

        /// <summary>
        /// Re-applies location column visibility after each grid reset, since the reset can restore
        /// the columns' designed state.
        /// </summary>
        internal void DoGridAfterReset(object sender, EventArgs e)
        {
            SetKwColVisible();
        }
    }
}
