/*
 * Partial part of the goods bill action that handles detail-grid and toolbar events. It covers
 * unit conversion, quantity double-click and serial numbers, coupon entry and the
 * settlement-account list it feeds, brand (lanvato) settlement, VIP card input, stock look-ups and
 * changing a row's warehouse. Each handler reads and writes the shared controls exposed by Pack:
 * the grids, header editors and hidden fields. It hands the real work to runner classes or modal
 * actions. Modal actions return their results through Form.Ok callbacks, and those callbacks write
 * back into Pack's hidden fields and the DataController.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;


using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using System.Linq;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
    where TForm : Galbenia.Windows.Controls.Form
    where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Blanks a row's "tax" when the bill's active detail grid has no "tax" column. Grid is
        /// checked first, then GridIn, then GridOut. When Grid exists, GridIn and GridOut are not
        /// looked at, even if they have a tax column.
        /// </summary>
        private void MakeNullTax(IHashObject _rowData)
        {
            if (Pack.Grid != null)
            {
                if (Pack.Grid.FindColumn("tax") == null)
                    _rowData["tax"] = null;
            }
            else
            {
                if (Pack.GridIn != null)
                {
                    if (Pack.GridIn.FindColumn("tax") == null)
                        _rowData["tax"] = null;
                }
                else
                {
                    if (Pack.GridOut.FindColumn("tax") == null)
                        _rowData["tax"] = null;
                }
            }
        }

        #region 商品表格

        /// <summary>
        /// 商品单位换算
        /// </summary>
        public void doChangeUnit(object sender, EventArgs e)
        {
            // Converts units on the grid that owns the clicked column; the runner works from the
            // same Pack as the rest of this class.
            new AssistantUnitRunner(Pack).doChangeUnit(((Column)sender).OwningGrid);
        }

        /// <summary>
        /// 双击表体商品数量
        /// </summary>
        public void doQtyDblClick(object sender, EventArgs e)
        {
            // The handler does nothing unless the server context marks the bill as a draft;
            // Convert.ToBoolean reads a null entry as false.
            bool isini = Convert.ToBoolean(ServerContext["IsDraftBill"]);
            if (!isini) return;
            var promoruleid = Pack.Form.FindControl<HiddenField>("PromoRuleId");
            bool isApplyPromoRule = promoruleid != null
                && promoruleid.Value != null
                && !string.IsNullOrEmpty(promoruleid.Value.ToString())
                && Convert.ToInt32(promoruleid.Value.ToString()) > 0;

            // Quantity editing by double-click only happens when the page was opened with isini
            // set to the string "1".
            if (Form.PageParams.ContainsKey("isini")
                && Form.PageParams.GetValue<string>("isini") == "1")
            {
                // For the listed bill type values, when double units are on and the clicked column
                // is qty, the empty statement makes this branch do nothing. Every other case falls
                // through to the quantity dialog in the else branch.
                if (pack.BillTypeEdit.Value != null
                    && UserConfig.DoubleUnit
                    && (sender as Column).DataField == "qty"
                    && AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "17,21,187,188,201,202,9,14,87,71,88,72,127")) ;
                else
                {
                    var grid = (sender as Column).OwningGrid;

                    // The dialog opens when the grid is not flagged read-only ("1"), or when the
                    // bill is in audit mode (AuditValue 1) even if it is read-only.
                    if (Convert.ToString(Pack.hdnGridReadOnly.Value) != "1" || Pack.AuditValue == 1)
                    {
                        IHashObject rowData = grid.SelectedRowData;
                        int rowIndex = grid.SelectedRowIndex;
                        if (rowData != null)
                        {
                            // Cost-change rows that are referenced (isref) or already used
                            // (ifused) cannot be edited this way.
                            if (Pack.BillType == BillType.CostChange)
                            {
                                if (rowData.GetValue<int>("isref") == 1 || rowData.GetValue<int>("ifused") == 1) return;
                            }
                            // On sale order, sale and return bills, a row with a coupon attached
                            // (hascoupon 1) is left unchanged.
                            if (Pack.BillType == BillType.SaleOrder || Pack.BillType == BillType.Sale || Pack.BillType == BillType.Return)
                            {
                                if (rowData.GetValue<int>("hascoupon") == 1) return;
                            }
                            rowData["autoselectgoodsnumber"] = "0";
                            // passedaudit is true in audit mode or when the row already has a
                            // goods-number price. The values "-1" and "-1.0000000000" are both
                            // treated as no price; for example "-1.0000000000" gives false outside
                            // audit mode, while "12.5" gives true.
                            rowData["passedaudit"] = Pack.AuditValue == 1 ||
                                (rowData.GetValue<string>("goodsnumberprice", "-1") != "-1" && rowData.GetValue<string>("goodsnumberprice", "-1") != "-1.0000000000")
                                ? true : false;
                            rowData["clickcolumn"] = "qty";
                            // The first runner opens the goods-number dialog for the selected row.
                            // Its callback runs only afterwards, and only then, when the
                            // "dbbtnAddSe" control exists, is the second runner started on the
                            // returned row.
                            GoodsNumberRunner.Run(grid, rowData, true, Pack, delegate(IHashObject o, int n)
                            {
                                if (AppUtils.CheckIfControlExist("dbbtnAddSe"))
                                {
                                    GoodsNumberRunner2.Run(grid, o, false, Pack, delegate(IHashObject oo, int nn, string sno)
                                        {
                                            // Skips the quantity update when the row has no
                                            // goods-number price or when automatic serial adding
                                            // is switched off ("0").
                                            if (string.IsNullOrEmpty(oo.GetValue<string>("goodsnumberprice", "")) || ServerContext.GetValue<string>("AutoAddSerial", "") == "0") return;
                                            // The base quantity is the goods-number quantity times
                                            // the unit rate; for example 3 boxes at a rate of 12
                                            // give qty 36. A missing goodsnumberqty counts as 0.
                                            oo["qty"] = oo.GetValue<decimal>("goodsnumberqty", new decimal(0)) * oo.GetValue<decimal>("unitrate");

                                            grid.ModifyRowData(nn, oo, true, new string[] { "checked" });
                                        });
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 输入优惠券
        /// </summary>
        public void doCouponInput(object sender, EventArgs e)
        {
            // Coupons are refused when cost-price selling is ticked, when branch mode is on with
            // no branch chosen, or when the selected currency is not the base one (sysrow 1). The
            // first failing check stops the handler.
            UIUtils.CheckError(Pack.costSaleCheck.IsChecked, "单据使用了按成本价销售，不允许使用优惠券！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Pack.Subsite.Text), "请先选择分支机构！");
            UIUtils.CheckError((Pack.Currency.SelectedItem as HashObject).GetValue<int>("sysrow", 0) != 1, "优惠券只能在本位币下使用！");
            // Uses the combination grid only when it exists and is visible; otherwise the main
            // grid supplies the rows sent to the coupon dialog.
            var Grid = !(Pack.GridCombination != null && Pack.GridCombination.IsVisible) ? Pack.Grid : Pack.GridCombination;
            var griddata = Grid.SaveData();
            IHashObject _oo = new HashObject();
            _oo["stypeid"] = Pack.Subsite.Value;
            _oo["sfullname"] = Pack.Subsite.Text;
            _oo["gridptype"] = griddata;
            // Combination bills pass their total money as the amount after discount; all other
            // bill types pass the after-preference field.
            _oo["afterpreference"] = Pack.BillType == BillType.Combination ? Pack.TotalMoney.Value : Pack.AfterPreference.Value;
            // FindControl for "PromoCloseBtn" is dereferenced directly, so the form must contain
            // that button.
            _oo["ispromo"] = Pack.Form.FindControl<Button>("PromoCloseBtn").IsVisible ? 1 : 0;
            _oo["discounttype"] = Pack.Discount.IsVisible ? 1 : 0;
            _oo["ModifyAuditBill"] = PageParams.GetValue<int>("ModifyAuditBill");
            _oo["isusedcoupon"] = Pack.IsHasCouponInfo();
            var couponaction = ObjFty.New<CarpaClient.Coupon.BillCouponInputAction>();
            _oo.CopyTo(couponaction.PageParams);
            // The coupon dialog gets its inputs from the copied page parameters. The selected
            // coupon is applied in the Ok handler below.
            couponaction.ExecuteModal();
            couponaction.Form.Ok += (s, arg) =>
                {
                    // Voucher pages first save their voucher information into formInputArgsA,
                    // creating a FormInputArgs for this Pack when none exists yet.
                    if (PageParams.GetValue<bool>("isvoucher",false))
                    {
                        Pack.formInputArgsA = (Pack.formInputArgsA ?? new FormInputArgs(Pack, -1)).VchInfomartionsSave();
                    }
                    var coupon = couponaction.Form.Result as IHashObject;
                    var couponcodestr = coupon.GetValue<string>("couponcode");
                    int yhtype = coupon.GetValue<int>("yhtype");
                    var trscouponinfo = coupon.GetValue<IList>("trscouponinfo", new List<HashObject>());
                    // The coupon's preference and log are kept in hidden fields and mirrored into
                    // the DataController under COUPONLOG and COUPONDISCOUNT.
                    Pack.hdnPreference.Value = coupon["preference"];
                    Pack.hdnCouponInfo.Value = coupon["couponinfo"];
                    this.Form.DataController.Set("COUPONLOG", Pack.hdnCouponInfo.Value);
                    this.Form.DataController.Set("COUPONDISCOUNT", Pack.hdnPreference.Value);
                    var atypeinfo = Pack.hdnMultAccount.Value as System.Collections.IList;
                    // ntotalmoney is the sum of tmoney over the coupon's entries, and viptotal is
                    // the same sum less each entry's preference. For example, entries (100, pref
                    // 20) and (50, pref 0) give ntotalmoney 150 and viptotal 130.
                    var ntotalmoney = trscouponinfo.Cast<object>().Sum(o => (o as IHashObject).GetValue<decimal>("tmoney"));
                    var viptotal = trscouponinfo.Cast<object>().Sum(o => (o as IHashObject).GetValue<decimal>("tmoney") - (o as IHashObject).GetValue<decimal>("preference"));
                    // With no multi-account list yet, one entry is seeded from the header
                    // settlement account and the amount received. This only happens when both are
                    // set and the amount is non-zero. For account "34" with a VIP card number, the
                    // card number is added and isindex is set.
                    if (atypeinfo == null || atypeinfo.Count == 0)
                    {
                        atypeinfo = new List<HashObject>();
                        string Atypestr = Convert.ToString(Pack.Atype.Value);
                        decimal? totalinmoney = Pack.TotalInmoney.Value as decimal?;
                        if (!string.IsNullOrEmpty(Atypestr) && totalinmoney.HasValue && totalinmoney.Value != 0)
                        {
                            HashObject _Atypeinfo = new HashObject();
                            _Atypeinfo["nid"] = Atypestr;
                            _Atypeinfo["ntotalmoney"] = Pack.TotalInmoney.Value;
                            if (!string.IsNullOrEmpty(Pack.VipCardNo.Value as string) && Atypestr.ToString() == "34")
                            {
                                _Atypeinfo["vipcardcode"] = Pack.VipCardNo.Value;
                                _Atypeinfo["isindex"] = 1;
                            }
                            atypeinfo.Add(_Atypeinfo);
                        }
                    }
                    bool bl = false;
                    decimal balance = 0;
                    foreach (IHashObject item in atypeinfo)
                    {
                        // An existing "2191" entry with the same yhtype absorbs the new coupon.
                        // Its codes are appended after a comma, its viptotal is replaced, and
                        // ntotalmoney is increased. Entries not matching this condition are left
                        // as they are.
                        if (item.GetValue<string>("usercode", "") == "2191" && item.GetValue<int>("yhtype", -1) == yhtype)
                        {
                            item["vipcardcode"] = (item.GetValue<string>("vipcardcode", "") + "," + couponcodestr);
                            item["viptotal"] = viptotal;
                            item["ntotalmoney"] = (item.GetValue<decimal>("ntotalmoney", 0) + ntotalmoney);
                            bl = true;
                        }
                        // balance adds up ntotalmoney over every entry after the merge. For
                        // example, a seeded 200 plus a merged coupon of 150 gives 350.
                        balance += item.GetValue<decimal>("ntotalmoney", 0);
                    }
                    // The account id for code "2191" is fetched from the service on every call,
                    // even when an existing entry was merged. It is then used for the header value
                    // when the coupon is the only entry.
                    int nid = Service.GetAcItemNid("2191", 1);
                    // With no matching entry, a new "2191" entry is added and its amount is added
                    // to balance. The empty cidfullname, balance and tradeno fields give it the
                    // same set of keys as a full row.
                    if (!bl)
                    {
                        HashObject _Atypeinfo = new HashObject();

                        _Atypeinfo["nid"] = nid;
                        _Atypeinfo["usercode"] = "2191";
                        _Atypeinfo["afullname"] = "『优惠券』";
                        _Atypeinfo["vipcardcode"] = couponcodestr;
                        _Atypeinfo["viptotal"] = viptotal;
                        _Atypeinfo["ntotalmoney"] = ntotalmoney;
                        _Atypeinfo["cidfullname"] = "";
                        _Atypeinfo["balance"] = "";
                        _Atypeinfo["tradeno"] = "";
                        _Atypeinfo["yhtype"] = yhtype;


                        atypeinfo.Add(_Atypeinfo);
                        balance += ntotalmoney;
                    }
                  

                    // A single entry shows the coupon account in the header. Two or more entries
                    // set the value to -9999 with the multi-account label.
                    if (atypeinfo.Count == 1)
                    {
                        Pack.Atype.Value = nid;
                        Pack.Atype.Text = "『优惠券』";
                    }
                    else
                    {
                        Pack.Atype.Value = -9999;
                        Pack.Atype.Text = "【多账户】";
                    }

                    // The display text is written into the DataController too, and RaiseChange on
                    // the received amount lets its change handlers react to the new balance.
                    Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, Pack.Atype.Text);
                    Pack.TotalInmoney.Text = balance.ToTotalDisplay();
                    Pack.TotalInmoney.RaiseChange();

                    // After a coupon the settlement account is locked. For yhtype 2 the amount
                    // received is locked as well.
                    Pack.Atype.IsEnabled = false;
                    if (yhtype == 2)
                        Pack.TotalInmoney.IsEnabled = false;
                };
        }

        /// <summary>
        /// 获取优惠券组织下的最优惠商品，这里不考虑优惠金额，只考虑 coupondiscountptype 的dis
        /// </summary>
        private IHashObject GetMinCouponDiscount(IHashObject coupondiscountptype, string ptypeid)
        {
            // Walks the goods type id upward, cutting 5 characters per step while more than 4
            // remain. For example, a 15-character id is checked at 15, 10 and then 5 characters.
            var ptmpid = ptypeid;
            // The starting candidate is a copy of the "00000" entry, or an empty object if there
            // is none; a missing discount counts as 1.
            IHashObject __coupondiscountptype = coupondiscountptype.GetValue<HashObject>("00000", new HashObject()).Clone();
            decimal temp_discount = __coupondiscountptype.GetValue<decimal>("discount", 1);
            do
            {
                if (coupondiscountptype.ContainsKey(ptmpid))
                {
                    IHashObject item = coupondiscountptype[ptmpid] as HashObject;
                    decimal discount = item.GetValue<decimal>("discount", 1);
                    // Only a strictly lower discount replaces the candidate, so on a tie the
                    // longer, deeper id found first wins. The result is always a clone, never an
                    // entry of the input table.
                    if (temp_discount > discount)
                    {
                        temp_discount = discount;
                        __coupondiscountptype = item.Clone();
                    }
                }
                ptmpid = ptmpid.Substring(0, ptmpid.Length - 5);
            } while (ptmpid.Length > 4);
            // If no level has a discount below the starting one, the "00000" copy or the empty
            // object is returned.
            return __coupondiscountptype;
        }

        /// <summary>
        /// 处理结算方式列表
        /// </summary>
        private void HandleMultAccount(ref IList atypeinfo, string couponcodestr, decimal ntotalmoney, decimal viptotal, int yhtype)
        {
            // Same seed, merge, balance and header steps as the coupon Ok handler, written as a
            // method. atypeinfo is passed by ref so that a list created here for a null or empty
            // input reaches the caller.
            bool bl = false;
            decimal balance = 0;
            if (atypeinfo == null || (atypeinfo != null && atypeinfo.Count == 0))
            {
                atypeinfo = new List<HashObject>();
                string Atypestr = Convert.ToString(Pack.Atype.Value);
                decimal? totalinmoney = Pack.TotalInmoney.Value as decimal?;
                // The seed entry is only added when the header account is set and the amount
                // received is a non-zero decimal. Otherwise the list stays empty and only the
                // coupon entry is added below.
                if (!string.IsNullOrEmpty(Atypestr) && totalinmoney.HasValue && totalinmoney.Value != 0)
                {
                    HashObject _Atypeinfo = new HashObject();
                    _Atypeinfo["nid"] = Atypestr;
                    _Atypeinfo["ntotalmoney"] = Pack.TotalInmoney.Value;
                    if (!string.IsNullOrEmpty(Pack.VipCardNo.Value as string) && Atypestr.ToString() == "34")
                    {
                        _Atypeinfo["vipcardcode"] = Pack.VipCardNo.Value;
                        _Atypeinfo["isindex"] = 1;
                    }
                    atypeinfo.Add(_Atypeinfo);
                }
            }
            foreach (IHashObject item in atypeinfo)
            {
                // Matching is by usercode "2191" and yhtype together. A coupon of another yhtype
                // gets its own entry, which makes the header show multiple accounts.
                if (item.GetValue<string>("usercode", "") == "2191" && item.GetValue<int>("yhtype", -1) == yhtype)
                {
                    item["vipcardcode"] = (item.GetValue<string>("vipcardcode", "") + "," + couponcodestr);
                    item["viptotal"] = viptotal;
                    item["ntotalmoney"] = (item.GetValue<decimal>("ntotalmoney", 0) + ntotalmoney);
                    bl = true;
                }
                balance += item.GetValue<decimal>("ntotalmoney", 0);
            }
            // nid is needed for both the new entry and the single-entry header value, so it is
            // fetched before the branch.
            int nid = Service.GetAcItemNid("2191", 1);
            if (!bl)
            {
                HashObject _Atypeinfo = new HashObject();

                _Atypeinfo["nid"] = nid;
                _Atypeinfo["usercode"] = "2191";
                _Atypeinfo["afullname"] = "『优惠券』";
                _Atypeinfo["vipcardcode"] = couponcodestr;
                _Atypeinfo["viptotal"] = viptotal;
                _Atypeinfo["ntotalmoney"] = ntotalmoney;
                _Atypeinfo["cidfullname"] = "";
                _Atypeinfo["balance"] = "";
                _Atypeinfo["tradeno"] = "";
                _Atypeinfo["yhtype"] = yhtype;


                atypeinfo.Add(_Atypeinfo);
                balance += ntotalmoney;
            }
            // Header shows the coupon account when it is the only entry, otherwise the
            // multi-account marker -9999 and label.
            if (atypeinfo.Count == 1)
            {
                Pack.Atype.Value = nid;
                Pack.Atype.Text = "『优惠券』";
            }
            else
            {
                Pack.Atype.Value = -9999;
                Pack.Atype.Text = "【多账户】";
            }

            Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, Pack.Atype.Text);
            Pack.TotalInmoney.Text = balance.ToTotalDisplay();
            Pack.TotalInmoney.RaiseChange();

            Pack.Atype.IsEnabled = false;
            // yhtype 2 also locks the amount received, as in the coupon Ok handler.
            if (yhtype == 2)
                Pack.TotalInmoney.IsEnabled = false;
        }

        internal void doLanvatoBalance(object sender, EventArgs e) 
        {
            DataGrid _grid;
            // Assembly and return bills settle from the combination grid, and stock checking from
            // the outgoing grid (the incoming grid is added below). All other types use the main
            // grid.
            if (Pack.BillType == BillType.AssemblyBill || Pack.BillType == BillType.Return) 
            {
                _grid = Pack.GridCombination;
            }
            else if (Pack.BillType == BillType.StockChecking)
            {
                _grid = Pack.GridOut;
            }
            else 
            {
                _grid = Pack.Grid;
            }

            IList _detail = _grid.SaveData();
            if (_detail == null)
            {
                _detail = new HashObjectList();
            }
            IList details = new HashObjectList();
            string rowError = "第 {0} 行商品存在已结算基本数量，不能进行品牌结算！";
            foreach (IHashObject item in _detail)
            {
                // Any row with a non-zero completeqty stops the whole settlement. The message
                // shows __rowIndex + 1 as the row number, so __rowIndex 2 is reported as row 3.
                // Stock-checking messages also say which detail section the row is in.
                UIUtils.CheckError(!string.IsNullOrEmpty(item.GetValue<string>("completeqty", "")) && item.GetValue<decimal>("completeqty", 0) != 0,
                    string.Format((Pack.BillType == BillType.StockChecking ? "出库表体中，" : "") + rowError, item.GetValue<int>("__rowIndex") + 1));
                // Only rows that carry a brand id take part. They are deep-cloned so that later
                // changes do not touch the grid's saved rows.
                if (!string.IsNullOrEmpty(item.GetValue<string>("lanvatotypeid", "")))
                {
                    details.Add(item.Clone(true));
                }
            }
            if (Pack.BillType == BillType.StockChecking) 
            {
                IList inDetail = Pack.GridIn.SaveData() ?? new HashObjectList();
                foreach (HashObject item in inDetail)
                {
                    UIUtils.CheckError(!string.IsNullOrEmpty(item.GetValue<string>("completeqty", "")) && item.GetValue<decimal>("completeqty", 0) != 0,
                        string.Format("入库表体中，" + rowError, item.GetValue<int>("__rowIndex") + 1));
                    if (!string.IsNullOrEmpty(item.GetValue<string>("lanvatotypeid", "")))
                    {
                        IHashObject _item = item.Clone(true);
                        // Incoming rows of a stock-checking bill count negatively. For example,
                        // 500 out and 200 in for the same brand give a brand total of 300.
                        _item["ntaxtotal"] = -item.GetValue<decimal>("ntaxtotal", 0);
                        details.Add(_item);
                    }
                }
            }
            if (details.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("当前单据中没有品牌信息！");
                return;
            }
            // LanvatoBalance holds the previous settlement list; a missing value starts from an
            // empty list.
            IList lanvatos = Pack.Form.FindControl<HiddenField>("LanvatoBalance").Value as IList;
            if (lanvatos == null)
            {
                lanvatos = new HashObjectList();
            }
            //已经结算的单据明细
            HashObjectList lanvato = new HashObjectList();
            // Maps each brand id to its index in lanvato. Later duplicate ids in the previous
            // settlements overwrite earlier ones, so totals go to the last of them.
            HashObject lanvatoD = new HashObject();
            // Earlier settlement entries are kept but their billtotal is reset to 0 and rebuilt
            // from the current rows; lanvatoD maps each brand id to its index in lanvato.
            for (int i = 0; i < lanvatos.Count; i++)
            {
                IHashObject item = (lanvatos[i] as HashObject).Clone(true);
                item["billtotal"] = 0;
                lanvato.Add(item);
                lanvatoD[item.GetValue<string>("lanvatotypeid", "")] = i;
            }

            foreach (HashObject _item in details)
            {
                string lanvatotypeid = _item.GetValue<string>("lanvatotypeid", "");
                // The first row of a new brand creates its entry from that row's ntaxtotal and
                // ncompletetotal. Later rows of the same brand go through the else branch and add
                // up there.
                if (!lanvatoD.ContainsKey(lanvatotypeid))
                {
                    lanvatoD[lanvatotypeid] = lanvato.Count;
                    HashObject item = new HashObject();
                    item["lanvatotypeid"] = _item.GetValue<string>("lanvatotypeid");
                    item["lanvatofullname"] = _item.GetValue<string>("lanvatofullname");
                    item["cid"] = Pack.Currency.Value;
                    item["cidname"] = Pack.Currency.Text;
                    item["billtotal"] = _item.GetValue<object>("ntaxtotal");
                    item["nocompletetotal"] = _item.GetValue<object>("ntaxtotal");
                    item["ncompletetotal"] = _item.GetValue<object>("ncompletetotal");
                    lanvato.Add(item);
                }
                else
                {
                    HashObject _item_ = lanvato[lanvatoD.GetValue<int>(lanvatotypeid, 0)] as HashObject;
                    // Adds the row's amount to the brand total and sets nocompletetotal to the new
                    // total. Currency is refreshed from the header each time.
                    _item_["billtotal"] = _item_.GetValue<decimal>("billtotal", 0) + _item.GetValue<decimal>("ntaxtotal", 0);
                    _item_["nocompletetotal"] = _item_.GetValue<decimal>("billtotal", 0);
                    _item_["cid"] = Pack.Currency.Value;
                    _item_["cidname"] = Pack.Currency.Text;
                }
            }
            IList lanvato_ = new HashObjectList();
            string lanvatotypeids_ = "";
            foreach (HashObject item_ in details)
            {
                string lanvatotypeid = item_.GetValue<string>("lanvatotypeid", "");
                // Each brand id is handled once; lanvatotypeids_ keeps a comma list of brands
                // already collected.
                if (CarpaClient.AppUtils.CheckExists(lanvatotypeid, lanvatotypeids_))
                {
                    continue;
                }
                lanvatotypeids_ = lanvatotypeids_ + "," + lanvatotypeid;
     
                foreach (HashObject item in lanvato)
                {
                    // For each distinct brand, the first entry with a non-zero total is sent to
                    // the dialog. Brands whose total is zero are left out.
                    if (item.GetValue<decimal>("billtotal", 0) != 0 
                        && item.GetValue<string>("lanvatotypeid", "") == lanvatotypeid)
                    {
                        decimal ncompletetotal = item.GetValue<decimal>("ncompletetotal", 0);
                        // A zero completed total is sent as null rather than 0.
                        if(ncompletetotal == 0) {
                            item["ncompletetotal"] = null;
                        }
                        lanvato_.Add(item);
                        break;
                    }
                }
            } 
            // If every brand total is zero, only a message is shown and no dialog opens.
            if (lanvato_.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("当前单据明细无品牌或者所有品牌金额为0，不能按品牌结算！");
            }
            else
            {
                // The dialog receives the bill code, title, employee, the filtered brand list and
                // the read-only flag. isini is always 1 here.
                CarpaClient.Lanvato.LanvatoBalanceAction action = ObjFty.NewT<CarpaClient.Lanvato.LanvatoBalanceAction>();
                action.PageParams["billcode"] = Pack.BillCode.Text;
                action.PageParams["billname"] = Pack.lblTitle.Text;
                action.PageParams["efullname"] = Pack.Employee.Text;
                action.PageParams["details"] = lanvato_;
                action.PageParams["hdngridreadonly"] = Pack.hdnGridReadOnly.Value;
                action.PageParams["isini"] = 1;
                action.ExecuteModal();
                action.Form.Ok += (s, arg) =>
                {
                    // The dialog result is a list of brand rows. A null result leaves the
                    // settlement, the grid and the change tracking untouched.
                    IList courentbillbrander = action.Form.Result as IList;
                    if (courentbillbrander != null)
                    {
                        var orderlanvato = from item in lanvato
                                           orderby (item as IHashObject).GetValue<string>("lanvatotypeid") descending
                                           select item;
                        HashObject _t;

                        // Each entry in lanvato is matched by brand id against every returned row.
                        // Totals, cost flag, percentages and money are copied as strings, and
                        // isstopstock as an int.
                        foreach (IHashObject item in orderlanvato)
                        {
                            foreach (IHashObject item_ in courentbillbrander)
                            {
                                  
                                _t = item as HashObject;
                                if (_t.GetValue<string>("lanvatotypeid") == item_.GetValue<string>("lanvatotypeid"))
                                {
                                    _t["billtotal"] = item_.GetValue<string>("billtotal", "");
                                    _t["ifbillcost"] = item_.GetValue<string>("ifbillcost", "");
                                    _t["tgpercent"] = item_.GetValue<string>("tgpercent", "");
                                    _t["tgmoney"] = item_.GetValue<string>("tgmoney", "");
                                    _t["isstopstock"] = item_.GetValue<int>("isstopstock",0);
                                }
                            
                            }
                        }
                        // Cost-change bills store the previous settlement list read at the start;
                        // all other bill types store the rebuilt and updated list.
                        if (Pack.BillType == BillType.CostChange)
                        {
                            Pack.Form.FindControl<HiddenField>("LanvatoBalance").Value = lanvatos;
                        }
                        else
                        {
                            Pack.Form.FindControl<HiddenField>("LanvatoBalance").Value = lanvato;
                        }
                        
                        
                        // After storing the result, pending DataController changes are cleared and
                        // the grid is rolled back. The settlement is recorded only in the
                        // LanvatoBalance field.
                        Form.DataController.ClearChanges();

                        _grid.RollBack();
                    }
                };
            }
        }

        #endregion

        #region 相关按钮

        /// <summary>
        /// 会员卡输入事件
        /// </summary>
        public void doVipCardInput(object sender, EventArgs e)
        {
            // Runs only when the VIP input control exists, is visible and is enabled. isVipTrigger
            // is set before the runner starts.
            if (this.Pack.VipInput != null && this.Pack.VipInput.IsVisible && this.Pack.VipInput.IsEnabled)
            {
                this.isVipTrigger = true;
                // The runner reports back through ChangeModify and uses PriceHandler to reprice
                // rows.
                ButtonClickRunner.doVipCardInput((new ChangeModify(this.ChangeModify)),
                    this.PriceHandler);
            }
        }
        /// <summary>
        /// 设置本体单据状态为更改
        /// </summary>
        /// <param name="ifChange"></param>
        public void ChangeModify(bool ifChange)
        {
            // Records whether the bill changed, then moves focus to the bill date field.
            this._modified = ifChange;
            this.Pack.BillDate.Focus();
        }
        /// <summary>
        /// 即时库存
        /// </summary>
        public void doStockQtyInTime(object sender, EventArgs e)
        {
            // Needs both the clicked menu item and the assistant panel to be visible. The grid
            // calculation runner is passed on as well.
            if (((MenuItem)sender).IsVisible && pack.BillAssistant.IsVisible)
                StockQtyInTimeRunner.Run(Pack, sender, e, GridCalcRunner);
        }

        /// <summary>
        /// 第二即时库存
        /// </summary>
        public void doTwoStockQtyInTime(object sender, EventArgs e)
        {
            // Runs only while the assistant panel is visible.
            if (pack.BillAssistant.IsVisible)
                TwoStockQtyInTimeRunner.Run(Pack, sender, e);
        }
        public void doStockQtyInTimeForDb(object sender, EventArgs e)
        {
            // Same runner as the second stock look-up, without checking that the assistant panel
            // is visible.
            TwoStockQtyInTimeRunner.Run(Pack, sender, e);
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        public void doStockDistribute(object sender, EventArgs e)
        {
            // Stock distribution is shown only while the assistant panel is visible.
            if (pack.BillAssistant.IsVisible)
                StockDistributeRunner.Run(Pack, sender, e);
        }

        /// <summary>
        /// 价格信息
        /// </summary>
        public void doPmPriceInfo(object sender, EventArgs e)
        {
            // Price information is shown only while the assistant panel is visible.
            if (pack.BillAssistant.IsVisible)
                PmPriceInfoRunner.Run(Pack, sender, e);
        }

        /// <summary>
        /// 表体仓库 
        /// </summary>
        public void doGridStockChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            IHashObject data = grid.SelectedRowData;
            int rowIndex = grid.SelectedRowIndex;
            // Needs a selected row and a Pack; otherwise nothing changes.
            if (data == null || rowIndex < 0 || Pack == null)
                return;
            // ktypeidtemp is the warehouse used to look up a default cargo space when the row has
            // no goods or no warehouse.
            var ktypeidtemp = data.GetValue<string>("ktypeid");
            if (Pack.BillType != BillType.StockChange && Pack.BillType != BillType.StockChanging)
            {
                // Outside the two stock-change types, the header in-stock or out-stock editor must
                // exist. A row without a warehouse takes the header value, unless multiple
                // warehouses are allowed (isMulKtype).
                XWSelectorEdit editor = pack.stockEdit ?? pack.stockOutEdit;
                if (editor == null)
                    return;
                if (string.IsNullOrEmpty(data.GetValue<string>("ktypeid")) && !isMulKtype)
                    ktypeidtemp = editor.Value == null ? string.Empty : editor.Value.ToString();
            }
            // With serial linking on, changing the warehouse clears the row's serials for every
            // bill type not listed here. The cleared row is written back at once.
            if (data.ContainsKey("serial") && UserConfig.serialRelation && Pack.BillType != BillType.StockChangeOut
                && Pack.BillType != BillType.StockChangingOut && Pack.BillType != BillType.StockOverflow
                && Pack.BillType != BillType.StockDecyNotReturn && Pack.BillType != BillType.PurchaseHandReturn
                && Pack.BillType != BillType.PurchaseReturn && Pack.BillType != BillType.SaleReturn
                && Pack.BillType != BillType.StockChangeDist && Pack.BillType != BillType.StockChangeRequest
                && Pack.BillType != BillType.SaleRetail && Pack.BillType != BillType.RetailReturn
                && Pack.BillType != BillType.Sale
                && Pack.BillType != BillType.InitSale && Pack.BillType != BillType.DeliveryApply
                && Pack.BillType != BillType.DeliveryShip)
            {
                //清空序列号
                data["serialsel"] = null;
                data["serial"] = null;
                grid.ModifyRowData(grid.SelectedRowIndex, data, true);
            }
            // With cargo-space management off, the row's cargo space follows the new warehouse.
            if (!UserConfig.mngcargospace)
            {
                //如果启用仓库，默认不启用库位时，自动修改该商品的库位
                doGridStockChangeToCargo(grid, data, e);
            }
            //保存仓库时，显示库位的情况--出库转移单，表体库位绑定全部库位
            if (Pack.BillType == BillType.StockTransfer && !string.IsNullOrEmpty(data.GetValue<string>("typeid")) && !string.IsNullOrEmpty(data.GetValue<string>("ktypeid")))
            {
                // Stock transfer rows that have both goods and a warehouse are written back so the
                // grid shows their cargo-space binding.
                grid.ModifyRowData(rowIndex, data, true);
            }
            //当库位向上组织，当表体已经具有ptype时，更改仓库时，也应当联动到如更改表体
            if (string.IsNullOrEmpty(data.GetValue<string>("typeid")) || string.IsNullOrEmpty(data.GetValue<string>("ktypeid")))
            {
                // Without goods or warehouse, the service's default cargo for ktypeidtemp is
                // copied into the row. This is the only place ktypeidtemp is used.
                IHashObject _ddata = Service.GetDefaultCargo(ktypeidtemp);
                data["cargoid"] = _ddata.GetValue<string>("cargoid");
                data["cargofullname"] = _ddata.GetValue<string>("cargofullname");
                grid.ModifyRowData(rowIndex, data, true);
            }
            else
            {
                // With both goods and warehouse set, the row is refilled for the change and its
                // stock column values are recalculated. It is then written back to the selected
                // row.
                IHashObject _htmp = grid.SelectedRowData;
                _InitFillCargoKidByChange(_htmp, _htmp);
                GetColumnAccount(grid, _htmp, "stock");
                grid.ModifyRowData(grid.SelectedRowIndex, _htmp, true);
                // On purchase bills, a row with goods reopens goods-number selection in automatic
                // mode ("1"). It uses an empty callback, so nothing runs after it.
                if (!string.IsNullOrEmpty(_htmp.GetValue<string>("typeid")) && Pack.BillType == BillType.Purchase)
                {
                    _htmp["autoselectgoodsnumber"] = "1";
                    GoodsNumberRunner.Run(grid, _htmp, true, Pack, delegate(IHashObject o, int n) { });
                }
            }
        }

        #endregion

    }
}
