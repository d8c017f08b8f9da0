/*
 * Runs a dialog where the user picks source bills and their detail lines, then passes them to the
 * calling bill page. The caller supplies BillIndexDataSource and goodsPageAction. The page
 * parameter "type" decides which columns FormLoading adds and which columns and captions
 * Initialize shows. Choosing or ticking a header row in GridBill loads that bill's lines from
 * Service.LoadFoldBillDetails into the shared BillDetailsDataSource. The "selected" flags on
 * headers and lines are kept in step by BillGridDoubleClick, DetailsGridDoubleClick and
 * UpdateDetailsGrid, with at most 500 ticked lines. DoOK checks the choice, rebuilds each ticked
 * line through RebuildRowData and SetSelVchTotal, fills ReturnBillData and finishes through
 * Form.DoOk, either directly or from the GetBuserCode callback.
 */
using Galbenia.Windows.Controls;
using SelneFen.Vch;
using CarpaServer.Vch.Proxy;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using System.Diagnostics;
using HHColumn = CarpaClient.Common.HHColumn;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The base class fixes the form type and the service proxy type. Service, used by
    /// LoadBillDetails to fetch lines, is a FoldBillCommonServiceProxy, and Form is a
    /// FoldBillCommonForm.
    /// </summary>
    public class FoldBillCommonAction : PageAction<FoldBillCommonForm, FoldBillCommonServiceProxy>
    {
        /// <summary>
        /// Holds the bill category code taken from PageParams "type". Both FormLoading and
        /// Initialize assign it, with an empty string when the parameter is missing. Almost every
        /// per-type branch below tests it: column layout, masking, value changes in LoadBillDetails
        /// and the shape of the result in DoOK. An empty or unknown code matches no branch and
        /// keeps the default layout.
        /// </summary>
        private string type = string.Empty;
        /// <summary>
        /// Hands an already created form to the base class. The parameterless constructor below
        /// leaves the form to the base, and CreateForm supplies it from the gaml layout.
        /// </summary>
        public FoldBillCommonAction(FoldBillCommonForm form)
            : base(form)
        {
        }
        public FoldBillCommonAction()
            : base()
        {
        }
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override FoldBillCommonForm CreateForm()
        {
            // Loads the layout by its relative path. Initialize finds columns by name (begindate,
            // tax_total, savedate and others), so each name it uses must exist either in this
            // layout or among the columns FormLoading adds.
            return GamlReader.LoadForm<FoldBillCommonForm>("Vch/FoldBillCommon.gaml");
        }

        /// <summary>
        /// 单据单据类型
        /// </summary>
        public IList BillIndexDataSource { get; set; }

        /// <summary>
        /// 调用的单据界面
        /// </summary>
        public IBillBasePage<GoodsBasePageAction> goodsPageAction { get; set; }

        /// <summary>
        /// 明细数据
        /// </summary>
        public IList BillDetailsDataSource { get; set; }

        /// <summary>
        /// 是否在明细表回车
        /// </summary>
        private bool IsGridDetailsEnter { get; set; }

        /// <summary>
        /// 返回的单据数据
        /// </summary>
        public IHashObject ReturnBillData { get; set; }

        /// <summary>
        /// Sets up the dialog once base setup is done. It builds the title from the type code,
        /// switches per-type columns on or off and relabels them, hooks grid and option events, and
        /// binds the header list. goodsPageAction must be set beforehand, because its Data is read
        /// for the target vchtype.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // This is the first part of the title. ClientBillUtils adds a suffix for the type, and
            // the result goes to both the mark label and the window title. The warehouse branch
            // below may replace either of them.
            string titleBill = "选择";
            //初始化明细数据
            BillDetailsDataSource = new HashObjectList();
            // A missing parameter gives an empty code. The title then gets whatever suffix
            // ClientBillUtils returns for an empty string, and the type switch below falls to its
            // default.
            type = PageParams.GetValue<string>("type", string.Empty);
            //转换为大写
            titleBill += ClientBillUtils.GetSelectBillTitle(type);

            // One chained assignment puts the same text in the mark label and the form title, so
            // the two match unless a later branch changes one of them.
            Form.MarkTitle.Text = Form.Title = titleBill;

            // The target page's vchtype is read once here. Within Initialize it is used only to
            // decide whether the useqty column appears for PGD and PGDW.
            VchType vchType = goodsPageAction.Data.GetValue<VchType>("vchtype");
            // For the six warehouse-document types the mark label shows the warehouse filter
            // instead of the bill title. An empty ktypeid gives the all-warehouses text; otherwise
            // the warehouse's kfullname is taken from the base-info cache. For CKDR, CKDC and CKDD
            // the window title is replaced as well, while KRD, KCD and KDD keep the title built
            // above.
            if (type == "KRD" || type == "KCD" || type == "KDD" || type == "CKDR" || type == "CKDC" || type == "CKDD")
            {
                string ktypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                titleBill = "仓库：" + (ktypeId.Empty() ? "全部仓库" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeId, "kfullname").ToString());
                Form.MarkTitle.Text = titleBill;
                switch (type)
                {
                    case "CKDR":
                        Form.Title = "仓库入库单选择";
                        break;
                    case "CKDC":
                        Form.Title = "仓库出库单选择";
                        break;
                    case "CKDD":
                        Form.Title = "仓库调拨单选择";
                        break;
                }
            }
            //不同单据特殊处理
            switch (type)
            {
                #region 销售报价单

                // Quotation layout: the header shows start date and end date and hides the product
                // and warehouse columns, and the lines show discount rate, discounted price and
                // discounted total. BJD below uses the same settings. LoadBillDetails later sets
                // taxrate and cost to zero for both types.
                case "XJD":
                    //日期
                    Form.GridBill.Columns["begindate"].IsVisible = true;
                    //有效期
                    Form.GridBill.Columns["enddate"].IsVisible = true;
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //隐藏仓库列
                    Form.GridBill.Columns["ktypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    break;

                #endregion 销售报价单

                #region 购货报价单

                // Same column settings as XJD. The two quotation types differ only in masking and
                // in small checks in LoadBillDetails and RebuildRowData.
                case "BJD":
                    //日期
                    Form.GridBill.Columns["begindate"].IsVisible = true;
                    //有效期
                    Form.GridBill.Columns["enddate"].IsVisible = true;
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //隐藏仓库列
                    Form.GridBill.Columns["ktypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    break;

                #endregion 购货报价单

                #region 销售发货单

                // The header hides the product column. The lines show discount, tax rate,
                // tax-inclusive total, the per-unit cost that LoadBillDetails computes into
                // asscostprice, and the three batch fields: production date, expiry date and batch
                // number.
                case "SHT":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 销售发货单

                #region 委外退货单

                // The header swaps the product column for the warehouse column. The lines show
                // tax_total under a plain amount caption, plus cost price and batch fields. WTJ
                // and STT below use exactly the same settings.
                case "WTT":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //显示商品列
                    Form.GridBill.Columns["ktypeid"].IsVisible = true;
                    // The existing tax_total column is relabelled as the amount instead of adding
                    // a new column. Masking in LoadBillDetails therefore targets tax_total for
                    // these types.
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].Caption = "金额";
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 委外退货单

                #region 委外退回单

                // Same column settings as WTT.
                case "WTJ":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //显示商品列
                    Form.GridBill.Columns["ktypeid"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].Caption = "金额";
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 委外退回单

                #region 盘库调整单

                // Same column settings as WTT. LoadBillDetails masks tax_total for this type when
                // the 403 right is missing.
                case "STT":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //显示商品列
                    Form.GridBill.Columns["ktypeid"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].Caption = "金额";
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 盘库调整单

                #region 购货进货单

                // The header shows dtypeid, the warehouse and the delivery date column todate. The
                // lines show discount, tax rate, tax-inclusive total and batch fields, and the
                // comment column is shown under the bill remark caption. In DoOK this type also
                // returns the list of ticked bill codes.
                case "JHD":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["dtypeid"].IsVisible = true;
                    //显示商品列
                    Form.GridBill.Columns["ktypeid"].IsVisible = true;
                    //交货日期
                    Form.GridBill.Columns["todate"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    //备注
                    Form.GridDetails.Columns["comment"].Caption = "单据备注";
                    Form.GridDetails.Columns["comment"].IsVisible = true;
                    break;

                #endregion 购货进货单

                #region 销售发货单

                // Like JHD, except that the header warehouse column is not switched on here. SHD
                // also takes part in listvchcode in DoOK and in the jhdate copy in RebuildRowData.
                case "SHD":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //显示商品列
                    Form.GridBill.Columns["todate"].IsVisible = true;
                    Form.GridBill.Columns["dtypeid"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    //备注
                    Form.GridDetails.Columns["comment"].Caption = "单据备注";
                    Form.GridDetails.Columns["comment"].IsVisible = true;
                    break;

                #endregion 销售发货单

                #region 购货进货退货单

                // Same line columns as SHT: discount, tax, tax-inclusive total, cost price and
                // batch fields. The header only hides the product column.
                case "JHT":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 购货进货退货单

                #region 销售生产退料单

                // Like WTT for the lines, but the header warehouse column is not switched on.
                // tax_total is masked for this type in LoadBillDetails when the 403 right is
                // missing.
                case "STJ":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //显示明细商品积列
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].Caption = "金额";
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 销售生产退料单

                #region 生产工单

                // PGD and PGDW share one layout. The header hides partner, dtypeid and warehouse
                // and shows production quantity, start time, completion time, actual completion
                // time and completed quantity. For these types DoOK builds part of its result from
                // the header rows themselves.
                case "PGD":
                case "PGDW":
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    Form.GridBill.Columns["dtypeid"].IsVisible = false;
                    Form.GridBill.Columns["ktypeid"].IsVisible = false;
                    Form.GridBill.Columns["prodqty"].IsVisible = true;
                    //领用套数可编辑离型生产订单整体生产
                    if (vchType == VchType.ReleaseAssembledOrderOverallProduction)
                    {
                        // FormLoading creates useqty hidden and attaches DoUseQtyColChange to it.
                        // The column becomes visible only when the target bill is
                        // ReleaseAssembledOrderOverallProduction, the only case where DoOK carries
                        // iniflag and bl from the headers.
                        Form.GridBill.Columns["useqty"].IsVisible = true;
                    }
                    Form.GridBill.Columns["startdate"].IsVisible = true;
                    Form.GridBill.Columns["enddate"].IsVisible = true;
                    // The generic enddate column is reused with the completion-time caption for
                    // these types. The quotation types show the same column under its default
                    // caption.
                    Form.GridBill.Columns["enddate"].Caption = "完工时间";
                    Form.GridBill.Columns["factdate"].IsVisible = true;
                    Form.GridBill.Columns["factqty"].IsVisible = true;

                    Form.GridDetails.Columns["comment"].Caption = "备注";
                    Form.GridDetails.Columns["comment"].IsVisible = true;
                    Form.GridBill.AllowExpression = false;
                    break;

                #endregion 生产工单

                #region 配送单

                // The header hides partner and product. The lines show discount rate, discounted
                // price, discounted total and batch fields. In SetSelVchTotal the PS type keeps
                // its computed discounttotal and takes total from discounttotal.
                case "PS":
                    //隐藏往来单位
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 配送单

                #region 购货拣货单

                // JJDF and JCDF share one layout. The header hides product, and the lines show
                // cost price, discount and batch fields. FormLoading also gives them the warehouse
                // and location columns and the captioned etype column.
                case "JJDF":
                //购货拆单
                case "JCDF":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 购货拣货单

                #region 母单影响

                // The header hides partner, product and warehouse and shows the arrival date. The
                // lines show the discount columns and the comment. RebuildRowData copies the
                // line's uniqueid into orderuniqueid for this type, and DoSearch passes the store
                // filter.
                case "JMDYH":
                    //隐藏商品列
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["ktypeid"].IsVisible = false;
                    Form.GridBill.Columns["arrivaldate"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    //备注
                    Form.GridDetails.Columns["comment"].IsVisible = true;
                    break;

                #endregion 母单影响

                #region 母单送货
                // Same as JMDYH except that neither the arrival date nor the comment is shown.
                // LoadBillDetails replaces each line's qty with acceptqty for this type.
                case "JMDSH":
                    //隐藏商品列
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["ktypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    break;
                #endregion

                #region 订单确认单
                // KRD and KCD show the draft/posted option group. The page parameter rgpDraft of
                // 1, which is also the default, selects index 0 and the save-time caption on
                // savedate; any other value selects index 1 and the posting-time caption.
                // rgpDraft_Change keeps this caption in step with later switches.
                case "KRD":
                case "KCD":
                    //单据状态
                    Form.rgpDraft.IsVisible = true;
                    // Example: rgpDraft 1 or absent gives SelectedIndex 0; rgpDraft 0 or 2 gives
                    // SelectedIndex 1. The parameter is read again on the caption line with the
                    // same mapping.
                    Form.rgpDraft.SelectedIndex = PageParams.GetValue<int>("rgpDraft", 1) == 1 ? 0 : 1;
                    Form.GridBill.Columns["savedate"].IsVisible = true;
                    Form.GridBill.Columns["savedate"].Caption = PageParams.GetValue<int>("rgpDraft", 1) == 1 ? "存盘时间" : "过账时间";
                    Form.GridBill.Columns["btypeid"].IsVisible = true;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["comment"].IsVisible = false;
                    Form.GridBill.Columns["date"].Caption = "日期";
                    break;

                // Inside this case type is KDD, so the partner column comes out hidden. The
                // product and comment columns are hidden, and the date column gets the short date
                // caption.
                case "KDD":
                    Form.GridBill.Columns["btypeid"].IsVisible = type == "KDD" ? false : true;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["comment"].IsVisible = false;
                    Form.GridBill.Columns["date"].Caption = "日期";
                    break;

                // The three warehouse in, out and transfer types hide product, partner and
                // comment. Their window titles were already set by the warehouse branch above.
                case "CKDR":
                case "CKDC":
                case "CKDD":
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    Form.GridBill.Columns["comment"].IsVisible = false;
                    Form.GridBill.Columns["date"].Caption = "日期";
                    break;
                #endregion
                #region 物料配货单

                // WLPHD uses the same draft option group and rgpDraft mapping as KRD and KCD. It
                // also makes the header grid the active control, so focus starts on the bill list.
                // The lines show discount, tax, tax-inclusive total and batch fields.
                case "WLPHD":
                    //单据状态
                    Form.rgpDraft.IsVisible = true;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["savedate"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.rgpDraft.SelectedIndex = PageParams.GetValue<int>("rgpDraft", 1) == 1 ? 0 : 1;
                    Form.GridBill.Columns["savedate"].Caption = PageParams.GetValue<int>("rgpDraft", 1) == 1 ? "存盘时间" : "过账时间";
                    Form.ActiveControl = Form.GridBill.Name;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 物料配货单
                #region 派工入库
                // Only partner and product are hidden on the header. FormLoading adds WGRK's own
                // line columns: material, labour and overhead totals with price and total.
                case "WGRK":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    break;
                #endregion
                #region 销售收货退回
                // The header hides product. The lines show tax_total under the amount caption,
                // plus cost price and batch fields.
                case "SWW":
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    Form.GridDetails.Columns["tax_total"].Caption = "金额";
                    //成本单价
                    Form.GridDetails.Columns["asscostprice"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    // FormLoading adds sideqty hidden for SWW, so this is the only place it
                    // becomes visible, and only when TraDevVersion is 1.
                    if (SysData.TraDevVersion == 1)
                    {
                        //副单位数量
                        Form.GridDetails.Columns["sideqty"].IsVisible = true;
                    }
                    break;

                #endregion 销售收货退回

                #region 要货申请
                // The header hides product. The lines show discount, tax rate and tax-inclusive
                // total.
                case "ISOR":
                    //隐藏商品列
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    break;
                #endregion
                #region 要货单据

                // The header hides partner and product and shows the arrival date. The lines show
                // the discount columns. In DoOK this type is also checked for a warehouse match
                // and has costprice and defdiscount removed.
                case "YH":
                    //隐藏往来单位
                    Form.GridBill.Columns["btypeid"].IsVisible = false;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["arrivaldate"].IsVisible = true;
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //折后单价
                    Form.GridDetails.Columns["discountprice"].IsVisible = true;
                    //折后金额
                    Form.GridDetails.Columns["discounttotal"].IsVisible = true;
                    break;

                #endregion 要货单据

                #region 采购收货送货

                // The header shows dtypeid and the delivery date and hides product. The lines show
                // discount, tax, tax-inclusive total and batch fields.
                case "PSSHD":
                    Form.GridBill.Columns["dtypeid"].IsVisible = true;
                    Form.GridBill.Columns["ptypeid"].IsVisible = false;
                    Form.GridBill.Columns["todate"].IsVisible = true;//交货日期
                    //折扣率
                    Form.GridDetails.Columns["discount"].IsVisible = true;
                    //税率
                    Form.GridDetails.Columns["tax"].IsVisible = true;
                    //含税金额
                    Form.GridDetails.Columns["tax_total"].IsVisible = true;
                    //生产日期
                    Form.GridDetails.Columns["prodate"].IsVisible = true;
                    //有效期至
                    Form.GridDetails.Columns["usefulenddate"].IsVisible = true;
                    //批号
                    Form.GridDetails.Columns["blockno"].IsVisible = true;
                    break;

                #endregion 采购收货送货
                // Any other code, including an empty one, keeps the visibility set by the layout
                // and FormLoading.
                default:
                    break;
            }

            //绑定事件
            Form.GridBill.BeforeDataBind += new EventHandler(DoGridBillBeforeDataBind);
            // Both BeforeDataBind handlers change rows just before each bind. Header rows get the
            // second warehouse's code and name, and detail rows get the extra unit-quantity
            // columns filled.
            Form.GridDetails.BeforeDataBind += new EventHandler(DoGridDetailsBeforeDataBind);
            // Switching between draft and posted reloads the header list from the server and drops
            // all held lines.
            Form.rgpDraft.Change += new EventHandler(rgpDraft_Change);
            (((DataGrid)Form.GridBill).FindColumn("selected") as MultiSelectColumn).Change += FoldBillCommonAction_Change;
            (((DataGrid)Form.GridDetails).FindColumn("selected") as MultiSelectColumn).Change += GridDetailsAction_Change;
            //主表
            Form.GridBill.DataSource = this.BillIndexDataSource;
            // With no header rows the OK button is hidden. It reappears when LoadBillDetails ends
            // with held lines, when PGDW loads details, or when a scan finds a bill.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0)
            {
                Form.BtnOK.IsVisible = false;
            }
            // Reset so that only DoDetailsEnterPress, which sets it just before calling DoOK,
            // turns on DoOK's fallback of using the focused detail row when no line is ticked.
            IsGridDetailsEnter = false;

            (((DataGrid)Form.GridBill).FindColumn("selected") as MultiSelectColumn).AfterToggleSelectAll += FoldBillCommonAction_AfterToggleSelectAll;
        }

        /// <summary>
        /// Handles the header select-all checkbox. Ticking all loads every selected header's lines
        /// with all ticks on. Clearing reloads every header's lines with ticks off.
        /// </summary>
        private void FoldBillCommonAction_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            if (e.IsSelectAll)
            {
                DoAllSelect(sender, new EventArgs());
            }
            else
            {
                DoCancelSelect(sender, new EventArgs());
            }
        }

        /// <summary>
        /// A header checkbox change is handled like a double-click with the new state: the row is
        /// marked, its lines are loaded, and the lines then take the header's tick, subject to the
        /// 500 cap.
        /// </summary>
        private void FoldBillCommonAction_Change(object sender, ColumnChangeEventArgs e)
        {
            // e.Value is cast directly to bool, so the selected column is expected to report a
            // boolean.
            BillGridDoubleClick((bool)e.Value, e.RowIndex);
        }

        /// <summary>
        /// A line checkbox change goes through DetailsGridDoubleClick, which also updates the ticks
        /// of the matching header rows.
        /// </summary>
        private void GridDetailsAction_Change(object sender, ColumnChangeEventArgs e)
        {
            DetailsGridDoubleClick((bool)e.Value, e.RowIndex);
        }

        /// <summary>
        /// 单据切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rgpDraft_Change(object sender, EventArgs e)
        {
            //清空子表数据
            BillDetailsDataSource = new HashObjectList();
            // Stores the draft choice as system setting 94: index 0 writes false and index 1
            // writes true.
            CarpaClient.SysCon.SetSysCon(94, Form.rgpDraft.SelectedIndex == 0 ? false : true);
            // The option value becomes the billdraft query parameter. RefreshPage sends it when it
            // reloads page 0 of the header grid below, and the savedate caption is switched by the
            // same value.
            PageParams["billdraft"] = Form.rgpDraft.Value;
            ((DataGrid)Form.GridBill).Columns["savedate"].Caption = Form.rgpDraft.Value.ToString() == "1" ? "存盘时间" : "过账时间";
            ((DataGrid)Form.GridBill).Pager.RefreshPage(PageParams, 0, () =>
            {
                // Runs once the page has loaded. An empty result clears both grids and hides OK.
                // Otherwise the new rows become the header source and the selected bill's lines
                // are loaded. The held lines were already replaced by an empty list at the top of
                // this handler.
                var data = ((DataGrid)Form.GridBill).SaveData();
                if (data.Count == 0)
                {
                    ((DataGrid)Form.GridBill).Clear();
                    ((DataGrid)Form.GridDetails).Clear();
                    Form.BtnOK.IsVisible = false;
                }
                else
                {
                    BillIndexDataSource = data;
                    this.LoadBillDetails();
                }
            });
        }

        /// <summary>
        /// 订单源表头绑定前
        /// </summary>
        /// <param name="sender">事件的发送对象</param>
        /// <param name="e">事件的参数列表</param>
        internal void DoGridBillBeforeDataBind(Object sender, EventArgs e)
        {
            //仓库
            Column column1 = ((DataGrid)Form.GridBill).FindColumn("ktypeid2usercode");
            // Both display columns exist only for KDD and CKDD, where FormLoading adds them, so
            // for every other type the handler returns at once.
            Column column2 = ((DataGrid)Form.GridBill).FindColumn("ktypeid2name");
            if (column1 == null || column2 == null)
            {
                return;
            }
            // For each header row with a non-empty ktypeid2, the warehouse code and full name are
            // copied from the base-info cache into the row, and the row is written back to the
            // grid. Rows without a second warehouse are left as they are.
            var data = ((DataGrid)Form.GridBill).DataSource;
            for (int i = 0; i < data.Count; i++)
            {
                var d = data[i] as HashObject;
                string ktypeid = d.GetValue<string>("ktypeid2", string.Empty);
                if (!ktypeid.Empty())
                {
                    var ktypedata = AppUtilsClient.GetbaseInfoCach("ktype", ktypeid);
                    d["ktypeid2usercode"] = ktypedata.GetValue<string>("kusercode", string.Empty);
                    d["ktypeid2name"] = ktypedata.GetValue<string>("kfullname", string.Empty);
                    ((DataGrid)Form.GridBill).ModifyRowData(i, d, true);
                }
            }
        }

        /// <summary>
        /// 单据明细表头绑定前
        /// </summary>
        /// <param name="sender">事件的发送对象</param>
        /// <param name="e">事件的参数列表</param>
        internal void DoGridDetailsBeforeDataBind(Object sender, EventArgs e)
        {
            //增加维度计算列
            if (((DataGrid)Form.GridDetails).FindColumn("unitqty") != null)
                CarpaClient.Common.ReportCommon.AddUnitQtyColumn(Form.GridDetails, "unitqty");
            // Each unit-quantity column is filled only if the grid has it. In FormLoading,
            // unitqty1 and unitqty2 exist only for the warehouse types, and unitqty also exists
            // for WGRK. The 1 and 2 arguments go with unitqty1 and unitqty2 respectively.
            if (((DataGrid)Form.GridDetails).FindColumn("unitqty1") != null)
                CarpaClient.Common.ReportCommon.AddUnitQtyColumn(Form.GridDetails, "unitqty1", "qty", 1);
            if (((DataGrid)Form.GridDetails).FindColumn("unitqty2") != null)
                CarpaClient.Common.ReportCommon.AddUnitQtyColumn(Form.GridDetails, "unitqty2", "qty", 2);
        }
        /// <summary>
        /// Fetches one bill's lines and merges them into BillDetailsDataSource, first removing any
        /// lines already held for the same vchcode and vchtype. The bill is the grid's selected row
        /// unless selectRowData is given; select-all and cancel-all pass each row in turn together
        /// with isSelectedALL. The method then changes values by type, masks columns the operator
        /// may not see, and shows OK only when lines are held.
        /// </summary>
        private void LoadBillDetails(bool isSelectedALL = false, IHashObject selectRowData = null)
        {
            IHashObject data = ((DataGrid)Form.GridBill).SelectedRowData;

            if (selectRowData != null)
            {
                data = selectRowData;
            }
            // Nothing is loaded without header rows or without a target row. In that case the
            // detail grid and the held lines keep their current state.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0 || data == null)
            {
                return;
            }
            string vchcode = data.GetValue<string>("vchcode", string.Empty);
            //明细详细结果集
            string vchtype = data.GetValue<string>("vchtype", string.Empty);
            //为了兼容处理
            string numberCompatible = data.GetValue<string>("number", string.Empty);
            // The old lines of this bill are captured before they are removed, so
            // AppendDataToDetails can copy their ticks onto the reloaded lines by matching
            // dlyorder.
            var olddatas = BillDetailsDataSource.TransformList().Where(a => a.GetValue<string>("vchcode", "") == vchcode && a.GetValue<string>("vchtype", "") == vchtype).ToList();
            // Removing them keeps a reload of the same bill from duplicating its lines in the
            // shared list.
            if (BillDetailsDataSource.TransformList().Any(a => a.GetValue<string>("vchcode", string.Empty).Equals(vchcode) && a.GetValue<string>("vchtype", "").Equals(vchtype)))
            {
                olddatas.ForEach(a => this.BillDetailsDataSource.Remove(a));
            }

            // The query condition carries the page type, the bill key pair vchcode and vchtype,
            // and the header's draft flag, which is 0 when absent.
            var HashObjectcondition = new HashObject();
            HashObjectcondition["type"] = this.PageParams.GetValue<string>("type", string.Empty);
            HashObjectcondition["vchcode"] = vchcode;
            HashObjectcondition["vchtype"] = vchtype;
            //草稿
            HashObjectcondition["draft"] = data.GetValue<int>("draft", 0);
            var details = Service.LoadFoldBillDetails(HashObjectcondition);
            // When the server returns nothing, the detail grid is cleared and the method returns.
            // The bill's old lines were already removed above, and OK visibility stays as it was.
            if (details == null || details.Count == 0)
            {
                ((DataGrid)Form.GridDetails).Clear();
                return;
            }
            // For JMDSH each line's qty is replaced with the formatted acceptqty, so the accepted
            // amount is what the grid shows.
            if (this.type == "JMDSH")
            {
                foreach (HashObject d in details)
                {
                    d["qty"] = d.GetValue<decimal>("acceptqty", 0).FormatQty();
                }
            }
            // Quotation lines carry no tax or cost: taxrate and costprice become 0 and tax_total
            // takes the discounted total. Example: discounttotal 120.5 gives tax_total 120.5 after
            // FormatTotal and taxrate 0.
            if (this.type == "XJD" || this.type == "BJD")
            {
                foreach (HashObject d in details)
                {
                    d["taxrate"] = 0;
                    d["tax_total"] = d.GetValue<decimal>("discounttotal", 0).FormatTotal();
                    d["costprice"] = 0;
                }
            }

            // For the remaining types each line's unit cost is costtotal divided by assqty, or 0
            // when assqty is 0. Example: costtotal 300 with assqty 4 gives asscostprice 75; assqty
            // 0 gives 0 without dividing.
            if (this.type != "XJD" && this.type != "BJD" && this.type != "SHD" && this.type != "SHD")
            {
                foreach (HashObject d in details)
                {
                    d["asscostprice"] = d.GetValue<decimal>("assqty", 0) != 0 ? (d.GetValue<decimal>("costtotal", 0) / d.GetValue<decimal>("assqty", 0)).FormatPrice() : 0;
                    // When the operator lacks limit 403 CanSee, the asscostprice column is masked
                    // through ReplaceToMack. The check sits inside the per-line loop.
                    if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanSee))
                    {
                        CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "asscostprice" });
                    }
                }
            }
            // The same 403 CanSee test masks more money columns by type: tax_total for JHD, JHT,
            // SWW, STJ and STT; discounted price and total for XJD and PS; material total, price
            // and total for WGRK.
            if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanSee))
            {
                if (this.type == "JHD" || this.type == "JHT")
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "tax_total" });
                }
                if (this.type == "XJD")
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "discounttotal", "discountprice" });
                }
                if (this.type == "SWW" || this.type == "STJ" || this.type == "STT")
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "tax_total" });
                }
                if (this.type == "PS")
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "discounttotal", "discountprice" });
                }
                if (this.type == "WGRK")
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "stufftotal", "price", "total" });
                }
            }
            // Except for BJD, a bill whose own vchtype counts as a sale-total type or an ask-quote
            // type also masks discounted price, discounted total, tax_total and taxtotal when
            // limit 846 CanSee is missing. vchtype comes from the header row as text and is parsed
            // with int.Parse before the enum cast.
            if (this.type != "BJD")
            {
                if (CarpaClient.VchTypeHelper.SaleTotalDisplayVchtypes((VchType)int.Parse(vchtype)) || CarpaClient.VchTypeHelper.AskQuoteVchtypes((VchType)int.Parse(vchtype)))
                {
                    //启用了单据隐藏销售价格权限
                    if (!CarpaClient.Common.LimitUtils.Limit(846, OperatorLimit.CanSee))
                    {
                        CarpaClient.Common.ReportCommon.ReplaceToMack(Form.GridDetails, new string[] { "discountprice", "discounttotal", "tax_total", "taxtotal" });
                    }
                }
            }
            //委外交易退货单处理其他交易货位选择
            if (this.type == "SHT" || this.type == "WTT")
            {
                // For SHT and WTT, a non-empty pgdetailstr is converted by
                // ClientBillUtils.GetInputDetail. The converted string replaces pgdetailstr and is
                // also rendered into pgdetail for display. Lines with an empty string are left
                // unchanged.
                foreach (HashObject d in details)
                {
                    string pg = d.GetValue<string>("pgdetailstr", string.Empty);
                    if (!string.IsNullOrEmpty(pg))
                    {
                        string inputdetail = ClientBillUtils.GetInputDetail(pg);
                        d["pgdetailstr"] = inputdetail;
                        d["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(inputdetail, 3, "");
                    }
                }
            }
            // PGD and PGDW keep only lines whose usetyped is 1. Each kept line is stamped with the
            // header's iniflag (default true) and bl (default 0), so the lines carry the ratio
            // that DoUseQtyColChange last set on the header.
            if (this.type == "PGD" || this.type == "PGDW")
            {
                //只保留使用状态的明细
                var detailsTrans = new HashObjectList();
                foreach (HashObject d in details)
                {
                    if (d.GetValue<int>("usetyped", 0) == 1)
                    {
                        d["iniflag"] = data.GetValue<bool>("iniflag", true);
                        d["bl"] = data.GetValue<decimal>("bl", 0);
                        detailsTrans.Add(d);
                    }
                }
                AppendDataToDetails(detailsTrans, vchcode, vchtype, numberCompatible, olddatas, selectRowData != null, isSelectedALL);
                // For PGDW OK stays visible even when no lines are held. This matches DoOK and
                // DoBillEnterPress, which let PGDW finish without detail rows.
                Form.BtnOK.IsVisible = BillDetailsDataSource.Count == 0 && this.type!="PGDW"? false : true;
                return;
            }
            AppendDataToDetails(details, vchcode, vchtype, numberCompatible, olddatas, selectRowData != null, isSelectedALL);
            // OK depends on whether any lines are held for any loaded bill, not only for the bill
            // just loaded.
            Form.BtnOK.IsVisible = BillDetailsDataSource.Count == 0 ? false : true;
        }

        /// <summary>
        /// Stamps each new line with its bill key pair and with oldvchcode and oldnumber, which
        /// RebuildRowData later copies into the returned rows. It then decides each line's tick,
        /// appends the line to BillDetailsDataSource, and finally refreshes the detail grid for the
        /// currently selected header row.
        /// </summary>
        private void AppendDataToDetails(IList list, string vchcode, string vchtype, string number, IList oldData, bool isSelectChange, bool isSelectedALL = false)
        {
            foreach (HashObject item in list)
            {
                item["vchcode"] = vchcode;
                item["oldvchcode"] = vchcode;
                item["oldnumber"] = number;
                item["vchtype"] = vchtype;
                //是否需要过滤相同源数据
                var olddata = oldData.TransformList().Where(a => a.GetValue<string>("vchcode") == vchcode && a.GetValue<string>("vchtype") == item.GetValue<string>("vchtype", "-1")
                    && a.GetValue<string>("dlyorder") == item.GetValue<string>("dlyorder", "-1")
                    ).FirstOrDefault();
                // isSelectChange is true when a header row was passed in explicitly, and then
                // every line takes isSelectedALL. Otherwise a line copies the tick of an old line
                // with the same vchcode, vchtype and dlyorder; a line with no such match starts
                // unticked.
                if (isSelectChange)
                {
                    item["selected"] = isSelectedALL;
                }
                else
                {
                    item["selected"] = (olddata != null && olddata.GetValue<bool>("selected", false));
                }

                this.BillDetailsDataSource.Add(item);

            }
            // selectionChange is the inverse of isSelectedALL. After select-all, UpdateDetailsGrid
            // therefore reapplies the header's tick to the lines under the 500 cap; in every other
            // call the ticks just decided are kept and only the grid is refreshed.
            this.UpdateDetailsGrid(((DataGrid)this.Form.GridBill).SelectedRowData.GetValue<bool>("selected"), !isSelectedALL);
        }

        /// <summary>
        /// 更新子表数据
        /// </summary>
        /// <param name="bo"></param>
        /// <param name="selectionChange"></param>
        private void UpdateDetailsGrid(bool bo, bool selectionChange = false)
        {
            // Returns at once when any frame on the current call stack belongs to a method named
            // CommitCellEdit, so nothing here runs while a grid cell edit is being committed.
            StackTrace stackTrace = new StackTrace();

            foreach (var item in stackTrace.GetFrames())
            {
                if (item.GetMethod().Name == "CommitCellEdit")
                {
                    return;
                }
            }
            // Shows only the selected header bill's held lines in the detail grid; for PGD and
            // PGDW only lines with usetyped 1 are shown. The lines shown are the same objects as
            // those in BillDetailsDataSource, so tick changes here also change the shared list.
            IHashObject billdata = ((DataGrid)this.Form.GridBill).SelectedRowData;
            ((DataGrid)this.Form.GridDetails).SaveData();
            ((DataGrid)this.Form.GridDetails).SaveData();
            string vchcode = billdata.GetValue<string>("vchcode");
            bool isMax = false;
            IList details = new HashObjectList();
            if (type == "PGD" || type == "PGDW")
            {
                details = BillDetailsDataSource.TransformList().Where(a => a.GetValue<string>("vchcode") == vchcode && a.GetValue<int>("usetyped", 0) == 1).ToList();
            }
            else { details = BillDetailsDataSource.TransformList().Where(a => a.GetValue<string>("vchcode") == vchcode).ToList(); }
            // Unless selectionChange is set, each line takes the header's tick bo. When ticking,
            // the 500 cap is checked before each line. Example: 498 lines are ticked elsewhere and
            // this bill has 5 unticked lines. The first two are ticked (499, then 500), and the
            // last three stay unticked with isMax set.
            if (!selectionChange)
            {
                foreach (HashObject d in details)
                {
                    if (bo)
                    {
                        if (!this.VerifyMaxCol(ref isMax))
                            d["selected"] = bo;
                        else
                            d["selected"] = false;
                    }
                    else
                    {
                        d["selected"] = bo;
                    }
                }
            }
            ((DataGrid)this.Form.GridDetails).Refresh(details);

            // When the cap was hit and none of this bill's lines ended up ticked, the header row
            // is unticked as well. In every cap case the 500-record message is then reported
            // through UIUtils.CheckError.
            if (isMax)
            {
                if (!details.TransformList().Any(a => a.GetValue<bool>("selected", false)))
                    (this.Form.GridBill as DataGrid).SetRowSelected((this.Form.GridBill as DataGrid).SelectedRowIndex, false);
                UIUtils.CheckError(true, "选择的记录已超过500条！");
            }
        }
        /// <summary>
        /// 验证是否超过500列
        /// </summary>
        /// <param name="isMax">是否超出</param>
        /// <returns></returns>
        private bool VerifyMaxCol(ref bool isMax)
        {
            // Counts ticked lines across every held bill. The result, whether the count has
            // reached 500, is both stored in isMax and returned, so exactly 500 already counts as
            // full.
            return isMax = this.BillDetailsDataSource.TransformList().Count(a => a.GetValue<bool>("selected", false)) >= 500;
        }
        /// <summary>
        /// 验证是否超过500列
        /// </summary>
        /// <returns></returns>
        private bool VerifyMaxCol()
        {
            // Same count and limit as the overload above, but nothing is recorded for the caller.
            // DetailsGridDoubleClick uses this one before ticking a single line.
            return this.BillDetailsDataSource.TransformList().Count(a => a.GetValue<bool>("selected", false)) >= 500;
        }
        /// <summary>
        /// 验证是否有未取消选中的
        /// </summary>
        /// <param name="vchcode">单据唯一码</param>
        private bool VerifyDelete(string vchcode)
        {
            // True when no held line of the given bill is still ticked. DetailsGridDoubleClick
            // only unticks the matching header rows in that case.
            return !this.BillDetailsDataSource.TransformList().Any(a => a.GetValue<string>("vchcode").Equals(vchcode) && a.GetValue<bool>("selected"));
        }

        /// <summary>
        /// 选择多行
        /// </summary>
        /// <param name="selected"></param>
        private void CheckedRow(bool selected)
        {
            // Ticks or unticks every row now in the detail grid and passes each through
            // DetailsGridDoubleClick, so the header ticks follow. It does nothing when no header
            // row is selected or the detail grid is empty.
            IHashObject billdata = ((DataGrid)Form.GridBill).SelectedRowData;
            if (billdata == null)
            {
                return;
            }
            if (((DataGrid)Form.GridDetails).SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < ((DataGrid)Form.GridDetails).RowCount; i++)
            {
                ((DataGrid)Form.GridDetails).SetRowSelected(i, selected);
                DetailsGridDoubleClick(selected, i);
            }
        }

        /// <summary>
        /// 选择多行主表
        /// </summary>
        /// <param name="selected"></param>
        private void CheckedUpRow(bool selected)
        {
            // Sets the tick on every header row. It does not load lines or touch
            // BillDetailsDataSource, and it returns at once when the header grid is empty.
            if (((DataGrid)Form.GridBill).SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < ((DataGrid)Form.GridBill).RowCount; i++)
            {
                ((DataGrid)Form.GridBill).SetRowSelected(i, selected);
            }
        }
        /// <summary>
        /// 主表选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowClick(Object sender, EventArgs e)
        {
            // Clicking a header row reloads that bill's lines. With no row passed in, old ticks
            // are kept by dlyorder and the header's tick is not pushed onto the lines.
            this.LoadBillDetails();
        }

        /// <summary>
        /// 订单源表格双击
        /// </summary>
        /// <param name="sender">事件的发送对象</param>
        /// <param name="e">事件的参数列表</param>
        internal void DoRowDoubleClick(Object sender, EventArgs e)
        {
            // Flips the tick of the focused header row and applies the new state through
            // BillGridDoubleClick. An empty header list ends the handler early.
            var dataGrid = ((DataGrid)this.Form.GridBill);
            var data = dataGrid.SaveData();
            if (data == null || data.Count == 0)
            {
                return;
            }
            int selectIndex = dataGrid.SelectedRowIndex;
            if (dataGrid.GetRowSelected(selectIndex))
            {
                this.BillGridDoubleClick(false, selectIndex);
            }
            else
            {
                this.BillGridDoubleClick(true, selectIndex);
            }
        }

        /// <summary>
        /// 单据主表行双击
        /// </summary>
        /// <param name="bo">是否选中</param>
        /// <param name="selectIndex">选中行索引</param>
        private void BillGridDoubleClick(bool bo, int selectIndex)
        {
            (this.Form.GridBill as DataGrid).SetRowSelected(selectIndex, bo);
            // The order matters. The row is marked first, then the bill's lines are reloaded with
            // their old ticks, which already refreshes the grid once with selectionChange true.
            // Only then does this call push the header's tick onto the lines under the 500 cap.
            LoadBillDetails();
            UpdateDetailsGrid(bo);
        }
        /// <summary>
        /// 单据明细表格双击
        /// </summary>
        /// <param name="sender">事件的发送对象</param>
        /// <param name="e">事件的参数列表</param>
        internal void DoDetailsDoubleClick(Object sender, EventArgs e)
        {
            // Passes the focused row's current tick state to DetailsGridDoubleClick unchanged, and
            // returns early when the detail grid has no rows.
            var dataGrid = ((DataGrid)this.Form.GridDetails);
            var data = dataGrid.SaveData();
            if (data == null || data.Count == 0)
            {
                return;
            }
            int selectIndex = dataGrid.SelectedRowIndex;
            this.DetailsGridDoubleClick(dataGrid.GetRowSelected(selectIndex), selectIndex);
        }
        /// <summary>
        /// 明细表双击
        /// </summary>
        /// <param name="bo">是否选中</param>
        /// <param name="selectIndex">选中行索引</param>
        private void DetailsGridDoubleClick(bool bo, int selectIndex)
        {
            (this.Form.GridDetails as DataGrid).SetRowSelected(selectIndex, false);
            // The row was unticked just above, so it is not counted by the cap check while being
            // ticked. Over 500 ticked lines elsewhere are reported through UIUtils.CheckError
            // before the tick is set.
            if (bo)
            {
                //不在选中
                if (this.VerifyMaxCol())
                {
                    UIUtils.CheckError(true, "选择的记录已超过500条！");
                }
            }

            (this.Form.GridDetails as DataGrid).SetRowSelected(selectIndex, bo);
            // The row is read back after its tick is set. Its vchcode then picks the header rows
            // to update: ticking marks every header row with that code, and unticking clears them
            // only when VerifyDelete finds no other ticked line of the bill.
            IHashObject data = ((DataGrid)this.Form.GridDetails).GetRowData(selectIndex);
            IList dataSource = ((DataGrid)this.Form.GridBill).SaveData();
            if (bo)
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    if ((dataSource[i] as IHashObject).GetValue<string>("vchcode") == data.GetValue<string>("vchcode"))
                    {
                        (this.Form.GridBill as DataGrid).SetRowSelected(i, bo);
                    }
                }
            }
            else
            {
                if (this.VerifyDelete(data.GetValue<string>("vchcode")))
                {
                    for (int i = 0; i < dataSource.Count; i++)
                    {
                        if ((dataSource[i] as IHashObject).GetValue<string>("vchcode") == data.GetValue<string>("vchcode"))
                        {
                            (this.Form.GridBill as DataGrid).SetRowSelected(i, bo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 主表回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBillEnterPress(Object sender, EventArgs e)
        {
            // For PGDW with an empty detail grid, Enter confirms at once through DoOK, since PGDW
            // may finish without lines. Otherwise the header row is toggled like a double-click,
            // all its lines are ticked, and focus moves to the detail grid.
            if (type == "PGDW" && ((DataGrid)this.Form.GridDetails).SaveData().Count==0)
            {
                this.DoOK(sender, e);
                return;
            }
            this.DoRowDoubleClick(sender, e);
            this.CheckedRow(true);
            // BeginInvoke queues the focus change on the dispatcher, so it runs after the current
            // key handler has returned.
            this.Form.GridDetails.Dispatcher.BeginInvoke(() =>
            {
                this.Form.GridDetails.Focus();
            });
        }

        /// <summary>
        /// 回车选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDetailsEnterPress(Object sender, EventArgs e)
        {
            // Sets the flag that lets DoOK fall back to the focused detail row when no line is
            // ticked.
            IsGridDetailsEnter = true;
            this.DoOK(sender, e);
        }

        /// <summary>
        /// 全部选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAllSelect(Object sender, EventArgs e)
        {
            // Loads each selected header row's lines with all ticks on. Each bill goes through
            // LoadBillDetails with that row passed in, so old ticks on its lines are replaced.
            int i = 0;
            foreach (IHashObject item in ((DataGrid)Form.GridBill).SelectedItems)
            {
                LoadBillDetails(true, item);
                i++;
            }
        }

        /// <summary>
        /// 全部取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCancelSelect(Object sender, EventArgs e)
        {
            // Walks every header row, not only the selected ones, and reloads each bill's lines
            // with all ticks off.
            int i = 0;
            foreach (IHashObject item in ((DataGrid)Form.GridBill).SaveData())
            {
                LoadBillDetails(false, item);
                i++;
            }
        }

        /// <summary>
        /// 选择所有明细
        /// </summary>
        internal void CheckedDetailsData(bool bo)
        {
            // Sets the tick on every held line of every bill directly. It neither refreshes the
            // grid nor checks the 500 cap.
            BillDetailsDataSource.TransformList().ForEach(a =>
            {
                a["selected"] = bo;
            });
        }

        internal void FormLoaded(object sender, EventArgs e)
        {
        }

        #region 确认按钮
        /// <summary>
        /// 是否有选择为空btype
        /// </summary>
        /// <returns></returns>
        private bool CheckIsEmptyBtype()
        {
            // True when at least one ticked header row has an empty-string btypeid. Distinct
            // reduces such rows to one value, so the count is just 0 or 1.
            var billData = ((DataGrid)Form.GridBill).SaveData();
            var distinctCount = billData.TransformList().Where(c =>
                c.GetValue<bool>("selected") && c.GetValue<string>("btypeid") == "")
                .Select(c => c.GetValue<string>("btypeid"))
                .Distinct().Count();
            return distinctCount > 0;
        }

        /// <summary>
        /// 只能选择多个wld
        /// </summary>
        /// <returns></returns>
        private bool CheckMultBtype()
        {
            // True when the ticked header rows carry more than one distinct btypeid. Example:
            // partners A, A and B give 2 distinct values and true; A and A give false.
            var billData = ((DataGrid)Form.GridBill).SaveData();
            var distinctCount = billData.TransformList().Where(c =>
                c.GetValue<bool>("selected"))
                .Select(c => c.GetValue<string>("btypeid"))
                .Distinct().Count();
            return distinctCount > 1;
        }

        /// <summary>
        /// 多个门店
        /// </summary>
        /// <returns></returns>
        private bool CheckMultMdtype()
        {
            // Same test as CheckMultBtype, applied to mdtypeid. DoOK uses it only for
            // StoreRequisitionOrder.
            var billData = ((DataGrid)Form.GridBill).SaveData();
            var distinctCount = billData.TransformList().Where(c =>
                c.GetValue<bool>("selected"))
                .Select(c => c.GetValue<string>("mdtypeid"))
                .Distinct().Count();
            return distinctCount > 1;
        }

        /// <summary>
        /// 确认操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(Object sender, EventArgs e)
        {
            // Builds the result for the calling page. It requires at least one ticked header and
            // takes the last one as ReturnBillData. It enforces the one-partner or one-store rule
            // and the 500 cap, turns ticked lines into new rows, adjusts header fields by type,
            // and then finishes directly or through the asynchronous GetBuserCode path.
            IList dataBill = new HashObjectList();
            IList dataDetail = this.BillDetailsDataSource;
            // SelectedItems of the header grid is filtered again by each row's selected flag
            // below.
            IList dataSource = ((DataGrid)this.Form.GridBill).SelectedItems;
            // When no selected item has its flag set, the no-bill message is raised through
            // UIUtils.CheckError.
            UIUtils.CheckError(dataSource.TransformList().Any(a => a.GetValue<bool>("selected", false)) == false, "没有选择单据!");
            // The last ticked row becomes the result header. With several bills ticked, its
            // partner, warehouse and vchtype are the ones returned and stamped on lines as
            // ordervchtype.
            ReturnBillData = dataSource.TransformList().Where(a => a.GetValue<bool>("selected", false)).Last();
            if (ReturnBillData == null || ReturnBillData.Count == 0)
            {
                return;
            }
            // Except for the four listed release and dosing vchtypes, all ticked bills must share
            // one btypeid. StoreRequisitionOrder additionally requires one mdtypeid.
            VchType vchType = goodsPageAction.Data.GetValue<VchType>("vchtype");
            if (vchType != VchType.ReleaseAssembledOrderDetails && vchType != VchType.ReleaseAssembledOrderSubproduct && vchType != VchType.LatentGoodsDosing && vchType != VchType.RelatedProductDosing)
            {
                UIUtils.CheckError(CheckMultBtype(), "请选择同一往来单位的单据。");
            }
            if (vchType == VchType.StoreRequisitionOrder)
            {
                UIUtils.CheckError(CheckMultMdtype(), "请选择同一门店的单据。");
            }

            // Final cap check: more than 500 ticked lines is rejected. Exactly 500 passes, which
            // is the most the selection helpers allow.
            UIUtils.CheckError(dataDetail.TransformList().Where(a => a.GetValue<bool>("selected")).Count() > 500, "一次最多只能选取500条记录，请重新选择！");

            //物料配货单主表数据
            IList wlphdBills = new HashObjectList();
            //单据类型
            BillType billtype = goodsPageAction.Data.GetValue<BillType>("billtype");
            #region 自定义字段-浏览
            // All custom field definitions are loaded once per confirmation and indexed by
            // columnname, so LoadCustomDetails can use them for every built row. A later
            // definition with the same name replaces an earlier one.
            CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy DSFDesignfmService = new CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy();
            var customlist = DSFDesignfmService.GetDSFAllCustomFields();
            var hashCustomlist = new Dictionary<string, Carpa.Collections.IHashObject>();
            foreach (Carpa.Collections.IHashObject csobj in customlist)
            {
                hashCustomlist[csobj.GetValue<string>("columnname", "")] = csobj;
            }
            #endregion

            #region 装载明细数据
            //生产工单
            if (type == "PGD" || type == "PGDW")
            {
                // For PGD and PGDW, one product row is built from each ticked header row: qty from
                // prodqty, the bill keys, and lendqty and backqty left blank. Rows are stored in
                // details only when at least one exists. For PGD the line-based branch below also
                // runs, and its rows later overwrite details.
                IList details = new HashObjectList();
                foreach (HashObject row in dataSource)
                {
                    if (row.GetValue<bool>("selected", false))
                    {
                        HashObject rowData = new HashObject();
                        ClientBillUtils.SetPtypeValue(rowData, row.GetValue<string>("ptypeid"), row.GetValue<int>("ucode"), true);

                        rowData["qty"] = row.GetValue<decimal>("prodqty", 0).FormatQty();
                        rowData["bomqty"] = row.GetValue<decimal>("bomqty", 0).FormatQty();
                        rowData["lendqty"] = "";
                        rowData["backqty"] = "";
                        //为了保证明细关联主表
                        rowData["ordercode"] = row.GetValue<int>("vchcode", 0);
                        rowData["orderdlycode"] = row.GetValue<int>("dlyorder", 0);
                        // ordervchtype is taken from ReturnBillData, so every row carries the last
                        // ticked bill's vchtype.
                        rowData["ordervchtype"] = ReturnBillData.GetValue<int>("vchtype", 0);
                        rowData["usetyped"] = row.GetValue<decimal>("usetyped", 0).FormatQty();
                        rowData["vchmemo"] = row.GetValue<string>("comment", string.Empty);
                        rowData["oldnumber"] = row.GetValue<string>("number", string.Empty);
                        // iniflag and bl are carried only for overall production, the same case in
                        // which Initialize shows useqty.
                        if (vchType == VchType.ReleaseAssembledOrderOverallProduction)
                        {
                            rowData["iniflag"] = row.GetValue<bool>("iniflag", true);
                            rowData["bl"] = row.GetValue<decimal>("bl", 0);
                        }
                        details.Add(rowData);
                    }
                }
                if (details.Count != 0)
                {
                    ReturnBillData["details"] = details;
                }
            }
            //物料配货单
            if (this.type == "WLPHD")
            {
                // Each ticked header is copied into a new bill row with a fresh fguid. Its ticked
                // lines are rebuilt and tagged with that fguid in fguid_ddb, which ties the lines
                // to their bill row. The copy keeps the source keys as fromvchtype and fromvchcode
                // and moves summary and comment into bill_summary and bill_comment.
                foreach (IHashObject item in dataSource)
                {
                    if (item.GetValue<bool>("selected", false))
                    {
                        IHashObject newrow = new HashObject();
                        item.CopyTo(newrow);
                        //数据全局记录主键
                        string fguid = Guid.NewGuid().ToString();
                        newrow["fguid"] = fguid;
                        // vfullname is the cached full name of the source vchtype. The key passed
                        // to the cache is the vchtype as text.
                        newrow["vfullname"] = AppUtilsClient.GetbaseInfoCach("vtype", newrow.GetValue<string>("vchtype", string.Empty)).GetValue<string>("vfullname");
                        newrow["fromvchtype"] = newrow.GetValue<int>("vchtype", 0);
                        newrow["fromvchcode"] = newrow.GetValue<int>("vchcode", 0);
                        newrow["bill_summary"] = newrow.GetValue<string>("summary", string.Empty);
                        newrow["bill_comment"] = newrow.GetValue<string>("comment", string.Empty);
                        newrow["comment"] = "";
                        //为了保证明细关联主表
                        var detailsfiltration = dataDetail.TransformList().Where(a => a.GetValue<int>("vchcode", -1) == item.GetValue<int>("vchcode", 0));
                        foreach (var detailRow in detailsfiltration)
                        {
                            if (detailRow.GetValue<bool>("selected", false))
                            {
                                // ordercode and ordervchtype are written onto the held line itself
                                // before rebuilding, because for WLPHD RebuildRowData copies them
                                // from the source row.
                                detailRow["ordercode"] = item.GetValue<int>("vchcode", 0);
                                detailRow["ordervchtype"] = item.GetValue<int>("vchtype", 0);
                                HashObject rowData = RebuildRowData(billtype, vchType, detailRow);
                                rowData["fguid_ddb"] = fguid;
                                LoadCustomDetails(detailRow, rowData, hashCustomlist);
                                dataBill.Add(rowData);
                            }
                        }
                        wlphdBills.Add(newrow);
                    }
                }
            }
            else
            {
                // For JHD, SHD and ISOR the integer vchcodes of all ticked header rows are
                // returned as listvchcode, next to the single header chosen above.
                if (this.type == "JHD" || this.type == "SHD" || this.type == "ISOR")
                {
                    var list1 = new List<int>();
                    foreach (IHashObject row in dataSource)
                    {
                        if (row.GetValue<bool>("selected", false))
                        {
                            list1.Add(row.GetValue<int>("vchcode", 0));
                        }
                    }
                    ReturnBillData["listvchcode"] = list1;
                }
                // For the remaining types every ticked held line, from any loaded bill, becomes a
                // result row. ordercode is the line's own vchcode, while ordervchtype is
                // ReturnBillData's vchtype.
                foreach (HashObject row in dataDetail)
                {
                    if (row.GetValue<bool>("selected", false))
                    {
                        row["ordercode"] = row.GetValue<int>("vchcode", 0);
                        row["ordervchtype"] = ReturnBillData.GetValue<int>("vchtype", 0);
                        //调拨单
                        if (this.type == "KDD" || this.type == "CKDD")
                        {
                            // For the transfer types, when the returned bill's vchtype is 17 or
                            // 21, the line's two warehouse ids are swapped. When stock locations
                            // are in use, its two location ids are swapped too. The held line is
                            // changed in place.
                            var billVchType = ReturnBillData.GetValue<int>("vchtype", 0);
                            if (billVchType == 17 || billVchType == 21)
                            {
                                var pre1 = row.GetValue<string>("ktypeid", string.Empty);
                                row["ktypeid"] = row.GetValue<string>("ktypeid2", string.Empty);
                                row["ktypeid2"] = pre1;

                                if (CarpaClient.SysCon.UseStockLocation)//启用库位管理时才交换下列数据，否则无变化
                                {
                                    //交换库位类型
                                    var pre2 = row.GetValue<string>("sltypeid", string.Empty);
                                    row["sltypeid"] = row.GetValue<string>("sltypeid2", string.Empty);
                                    row["sltypeid2"] = pre2;
                                }
                            }
                        }
                        HashObject rowData = RebuildRowData(billtype, vchType, row);
                        // YH rows drop costprice after rebuilding, so the calling page does not
                        // receive the cost that RebuildRowData set.
                        if (this.type == "YH")
                        {
                            rowData.Remove("costprice");
                        }
                        LoadCustomDetails(row, rowData, hashCustomlist);
                        dataBill.Add(rowData);
                    }
                }
            }
            #endregion
            //如果全未选中
            if (dataBill.Count == 0 && IsGridDetailsEnter && ((DataGrid)this.Form.GridDetails).SelectedRowData != null)
            {
                ((DataGrid)this.Form.GridDetails).SelectedRowData["ordercode"] = ReturnBillData.GetValue<int>("vchcode", 0);
                ((DataGrid)this.Form.GridDetails).SelectedRowData["ordervchtype"] = ReturnBillData.GetValue<int>("vchtype", 0);
                // Fallback for Enter in the detail grid: when no line is ticked, the focused line
                // is stamped with the returned bill's keys and becomes the only result row.
                HashObject rowData = RebuildRowData(billtype, vchType, ((DataGrid)this.Form.GridDetails).SelectedRowData);
                LoadCustomDetails(((DataGrid)this.Form.GridDetails).SelectedRowData, rowData, hashCustomlist);
                dataBill.Add(rowData);
            }
            // PGDW may finish with no line rows; every other type needs at least one.
            UIUtils.CheckError(dataBill.Count == 0 && type != "PGDW", "请您选择一条或多条商品！");

            if (this.type.Equals("YH"))
            {
                //要货申请单与要货单仓库字段对调
                if (!ReturnBillData.GetValue<string>("ktypeid").Equals(goodsPageAction.Data.GetValue<string>("ktypeid2")))
                {
                    //基础资料为选中——仓库不一致
                    if (!string.IsNullOrEmpty(goodsPageAction.Data.GetValue<string>("ktypeid2")))
                    {
                        // When the calling page already has a non-empty ktypeid2 that differs from
                        // the request's ktypeid, the dialog is closed before the mismatch message
                        // is raised.
                        this.Form.Close();
                        UIUtils.CheckError(true, "要货仓库与要货申请单的仓库不一致！");
                    }
                }
            }

            // Ids are turned into strings and their full names looked up in the base-info cache.
            // The etype name is skipped for WLPHD, whose header fields are cleared further down
            // anyway.
            if (ReturnBillData.ContainsKey("btypeid"))
            {
                ReturnBillData["btypeid"] = ReturnBillData["btypeid"].ToString();
                ReturnBillData["bfullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", ReturnBillData["btypeid"].ToString(), "bfullname");
            }
            if (ReturnBillData.ContainsKey("etypeid") && type != "WLPHD")
            {
                ReturnBillData["etypeid"] = ReturnBillData["etypeid"].ToString();
                ReturnBillData["efullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ReturnBillData["etypeid"].ToString(), "efullname");
            }
            // Types other than XJD, BJD, YH, KRD and KCD get the warehouse id turned into a string
            // and its name looked up. The three types in the next block handle the warehouse
            // differently.
            if (this.type != "XJD" && this.type != "BJD" && this.type != "YH" && this.type != "KRD" && this.type != "KCD" && ReturnBillData.ContainsKey("ktypeid"))
            {
                ReturnBillData["ktypeid"] = ReturnBillData["ktypeid"].ToString();
                ReturnBillData["kfullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ReturnBillData["ktypeid"].ToString(), "kfullname");
            }
            // For YH, KRD and KCD the warehouse moves to the second-warehouse fields. ktypeid2 and
            // kfullname2 take the id and its cached name, and ktypeid is emptied.
            if (this.type == "YH" || this.type == "KRD" || this.type == "KCD")
            {
                if (ReturnBillData.ContainsKey("ktypeid"))
                {
                    ReturnBillData["ktypeid2"] = ReturnBillData["ktypeid"].ToString();
                    ReturnBillData["kfullname2"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ReturnBillData["ktypeid"].ToString(), "kfullname");
                    ReturnBillData["ktypeid"] = string.Empty;
                }
            }
            // For transfers the second warehouse already exists on the header and only needs its
            // id turned into a string and its name looked up.
            if (this.type == "KDD" || this.type == "CKDD")
            {
                if (ReturnBillData.ContainsKey("ktypeid2"))
                {
                    ReturnBillData["ktypeid2"] = ReturnBillData["ktypeid2"].ToString();
                    ReturnBillData["kfullname2"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ReturnBillData["ktypeid2"].ToString(), "kfullname");
                }
            }

            // defdiscount is removed for YH and PS, so the calling page gets no default discount
            // from the source bill.
            if (this.type == "YH" || this.type == "PS")
            {
                ReturnBillData.Remove("defdiscount");
            }
            //委外交易直退
            if (type == "SWW" && vchType == VchType.RetreatGoods)
            {
                //委外交易直退特殊处理
                ReturnBillData["ktypeid"] = string.Empty;
            }
            // dtypeid is turned into a string and paired with its cached dfullname whenever the
            // header has one.
            if (ReturnBillData.ContainsKey("dtypeid"))
            {
                ReturnBillData["dtypeid"] = ReturnBillData["dtypeid"].ToString();
                ReturnBillData["dfullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", ReturnBillData["dtypeid"].ToString(), "dfullname");
            }

            // Order vchtypes get only data set to the current time. All other vchtypes also get
            // gatheringdate set to the same time.
            if (VchTypeHelper.OrderVchtypes(vchType))
            {
                //转入日期为当前日期
                ReturnBillData["data"] = DateTime.Now;
            }
            else
            {
                ReturnBillData["data"] = ReturnBillData["gatheringdate"] = DateTime.Now;
            }

            //物料配货单清空表头信息
            if (type == "WLPHD")
            {
                // WLPHD clears partner, handler, summary and comment on the returned header, so
                // those come from the calling page rather than the source bills.
                ReturnBillData["etypeid"] = "";
                ReturnBillData["summary"] = "";
                ReturnBillData["comment"] = "";
                ReturnBillData["btypeid"] = "";
                ReturnBillData["bfullname"] = "";
            }

            // When BPuserCodeState is 1, GetBuserCode finishes the job asynchronously: its
            // callback puts the rows in details and calls Form.DoOk. The per-type placement below
            // and BindVchMode do not run on that path.
            if (goodsPageAction.Action.GoodsBillState.BPuserCodeState == 1)
            {//往来单位商品属性码启用取单价名称串
                GetBuserCode(dataBill);
            }
            else
            {
                #region 装载明细数据
                //物料配货单
                if (type == "WLPHD")
                {
                    // Placement by type: WLPHD puts bill rows in details and lines in details2.
                    // WGRK sends an empty details and its lines in details2. PGDW keeps the
                    // header-built details and puts lines in details2. All other types put the
                    // lines in details.
                    ReturnBillData["details"] = wlphdBills;
                    //配货单往来单位制空
                    ReturnBillData["etypeid"] = string.Empty;
                    ReturnBillData["details2"] = dataBill;
                }
                else if (type == "WGRK")
                {
                    ReturnBillData["details"] = new List<IHashObject>();
                    ReturnBillData["details2"] = dataBill;
                }
                else if (type == "PGDW")
                { 
                    ReturnBillData["details2"] = dataBill;
                }
                else
                {
                    ReturnBillData["details"] = dataBill;
                }

                #endregion
                // BindVchMode runs on the calling page before the dialog signals OK through
                // Form.DoOk.
                this.goodsPageAction.BindVchMode();
                this.Form.DoOk();
            } 
        }

        /// <summary>
        /// Copies custom fields xw_dsf1 to xw_dsf10, when present on the source line, onto the new
        /// row. CustomHelper then applies the definitions indexed by column name.
        /// </summary>
        public void LoadCustomDetails(IHashObject row, IHashObject rowData, IDictionary<string, IHashObject> dsfColumns)
        {
            for (int i = 1; i <= 10; i++)
            {
                var key = "xw_dsf" + i;
                if (row.ContainsKey(key))
                {
                    rowData[key] = row[key];
                }
            }
            CarpaClient.Custom.CustomHelper.LoadCustomDetails(rowData, dsfColumns);
        }

        /// <summary>
        /// 重新构建表头数据
        /// </summary>
        /// <param name="billtype">单据类型</param>
        /// <param name="vchtype">业务类型</param>
        /// <param name="row">数据行数据</param>
        /// <returns></returns>
        private HashObject RebuildRowData(BillType billtype, VchType vchtype, IHashObject row)
        {
            // Builds a new line for the calling page from a source line: product and unit,
            // warehouse and location ids, batch fields, quantities and prices, then type-specific
            // extras, and finally SetCellState on the calling page. vchtype is the target page's
            // type, not the source bill's.
            HashObject rowData = new HashObject();
            rowData["vchtype"] = vchtype;
            //多仓调拨单单据类型
            rowData["zeroptypetype"] = ClientBillUtils.IsCalZeroPtypeType(vchtype, row.GetValue<string>("ptypeid", string.Empty), row.GetValue<decimal>("qty", 0));
            rowData["ubarcode"] = row.GetValue<string>("barcode", string.Empty);

            ClientBillUtils.SetPtypeValue(rowData, row.GetValue<string>("ptypeid"), row.GetValue<int>("ucode"));
            // Quotation types skip warehouse fields. Other types get the warehouse only when
            // CheckMutiKtype allows it for this bill type and vchtype; the transfer types then
            // also get the second warehouse.
            if (this.type != "XJD" && this.type != "BJD")
            {
                if (ClientBillUtils.CheckMutiKtype(Convert.ToInt32(billtype), vchtype))
                {
                    ClientBillUtils.SetKtypeValue(rowData, row.GetValue<string>("ktypeid"));
                    if (type == "KDD" || type == "CKDD")
                    {
                        ClientBillUtils.SetKtype2Value(rowData, row.GetValue<string>("ktypeid2"));
                    }
                }
                // With TraDevVersion 4, kwtypeid is set for vchtypes not listed by
                // NoKwTypeVchtypes and not RetreatGoods.
                if (CarpaClient.SysData.TraDevVersion == 4 && !CarpaClient.VchTypeHelper.NoKwTypeVchtypes(vchtype) && vchtype != VchType.RetreatGoods)
                {
                    ClientBillUtils.SetKWtypeValue(rowData, row.GetValue<string>("kwtypeid"));
                }
            }
            //以下为最终明细表数据
            //基本的数据集
            if (this.type != "XJD" && this.type != "BJD")
            {
                // Quotation types skip location ids. Transfers and PS also get the second location
                // from sltypeid2.
                ClientBillUtils.SetSLtypeValue(rowData, row.GetValue<string>("sltypeid"));
                if (type == "KDD" || type == "CKDD" || type == "PS")
                {
                    ClientBillUtils.SetSLtype2Value(rowData, row.GetValue<string>("sltypeid2"));
                }
            }
            rowData["prodate"] = row.GetValue<string>("prodate", "");
            rowData["usefulenddate"] = row.GetValue<string>("usefulenddate", "");
            rowData["blockno"] = row.GetValue<string>("blockno", "");
            if (this.type == "JHD" || this.type == "SHD")
            {
                rowData["jhdate"] = row.GetValue<string>("jhdate", "");
            }
            // qty and the total below come from the assist-unit fields. For order vchtypes price
            // and total are not set here. Example: assqty 3 and assprice 12.5 give price 12.5 and
            // total 37.5 before formatting.
            rowData["qty"] = row.GetValue<decimal>("assqty", 0).FormatQty();
            rowData["sideqty"] = row.GetValue<decimal>("sideqty", 0).FormatQty();
            if (!VchTypeHelper.OrderVchtypes(vchtype))
            {
                rowData["price"] = row.GetValue<decimal>("assprice", 0).FormatPrice();
                rowData["total"] = (row.GetValue<decimal>("assqty", 0) * row.GetValue<decimal>("assprice", 0)).FormatTotal();
            }
            // SetUcodeValue sets the unit from the source line's ucode. SetMixQty below uses the
            // same ucode, with negative values replaced by 0.
            ClientBillUtils.SetUcodeValue(rowData, row.GetValue<int>("ucode"));
            //零售价格
            if (billtype == BillType.Cash && VchTypeHelper.RetailVchtypes(vchtype))
            {
                // A missing or empty preprice4 becomes 0. SetRowComput then derives retailtotal
                // from that price for cash retail vchtypes.
                var prePrice = (row.GetValue<string>("preprice4", string.Empty).Empty() ? 0 : row.GetValue<decimal>("preprice4", 0)).FormatPrice();
                rowData["retailprice"] = prePrice;
                //计算其他数据分页后会丢失前置价格数据，所以这里要单独计算
                ClientBillUtils.SetRowComput(rowData, "retailtotal", prePrice);
            }
            ClientBillUtils.SetMixQty(rowData, row.GetValue<string>("ptypeid"), row.GetValue<decimal>("assqty", 0), row.GetValue<int>("ucode") < 0 ? 0 : row.GetValue<int>("ucode"));

            //购货进货单选择时没有查看权限则折扣率为1
            if (vchtype == VchType.PurchaseOrder && type == "JHD" && !CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanSee))
            {
                // JHD into a PurchaseOrder without limit 403 CanSee gets discount 1 and skips
                // SetSelVchTotal, so no source totals or tax are carried over.
                rowData["discount"] = 1;
            }
            else
            {
                this.SetSelVchTotal(rowData, row);
            }
            // For XJD, BJD and WLPHD the order keys come from ordercode and ordervchtype already
            // on the source line. Other types set them from vchcode a few lines below.
            if (type == "XJD" || type == "BJD" || type == "WLPHD")
            {
                rowData["ordercode"] = row.GetValue<int>("ordercode", 0);//单据主键
                rowData["ordervchtype"] = row.GetValue<int>("ordervchtype", 0);//vchtype
                rowData["orderdlycode"] = row.GetValue<int>("dlyorder", 0);
            }
            if (this.type != "XJD" && this.type != "BJD")
            {
                //单据金额转换为成本
                if (vchtype == VchType.AssemblyOrder)
                {
                    // AssemblyOrder derives cost price from discounttotal divided by assqty.
                    // Example: 200 over 8 gives 25. Other vchtypes copy costprice directly.
                    rowData["costprice"] = (row.GetValue<decimal>("discounttotal", 0) / row.GetValue<decimal>("assqty", 0)).FormatPrice();
                }
                else
                {
                    rowData["costprice"] = row.GetValue<decimal>("costprice", 0).FormatPrice();
                }
                rowData["costtotal"] = row.GetValue<decimal>("costtotal", 0).FormatTotal();

                // The line comment becomes vchmemo after CopyStr with start 0 and length 256.
                // Quotation types carry no vchmemo.
                rowData["vchmemo"] = AppUtilsClient.CopyStr(row.GetValue<string>("comment", ""), 0, 256);
            }
            rowData["urate"] = row.GetValue<decimal>("unitrate", 0).FormatPrice();
            //往来单位商品编码默认空
            if (this.type != "XJD" && this.type != "BJD")
            {
                rowData["goodsno"] = CarpaClient.FormatData.GetHashObject<decimal>(row, "goodsno", 0).FormatPrice();
                // vipcardid comes from the returned header, so every row carries the same card as
                // ReturnBillData.
                rowData["vipcardid"] = ReturnBillData.GetValue<int>("vipcardid", 0);
                rowData["ordercode"] = row.GetValue<int>("vchcode", 0);
                rowData["orderdlycode"] = row.GetValue<int>("dlyorder", 0);
                rowData["ordervchtype"] = ReturnBillData.GetValue<int>("vchtype", 0);
                // The warehouse confirmation types take ordervchtype and billorder from the line's
                // own vchtype instead of the returned header's.
                if (this.type == "KRD" || this.type == "KCD" || this.type == "KDD")
                {
                    rowData["ordervchtype"] = row.GetValue<int>("vchtype", 0);
                    rowData["billorder"] = row.GetValue<int>("vchtype", 0);
                }
            }
            //委外交易直退 流程 委外交易直退查单显示表头金额 明细商品金额
            if (type == "SWW")
            {
                // For SWW into RetreatGoods or PurchaseRefundReceipt, the calling page computes
                // totals through GetCommissionTotal from partner, product, qty and unit rate,
                // starting from total 0. For PurchaseRefundReceipt, costtotal is then recomputed
                // from the resulting total.
                if (vchtype == VchType.RetreatGoods || vchtype == VchType.PurchaseRefundReceipt)
                {
                    var hash = new HashObject();
                    hash["btypeid"] = ReturnBillData["btypeid"].ToString();
                    hash["ptypeid"] = ((object)rowData["ptypeid"]).ToString();
                    hash["total"] = 0;
                    hash["qty"] = rowData.GetValue<decimal>("qty");
                    hash["urate"] = row.GetValue<decimal>("unitrate");
                    goodsPageAction.GetCommissionTotal(hash, rowData);
                    //委外交易直退成本金额计算
                    if (vchtype == VchType.PurchaseRefundReceipt)
                    {
                        ClientBillUtils.SetRowComput(rowData, "costtotal", rowData.GetValue<decimal>("total"));
                    }
                }
            }
            //成本为零的订单标记
            if (vchtype == VchType.SaleOrder || vchtype == VchType.PurchaseRequisition || vchtype == VchType.NotPickUpGoods)
            {
                // SaleOrder, PurchaseRequisition and NotPickUpGoods rows whose costtotal converts
                // to 0 are flagged with zerocostprice 1.
                if (System.Convert.ToDecimal(rowData["costtotal"]) == 0)
                {
                    rowData["zerocostprice"] = 1;
                }
            }
            //商品编号为空标记
            string pusercode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid", string.Empty), "pusercode").ToString();
            // Flags a line whose product id is set but whose cached pusercode is empty.
            if (pusercode.Empty() && !row.GetValue<string>("ptypeid", string.Empty).Empty())
            {
                rowData["pusercodeempty"] = "true";
            }
            // bcode starts empty. GetBuserCode fills it when partner product codes are enabled.
            rowData["bcode"] = "";
            //赠品状态
            if (VchTypeHelper.LargessVchtypes(vchtype))
            {
                rowData["pstutas"] = ClientBillUtils.IntToBillState(row.GetValue<int>("pstutas", 0));
            }
            //促销 只有单品买满
            int promovchcode = FormatData.GetHashObject<int>(row, "promovchcode", 0);
            // A promotion code is kept only when both the target vchtype and the returned bill's
            // vchtype are full-promotion types. Otherwise the gift state is cleared, and a vchmemo
            // containing the single-item promotion marker text is wiped.
            if (promovchcode != 0)
            {
                if (VchTypeHelper.FullPromoVchTypes(vchtype) && VchTypeHelper.FullPromoVchTypes(ReturnBillData.GetValue<VchType>("vchtype", VchType.Default)))
                {
                    rowData["promovchcode"] = promovchcode;
                }
                else
                {
                    rowData["pstutas"] = "";
                    if (rowData.GetValue<string>("vchmemo", string.Empty).Contains("单品买满"))
                    {
                        rowData["vchmemo"] = string.Empty;
                    }
                }
            }
            //pgd
            if (type == "PGD" || type == "PGDW")
            {
                // PGD and PGDW lines carry their bom, lend and back quantities and usetyped, plus
                // iniflag and bl for overall production.
                rowData["bomqty"] = row.GetValue<decimal>("bomqty", 0).FormatQty();
                rowData["lendqty"] = row.GetValue<decimal>("lendqty", 0).FormatQty();
                rowData["backqty"] = row.GetValue<decimal>("backqty", 0).FormatQty();
                rowData["usetyped"] = row.GetValue<int>("usetyped", 0);
                if (vchtype == VchType.ReleaseAssembledOrderOverallProduction)
                {
                    rowData["iniflag"] = row.GetValue<bool>("iniflag", true);
                    rowData["bl"] = row.GetValue<decimal>("bl", 0);
                }
            }
            //要货申请
            if (this.type == "ISOR")
            {
                rowData["ordercode"] = FormatData.GetHashObject<int>(row, "vchcode", 0);
                rowData["orderdlycode"] = FormatData.GetHashObject<int>(row, "dlyorder", 0);
                rowData["orderpdlycode"] = FormatData.GetHashObject<int>(row, "orderpdlycode", 0);
                rowData["promovchcode"] = row.GetValue<int>("promovchcode", 0);

                var data = goodsPageAction.Form as GoodsBasePageForm;
                //获取最大行ID
                var dlyorder = data.FMaxdlyorder;
                dlyorder.Value = Convert.ToInt32(dlyorder.Value) + 1;
                rowData["tmpdlyorder"] = dlyorder.Value;
                rowData["typestate"] = row.GetValue<int>("typestate",0);
                rowData["ptypetype"] = row.GetValue<int>("ptypetype", 0);
            }
            //物料配货单
            if (this.type == "WLPHD")
            {
                // Example: assqty 10 with noqty 4 gives distqty_sum 6 and distqty 4. The from keys
                // come from ordercode and ordervchtype set on the line in DoOK.
                var noqty = row.GetValue<decimal>("noqty", 0);
                rowData["distqty_sum"] = row.GetValue<decimal>("assqty", 0) - noqty;
                rowData["distqty"] = noqty;
                rowData["fromvchcode"] = row.GetValue<int>("ordercode", 0);
                rowData["fromvchtype"] = row.GetValue<int>("ordervchtype", 0);
                rowData["fromdlyorder"] = row.GetValue<int>("dlyorder", 0);
                rowData["tax_total"] = row.GetValue<decimal>("tax_total",0);
                rowData["ktypeid"] = row.GetValue<string>("ktypeid", string.Empty);
            }
            //派工入库
            if (this.type == "WGRK")
            {
                // WGRK copies its document fields and cost split unchanged. Here price and total
                // replace the values computed earlier in this method.
                rowData["date"] = row.GetValue<string>("date", "");
                rowData["number"] = row.GetValue<string>("number", "");
                rowData["period"] = row.GetValue<string>("period", "");
                rowData["yearperiod"] = row.GetValue<string>("yearperiod", "");
                rowData["wgdlyorder"] = row.GetValue<int>("wgdlyorder", 0);
                rowData["stufftotal"] = row.GetValue<decimal>("stufftotal", 0);
                rowData["mentotal"] = row.GetValue<decimal>("mentotal", 0);
                rowData["produretotal"] = row.GetValue<decimal>("produretotal", 0);
                rowData["total"] = row.GetValue<decimal>("total", 0);
                rowData["price"] = row.GetValue<decimal>("price", 0);
                rowData["mflag"] = row.GetValue<string>("mflag", "N");
                rowData["pflag"] = row.GetValue<string>("pflag", "N");
                rowData["kwtypeid"] = row.GetValue<string>("kwtypeid", "");
            }
            //要货门店
            if (type == "JMDYH")
            {
                // JMDYH keeps the source line's uniqueid as orderuniqueid.
                rowData["orderuniqueid"] = row.GetValue<string>("uniqueid", string.Empty);
            }
            rowData["pgmancode"] = CarpaClient.FormatData.GetHashObject<int>(row, "pgmancode", 0);
            rowData["snmancode"] = CarpaClient.FormatData.GetHashObject<int>(row, "snmancode", 0);
            rowData["kwmancode"] = CarpaClient.FormatData.GetHashObject<int>(row, "kwmancode", 0);

            // goodsbatchid is kept only with TraDevVersion 4 and a product whose cost model is
            // Batch. In every other case it is emptied.
            if (SysData.TraDevVersion == 4 && AppUtilsClient.GetCostModel(row.GetValue<string>("ptypeid", string.Empty)) == CostModel.Batch)
            {
                rowData["goodsbatchid"] = row.GetValue<string>("goodsbatchid", string.Empty);
            }
            else
            {
                rowData["goodsbatchid"] = string.Empty;
            }

            //业务员常用品类的领料仓库
            if (CarpaClient.SysData.TraDevVersion == 2 && !CarpaClient.VchTypeHelper.NoDetailVchtypes(vchtype))
            {
                // With TraDevVersion 2 and a vchtype not listed by NoDetailVchtypes, pgholinqty is
                // always copied. pgholqty, pgdetail and pgdetailstr are copied unless the man code
                // allows input and the grid cmode is I.
                rowData["pgholinqty"] = CarpaClient.FormatData.GetHashObject<decimal>(row, "pgholinqty", 0).FormatQty();
                var canPutIn = ClientBillUtils.IspgManCode(CarpaClient.FormatData.GetHashObject<int>(row, "pgmancode", 0), 2);
                var cmode = CarpaClient.Other.TradeversionManager.GetPgCMode(vchtype, "Grid", goodsPageAction.Action.cmode);
                if (!(canPutIn && cmode == "I"))
                {
                    rowData["pgholqty"] = CarpaClient.FormatData.GetHashObject<decimal>(row, "pgholqty", 0).FormatQty();
                    rowData["pgdetail"] = CarpaClient.FormatData.GetHashObject<string>(row, "pgdetail", string.Empty);
                    rowData["pgdetailstr"] = row.GetValue<string>("pgdetailstr", string.Empty);
                }
            }

            //业务员常用品类的领料仓库启用时明细行加了kwmancode但是新建行没有所以，这里临时加一下
            if (CarpaClient.SysData.TraDevVersion == 4 && !row.ContainsKey("kwtypeid"))
            {
                // With TraDevVersion 4, when the source line has no kwtypeid key, the kwmancode
                // set above is replaced by the product's cached cakwmancode.
                rowData["kwmancode"] = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", row.GetValue<string>("ptypeid", string.Empty)).GetValue<int>("cakwmancode", 0);
            }
            //SN商品明细
            rowData["sndetails"] = row.GetValue<IList>("sndetails", null);
            //记录原有的单据信息
            rowData["oldvchcode"] = row.GetValue<string>("oldvchcode", string.Empty);
            // oldvchcode and oldnumber were stamped by AppendDataToDetails and carry the source
            // bill's code and number into the new row.
            rowData["oldnumber"] = row.GetValue<string>("oldnumber", string.Empty);
            //折扣相关限制
            goodsPageAction.SetCellState(rowData);
            return rowData;
        }

        /// <summary>
        /// 设置选单后的折扣、税率及金额
        /// </summary>
        /// <param name="rowdata">新明细行</param>
        /// <param name="row">源明细行</param>
        internal void SetSelVchTotal(IHashObject rowdata, IHashObject row)
        {
            // Fills discount, tax rate and money columns of the new line from the source line,
            // calling RowComput after each assignment so dependent columns are recalculated in
            // that order. After the tax rate, the first matching branch decides which source total
            // is taken over.
            BillType billtype = goodsPageAction.Data.GetValue<BillType>("billtype");
            //折扣
            if (billtype == BillType.Cash && goodsPageAction.IsDisDiscount())
            {
                // Discount is copied only for cash bills that show discount; every other case gets
                // 1.
                rowdata["discount"] = FormatData.FormatDiscount(row.GetValue<decimal>("discount"));
            }
            else
            {
                rowdata["discount"] = 1;
            }
            ClientBillUtils.RowComput(rowdata, "discount");
            //税率
            if (billtype == BillType.Cash && goodsPageAction.IsDisTax())
            {
                rowdata["taxrate"] = row.GetValue<decimal>("tax", 0);
            }
            else
            {
                // Tax bills keep the source tax rate; any other case that is not cash with tax
                // shown gets 0.
                rowdata["taxrate"] = billtype == BillType.Tax ? row.GetValue<decimal>("tax") : 0;
            }
            ClientBillUtils.RowComput(rowdata, "taxrate");
            if (billtype == BillType.Cash && goodsPageAction.IsDisTax())
            {
                rowdata["taxrate"] = row.GetValue<decimal>("tax", 0);
                ClientBillUtils.RowComput(rowdata, "taxrate");
                // Cash bills showing tax take the source tax_total as the tax-inclusive total. The
                // actual key comes from VchColConGetFeild on the calling page.
                rowdata[goodsPageAction.VchColConGetFeild("hantaxtotal")] = row.GetValue<decimal>("tax_total", 0);
                ClientBillUtils.RowComput(rowdata, goodsPageAction.VchColConGetFeild("hantaxtotal"));
            }
            else if (billtype == BillType.Cash && goodsPageAction.IsDisDiscount())
            {
                // Cash bills showing discount take the price from assprice.
                rowdata[goodsPageAction.VchColConGetFeild("price")] = row.GetValue<decimal>("assprice");
                ClientBillUtils.RowComput(rowdata, goodsPageAction.VchColConGetFeild("price"));
                // discounttotal is replaced only when it differs from a non-zero source tax_total.
                // PS and YH keep their computed value but still rerun RowComput on it.
                if (rowdata.GetValue<decimal>(goodsPageAction.VchColConGetFeild("discounttotal"), 0) != row.GetValue<decimal>("tax_total", 0) && row.GetValue<decimal>("tax_total", 0) != 0)
                {
                    if (type != "PS" && type != "YH")
                    {
                        rowdata[goodsPageAction.VchColConGetFeild("discounttotal")] = row.GetValue<decimal>("tax_total");
                    }
                    ClientBillUtils.RowComput(rowdata, goodsPageAction.VchColConGetFeild("discounttotal"));
                }
            }
            else if (billtype == BillType.Tax)
            {
                // Tax bills take tax_total as hantaxtotal and recompute from there.
                rowdata["hantaxtotal"] = row.GetValue<decimal>("tax_total");
                ClientBillUtils.RowComput(rowdata, "hantaxtotal");
            }
            else if (billtype == BillType.Common)
            {
                // Common bills take tax rate 0 and copy tax_total into total.
                rowdata["taxrate"] = 0;
                ClientBillUtils.RowComput(rowdata, "taxrate");
                rowdata["total"] = row.GetValue<decimal>("tax_total");
                ClientBillUtils.RowComput(rowdata, "total");
            }
            else if (type == "YH")
            {
                // Only YH reaches this branch, and only when none of the bill-type branches above
                // matched. total is replaced with the source discounttotal when the current total
                // differs from a non-zero tax_total.
                if (rowdata.GetValue<decimal>(goodsPageAction.VchColConGetFeild("total"), 0) != row.GetValue<decimal>("tax_total", 0) && row.GetValue<decimal>("tax_total", 0) != 0)
                {
                    rowdata[goodsPageAction.VchColConGetFeild("total")] = row.GetValue<decimal>("discounttotal");
                    ClientBillUtils.RowComput(rowdata, goodsPageAction.VchColConGetFeild("total"));
                }
            }
            else if (rowdata.GetValue<decimal>(goodsPageAction.VchColConGetFeild("total"), 0) != row.GetValue<decimal>("tax_total", 0))
            {
                // In the last branch, taken when totals differ, total takes the source tax_total
                // if the line has one. PS then overrides it with discounttotal.
                if (row.ContainsKey("tax_total"))
                {
                    rowdata[goodsPageAction.VchColConGetFeild("total")] = row.GetValue<decimal>("tax_total");
                }
                if (type == "PS")
                {
                    rowdata[goodsPageAction.VchColConGetFeild("total")] = row.GetValue<decimal>("discounttotal");
                }
                ClientBillUtils.RowComput(rowdata, goodsPageAction.VchColConGetFeild("total"));
            }
        }

        /// <summary>
        /// 获取往来单位商品属性码
        /// </summary>
        /// <param name="details">行集合</param>
        private void GetBuserCode(IList details)
        {
            // Asks the server for partner-specific product codes, one entry per result row with
            // the calling page's partner and the row's pusercode. The callback matches replies to
            // rows by index, so the reply must keep the request's order and length. An empty reply
            // code falls back to pusercode, and the callback then stores the rows and calls
            // Form.DoOk.
            IList<IHashObject> detail = new List<IHashObject>();
            foreach (HashObject item in details)
            {
                HashObject hash = new HashObject();
                hash["szptypeid"] = item["ptypeid"];
                hash["szbtypeid"] = goodsPageAction.Action.Form.Btype.Value;
                hash["nstate"] = 1;
                hash["szusercode"] = item["pusercode"];
                detail.Add(hash);
            }
            HashObject hashInfo = new HashObject();
            hashInfo["List"] = detail;
            goodsPageAction.GoodsBill.BillWebService.GetBtypePuserCode(hashInfo, new Carpa.Net.WebServiceSucceedEventHandler<IList>((result) =>
            {
                for (int i = 0; i < details.Count; i++)
                {
                    var item = details[i] as IHashObject;
                    var itemback = result[i] as IHashObject;
                    item["bcode"] = itemback.GetValue<string>("szusercode", string.Empty).Empty() == true ? (item["pusercode"].ToString()) : itemback.GetValue<string>("szusercode", string.Empty);
                }

                ReturnBillData["details"] = details;
                this.Form.DoOk();
            }));
        }
        #endregion
        #region 搜索
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSearch(Object sender, EventArgs e)
        {
            // Opens a modal search dialog, the physical variant for KRD, KCD and KDD, seeded with
            // the calling page's partner, store filter and type. Its Ok handler reruns the header
            // query with the chosen criteria and reloads the lines.
            PageAction action = null;
            if (type == "KRD" || type == "KCD" || type == "KDD")
            {
                action = new FoldBillSearchPhysicalAction();
            }
            else
            {
                action = new FoldBillSearchAction();
            }
            var data = goodsPageAction.Form as GoodsBasePageForm;
            // The partner, and for JMDYH the store, are passed only while the control is visible
            // on the calling page; otherwise empty strings are sent.
            action.PageParams["bfalse"] = CustomString.Empty(Convert.ToString(data.Btype.Value));
            if (type == "JMDYH")
            {
                action.PageParams["mdfalse"] = CustomString.Empty(Convert.ToString(data.Mdtype.Value));
                action.PageParams["mdtypeid"] = data.Mdtype.IsVisible ? data.Mdtype.Value : string.Empty;
                action.PageParams["mdfullname"] = data.Mdtype.IsVisible ? data.Mdtype.Text : string.Empty;
            }
            action.PageParams["bfullname"] = data.Btype.IsVisible ? data.Btype.Text : string.Empty;
            action.PageParams["btypeid"] = data.Btype.IsVisible ? data.Btype.Value : string.Empty;
            action.PageParams["type"] = this.PageParams.GetValue<string>("type", string.Empty);
            if (type == "WLPHD")
            {
                // For WLPHD the previous search values saved in PageParams are passed back, so the
                // dialog reopens with them.
                action.PageParams["searchtime"] = this.PageParams.GetValue<bool>("searchtime", false);
                action.PageParams["bdate"] = this.PageParams.GetValue<string>("bdate", string.Empty);
                action.PageParams["edate"] = this.PageParams.GetValue<string>("edate", string.Empty);
                action.PageParams["begintime"] = this.PageParams.GetValue<string>("begintime", string.Empty);
                action.PageParams["endtime"] = this.PageParams.GetValue<string>("endtime", string.Empty);
            }
            action.ExecuteModal();
            // The handler is attached to the search form's Ok event right after ExecuteModal is
            // called. It builds the query from the dialog's saved data plus the page type.
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                var data1 = action.Form.SaveData();
                data1["type"] = this.PageParams.GetValue<string>("type", string.Empty);
                // KCD and KRD add the current draft/posted choice so the search keeps the selected
                // state.
                if (this.type == "KCD" || this.type == "KRD")
                {
                    data1["billdraft"] = this.Form.rgpDraft.Value;
                }
                // For WLPHD the chosen values are also copied into PageParams for the next search.
                // When searchtime is 1, each date gets its time part appended after a space, and
                // the combined strings are both sent and saved.
                if (this.type == "WLPHD")
                {
                    data1["billdraft"] = this.Form.rgpDraft.Value;
                    data1.CopyTo(this.PageParams);
                    //将物料配货查询界面存入的条件
                    this.PageParams["searchtime"] = data1.GetValue<bool>("searchtime", false);
                    int sit = FormatData.GetHashObject<int>(data1, "searchtime", 0);
                    var bdate = data1.GetValue<string>("bdate");
                    var edate = data1.GetValue<string>("edate");
                    if (sit == 1)
                    {
                        var begintime = data1.GetValue<string>("begintime");
                        var endtime = data1.GetValue<string>("endtime");
                        bdate = bdate + " " + begintime;
                        edate = edate + " " + endtime;
                    }
                    data1["searchtime"] = sit;
                    this.PageParams["bdate"] = data1["bdate"] = bdate;
                    this.PageParams["edate"] = data1["edate"] = edate;
                }
                ((DataGrid)Form.GridBill).Pager.RefreshPage(data1, 0, () =>
                {
                    var dataSource = ((DataGrid)Form.GridBill).SaveData();
                    // For the warehouse types the chosen warehouse is saved to PageParams, and the
                    // mark label is rebuilt with the same rule Initialize uses.
                    if (this.type == "KCD" || this.type == "KRD" || this.type == "KDD" || this.type == "CKDR" || this.type == "CKDC" || this.type == "CKDD")
                    {
                        var ktypeId = data1.GetValue<string>("ktypeid", string.Empty);
                        this.PageParams["ktypeid"] = ktypeId;
                        var titleBill = "仓库：" + (ktypeId.Empty() ? "全部仓库" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeId, "kfullname").ToString());
                        Form.MarkTitle.Text = titleBill;
                    }
                    if (dataSource.Count == 0)
                    {
                        ((DataGrid)Form.GridBill).Clear();
                        ((DataGrid)Form.GridDetails).Clear();
                        Form.BtnOK.IsVisible = false;
                    }
                    else
                    {
                        // A non-empty result replaces the header source and drops every held line,
                        // so ticks from the previous result are lost before the selected bill's
                        // lines load.
                        this.BillIndexDataSource = dataSource;
                        this.BillDetailsDataSource.Clear();
                        this.LoadBillDetails();
                    }
                });
            };
        }
        #endregion 搜索

        #region 快速调单
        /// <summary>
        /// 快速调单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoScan(Object sender, EventArgs e)
        {
            // Asks the user to scan a code and passes the text to ShowQRScanCallBack.
            GraspMessageBox.Prompt("扫码调单", "请扫描二维码", string.Empty, ShowQRScanCallBack);
        }

        private void ShowQRScanCallBack(string strQRContent)
        {
            // A reply of the literal text false ends quietly; an empty reply shows the read-error
            // message.
            if (strQRContent == "false")
            {
                return;
            }
            if (string.IsNullOrEmpty(strQRContent))
            {
                MessageBox.Show("二维码数据获取错误！");
                return;
            }
            // The content is split on '@' and needs at least three non-empty parts. Part 0 is used
            // as vchcode and part 2 as number, while part 1 is only checked for being non-empty.
            var vchdata = strQRContent.Split('@');
            if (vchdata.Length < 3 || string.IsNullOrEmpty(vchdata[0]) || string.IsNullOrEmpty(vchdata[1]) || string.IsNullOrEmpty(vchdata[2]))
            {
                MessageBox.Show("二维码数据获取错误！");
                return;
            }
            var data = goodsPageAction.Form as GoodsBasePageForm;
            var HashObjectcondition = new HashObject();
            HashObjectcondition["type"] = this.PageParams.GetValue<string>("type", string.Empty);
            // The partner is passed only while its control is visible on the calling page, so the
            // query may be narrowed to that partner.
            HashObjectcondition["btypeid"] = data.Btype.IsVisible ? data.Btype.Value : string.Empty;
            // WLPHD, KCD and KRD query with billdraft 0.
            if (type == "WLPHD" || type == "KCD" || type == "KRD")
            {
                HashObjectcondition["billdraft"] = 0;
            }
            HashObjectcondition["number"] = vchdata[2];
            HashObjectcondition["vchcode"] = vchdata[0];
            var dataGrid = ((DataGrid)this.Form.GridBill);
            // On a hit the first row is ticked and focused, the held lines are cleared and
            // reloaded, all detail rows are ticked and DoOK runs at once, so a scan finishes the
            // pick without more clicks. On a miss, the message mentions the partner only when one
            // was sent.
            dataGrid.Pager.RefreshPage(HashObjectcondition, 0, () =>
            {
                var data1 = dataGrid.SaveData();
                if (data1.Count == 0)
                {
                    if (string.IsNullOrEmpty(HashObjectcondition.GetValue<string>("btypeid")))
                    {
                        MessageBox.Show("未找到相关单据信息！");
                    }
                    else
                    {
                        MessageBox.Show("未找到相关单据信息,请检查往来单位是否一致！");
                    }
                }
                else
                {
                    this.BillIndexDataSource = data1;
                    Form.BtnOK.IsVisible = true;
                    var dataSource = dataGrid.SelectedItems;
                    dataGrid.SetRowSelected(0, true);
                    dataGrid.SelectedRowIndex = 0;
                    this.BillDetailsDataSource.Clear();
                    this.LoadBillDetails();
                    CheckedRow(true);
                    DoOK(null, null);
                }
            });
        }
        #endregion

        #region 表格列
        /// <summary>
        /// 窗体加载时按单据类型添加表格列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void FormLoading(object sender, EventArgs e)
        {
            // Reads the type code itself, because the column set depends on it, and appends header
            // and detail columns. Many columns are added hidden and switched on by Initialize. The
            // PGD, WGRK and warehouse detail branches return early, so the shared detail tail runs
            // only for the other types.
            type = PageParams.GetValue<string>("type", string.Empty);
            var billColumns = ((DataGrid)Form.GridBill).Columns;
            if (type == "KRD" || type == "KCD" || type == "KDD" || type == "WLPHD")
            {
                // The warehouse confirmation types and WLPHD get a vchtype column showing
                // vfullname.
                billColumns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            }
            if (type == "CKDR" || type == "CKDC")
            {
                // Warehouse in and out documents get an lxtypeid column with its code and name.
                billColumns.Add(HHColumn.LXtypeColumn("lxusercode,lxfullname", "", "lxtypeid", true, true));
            }
            // vchcode is added as a column so every header row carries the bill key that
            // LoadBillDetails and the tick logic look up.
            billColumns.Add(HHColumn.FloatColumnVis("vchcode", false, true));
            billColumns.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            billColumns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            billColumns.Add(HHColumn.DateColumn("录单日期", "date", true, true));
            billColumns.Add(HHColumn.DateTimeColumn("存盘时间", "savedate", false, true));
            billColumns.Add(HHColumn.DateColumn("交货日期", "todate", false, true));
            // The deposit column for ISOR and SHD, and for JHD below with its own caption, is
            // visible only when the calling page's vchtype is PurchaseBill, SaleBill or
            // RetailSaleBill.
            if (type == "ISOR" || type == "SHD")
            {
                billColumns.Add(HHColumn.TotalColumn("收订金", "ordermonery", VchTypeHelper.CheckExists(goodsPageAction.Data.GetValue<VchType>("vchtype"), new VchType[] { VchType.PurchaseBill, VchType.SaleBill, VchType.RetailSaleBill }), true));
            }
            if (type == "JHD")
            {
                billColumns.Add(HHColumn.TotalColumn("付订金", "ordermonery", VchTypeHelper.CheckExists(goodsPageAction.Data.GetValue<VchType>("vchtype"), new VchType[] { VchType.PurchaseBill, VchType.SaleBill, VchType.RetailSaleBill }), true));
            }
            billColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            billColumns.Add(HHColumn.QtyColumn("生产数量", "prodqty", false, true));
            // useqty is created hidden with DoUseQtyColChange attached. Initialize shows it only
            // for PGD and PGDW when the target is overall production.
            Column useQtyColumn = HHColumn.QtyColumn("领用套数", "useqty", false, false);
            useQtyColumn.Change += DoUseQtyColChange;
            billColumns.Add(useQtyColumn);
            billColumns.Add(HHColumn.DateColumn("开工时间", "startdate", false, true));
            billColumns.Add(HHColumn.DateColumn("开始日期", "begindate", false, true));
            billColumns.Add(HHColumn.DateColumn("结束日期", "enddate", false, true));
            billColumns.Add(HHColumn.DateColumn("实际完工时间", "factdate", false, true));
            billColumns.Add(HHColumn.QtyColumn("完工数量", "factqty", false, true));
            // The listed types get explicit handler code and name captions; all other types use
            // the column's default captions.
            if (type == "PGD" || type == "PGDW" || type == "YH" || type == "PSSHD" || type == "ISOR" || type == "JHD" || type == "SHD"
                || type == "KRD" || type == "KCD" || type == "KDD" || type == "CKDR" || type == "CKDC" || type == "CKDD" || type == "JJDF" || type == "JCDF")
            {
                billColumns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            }
            else
            {
                billColumns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            }
            billColumns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            // Transfers get three second-warehouse columns: id, code and name.
            // DoGridBillBeforeDataBind fills the code and name from ktypeid2 before each bind, and
            // ktypeid gets receiving-warehouse captions.
            if (type == "KDD" || type == "CKDD")
            {
                billColumns.Add(HHColumn.TextColumn("发货仓库ID", "ktypeid2", false, true, System.Windows.HorizontalAlignment.Left, 0));
                billColumns.Add(HHColumn.TextColumn("发货仓库编号", "ktypeid2usercode", true, true, System.Windows.HorizontalAlignment.Left, 0));
                billColumns.Add(HHColumn.TextColumn("发货仓库全名", "ktypeid2name", true, true, System.Windows.HorizontalAlignment.Left, 0));
                billColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "收货仓库编号,收货仓库编号", "ktypeid", true, true, "*@#$%8", false));
            }
            else
            {
                billColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            }
            // JMDYH adds store id, code and name columns for the store filter shown in DoSearch.
            if (type == "JMDYH")
            {
                billColumns.Add(HHColumn.TextColumn("要货门店", "mdtypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
                billColumns.Add(HHColumn.TextColumn("门店编号", "mencode", true, true, System.Windows.HorizontalAlignment.Left, 0));
                billColumns.Add(HHColumn.TextColumn("门店全名", "mdfullname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            }
            billColumns.Add(HHColumn.DateColumn("交货日期", "arrivaldate", false, true));
            billColumns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
            billColumns.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left, 0));
            if (type == "WLPHD")
            {
                billColumns.Add(HHColumn.ZCtypeColumn("zcusercode,zcfullname,platenumber", "", "zctypeid", true, true));
            }
            billColumns.Add(HHColumn.TextColumnVis("vipcardid", false, true));
            billColumns.Add(HHColumn.TextColumnVis("vipcardno", false, true));
            billColumns.Add(HHColumn.TextColumnVis("savecardid", false, true));
            // The draft column exists only for the types with the draft option group.
            // LoadBillDetails sends its value to the server as draft.
            if (type == "WLPHD" || type == "KRD" || type == "KCD")
            {
                billColumns.Add(HHColumn.TextColumnVis("draft", false, true));
            }
            //扫码调单
            if (type == "WTT" || type == "STT" || type == "STJ" || type == "SWW" || type == "PGD" || type == "WGRK" || type == "PS" || type == "WLPHD"
                || type == "KDD" || type == "KCD" || type == "KRD" || type == "YH" || type == "XJD" || type == "BJD" || type == "CKDR" || type == "CKDC"
                || type == "WTJ" || type == "JJDF" || type == "JCDF" || type == "CKDD" || type == "PGDW" || type == "JHD" || type == "JHT" || type == "SHD"
                || type == "SHT" || type == "ISOR" || type == "PSSHD" || type == "JMDSH" || type == "JMDYH")
            {
                // Shows the QR scan button for every listed type. Other types keep the button as
                // the layout sets it.
                Form.QRCodeScan.IsVisible = true;
            }

            var detailColumns = ((DataGrid)Form.GridDetails).Columns;
            //生产工单
            if (type == "PGD" || type == "PGDW")
            {
                // PGD and PGDW detail columns: material, unit, quantities, bom, lend and back
                // quantities, and hidden key and flag columns, including usetyped, iniflag and bl
                // used by the usage-ratio logic. The method returns after this block.
                detailColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "物料编号,物料全名", "ptypeid", true, true, "*@#$%8", false));
                detailColumns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                detailColumns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
                detailColumns.Add(HHColumn.QtyColumn("实用数量", "bomqty", true, true));
                detailColumns.Add(HHColumn.QtyColumn("领料数量", "lendqty", true, true));
                detailColumns.Add(HHColumn.QtyColumn("退料数量", "backqty", true, true));
                detailColumns.Add(HHColumn.FloatColumnVis("dlyorder", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("bomvchcode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("bomdlyorder", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("ucode", false, true));
                detailColumns.Add(HHColumn.TextColumnVis("barcode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
                detailColumns.Add(HHColumn.TextColumnVis("comment", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pstutas", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("usetyped", false, true));
                detailColumns.Add(HHColumn.BoolColumn("", "iniflag", "", "", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("bl", false, true));
                return;
            }
            //派工入库
            if (type == "WGRK")
            {
                // WGRK detail columns: product, unit and quantities, price and total, and the
                // three cost components.
                detailColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "入库商品编号,入库商品全名", "ptypeid", true, true, "*@#$%8", false));
                if (SysData.TraDevVersion == 4)
                {
                    detailColumns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                }
                detailColumns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
                detailColumns.Add(HHColumn.QtyColumn("完工数量", "qty", true, true));
                detailColumns.Add(HHColumn.PriceColumn("单价", "price", true, true));
                detailColumns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                detailColumns.Add(HHColumn.TotalColumn("直接材料", "stufftotal", true, true));
                detailColumns.Add(HHColumn.TotalColumn("直接人工", "mentotal", true, true));
                detailColumns.Add(HHColumn.TotalColumn("制造费用", "produretotal", true, true));
                detailColumns.Add(HHColumn.FloatColumnVis("dlyorder", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("unit", false, true));
                detailColumns.Add(HHColumn.TextColumnVis("barcode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("urate", false, true));
                detailColumns.Add(HHColumn.TextColumnVis("comment", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pstutas", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("usetyped", false, true));
                // Without limit 403 CanSee, price and total are restricted through
                // SetBillFieldLimit. The method then returns.
                if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.CanSee))
                {
                    ClientBillUtils.SetBillFieldLimit(Form.GridDetails, new string[] { "price", "total" });
                }
                return;
            }
            //仓库单据
            if (type == "KRD" || type == "KCD" || type == "KDD" || type == "CKDR" || type == "CKDC" || type == "CKDD")
            {
                // Warehouse document detail columns include batch fields and the three
                // unit-quantity columns that DoGridDetailsBeforeDataBind fills. The method then
                // returns.
                detailColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                if (SysData.TraDevVersion == 4)
                {
                    detailColumns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                }
                detailColumns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.TextColumn("生产日期", "prodate", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
                detailColumns.Add(HHColumn.TextColumn("批号", "blockno", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
                detailColumns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
                detailColumns.Add(HHColumn.FloatColumnVis("dlyorder", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("ucode", false, true));
                detailColumns.Add(HHColumn.TextColumnVis("barcode", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("pstutas", false, true));
                detailColumns.Add(HHColumn.FloatColumnVis("usetyped", false, true));
                detailColumns.Add(HHColumn.KtypeColumnVis(false));
                return;
            }
            detailColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // SWW gets warehouse, optional location and kwtype columns, and sideqty hidden.
            // Initialize may show sideqty later.
            if (type == "SWW")
            {
                detailColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                if (SysCon.UseStockLocation)
                {
                    detailColumns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                }
                if (SysData.TraDevVersion == 4)
                {
                    detailColumns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                }
                detailColumns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", false, true));
                detailColumns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
            }
            else
            {
                // The listed types get warehouse and, when stock locations are in use, location
                // columns. TraDevVersion 4 adds kwtype for every type except the quotations.
                if (type == "SHD" || type == "JHD" || type == "JHT" || type == "SHT" || type == "STT" || type == "WTT" || type == "JJDF" || type == "JCDF" || type == "PS" || type == "WLPHD")
                {
                    detailColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    if (SysCon.UseStockLocation)
                    {
                        detailColumns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                    }
                }
                if (SysData.TraDevVersion == 4 && type != "XJD" && type != "BJD")
                {
                    detailColumns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                }
                detailColumns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                detailColumns.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                detailColumns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
                if (type == "WLPHD")
                {
                    detailColumns.Add(HHColumn.QtyColumn("未配数量", "noqty", true, true));
                }
                // With TraDevVersion 1, sideqty is visible except for the quotation types.
                // Otherwise it is added hidden.
                if (SysData.TraDevVersion == 1)
                {
                    if (type == "BJD" || type == "XJD")
                    {
                        detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", false, true));
                    }
                    else
                    {
                        detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", true, true));
                    }
                }
                else
                {
                    detailColumns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", false, true));
                }
            }
            detailColumns.Add(HHColumn.PriceColumn("", "assprice", false, true));
            // Which of asscostprice and total are added here depends on type; the next blocks add
            // further asscostprice or total columns for SHT, WLPHD, SWW and the rest.
            if (type == "SWW" || type == "JJDF" || type == "JCDF")
            {
                detailColumns.Add(HHColumn.PriceColumn("成本单价", "asscostprice", false, true));
            }
            else
            {
                detailColumns.Add(HHColumn.TotalColumn("金额", "total", false, true));
            }
            if (type == "SHT" || type == "WLPHD")
            {
                detailColumns.Add(HHColumn.PriceColumn("成本单价", "asscostprice", false, true));
            }
            detailColumns.Add(HHColumn.DiscountColumn("折扣", "discount", false, true));
            detailColumns.Add(HHColumn.PriceColumn("", "assdiscountprice", false, true));
            detailColumns.Add(HHColumn.PriceColumn("折后单价", "discountprice", false, true));
            detailColumns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", false, true));
            detailColumns.Add(HHColumn.TaxRateColumn("税率", "tax", false, true));
            detailColumns.Add(HHColumn.PriceColumn("", "asstaxprice", false, true));
            detailColumns.Add(HHColumn.TotalColumn("", "taxtotal", false, true));
            if (type == "SWW")
            {
                detailColumns.Add(HHColumn.TotalColumn("金额", "total", false, true));
            }
            else if (type != "SHT")
            {
                detailColumns.Add(HHColumn.PriceColumn("成本单价", "asscostprice", false, true));
            }
            // The remaining columns are added hidden or as carriers for values RebuildRowData
            // reads, such as costtotal, preprice4, goodsno, promovchcode and goodsbatchid.
            detailColumns.Add(HHColumn.PriceColumn("基本单位成本单价", "costprice", false, true));
            detailColumns.Add(HHColumn.TotalColumn("含税金额", "tax_total", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("costtotal", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("preprice4", false, true));
            detailColumns.Add(HHColumn.TextColumn("生产日期", "prodate", false, true, System.Windows.HorizontalAlignment.Left, 0));
            detailColumns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", false, true));
            detailColumns.Add(HHColumn.TextColumn("批号", "blockno", false, true, System.Windows.HorizontalAlignment.Left, 0));
            detailColumns.Add(HHColumn.TextColumn("备注", "comment", false, true, System.Windows.HorizontalAlignment.Left, 0));
            detailColumns.Add(HHColumn.TextColumnVis("goodsno", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("ucode", false, true));
            detailColumns.Add(HHColumn.TextColumnVis("barcode", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
            detailColumns.Add(HHColumn.TextColumnVis("comment", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("pstutas", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("promovchcode", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("pgholqty", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("pghollnqty", false, true));
            detailColumns.Add(HHColumn.KtypeColumnVis(false));
            detailColumns.Add(HHColumn.TextColumnVis("unit2", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
            detailColumns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
            detailColumns.Add(HHColumn.TextColumnVis("goodsbatchid", false, true));
        }

        /// <summary>
        /// 领用套数修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUseQtyColChange(object sender, ColumnChangeEventArgs e)
        {
            // Checks an edited useqty and passes its ratio on to the bill's lines. A negative
            // value shows a message, and the callback restores the old value into the row.
            var data = e.RowData as HashObject;
            if (data == null || data.Count == 0)
            {
                return;
            }
            if (data.GetValue<decimal>("useqty", 0) < 0)
            {
                GraspMessageBox.Show("领用套数不能为负数，系统将自动还原为修改前的值！", () =>
                {
                    data["useqty"] = FormatData.ObjToDecimal(e.OldValue);
                    ((DataGrid)Form.GridBill).ModifyRowData(e.RowIndex, data, true);
                });
                return;
            }
            string vchcode = data.GetValue<string>("vchcode", string.Empty);
            // bl is useqty divided by prodqty, and iniflag is true only when useqty is 0, in which
            // case bl is 0. Example: useqty 2 and prodqty 8 give bl 0.25 and iniflag false.
            decimal rate = data.GetValue<decimal>("useqty", 0) / data.GetValue<decimal>("prodqty", 0);
            data["iniflag"] = data.GetValue<decimal>("useqty", 0) == 0;
            data["bl"] = data.GetValue<decimal>("useqty", 0) == 0 ? 0 : rate;
            ((DataGrid)Form.GridBill).ModifyRowData(e.RowIndex, data, true);
            // Every held line of the same vchcode gets the same iniflag and bl. LoadBillDetails
            // and DoOK later carry these values into the returned rows.
            foreach (IHashObject detail in BillDetailsDataSource)
            {
                if (detail.GetValue<string>("vchcode", string.Empty) != vchcode)
                {
                    continue;
                }
                if (data.GetValue<decimal>("useqty", 0) == 0)
                {
                    detail["iniflag"] = true;
                    detail["bl"] = 0;
                }
                else
                {
                    detail["iniflag"] = false;
                    detail["bl"] = rate;
                }
            }
        }
        #endregion
    }
}
