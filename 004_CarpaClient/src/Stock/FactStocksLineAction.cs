/*
 * Drives the stock-status report. Initialize copies the page parameters into hidden fields
 * (warehouse list, start date, zero-quantity flag) and hint labels, and later handlers read those
 * fields and the pager's QueryParams to build parameters for drill-down pages. Most drill-downs
 * clone QueryParams before overriding keys, so the report's own query stays as it was.
 * doShowDetail, doFilter and doPtypeQuery write into QueryParams directly, so their changes carry
 * into later refreshes. The zero-quantity buttons and the showzeroHd field are switched together,
 * so the field always matches the visible button.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

#region 库存状况查询

namespace CarpaClient.Stock
{
    public class FactStocksLineAction : ReportBasePager<FactStocksLineForm, FactStocksLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // These hidden fields carry the caller's warehouse ids and start date; doSelectStock,
            // DoQuery and doPcMx read them back later instead of using PageParams.
            FindCotrol<HiddenField>("strStockList").Value = PageParams.GetValue<string>("ktypeid");
            FindCotrol<HiddenField>("startdate").Value = PageParams.GetValue<string>("startdate");
            FindCotrol<HiddenField>("serialdate").Value = SysData.SysStartDate;
            FindCotrol<HiddenField>("showzeroHd").Value = PageParams.GetValue<string>("showzeroqty", "0") == "0" ? 0 : 1;

            // An empty startdate means current stock, so the "current" marker is appended to the
            // date in the hint. For example, with ktypeid "" and startdate "", the hint names all
            // managed warehouses followed only by the marker.
            string _sIsNowHint = PageParams["startdate"].ToString() == "" ? "当前" : "";
            (FindCotrol<TextLabel>("strhint")).Text = (PageParams["ktypeid"].ToString()) == "" ? "（所查仓库:所辖仓库（" + PageParams["startdate"].ToString() + _sIsNowHint + "））" : "（所查仓库:" + PageParams["ktypename"].ToString() + "（" + PageParams["startdate"].ToString() +_sIsNowHint+ "））";
            // The branch-office hint is filled only when SysData.IfSType is set.
            if (SysData.IfSType) { Form.selectstype.Text = (PageParams["stypeid"].ToString()) == "" ? "（所查分支机构:全部）" : "（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））"; }
            // This branch assigns showzeroHd in both cases, so the value it sets is the one the
            // form keeps after Initialize.
            int _iDisplayZero = PageParams.GetValue<int>("DisplayZero");
            // DisplayZero 1 shows the shownozero button with showzeroHd 0; any other value shows
            // showzero with showzeroHd 1.
            if (_iDisplayZero == 1)
            {
                Form.shownozero.IsVisible = true;
                Form.showzero.IsVisible = false;
                Form.showzeroHd.Value = 0;
            }
            else
            {
                Form.shownozero.IsVisible = false;
                Form.showzero.IsVisible = true;
                Form.showzeroHd.Value = 1;
            }
        }

        /// <summary>
        /// The cast goes through object so any control type can be requested by name; asking for
        /// the wrong type throws an InvalidCastException when the method runs.
        /// </summary>
        T FindCotrol<T>(string name)
        {
            return (T)(object)Form.FindControl(name);
        }

        /// <summary>
        /// Finds a column by its name or data field inside the grid control that has the given
        /// name.
        /// </summary>
        Column GridFindCotrol(string gridName, string nameOrDataField)
        {
            return FindCotrol<XWGrid>(gridName).FindColumn(nameOrDataField);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_BALANCE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_BALANCE_PRINT;
        }

        protected override void SetContrlVisbileBySystem()
        {
            // The unit-rate columns are shown only when multiple units are enabled.
            SetVisible("UnitRate", isShowMulUnit);
            SetVisible("KunitRate", isShowMulUnit);
        }
        internal void doShowDetail(object sender, EventArgs e)
        {
            // Without the detail-query permission the handler does nothing, and configid is left
            // unchanged.
            if (!Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY) return;
            IHashObject _row = Form.grid.SelectedRowData;
            // configid is written before the null check, so it becomes 1 for a parent node (sonnum
            // > 0) and is reset to 0 when no row is selected.
            if (_row != null)
                Form.grid.Pager.QueryParams["configid"] = _row.GetValue<int>("sonnum", 0) > 0 ? 1 : 0;
            else
                Form.grid.Pager.QueryParams["configid"] = 0;
            if (Form.grid.SelectedRowData == null) return;
            PageAction DetailAction = ObjectFactory.Create<PageAction>(typeof(FactStocksDetailAction));
            StockStatusDetailConditionAction conditionSelectAction =
                ObjectFactory.Create<StockStatusDetailConditionAction>(typeof(StockStatusDetailConditionAction));

            // The handler runs only when the condition dialog is confirmed. It reads the row
            // selected at that moment and copies the dialog's dates and employee settings over a
            // clone of the report query.
            conditionSelectAction.Form.Ok += (isender, ie) =>
            {
                IHashObject _result = conditionSelectAction.Form.SaveData();
                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                param["typeid"] = Form.grid.SelectedRowData["typeid"];
                param["startdate"] = _result["startdate"];
                param["enddate"] = _result["enddate"];
                param["etypeid"] = _result["etypeid"];
                param["isetyperightenable"] = _result["isetyperightenable"];
                param["ptypeid"] = "";
                // showstockstop is read as an int and stored back, defaulting to 0 when the key is
                // absent.
                param["showstockstop"] = param.GetValue<int>("showstockstop", 0);

                param.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            };
            conditionSelectAction.ExecuteModal();
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
              // Rows flagged deleted = 1 are drawn in the stop colour.
              if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
              {
              e.TextColor = BaseUtilsClient.stopColor();
               }
        }


        /// <summary>
        /// doShowNoZero and doShowZero mirror each other: each swaps the buttons, sets showzeroHd
        /// to the same value it sends as showzeroqty, and refreshes the grid.
        /// </summary>
        internal void doShowNoZero(object sender, EventArgs e)
        {
            Form.shownozero.IsVisible = false;
            Form.showzero.IsVisible = true;
            IHashObject _param = new HashObject();
            _param["showzeroqty"] = "0";
            Form.showzeroHd.Value = 0;
            Form.grid.Pager.Refresh(_param);
        }
        internal void doShowZero(object sender, EventArgs e)
        {
            Form.shownozero.IsVisible = true;
            Form.showzero.IsVisible = false;
            IHashObject _param = new HashObject();
            _param["showzeroqty"] = "1";
            Form.showzeroHd.Value = 1;
            Form.grid.Pager.Refresh(_param);
        }
        internal void doSort(object sender, EventArgs e)
        {
                    // The three comma lists line up by position: display label, sort field, index.
                    // For example, index 2 sorts on qty.
                    SortNormalTraveler dialog = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品成本均价", "fullname,usercode,qty,price", "0,1,2,3", "选中即按升序排列（缺省按降序排列）", "0");
            // For the A8 and V3 product names, the dialog adds borrowed and lent quantities, and
            // price moves to index 5.
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                dialog = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品借进数量,按商品借出数量,按商品成本均价", "fullname,usercode,qty,borrowqty,lendqty,price", "0,1,2,3,4,5", "选中即按升序排列（缺省按降序排列）", "0");
            }
            dialog.Sort(Form.grid);
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // These four keys are cleared before the filter dialog opens, so values from an
            // earlier filter are not carried into the new query.
            Form.grid.Pager.QueryParams["entrycode"] = "";
            Form.grid.Pager.QueryParams["standard"] = "";
            Form.grid.Pager.QueryParams["area"] = "";
            Form.grid.Pager.QueryParams["type"] = "";
            FilterTraveler dialog = new FilterTraveler("ptype");
            dialog.PtypeNoEntryCodeFilter(Form.grid);
        }


        /// <summary>库存选择框选择仓库</summary>
        internal void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.ExecuteModal();
            // The Ok handler updates a cloned query and the strStockList field, so later batch and
            // distribution queries use the newly chosen warehouse.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject param = action.Form.SaveData();
                IHashObject p2 = Form.grid.Pager.QueryParams.Clone();
                p2["ktypeid"] = param["ktypeid"].ToString();
                p2["ktypename"] = param["ktypename"].ToString();
                Form.strStockList.Value = param["ktypeid"];
                // The hint shows the current marker when the form's start date is empty, and the
                // formatted date otherwise.
                if (string.IsNullOrEmpty(Form.startdate.Value.ToString()))
                    Form.strhint.Text = "（所查仓库:" + param["ktypename"].ToString() + "（当前））";
                else
                    Form.strhint.Text = "（所查仓库:" + param["ktypename"].ToString() + "（" + Galbenia.Common.DateUtils.DateToStr(Form.startdate.Value) + "））";

                Form.grid.Pager.Refresh(p2, () =>
                {
                    // 刷新后必须刷新计算列
                    Form.grid.RefreshExpressionColumns();
                });
            };
        }

        /// <summary>库存分布情况查询</summary>
        internal void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Nothing happens without a selected row. A parent node (sonnum > 0) asks for
            // confirmation first, because it can return a large amount of data.
            if (null == row) return;
            // 选中了节点
            if (row.GetValue<int>("sonnum") > 0)
            {
                MessageBoxConfirm.ConfirmOk(
                    "选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！", () =>
                    {
                        this.DoQuery(sender, row);
                    });
            }
            else
            {
                this.DoQuery(sender, row);
            }
        }

        private void DoQuery(object sender, IHashObject row)
        {
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            // Flag "2" means the query already carries a start date. Flag "3" means it was empty
            // and the form's startdate field is used instead.
            string _sFlag = "2";
            if (param.GetValue<string>("startdate") == "")
            {
                _sFlag = "3";
                param["startdate"] = Form.startdate.Value;
            }
            PageAction _menu = ObjectFactory.Create<PageAction>(typeof(FactStocksDistributeAction));
            // The sender must be a MenuItem. Tag "1" limits the distribution to the warehouses in
            // strStockList, and any other tag passes "00000".
            _menu.PageParams["ktypeid"] = (sender as MenuItem).Tag.ToString() == "1" ? Form.strStockList.Value : "00000";
            _menu.PageParams["typeid"] = row["typeid"].ToString();
            _menu.PageParams["startdate"] = param["startdate"];
            _menu.PageParams["flag"] = _sFlag;
            _menu.PageParams["configid"] = ConfigId.StockStatusList;
            // stypeid falls back to MainAction.DefaultStypeId when the page was opened without
            // one.
            _menu.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
            _menu.PageParams["isshowstop"] = 0;
            _menu.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            _menu.PageParams["ptypecategoryid"] = param.GetValue<string>("ptypecategoryid", "");
            _menu.ExecuteModal();
        }


        internal void doPcMx(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            object _stockLst = Form.strStockList.Value;
            // Batch details need exactly one warehouse. A comma-separated list such as "001,002",
            // an empty value, or "00000" is rejected with a message.
            if (_stockLst.ToString().IndexOf(",") != -1 || _stockLst.ToString() == "" || _stockLst.ToString() == "00000")
                MessageBox.Show("只能选择某一个仓库查看批次详情！");
            else
            {
                PageAction _MultiStockPcAction = ObjectFactory.Create<PageAction>(typeof(MultiStockPcAction));
                IHashObject _pageParams = new HashObject();
                _pageParams["ptypeid"] = row["typeid"];
                _pageParams["ktypeid"] = Form.strStockList.Value;
                _MultiStockPcAction.PageParams = _pageParams;
                _MultiStockPcAction.PageParams["configid"] = ConfigId.StockStatusLine;
                // stypeid falls back to the current user's branch when the page parameters have
                // none.
                _MultiStockPcAction.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
                _MultiStockPcAction.ExecuteModal();
            }
        }

        internal void doPtypeQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject param = action.Form.SaveData();
                // usercode, fullname and entrycode are cleared in the shared query before the
                // refresh, so older text filters do not combine with the dialog's criteria.
                Form.grid.Pager.QueryParams["usercode"] = "";
                Form.grid.Pager.QueryParams["fullname"] = "";
                Form.grid.Pager.QueryParams["entrycode"] = "";
                Form.grid.Pager.Refresh(param);
            };
        }
        internal void doQuerySerial(object sender,EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // The serial-number flow starts from a clone of the report query. It covers the system
            // start date through today for the selected product, with the other filters reset to
            // fixed values.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["ptypeid"] = row["typeid"];
            param["startdate"] = SysData.SysStartDate;
            param["enddate"] = Galbenia.Common.DateUtils.DateToStr(DateTime.Now.Date);
            param["dealbtypeid"] = "";
            param["ktypeid"] = param["ktypeid"];
            param["ntype"] = 0;
            param["qc"] = 0;
            param["searchmode"] = 0;
            param["ismode"] = 0;
            param["showalluser"] = 0;
            param["state"] = "1,7";
            param["ptypeinfo"] = 0;
            // stypeid comes from the cloned query if present, otherwise from the current user's
            // branch.
            param["stypeid"] = param.ContainsKey("stypeid") ? param["stypeid"] : UserInfo.StypeID;
            PageAction _menu = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.FactSerialDealAction));
            param.CopyTo(_menu.PageParams);
            _menu.ExecuteMDI();
        }

        #region 构造函数

        public FactStocksLineAction(FactStocksLineForm form)
            : base(form)
        { }

        public FactStocksLineAction() : base() { }
        #endregion

        protected override FactStocksLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FactStocksLineForm>("Stock/FactStocksLine.gaml");
        }
    }
}
#endregion
