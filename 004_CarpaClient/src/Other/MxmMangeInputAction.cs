/*
 * Backs a dialog for viewing and entering per-pgdetail quantities of one ptype, for outbound
 * (modes S and X), delivery with acceptance (F) and stocktake (D), as the column captions chosen
 * in InitColumns show. DoFormLoading fixes the mode and builds the grid columns; Initialize sets
 * captions and visibility from PageParams, then LoadGridData turns the incoming comma-separated
 * detail string, rebuilt by HBDetail, into grid rows, merging with server stock where the mode
 * calls for it. The user then edits rows through cell edits, the Mxm entry box, the cut toggle or
 * automatic allotment, and each handler recomputes piece counts, quantities and the cut flag of
 * the selected row. DoOK serializes the rows back into returnValue, derives the totals and
 * pgDetailStr, and only then calls Form.DoOk, so a caller reading the public fields after OK sees
 * final values. PageParams is the shared state: mode, view and pgmancode are read again by almost
 * every method rather than cached.
 */
using CarpaClient.Bill;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using Carpa.Net;
using Carpa.Collections;

using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;


namespace CarpaClient.Other
{
    using Math = System.Math;
    /// <summary>
    /// Page action tying MxmMangeInputForm to its service proxy; the public fields below are its
    /// output, filled by DoOK.
    /// </summary>
    public class MxmMangeInputAction : PageAction<MxmMangeInputForm, MxmMangeInputServiceProxy>
    {
        /// <summary>
        /// Comma-separated detail string that DoOK builds through the ClientBillUtils display
        /// helpers; it is passed by ref to the totals helpers, which may rewrite it.
        /// </summary>
        public string returnValue;
        /// <summary>
        /// Piece, quantity and hol totals are reset at the start of DoOK, summed from the rows,
        /// then replaced by the values the ClientBillUtils totals helpers return.
        /// </summary>
        public decimal PgQty;
        public decimal Qty;
        public decimal HolQty;

        /// <summary>
        /// Accepted totals are taken from the delivery result hash in mode F; AcceptQty is also
        /// summed row by row before that.
        /// </summary>
        public decimal AcceptQty;
        public decimal AcceptPgQty;
        public decimal AcceptHolQty;

        /// <summary>
        /// Display form of returnValue made by GetDisplaypgDetail as the last step of DoOK.
        /// </summary>
        public string pgDetailStr;
        /// <summary>
        /// Rows saved from the grid when OK is pressed, before any row is skipped.
        /// </summary>
        public IList returnData;

        /// <summary>
        /// Set from PageParams in DoFormLoading; the mode F check in Initialize compares against
        /// whatever value has been stored here.
        /// </summary>
        private VchType vchtype;

        public IBillBasePage<GoodsBasePageAction> goodsPageAction { get; set; }

        /// <summary>
        /// Wraps a form that already exists instead of loading one.
        /// </summary>
        public MxmMangeInputAction(MxmMangeInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Leaves form creation to the base class.
        /// </summary>
        public MxmMangeInputAction()
        {
        }

        /// <summary>
        /// Loads the dialog layout from the gaml resource path.
        /// </summary>
        protected override MxmMangeInputForm CreateForm()
        {
            return GamlReader.LoadForm<MxmMangeInputForm>("Other/MxmMangeInput.gaml");
        }
 
        public override void Initialize()
        {
            base.Initialize();

            // Heading and window title get the same text.
            Form.PageTitle.Text = Form.Title = "管理明细码";
            
            string ptypeId = PageParams.GetValue<string>("ptypeid", string.Empty);
            string ktypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            string pgdetailStr = PageParams.GetValue<string>("pgdetail", "");
            int holqty = PageParams.GetValue<int>("holqty");
            string view = PageParams.GetValue<string>("view",string.Empty);
            string mode = PageParams.GetValue<string>("mode",string.Empty);

            // The Mxm entry box follows the system quantity scale with 18 digits of precision.
            Form.Mxm.DecimalScale = DitDefInfo.DitQty;
            Form.Mxm.DecimalPrecision = 18;

            // Without a ktypeid the label shows the all-warehouses text; otherwise the warehouse
            // full name is looked up in the base-info cache by id.
            string ktypeDisplay = "全部仓库";
            if (!string.IsNullOrEmpty(ktypeId))
            {
                 ktypeDisplay = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeId, "kfullname").ToString();
            }
            Form.Ktype.Text = ktypeDisplay;

            // Header fields are filled in the OnPtypeInfoLoaded callback, not here, so they do not
            // depend on the grid load below.
            setPtypeInfo();

            //0-外部控制 1-计算机控制 2-人工控制
            if (PageParams.GetValue<int>("pgmancode",0) == 2)
            {
                // Under manual control rows come only from the passed detail string (see
                // LoadGridData), so the stock piece and stock quantity columns carry nothing and
                // are hidden.
                Form.Grid.Columns["pgqty"].IsVisible = false;
                Form.Grid.Columns["qty"].IsVisible = false;
            }
            // Views V and A are read-only: no OK, no automatic allotment and no Mxm entry panel.
            if (view == "V" || view == "A")
            {
                Form.Grid.IsReadOnly = true;
                Form.BtnOK.IsVisible = false;
                Form.DisAllot.IsVisible = false;
                Form.MxmPanel.IsVisible = false;
            }

            //人工控制并且非小票和质押业务
            if (PageParams.GetValue<int>("pgmancode", 0) == 2 && mode != "F")
            {
                // Manual control outside mode F keeps the grid read-only, so rows change only
                // through the Mxm box and the cut toggle; delete stays available unless viewing.
                Form.Grid.IsReadOnly = true;
                Form.DisAllot.IsVisible = false;
                Form.BtnDelete.IsVisible = view != "V" && view != "A";
                Form.HolUnit.IsVisible = false;
                Form.Relation.IsVisible = false;
            }

            //提货通知单和送货出库且为F的模式
            if (mode == "F")
            {
                // In mode F two voucher types also lose the entry panel and allotment; vchtype
                // comes from DoFormLoading.
                if (vchtype == VchType.OfferSendStread || vchtype == VchType.Bask)
                {
                    Form.MxmPanel.IsVisible = false;
                    Form.DisAllot.IsVisible = false;
                }
            }
            //盘点单的
            if (mode == "D")
            {
                // Stocktake counts are entered per row, so automatic allotment is hidden.
                Form.DisAllot.IsVisible = false;
            }
            // Runs after every visibility setting; the columns it fills were built earlier by
            // InitColumns.
            LoadGridData();

            // Tab on Cancel returns focus to the Mxm box so keyboard entry cycles back to the
            // start.
            Form.BtnCancel.KeyDown +=new EventHandler<KeyEventArgs>(BtnCancel_KeyDown);
        }

        void BtnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                Form.Mxm.Focus();
            }
        }


         private void setPtypeInfo()
         {
             // Requests the ptype's base info by the ptypeid page parameter; the reply arrives in
             // OnPtypeInfoLoaded.
             Service.GetOneBaseInfo(PageParams.GetValue<string>("ptypeid", string.Empty),
                                   OnPtypeInfoLoaded);
         }

         private void OnPtypeInfoLoaded(IHashObject ptypeInfo)
         {
             // A null or empty reply leaves the header fields as the layout defined them.
             if (ptypeInfo == null || ptypeInfo.Count == 0)
             {
                 return;
             }

             Form.PFullName.Text = ptypeInfo.GetValue<string>("pfullname", string.Empty);
             Form.HolUnit.Text = ptypeInfo.GetValue<string>("pgholunit", string.Empty);
             // Relation shows pgholunitrate formatted as a quantity; a missing rate shows 0.
             Form.Relation.Text = FormatData.FormatQty(ptypeInfo.GetValue<decimal>("pgholunitrate", 0)).ToString();
             Form.BasicUnit.Text = ptypeInfo.GetValue<string>("unit1", string.Empty);
         }


         #region 事件方法
         internal void DoFormLoading(object sender, EventArgs e)
         {
             // Stored here because Initialize reads it for the mode F visibility rule.
             vchtype = PageParams.GetValue<VchType>("vchtype");

             // FF is rewritten to F with view W before InitColumns runs, so every later PageParams
             // read sees F and W and no other method ever meets FF.
             if (PageParams.GetValue<string>("mode", string.Empty) == "FF")                   //FF检查发货完成后可以更改
             {
                 PageParams["mode"] = "F";
                 PageParams["view"] = "W";
             }
             // Columns are cleared and rebuilt from mode and view, so this must follow the FF
             // rewrite.
             InitColumns();      
         }

         internal void DoRowDelete(object sender, EventArgs e)
         { 
            // Nothing is deleted unless a row is selected and holds data.
            if (Form.Grid.SelectedRowIndex < 0 ||
                 Form.Grid.SelectedRowData == null)
                 return;

            Form.Grid.DeleteSelectedRow();
            // Focus goes back to the grid so keyboard entry can continue.
            Form.Grid.Focus();

         }

         #region 加载数据
         /// <summary> 加载库存的明细件数
         /// 
         /// </summary>
         /// <returns></returns>
         public IList LoadGoodsStocks(string ptypeId, string ktypeId, int type, decimal holqty, decimal pgqty, decimal qty, string operat, string strSource,int holQty)
         {
             // Query arguments for the stock request; cost price, block number and dates come from
             // PageParams, not from the method arguments.
             IHashObject pargs = new HashObject();

             pargs["ptypeid"] = ptypeId;
             pargs["ktypeid"] = ktypeId;
             pargs["type"] = type;
             pargs["holqty"] = holqty;
             pargs["pgqty"] = pgqty;
             pargs["qty"] = qty;
             pargs["operator"] = operat;
             pargs["costprice"] = PageParams.GetValue<decimal>("costprice", 0);
             pargs["blockno"] = PageParams.GetValue<string>("blockno", string.Empty);
             pargs["prodate"] = PageParams.GetValue<string>("prodate", string.Empty);
             pargs["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);
             
             // The ptype's pgholunitrate from the cache, used as the standard pgdetail of a whole
             // unit.
             decimal pgdetail = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));

             IList result;

             // With no source string the raw stock rows are shown; a row whose pgdetail equals the
             // standard rate gets holQty preset as out pieces, e.g. rate 50 and holQty 3 give
             // outpgqty 3 and outqty 150.
             if (string.IsNullOrEmpty(strSource))
             {
                 result = Service.LoadGoodsStocks(pargs);
                 foreach (HashObject obj in result)
                 {
                     // The row's pgdetail is read as an int here, then widened for the comparison
                     // with the rate.
                     if ((decimal)obj.GetValue<int>("pgdetail") == pgdetail)
                     {
                         obj["outpgqty"] = holQty;
                         obj["outqty"] =holQty * pgdetail;
                     }
                     // Stock pieces are recomputed as qty divided by pgdetail, e.g. qty 200 with
                     // pgdetail 50 gives pgqty 4.
                     obj["pgqty"] = FormatData.FormatQty(obj.GetValue<decimal>("qty", 0)) / FormatData.FormatQty(obj.GetValue<decimal>("pgdetail", 0));
                     // The numeric flag is copied to iscut1 before iscut is overwritten with
                     // display text; swapping these two steps would lose the number.
                     obj["iscut1"] = obj.GetValue<int>("iscut", 0);
                     obj["iscut"] = obj.GetValue<int>("iscut") == 0 ? "否" : "是";
                 }

                 return result;
             }
             else
             {
                 // With a source string, stock is loaded first and the string's groups are merged
                 // into it.
                 string mode = PageParams.GetValue<string>("mode", string.Empty);
                 result = Service.LoadGoodsStocks(pargs);
                 // A trailing comma is dropped so Split does not yield an empty last item.
                 if (strSource.Substring(strSource.Length - 1, 1).Equals(","))
                     strSource = strSource.Substring(0, strSource.Length - 1);
                 string[] source = strSource.Split(',');
                 // source.Length / 3 is integer division, so only complete triples of pgdetail,
                 // outqty and iscut are read; seven items give two groups.
                 int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / 3));

                 //先查出当前明细码及剪零情况（后面用来对比）
                 int ResultSum = result.Count - 1;
                 // Starts at the last index and counts rows appended for groups that match no
                 // stock row.
                 int hasCount = ResultSum;

                 bool isNew = false;
                 for (int i = 0; i < Length; i++)
                 {
                     // Both are reset per group; after the inner loop ResultSum holds the index of
                     // the matched row.
                     isNew = false;
                     ResultSum = 0;
                     // Items are read as the triple pgdetail, outqty, iscut; Convert throws on a
                     // non-numeric item.
                     decimal spgdetail = Convert.ToDecimal(source[i * 3]);
                     decimal outqty = Convert.ToDecimal(source[(i * 3) + 1]);
                     int iscut = Convert.ToInt32(source[(i * 3) + 2]);
                     decimal soutqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(outqty / spgdetail)));

                     // Scans every row, including rows appended for earlier groups, recomputing
                     // pgqty and copying iscut into iscut1; rows appended earlier have no qty, so
                     // their pgqty becomes 0.
                     for (int k = 0; k < result.Count; k++)
                     {
                         Carpa.Collections.IHashObject hash = result[k] as Carpa.Collections.IHashObject;
                         decimal pgd = hash.GetValue<decimal>("pgdetail");
                         hash["pgqty"] = hash.GetValue<decimal>("qty") / pgd;

                         int _iscut1 = hash.GetValue<int>("iscut", 0);
                         hash["iscut1"] = hash["iscut"];   

                         // Only the first row whose pgdetail and numeric iscut both match is
                         // taken; isNew is set when such a match is found.
                         if ((pgd == spgdetail && _iscut1 == iscut) && !isNew)
                         {
                                isNew = true;
                                ResultSum = k;
                         }
                     }
                     IHashObject hashObject;
                     if (isNew)
                     {
                         // Matched group: the existing stock row is updated in place.
                         hashObject = result[ResultSum] as IHashObject;
                     }
                     else
                     {
                         hasCount = hasCount + 1;
                         // Unmatched group: a fresh row that carries no stock quantity.
                         hashObject = new HashObject();
                     };
                     //如果不存在则要重新处理
                     decimal _outqty = isNew == true ? hashObject.GetValue<decimal>("outqty", 0) + outqty : outqty;
                     hashObject["outqty"] = _outqty;
                     // Pieces are the rounded-up quotient, e.g. 120 / 50 = 2.4 gives 3 pieces.
                     hashObject["outpgqty"] = Math.Abs((int)Math.Ceiling(Convert.ToDouble(_outqty / spgdetail)));
                     hashObject["pgdetail"] = spgdetail;
                     // In mode X the flag lands in iscut1 and iscut keeps its earlier value; in
                     // other modes it lands in iscut.
                     hashObject[mode == "X" ? "iscut1" : "iscut"] = iscut;

                     // iscut1 always ends as this group's flag, whatever the mode.
                     hashObject["iscut1"] = iscut;
                     // Only unmatched groups add a row; matched rows already sit in the list.
                     if (!isNew)
                         result.Add(hashObject);
                 }

                 decimal qtyCm, qtyCy;
                 // Final pass turns the numeric iscut of every row into display text.
                 foreach (HashObject hashObject in result)
                 {
                     // In mode S a row counts as cut if iscut1 is 1, or if outqty is not a
                     // multiple of pgdetail, or if it was already cut, e.g. outqty 120 with
                     // pgdetail 50 leaves 20 and gives 1.
                     if (mode == "S")
                     {
                         qtyCm = hashObject.GetValue<decimal>("outqty", 0);
                         qtyCy = hashObject.GetValue<decimal>("pgdetail", 0);
                         if (hashObject.GetValue<int>("iscut1", 0) == 1)
                         {
                             hashObject["iscut"] = 1;
                         }
                         else //只要有1个零就不行
                         {
                             hashObject["iscut"] = qtyCm % qtyCy == 0 && hashObject.GetValue<int>("iscut", 0) == 0 ? 0 : 1;
                         }
                     }
                     int _v_iscut = hashObject.GetValue<int>("iscut", 0);
                     // 1 becomes "是" and anything else "否"; from here on iscut is text and iscut1
                     // holds the number.
                     hashObject["iscut"] = _v_iscut == 1 ? "是" : "否";
                 }
                 return result;
             }
         }

         public IList LoadFranGoodsStocks(string ptypeId, string ktypeId, int type, decimal holqty, decimal pgqty, decimal qty, string operat, string strSource, int holQty)
         {
             // Same argument set as LoadGoodsStocks, but this method makes no stock request.
             IHashObject pargs = new HashObject();

             pargs["ptypeid"] = ptypeId;
             pargs["ktypeid"] = ktypeId;
             pargs["type"] = type;
             pargs["holqty"] = holqty;
             pargs["pgqty"] = pgqty;
             pargs["qty"] = qty;
             pargs["operator"] = operat;
             pargs["costprice"] = PageParams.GetValue<decimal>("costprice", 0);
             pargs["blockno"] = PageParams.GetValue<string>("blockno", string.Empty);
             pargs["prodate"] = PageParams.GetValue<string>("prodate", string.Empty);
             pargs["usefulenddate"] = PageParams.GetValue<string>("usefulenddate", string.Empty);

             decimal pgdetail = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));

             IList result;
             // Starts empty: in mode F every row comes from the source string alone.
             result = new HashObjectList();
             
             if (!string.IsNullOrEmpty(strSource))
             {
                 // A trailing comma is dropped before splitting.
                 if (strSource.Substring(strSource.Length - 1, 1).Equals(","))
                     strSource = strSource.Substring(0, strSource.Length - 1);
                 string[] source = strSource.Split(',');
                 // Groups of four, pgdetail, outqty, acceptqty, iscut; integer division drops an
                 // incomplete last group, e.g. nine items give two groups.
                 int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / 4));

                 //先查出当前明细码及剪零情况（后面用来对比）
                 int ResultSum = result.Count - 1;
                  int hasCount = ResultSum;
                 bool isNew = false;
                 for (int i = 0; i < Length; i++)
                 {
                     isNew = false;
                     ResultSum = 0;
                     decimal spgdetail = Convert.ToDecimal(source[i * 4]);
                     decimal outqty = Convert.ToDecimal(source[(i * 4) + 1]);
                     decimal acceptqty = Convert.ToDecimal(source[(i * 4) + 2]);
                     int iscut = Convert.ToInt32(source[(i * 4) + 3]);                     
                     decimal soutqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(outqty / spgdetail)));

                     // Only rows appended for earlier groups are scanned, so repeated groups with
                     // the same pgdetail and flag merge into one row.
                     for (int k = 0; k < result.Count; k++)
                     {
                         Carpa.Collections.IHashObject hash = result[k] as Carpa.Collections.IHashObject;
                         decimal pgd = hash.GetValue<decimal>("pgdetail");
                         hash["pgqty"] = hash.GetValue<decimal>("qty") / pgd;

                         int _iscut1 = hash.GetValue<int>("iscut", 0);

                         // The first row with equal pgdetail and numeric iscut is the merge
                         // target.
                         if ((pgd == spgdetail && _iscut1 == iscut) && !isNew)
                         {
                             isNew = true;
                             ResultSum = k;
                         }
                     }
                     IHashObject hashObject;
                     if (isNew)
                     {
                         hashObject = result[ResultSum] as IHashObject;
                     }
                     else
                     {
                         hasCount = hasCount + 1;
                         hashObject = new HashObject();
                     };
                     //如果不存在则要重新处理
                     decimal _outqty = isNew == true ? hashObject.GetValue<decimal>("outqty", 0) + outqty : outqty;
                     decimal _acceptqty = isNew == true ? hashObject.GetValue<decimal>("acceptqty", 0) + acceptqty : acceptqty;
                     hashObject["outqty"] = _outqty;
                     // Out pieces are the rounded-up quotient of the accumulated outqty, e.g. 120
                     // / 50 gives 3.
                     hashObject["outpgqty"] = Math.Abs((int)Math.Ceiling(Convert.ToDouble(_outqty / spgdetail)));
                     // Accepted pieces are the rounded-up quotient of this group's acceptqty over
                     // pgdetail.
                     hashObject["acceptpgqty"] = Math.Abs((int)Math.Ceiling(Convert.ToDouble(acceptqty / spgdetail)));
                     hashObject["acceptqty"] = _acceptqty;
                     hashObject["acceptpgqty"] = Math.Abs((int)Math.Ceiling(Convert.ToDouble(acceptqty / spgdetail)));
                     hashObject["pgdetail"] = spgdetail;
                     // iscut1 keeps the flag exactly as given in the string.
                     hashObject["iscut1"] = iscut;
                     // An uncut flag is shown as cut when the accumulated outqty is not exactly
                     // one pgdetail, e.g. pgdetail 50 with outqty 100 gives 1.
                     if (iscut == 0 && spgdetail != _outqty)
                     {
                         iscut = 1;
                     }
                     hashObject["iscut"] = iscut;
                     // Unmatched groups are appended; matched rows are already in the list.
                     if (!isNew)
                         result.Add(hashObject);
                 }
             }

             // Every row's numeric iscut becomes display text, 1 as "是" and anything else as "否".
             foreach (HashObject hashObject in result)
             {
                 int _v_iscut = hashObject.GetValue<int>("iscut",0);
                 hashObject["iscut"] = _v_iscut == 1 ? "是":"否";
             }

             return result;
         }
         public void LoadGridData()
         {
             string ptypeId = PageParams.GetValue<string>("ptypeid", string.Empty);
             string ktypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
             string pgdetailstr = PageParams.GetValue<string>("pgdetail", "");
             // The source string comes from the pgdetailstr parameter, a different key from the
             // pgdetail parameter read in Initialize.
             string pgdetailStr = PageParams.GetValue<string>("pgdetailstr", string.Empty);
             int holqty = PageParams.GetValue<int>("holqty");
             int accholqty = PageParams.GetValue<int>("accholqty");
             string view = PageParams.GetValue<string>("view", string.Empty);
             string mode = PageParams.GetValue<string>("mode", string.Empty);
             
             // The string is rebuilt first; mode F uses the four-field version that also carries
             // the accepted hol count.
             pgdetailStr = 
                 mode == "F"? HBDetail(pgdetailStr, holqty,accholqty)
                 :HBDetail(pgdetailStr, holqty);

             IList hashList;
             // Manual control shows only what the string holds, with no stock merge.
             if (PageParams.GetValue<int>("pgmancode", 0) == 2) //1-计算机控制 2-人工控制
             {hashList = mode == "F" ? LoadViewGoodsStocks(pgdetailStr, holqty, accholqty) : LoadViewGoodsStocks(pgdetailStr, holqty); }
             else
             { 
                 //出库单子
                 if (mode == "X" || mode == "S")
                 {
                     // Outbound view shows the string only; outbound entry merges it into server
                     // stock with type 2, zero quantities and the current user as operator.
                     if (view == "V")
                     {
                         hashList = LoadViewGoodsStocks(pgdetailStr, holqty); 
                     }
                     else
                     {
                         hashList = LoadGoodsStocks(ptypeId, ktypeId, 2, 0, 0, 0, CarpaClient.UserInfo.UserID, pgdetailStr, holqty); ;
                     }
                 }
                 else if (mode == "F" && view!="V")
                 {
                     // Delivery entry builds rows from the four-field string and merges repeats.
                     hashList = LoadFranGoodsStocks(ptypeId, ktypeId, 2, 0, 0, 0, CarpaClient.UserInfo.UserID, pgdetailStr, holqty);
                 }
                 else if (mode == "F")
                 {
                     // Delivery view reads the string with accepted columns filled.
                     hashList = LoadViewGoodsStocks(pgdetailStr, holqty,accholqty);
                 }
                 else
                 {
                     // Every other mode, including stocktake, reads the string without a stock
                     // merge.
                     hashList = LoadViewGoodsStocks(pgdetailStr, holqty);
                 }
             }
             // Keeps at least one row so an empty result still shows a blank line to type into.
             Form.Grid.DefaultRowCount = hashList.Count == 0 ? 1 : hashList.Count;
             Form.Grid.Refresh(hashList);
         }

         public IList LoadViewGoodsStocks(string strSource, int holQty)
         {
             Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));
             // An empty string gives an empty list, so the grid gets one blank row.
             if (string.IsNullOrEmpty(strSource))
             {
                 return new List<IHashObject>();
             }
             else
             {
                 // A trailing comma is dropped before splitting.
                 if (strSource.Substring(strSource.Length - 1, 1).Equals(","))
                     strSource = strSource.Substring(0, strSource.Length - 1);
                 string[] source = strSource.Split(',');
                 IList result = new List<IHashObject>();

                     int num = 0;
                     string p_mode = PageParams.GetValue<string>("mode",string.Empty);
                     if (p_mode == "S" || p_mode == "X")    //如果是出库材料
                     {
                         // Outbound strings carry three fields per group; every other mode carries
                         // four, including F under manual control.
                         num = 3;//pgdetail, outqty, iscut
                     }
                     else
                     {
                         num = 4;//pgdetail, outqty, acceptqty, iscut
                     }

                 // Integer division, so an incomplete last group is ignored.
                 int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / num));
                 decimal spgdetail = 0;
                 decimal outqty = 0;
                 decimal acceptqty = 0;

                 for (int i = 0; i < Length; i++)
                 {
                     int strNum = 0;
                     // Convert throws on a non-numeric item, which stops the load.
                     spgdetail = Convert.ToDecimal(source[i * num]);
                     if (num == 3)
                     {
                         outqty = Convert.ToDecimal(source[(i * num) + 1]);
                         strNum = Convert.ToInt32(source[(i * num) + 2]);
                     }
                     else
                     {
                         outqty = Convert.ToDecimal(source[(i * num) + 1]);
                         acceptqty = Convert.ToDecimal(source[(i * num) + 2]);
                         strNum = Convert.ToInt32(source[(i * num) + 3]);
                     }
                     IHashObject resultRow = new HashObject();
                     resultRow["pgdetail"] = spgdetail;
                     int soutpgqty = 0;
                     int sacceptpgqty = 0;
                     // A zero quantity keeps its piece count at 0; otherwise pieces are the
                     // rounded-up absolute quotient, e.g. 75 / 50 gives 2.
                     if (outqty != 0)
                     {
                         soutpgqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(outqty / spgdetail)));
                     }
                     if (acceptqty != 0)
                     {
                         sacceptpgqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(acceptqty / spgdetail)));
                     }

                     string view = PageParams.GetValue<string>("view", string.Empty);

                     // Outside stocktake the row gets out pieces, outqty and the numeric flag, and
                     // ComPCut1 then sets both flag columns.
                     if (p_mode != "D")
                     {
                         resultRow["outpgqty"] = soutpgqty;
                         resultRow["outqty"] = outqty;
                         resultRow["iscut"] = strNum;
                         ComPCut1(resultRow);
                     }
                     else
                     { 
                         // In stocktake the second field fills the stock columns and the third
                         // fills the counted columns; the flag is written as text directly and
                         // ComPCut1 is not applied.
                         resultRow["iscut"] =strNum == 0 ? "否" : "是";
                         resultRow["pgqty"] = soutpgqty; //小票中是采购的数据
                         resultRow["qty"] = outqty;
                         resultRow["outpgqty"] = sacceptpgqty; //小票中是验收的数据
                         resultRow["outqty"] = acceptqty;
                         resultRow["iscut1"] = strNum;
                     }
                     result.Add(resultRow);
                 }
                 return result;
             }
         }

         public IList LoadViewGoodsStocks(string strSource, int holQty, int accholQty)
         {
             // The holQty arguments are not read; all four fields come from the string.
             Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));
             // An empty string gives an empty list.
             if (string.IsNullOrEmpty(strSource))
             {
                 return new List<IHashObject>();
             }
             else
             {
                 // A trailing comma is dropped before splitting.
                 if (strSource.Substring(strSource.Length - 1, 1).Equals(","))
                     strSource = strSource.Substring(0, strSource.Length - 1);
                 string[] source = strSource.Split(',');
                 IList result = new List<IHashObject>();
             
                 int num = 4;//pgdetail, outqty, acceptqty, iscut

                 // Fixed groups of four; integer division drops an incomplete last group.
                 int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / num));
                 decimal spgdetail = 0;
                 decimal outqty = 0;
                 decimal acceptqty = 0;

                 for (int i = 0; i < Length; i++)
                 {
                     int strNum = 0;
                     spgdetail = Convert.ToDecimal(source[i * num]);
                     outqty = Convert.ToDecimal(source[(i * num) + 1]);
                     acceptqty = Convert.ToDecimal(source[(i * num) + 2]);
                     strNum = Convert.ToInt32(source[(i * num) + 3]);
                     
                     IHashObject resultRow = new HashObject();
                     resultRow["pgdetail"] = spgdetail;
                     int soutpgqty = 0;
                     int sacceptpgqty = 0;
                     // Zero quantities keep 0 pieces; otherwise pieces are rounded up, e.g.
                     // acceptqty 60 with pgdetail 50 gives 2.
                     if (outqty != 0)
                     {
                         soutpgqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(outqty / spgdetail)));
                     }
                     if (acceptqty != 0)
                     {
                         sacceptpgqty = Math.Abs((int)Math.Ceiling(Convert.ToDouble(acceptqty / spgdetail)));
                     }

                     string view = PageParams.GetValue<string>("view", string.Empty);

                     // Out and accepted columns are filled side by side, then ComPCut1 derives the
                     // cut flag from outqty alone.
                     resultRow["iscut"] = strNum;
                     resultRow["outpgqty"] = soutpgqty;
                     resultRow["outqty"] = outqty;
                     resultRow["acceptpgqty"] = sacceptpgqty;
                     resultRow["acceptqty"] = acceptqty;

                     ComPCut1(resultRow);
                     result.Add(resultRow);
                     
                 }
                 return result;
             }
             
         }

         #endregion

         internal void DoFormClosing(object sender, CancelEventArgs e)
         {
         }

         private void InitColumns()
         {
             // Columns are rebuilt from nothing each time, so their order and captions depend only
             // on mode and view at this moment.
             Form.Grid.Columns.Clear();

             string mode = PageParams.GetValue<string>("mode", string.Empty);
             string view = PageParams.GetValue<string>("view", string.Empty);
             int configid = 0;
             // Grid layout id per case: 626 for outbound viewing, 627 for S entry, 962 for X
             // entry, and 628 for every other mode.
             if (mode == "S" || mode == "X")    //如果是出库材料
             {
                 if (view == "V" || view == "A")
                 {
                     configid = 626; //查看
                 }
                 else
                 {
                     if (mode == "S")
                         configid = 627;//录入
                     else
                         configid = 962;//工程出库
                 }
             }
             else
             {
                 configid = 628; //录入和查看
             }

             Form.Grid.ConfigID = configid;
             // Extra grid features such as expressions, export and copy are switched off.
             Form.Grid.AllowExpression = false;
             Form.Grid.AllowLocate = false;
             Form.Grid.AllowExport = false;
             Form.Grid.AllowCopyCellText = false;
             Form.Grid.AllowDistributing = false;
             Form.Grid.AllowDisplayNumberFormat = false;
             Form.Grid.AllowDisplayNumberFormat = false;

             // Handlers are attached here, so the grid's editing rules exist only after
             // InitColumns has run.
             Form.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(Grid_RowEnterPress);
             Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(DoCellBeginEdit);
             Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(DoGridSelectedRowDeleting);
             Form.Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged);

             // Hidden pgorder column, kept so saved rows carry the field.
             Form.Grid.Columns.Add(HHColumn.TextColumnVis("pgorder", false, true));

             // Editing of pgdetail is gated by DoCellBeginEdit; its change handler acts only in
             // stocktake.
             XWNumberColumn dPgDetail = (XWNumberColumn)HHColumn.QtyColumn("明细码", "pgdetail", true, false);
             dPgDetail.NumberType = NumberType.Quantity;
             dPgDetail.DecimalPrecision = 9 + DitDefInfo.DitTotal;
             dPgDetail.MaxValue = 1000000000;
             dPgDetail.MinValue = 0;
             dPgDetail.SummaryKind = ColumnSummaryKind.None;
             dPgDetail.ShowCalculator = false;
             dPgDetail.Change += new EventHandler<ColumnChangeEventArgs>(pgdetail_Change);

             Form.Grid.Columns.Add(dPgDetail);

             // Starts true and becomes false for view V or mode X (unless D) and for mode F; it is
             // passed as the third QtyColumn argument of both stock columns.
             bool isread = true;
             if (view == "V" || mode == "X")
             {
                 if (mode != "D")
                 {
                     isread = false;
                 }
             }

             if (mode == "F") //提货通知单和送货出库
             {
                 isread = false;
             }

             XWNumberColumn dPgQty = (XWNumberColumn)HHColumn.QtyColumn("库存件数", "pgqty",isread, true);
             dPgQty.NumberType = NumberType.Quantity;
             dPgQty.DecimalPrecision = 9 + DitDefInfo.DitTotal;
             dPgQty.MaxValue = 1000000000;
             dPgQty.MinValue = 0;
             dPgQty.SummaryKind = ColumnSummaryKind.Sum;
             dPgQty.ShowCalculator = false;

             Form.Grid.Columns.Add(dPgQty);

             // Stocktake uses a plain stock quantity caption; other modes name the basic unit.
             XWNumberColumn dQty = (XWNumberColumn)HHColumn.QtyColumn(mode != "D" ? "基本单位库存数量" : "库存数量", "qty", isread, true);
             dQty.NumberType = NumberType.Quantity; ;
             dQty.DecimalPrecision = 9 + DitDefInfo.DitTotal;
             dQty.MaxValue = 1000000000;
             dQty.MinValue = 0;
             dQty.SummaryKind = ColumnSummaryKind.Sum;
             dQty.ShowCalculator = false;

             Form.Grid.Columns.Add(dQty);

             string outText = "";
             string qtyText = "";

             // Captions for the out columns follow the mode: stocktake counts, delivery amounts or
             // outbound amounts.
             if (mode == "D")
             { outText = "盘点件数";qtyText = "盘点数量";  }
             else if (mode == "F")
             { outText = "配送件数"; qtyText = "配送数量"; }
             else
             { outText = "出库件数";qtyText = "基本单位出库数量"; }

             // Out pieces are whole numbers; a change recomputes outqty through DoChangeOutPgQty.
             XWNumberColumn doutPgQty = (XWNumberColumn)HHColumn.QtyColumn(outText, "outpgqty", true, mode == "F");
             doutPgQty.NumberType = NumberType.QuantityWithNegative;             
             doutPgQty.DecimalPrecision = 9 + DitDefInfo.DitTotal;
             doutPgQty.MaxValue = 1000000000;
             doutPgQty.MinValue = 0;

             // Stocktake allows negative piece counts down to -1000000000 under a different number
             // type.
             if (mode == "D")
             {
                 doutPgQty.NumberType = NumberType.Price;
                 doutPgQty.MinValue = -1000000000;
             }
             doutPgQty.DecimalScale = 0;
             doutPgQty.SummaryKind = ColumnSummaryKind.Sum;
             doutPgQty.ShowCalculator = false;
             doutPgQty.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeOutPgQty);
             Form.Grid.Columns.Add(doutPgQty);


             // A change to outqty recomputes pieces and the cut flag through DoChangeOutQty.
             XWNumberColumn doutQty = (XWNumberColumn)HHColumn.QtyColumn(qtyText, "outqty", true, (mode == "D" || mode == "F"));
             doutQty.NumberType = NumberType.Quantity;
             doutQty.DecimalPrecision = 9 + DitDefInfo.DitTotal;
             doutQty.MaxValue = 1000000000;
             doutQty.MinValue = 0;
             doutQty.SummaryKind = ColumnSummaryKind.Sum;
             doutQty.ShowCalculator = false;
             doutQty.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeOutQty);
             Form.Grid.Columns.Add(doutQty);


             //提货通知单要增加验收列
             if (mode == "F")
             {
                 XWNumberColumn AccecptpgNum = (XWNumberColumn)HHColumn.QtyColumn("验收件数", "acceptpgqty", true, false);
                 AccecptpgNum.NumberType = NumberType.QuantityWithNegative;
                 AccecptpgNum.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                 AccecptpgNum.MaxValue = 1000000000;
                 AccecptpgNum.MinValue = 0;
                 AccecptpgNum.DecimalScale = 0;
                 AccecptpgNum.SummaryKind = ColumnSummaryKind.Sum;
                 AccecptpgNum.ShowCalculator = false;
                 AccecptpgNum.Change += new EventHandler<ColumnChangeEventArgs>(AccecptyPgQty_Change); 
                 Form.Grid.Columns.Add(AccecptpgNum);

                 XWNumberColumn Accecptqty = (XWNumberColumn)HHColumn.QtyColumn("验收数量", "acceptqty", true, true);
                 Accecptqty.NumberType = NumberType.QuantityWithNegative;
                 Accecptqty.DecimalPrecision = 9 + DitDefInfo.DitTotal;
                 Accecptqty.MaxValue = 1000000000;
                 Accecptqty.MinValue = 0;
                 Accecptqty.DecimalScale = 0;
                 Accecptqty.SummaryKind = ColumnSummaryKind.Sum;
                 Accecptqty.ShowCalculator = false;
                 Form.Grid.Columns.Add(Accecptqty);
             }

             // Text cut column; a double-click toggles it under manual control.
             Column dcut = HHColumn.TextColumn("是否剪零", "iscut", true, true, HorizontalAlignment.Left, 0);
             dcut.DoubleClick += new EventHandler(iscutColumn_DoubleClick);
             Form.Grid.Columns.Add(dcut);
             // Hidden numeric cut flag that survives SaveData and is read by DoOK, CheckPgDetail
             // and FeeAutoAllot.
             Form.Grid.Columns.Add(HHColumn.TextColumnVis("iscut1", false, true));
         }

         void AccecptyPgQty_Change(object sender, ColumnChangeEventArgs e)
         {
             // Works on the selected row, the one being edited.
             IHashObject rowData = Form.Grid.SelectedRowData;

             decimal outPgqty = rowData.GetValue<decimal>("outpgqty", 0);
             decimal pgdetail = rowData.GetValue<decimal>("pgdetail", 0);
             decimal outQty = rowData.GetValue<decimal>("outqty", 0);

             decimal outAccecptpg = rowData.GetValue<decimal>("acceptpgqty", 0);

             // Accepted pieces cannot exceed delivered pieces; a larger entry is replaced with the
             // delivered count.
             if (outAccecptpg > outPgqty)
             {
                 e.Value = outPgqty;
                 rowData["outpgqty"] = outPgqty;
             }

             // Partial acceptance converts pieces to quantity, full acceptance copies outqty, none
             // gives 0; e.g. pgdetail 50, outqty 120 and 3 pieces: 2 accepted gives 100, 3
             // accepted gives 120.
             if (outAccecptpg != 0)
             {
                 if (outAccecptpg < outPgqty)
                 {
                     rowData["acceptqty"] = outAccecptpg * pgdetail;
                 }
                 else
                 {
                     rowData["acceptqty"] = outQty;
                 }
             }
             else
             {
                 rowData["acceptqty"] = 0;
             }
             // Pushes the recomputed values back into the grid row.
             Form.Grid.ModifySelectedRowData(rowData);

         }

         void pgdetail_Change(object sender, ColumnChangeEventArgs e)
         {
             string mode = PageParams.GetValue<string>("mode", string.Empty);
             // Only stocktake recomputes the row when pgdetail changes; other modes cannot edit it
             // anyway.
             if (mode != "D") { return; }

             // Reuses the piece-change logic so outqty becomes pieces times the new pgdetail.
             DoChangeOutPgQty(sender, e); 
         }

         //选择行变动的情况
         internal void DoSelectionBeforeChanged(object sender, EventArgs e)
         {
             DataGrid grid = sender as DataGrid;

             IHashObject rowData = grid.SelectedRowData;

             // No selected row or an empty row leaves nothing to check.
             if (rowData == null || rowData.Count == 0) { return; }


             string pgdetail = rowData.GetValue<string>("pgdetail", string.Empty);
             // A row with an empty or "0" pgdetail has its out quantities cleared before the
             // selection moves, so DoOK and the sums see no quantity without a pgdetail.
             if (!string.IsNullOrEmpty(pgdetail)&& pgdetail != "0")
             { return; }

             rowData["outpgqty"] = 0;
             rowData["outqty"] = 0;
             
             grid.ModifySelectedRowData(rowData);
         }

         internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
         {
             // Only the pgdetail column is restricted here; other columns follow the grid's own
             // read-only settings.
             if (e.Column.DataField != "pgdetail") { return; }
             string mode = PageParams.GetValue<string>("mode", string.Empty);

             // In stocktake only rows flagged isnew, those added by Enter or by the Mxm box, allow
             // pgdetail edits; a row that is not a HashObject is not blocked.
             if (mode == "D")
             {
                 HashObject rowData = e.RowData as HashObject;
                 e.Cancel = rowData != null && !rowData.GetValue<bool>("isnew", false);
             }
             else
             {
                 // Outside stocktake pgdetail is never editable.
                 e.Cancel = true;
             }
            
         }


         private void DoGridSelectedRowDeleting(object sender, CancelEventArgs e)
         {
             // Every delete request raised through this grid event is cancelled.
             e.Cancel = true;
         }

         
         //双击剪零列切换是否剪零
         private void iscutColumn_DoubleClick(object sender, EventArgs e)
         {
             //查看状态下不可切换
             if (PageParams.GetValue<string>("view", "") == "V" || PageParams.GetValue<string>("view", "") == "A") { return; }
             // Only manual control toggles the flag; other modes derive it from quantities.
             if (PageParams.GetValue<int>("pgmancode",0) == 2)
             {
                 IHashObject rowData = Form.Grid.SelectedRowData;
                 // A blank row has no flag to toggle.
                 if (rowData.GetValue<string>("iscut", string.Empty) == string.Empty) { return; }

                 // Flips between "是" and "否"; DoOK reads this text under manual control.
                 if (rowData.GetValue<string>("iscut", string.Empty) == "是")
                 {
                     rowData["iscut"] = "否";
                 }
                 else
                 {
                     rowData["iscut"] = "是";
                 }
                 
                 Form.Grid.ModifySelectedRowData(rowData);
             }
         }         

         internal void Grid_RowEnterPress(object send, CancelEventArgs e)
         {
             // Without a focused column there is nothing to move from.
             if (Form.Grid.FocusedColumn == null) { return; }

             //生成hashobject数据
             IList ListOut = Form.Grid.SaveData();

             // In stocktake, Enter on the pieces or cut column at the last row, or in an empty
             // grid, appends a new isnew row marked "否" and focuses its pieces cell.
             if (PageParams.GetValue<string>("mode", "") == "D")
             {
                 if (Form.Grid.FocusedColumn.DataField == "outpgqty" || Form.Grid.FocusedColumn.DataField == "iscut")
                 {
                     if (Form.Grid.SelectedRowIndex == ListOut.Count - 1 || ListOut.Count == 0)
                     {
                         IHashObject rowData = new HashObject();
                         rowData["iscut"] = "否";
                         rowData["isnew"] = true;
                         Form.Grid.AppendRowData(rowData);
                         Form.Grid.FocusSelectedRowColumn("outpgqty");
                     }
                     else
                     {
                         // Not the last row: Enter moves down to the next row's pieces.
                         Form.Grid.FocusNextRowColumn("outpgqty");
                     }
                 }
                 else
                 {
                     // Enter on any other column jumps to this row's pieces.
                     Form.Grid.FocusSelectedRowColumn("outpgqty");
                 }
             }
             else
             {
                 // In other modes Enter on outqty stays put on the last row and otherwise moves to
                 // the next row's outqty.
                 if (Form.Grid.FocusedColumn.DataField == "outqty")
                 {
                     Form.Grid.FocusSelectedRowColumn("outqty");
                     if (Form.Grid.SelectedRowIndex == ListOut.Count - 1 || ListOut.Count == 0)
                     {
                         Form.Grid.FocusSelectedRowColumn("outqty");
                     }
                     else
                     {
                         // Deferred through the Dispatcher so the move runs after the grid
                         // finishes handling the key.
                         Form.Dispatcher.BeginInvoke(() => Form.Grid.FocusNextRowColumn("outqty"));
                     }
                 }
                 //如果输出的是outpgqty
                 if (Form.Grid.FocusedColumn.DataField == "outpgqty")
                 {
                     // Enter on pieces moves to this row's quantity.
                     Form.Grid.FocusSelectedRowColumn("outqty");
                 }
             }
         }
         
         //盘点时检查明细码是否重复
        private bool CheckPgDetail()
         {
             // Duplicate checking applies only to stocktake; other modes always pass.
             if (PageParams.GetValue<string>("mode", string.Empty) != "D") { return true; }
             IList Data = Form.Grid.SaveData();
             // Compares every pair of rows; rows with pgdetail 0 are skipped on both sides.
             for (int i = 0; i < Data.Count; i++)
             {
                 IHashObject hashRow = Data[i] as HashObject;

                 decimal pgdetail = hashRow.GetValue<decimal>("pgdetail", 0);

                 if (pgdetail == 0) { continue; }

                 // The cut flag comes from the text column under manual control and from iscut1
                 // otherwise.
                 decimal iscut = PageParams.GetValue<int>("pgmancode", 0) == 2 ? hashRow.GetValue<string>("iscut", "") == "是" ? 1 : 0 : hashRow.GetValue<int>("iscut1", 0);

                 for (int row = i + 1; row < Data.Count; row++)
                 {
                     IHashObject tempHash = Data[row] as HashObject;

                     decimal tpgdetail = tempHash.GetValue<decimal>("pgdetail", 0);

                     if (tpgdetail == 0) { continue; }

                     decimal cutData = PageParams.GetValue<int>("pgmancode", 0) == 2 ? tempHash.GetValue<string>("iscut", "") == "是" ? 1 : 0 : tempHash.GetValue<int>("iscut1", 0);

                     // Same pgdetail with the same cut flag is a duplicate: 50 uncut twice fails,
                     // while 50 uncut and 50 cut are allowed.
                     if (pgdetail == tpgdetail && iscut == cutData)
                     {
                         string err = "明细码(" + pgdetail + ")重复！";
                         // After the message, the second row of the pair is selected and its
                         // pgdetail cell focused.
                         Galbenia.Windows.Common.MessageBox.Show(err, () => { Form.Grid.SelectedRowIndex = row; Form.Grid.FocusSelectedRowColumn("pgdetail"); });

                         return false;
                     }
                 }
             }
             return true;
         }

        
        internal void DoOK(object send, EventArgs e)
        {
            // Totals and the detail string start fresh on each OK.
            Qty = 0;
            PgQty = 0;
            returnValue = "";
            HolQty = 0;

            // Duplicates stop OK before any output field is set.
            if (!CheckPgDetail()) { return; }

            IList outPutList = returnData = Form.Grid.SaveData();
            int holstatus=0;

            string mode = PageParams.GetValue<string>("mode", "");
            // Stocktake and delivery use status 4, outbound uses 3; the status and status minus
            // one are passed to GetPGPtypeTOQty and to GetDisplaypgDetail.
            if (mode == "D" || mode == "F")
            { holstatus = 4; }
            else
            { holstatus = 3; }

            foreach (IHashObject obj in outPutList)
            {
                decimal spdetail = obj.GetValue<decimal>("pgdetail", 0);
                // Rows without pgdetail contribute nothing at all.
                if (spdetail == 0)                                        //如果明细码为0，直接不取数据
                {
                    continue;
                }

                decimal soutpgqty = obj.GetValue<decimal>("outpgqty", 0);
                decimal spgqty = obj.GetValue<decimal>("pgqty", 0);
                decimal souyqty = obj.GetValue<decimal>("outqty", 0);
                decimal sacceptqty = obj.GetValue<decimal>("acceptqty", 0);

                decimal soqty = obj.GetValue<decimal>("qty", 0);
                int iscutValue = 0;
                // The cut flag comes from the text column under manual control, otherwise from
                // iscut1.
                if (PageParams.GetValue<int>("pgmancode", 0) == 2)
                {
                    iscutValue = obj.GetValue<string>("iscut", "") == "是" ? 1 : 0;
                }
                else
                {
                    iscutValue = obj.GetValue<int>("iscut1", 0);
                }

                // Sums are taken before the zero-piece skips below, so those rows still add to the
                // totals.
                Qty += souyqty;
                AcceptQty += sacceptqty;                
                PgQty += soutpgqty;

                // Outbound and delivery rows with zero pieces are left out of the detail string;
                // stocktake rows are written even at zero.
                if (holstatus == 3 && soutpgqty == 0)                   //出库时候传pg件数为0时不去获取数量（必须件散100%）
                { continue; }
                
                if (mode == "F" && soutpgqty == 0)                      //配送
                {
                    continue;
                }

                
                //不包含入库、盘点的情况
                if (holstatus == 3)
                {
                    // Outbound writes pgdetail, out quantity and flag; delivery adds the accepted
                    // quantity; stocktake writes stock quantity and counted quantity.
                    CarpaClient.Vch.ClientBillUtils.detailDisplay(ref returnValue, spdetail, souyqty, iscutValue);
                }
                else if (mode == "F")
                {
                    CarpaClient.Vch.ClientBillUtils.detailFranDisplay(ref returnValue, spdetail, souyqty, sacceptqty, iscutValue);
                }
                else
                {
                    CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref returnValue, spdetail, soqty, souyqty, iscutValue.ToString());
                }
            }

            // Totals above 999999999 in the basic unit are rejected with a message.
            UIUtils.CheckError(Qty > 999999999, "明细码换成基本数量超大，请重新录入数据！");

            if (mode == "F")                                                                 //如果是配送的
            {
                // Delivery totals come from the helper's result hash when it returns data;
                // otherwise the summed values stay.
                IHashObject result = CarpaClient.Vch.ClientBillUtils.GetFranPGUnitTOQty(PageParams.GetValue<string>("ptypeid", ""), ref returnValue);
                if (result != null && result.Count > 0)
                {
                    Qty = result.GetValue<decimal>("qty");
                    PgQty = result.GetValue<decimal>("pgqty");
                    HolQty = result.GetValue<decimal>("holqty");
                    AcceptQty = result.GetValue<decimal>("accqty");
                    AcceptPgQty = result.GetValue<decimal>("accpgqty");
                    AcceptHolQty = result.GetValue<decimal>("accholqty");
                }
            }
            else
            {
                // Other modes derive hol, piece and quantity totals from returnValue by ref.
                CarpaClient.Vch.ClientBillUtils.GetPGPtypeTOQty(PageParams.GetValue<string>("ptypeid", ""), ref returnValue, holstatus, holstatus - 1, ref HolQty, ref PgQty, ref Qty);
            }

            // Built from the final returnValue, so it must come after the totals helpers.
            pgDetailStr = CarpaClient.Vch.ClientBillUtils.GetDisplaypgDetail(returnValue, holstatus, mode);
            // Called last, after every public output field is set.
            Form.DoOk();
        }
        internal void DoDisAllot(object send, EventArgs e)
        {
            // A selection dialog asks for the quantity to spread over the rows.
            frmMxmSeleAction page = new frmMxmSeleAction();

            page.ExecuteModal();

            // When that dialog's Ok fires, its Qty is allotted by FeeAutoAllot.
            page.Form.Ok += (sender1, e1) =>
            {
                FeeAutoAllot(page.Qty);
            };
        }

        public void FeeAutoAllot(decimal allotQty)
        {
            // Remaining quantity still to allot, reduced row by row.
            decimal holqty = allotQty;
            IList ListOut = Form.Grid.SaveData();

            // First pass clears every row's out quantities and restores the cut text from iscut1,
            // so allotment starts from a clean grid.
            for (int row = 0; row < ListOut.Count; row++)
            {
                IHashObject _row = ListOut[row] as IHashObject;
                _row["outpgqty"] = 0;
                _row["outqty"] = 0;
                _row["iscut"] = _row.GetValue<int>("iscut1", 0) == 1 ? "是" : "否";
                Form.Grid.ModifyRowData(_row.GetValue<int>("__rowIndex", 0), _row, true);
            }

            // Allotting zero just leaves the grid cleared.
            if (allotQty == 0) { return; }

            // Rows are filled in grid order, each up to its stock qty; e.g. 130 over rows of
            // pgdetail 50 with qty 100 and pgdetail 40 with qty 80 gives 100 and 2 pieces, then 30
            // and 1 piece marked cut.
            for (int row = 0; row < ListOut.Count; row++)
            {
                IHashObject sddata = ListOut[row] as IHashObject;
                decimal qty = sddata.GetValue<decimal>("qty", 0);
                decimal pgqty = sddata.GetValue<decimal>("pgqty", 0);
                decimal pgdetail = sddata.GetValue<decimal>("pgdetail", 0);

                // A negative pgdetail is stored as 0 in the row; a zero pgdetail skips the row.
                if (pgdetail < 0) { sddata["pgdetail"] = 0; }
                else if(pgdetail==0){continue;} 

                decimal outqty=0;

                // Take the whole stock of the row while more remains, otherwise take what is left.
                if (holqty > qty)
                {
                    holqty = holqty - qty;
                    outqty = qty;
                }
                else
                {
                    outqty = holqty;
                    holqty = 0;
                }
                sddata["outqty"] = outqty;
                // Pieces are rounded up, and any fraction marks the row as cut.
                double tmpoutpgqty = Math.Floor(Convert.ToDouble(outqty / pgdetail));
                if (Convert.ToDouble(outqty / pgdetail) - tmpoutpgqty != 0)
                {
                    tmpoutpgqty = tmpoutpgqty + 1;
                    sddata["iscut"] = "是";
                }
                sddata["outpgqty"] = tmpoutpgqty;
                // Rows are written back by their __rowIndex from SaveData.
                Form.Grid.ModifyRowData(sddata.GetValue<int>("__rowIndex", 0), sddata, true);
                // Stops once the quantity is used up; later rows stay cleared.
                if (holqty == 0)
                {
                    return;
                }
            }
        }

        //修改数量
        internal void DoChangeOutQty(object send, EventArgs e)
        {
            // Change handler for the outqty column.
            ChangeOutQty();
        }

        private void ChangeOutQty()
        {
            IHashObject rowData = Form.Grid.SelectedRowData;

            decimal outPgqty = rowData.GetValue<decimal>("outpgqty", 0);
            decimal pgdetail = rowData.GetValue<decimal>("pgdetail", 0);
            decimal pgqty = rowData.GetValue<decimal>("pgqty", 0);
            decimal outQty = rowData.GetValue<decimal>("outqty", 0);

            // A row without pgdetail cannot be converted, so it is cleared.
            if (pgdetail == 0)
            {
                Form.Grid.ClearSelectedRowData();
                return;
            }

            // More than the stock pieces is capped, e.g. pgdetail 50, pgqty 4 and outqty 260 give
            // 4 pieces and 200.
            if (outQty / pgdetail > pgqty)                                                            //outpgqty > pgqty
            {
                rowData["outpgqty"] = outPgqty = pgqty;
                rowData["outqty"] = outQty = outPgqty * pgdetail;
            }
            else if (outQty / pgdetail == 0)
            {
                rowData["outpgqty"] = 0;
                rowData["outqty"] = 0;
            }
            else if (outQty / pgdetail > 0 && outQty / pgdetail < 1)
            {
                rowData["outpgqty"] = 1;
            }
            else
            {
                // Otherwise pieces are rounded up, e.g. outqty 120 with pgdetail 50 gives 3.
                rowData["outpgqty"] = outQty % pgdetail == 0 ? (int)outQty / pgdetail : (int)(outQty / pgdetail) + 1;
            }

            // Unless iscut1 fixes the row as cut, a remainder marks it cut; the capped 200 above
            // divides evenly and shows "否".
            if (rowData.GetValue<int>("iscut1", 0) != 1)
            {
                rowData["iscut"] = outQty % pgdetail == 0 ? "否" : "是";
            }
            Form.Grid.ModifySelectedRowData(rowData);
        }

        //修改大件
        internal void DoChangeOutPgQty(object send, EventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;

            decimal outPgqty = rowData.GetValue<decimal>("outpgqty", 0);
            decimal pgdetail = rowData.GetValue<decimal>("pgdetail", 0);
            decimal pgqty = rowData.GetValue<decimal>("pgqty", 0);

            // Only mode S caps pieces at stock pieces, e.g. pgqty 4 and 6 entered give 4; outqty
            // is then pieces times pgdetail.
            rowData["outpgqty"] = outPgqty = (outPgqty > pgqty && PageParams.GetValue<string>("mode", "") == "S") ? pgqty : outPgqty;
            rowData["outqty"] = outPgqty * pgdetail;

            // Whole pieces carry no remainder, so the flag resets to "否" unless iscut1 marks the
            // row as cut.
            if (rowData.GetValue<int>("iscut1", 0) != 1)
            {
                rowData["iscut"] = "否";
            }

            // In mode S, pieces within stock are rounded up to a whole number.
            if (outPgqty != 0 && PageParams.GetValue<string>("mode", "") == "S")//出库单不可以超数量超出
            {
                if (outPgqty <= pgqty)
                {
                    rowData["outpgqty"] = Math.Ceiling(Convert.ToDouble(outPgqty));
                }
            }
            Form.Grid.ModifySelectedRowData(rowData);
        }


         internal void DoMxmEnterPress(object send, EventArgs e)
         {
             // Deferred so focus returns to the box after the key is handled.
             Form.Dispatcher.BeginInvoke(() => Form.Mxm.Focus());

             // Values above 1000000000 are clamped to 999999999; zero is ignored.
             decimal mxm = Convert.ToDecimal(Form.Mxm.Value) > 1000000000 ? 999999999 : Convert.ToDecimal(Form.Mxm.Value);

             if (mxm == 0)
             {
                 return;
             }

             IList listData = Form.Grid.SaveData();

             // Manual control and stocktake may add new rows; other modes only count against rows
             // already loaded.
             if (PageParams.GetValue<int>("pgmancode", 0) == 2 || PageParams.GetValue<string>("mode", "") == "D")
             {
                 MxmInsert(listData, mxm);
             }
             else
             {
                 MxmUpdate(listData, mxm);
             }
         }

         private void MxmInsert(IList data, decimal mxm)
         {
             bool falg = false;

             // Each entry adds one piece to the first row with that pgdetail.
             foreach (HashObject obj in data)
             {

                 decimal sddetail = obj.GetValue<decimal>("pgdetail", 0);
                 decimal sdpgqty = obj.GetValue<decimal>("pgqty", 0);
                 decimal outpgqty = obj.GetValue<decimal>("outpgqty", 0);

                 if (PageParams.GetValue<int>("pgmancode", 0) == 2)
                 {
                     // Under manual control a row shown as cut is passed over, so the piece goes
                     // to an uncut row or a new one.
                     if (sddetail == mxm && obj.GetValue<string>("iscut", string.Empty) != "是")
                     {
                         outpgqty = outpgqty + 1;
                         obj["outpgqty"] = outpgqty;
                         obj["outqty"] = outpgqty * sddetail;

                         Form.Grid.ModifyRowData(obj.GetValue<int>("__rowIndex", 0), obj, true);
                         falg = true;
                         Form.Mxm.Text = "";
                         break;
                     }

                 }
                 else
                 {
                     // Other modes add the piece with no stock cap.
                     if (sddetail == mxm)
                     {
                         outpgqty = outpgqty + 1;
                         obj["outpgqty"] = outpgqty;
                         obj["outqty"] = outpgqty * sddetail;

                         Form.Grid.ModifyRowData(obj.GetValue<int>("__rowIndex", 0), obj, true);
                         falg = true;
                         Form.Mxm.Text = "";
                         break;
                     }

                 }
             }

             // No match: a new uncut row with one piece and outqty equal to the entered pgdetail.
             if (!falg)
             {

                 IHashObject obj = new HashObject();
                 obj.Add("pgdetail", mxm);
                 obj.Add("outpgqty", 1);
                 obj.Add("outqty", mxm);
                 obj.Add("iscut", "否");
                 
                 // Stocktake rows added here keep pgdetail editable through DoCellBeginEdit.
                 if (PageParams.GetValue<string>("mode", "") == "D")
                 {
                     //新增的明细码
                     obj.Add("isnew", true);
                 }

                 // The row count grows with the appended row.
                 Form.Grid.DefaultRowCount++;
                 Form.Grid.AppendRowData(obj);
                 Form.Mxm.Text = "";
             }
         }

         private void MxmUpdate(IList data, decimal mxm)
         {
             // Only rows already loaded are counted against; the first with a matching pgdetail is
             // tried first.
             foreach (HashObject obj in data)
             {
                 decimal sddetail = obj.GetValue<decimal>("pgdetail", 0);
                 decimal sdpgqty = obj.GetValue<decimal>("pgqty", 0);
                 decimal outpgqty = obj.GetValue<decimal>("outpgqty", 0);

                 if (sddetail == mxm)
                 {
                     // A fully used row defers to a later row with the same pgdetail, e.g. a cut
                     // and an uncut row of 50; with none left, a message is shown.
                     if (outpgqty >= sdpgqty)
                     {
                         if (FindOutPgDetail(data, obj))
                         {
                             continue;
                         }
                         string text = "该明细码已全部出库，请重新输入";
                         String title = "明细码库存提示";
                         GraspMessageBox.Show(text, title, () => Form.Mxm.Text = "");

                         return;
                     }
                     // Adds one piece and keeps outqty equal to pieces times pgdetail.
                     outpgqty = outpgqty + 1;
                     obj["outpgqty"] = outpgqty;
                     obj["outqty"] = outpgqty * sddetail;
                     Form.Grid.ModifyRowData(obj.GetValue<int>("__rowIndex", 0), obj, true);
                     Form.Mxm.Text = "";
                     return;
                 }
             }

             // Reached only when no row has the entered pgdetail.
             GraspMessageBox.Show("仓库中不存在该明细码，请重新输入", "明细码提示", () => Form.Mxm.Text = "");
         }
         private bool FindOutPgDetail(IList data, IHashObject obj)
         {
             bool falg = false;
             // The row's __rowIndex is taken as its position in the saved list.
             int objindex = obj.GetValue<int>("__rowIndex", 0);

             // Looks only at later rows for the same pgdetail, regardless of cut flag.
             for (int i = objindex + 1; i < data.Count; i++)
             {
                 IHashObject newObj = data[i] as IHashObject;
                 if (newObj.GetValue<decimal>("pgdetail") == obj.GetValue<decimal>("pgdetail"))
                 {
                     falg = true;
                     return falg;
                 }
             }
             return falg;
         }

         private bool ContractPgDetail(IList data, IHashObject obj)
         {
             bool falg = false;
             for (int i = 0; i < data.Count; i++)
             {
                 IHashObject newObj = data[i] as IHashObject;
                 if (newObj["pgdetail"] == obj["pgdetail"])
                 {
                     falg = true;
                     return falg;
                 }
             }
             return falg;
         }

         /// <summary> 根据商品degtail和数量计算商品库存详细信息
         /// 
         /// </summary>
         /// <param name="pgdetail"></param>
         /// <returns></returns>
         public decimal LoadoneGoodsStocks(decimal pgdetail)
         {
             // The stock query is narrowed by cost price, order id, block number and dates from
             // PageParams.
             decimal result = 0;
             decimal costprice = PageParams.GetValue<decimal>("costprice", 0);
             int goodsorderid = PageParams.GetValue<int>("goodsorderid", 0);
             string blockno = PageParams.GetValue<string>("blockno", string.Empty);
             string prodate = PageParams.GetValue<string>("prodate", string.Empty);
             string enddate = PageParams.GetValue<string>("enddate", string.Empty);
             string usefulenddate = PageParams.GetValue<string>("usefulenddate", string.Empty);

             // The service returns a quantity for this pgdetail of the ptype in the warehouse;
             // HBDetail uses it as the stock at the standard rate.
             result = Service.LoadoneGoodsStocks(pgdetail,
                                                 PageParams.GetValue<string>("ptypeid", string.Empty),
                                                 PageParams.GetValue<string>("ktypeid", string.Empty),
                                                 enddate,
                                                 goodsorderid,
                                                 blockno,
                                                 prodate,
                                                 usefulenddate,
                                                 costprice
                                                );
             return result;
         }

         public string HBDetail(string szDetail, int pgqty)
         {
             // Standard pgdetail of the ptype, its pgholunitrate from the cache.
             decimal spgdetail = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));
             string resultStr = "";

             int num = 0;
             int strNum = 0;
             string mode = PageParams.GetValue<string>("mode", "");
             // Stocktake strings carry four fields per group, others three.
             if (mode == "D")
             {
                 num = 4;
             }
             else
             {
                 num = 3;
             }
             // No trailing comma is trimmed, but integer division drops the partial group; an
             // empty string splits into one item and gives zero groups.
             string[] source = szDetail.Split(',');
             int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / num));

             for (int i = 0; i < Length; i++)
             {
                 if (mode == "D")
                 {
                     strNum = Convert.ToInt32(source[(i * num) + 3]);
                 }
                 else
                 {
                     strNum = Convert.ToInt32(source[(i * num) + 2]);
                 }

                 // Entries at the standard pgdetail with zero quantity are dropped; others are
                 // copied in the mode's format, the stocktake test using the third field.
                 if (mode == "D")
                 {
                     if (FormatData.StringToQty(source[i * num], 0) - Convert.ToDecimal(spgdetail) != 0 ||
                         FormatData.StringToQty(source[(i * num) + 2], 0) != 0)
                     {
                         CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref resultStr, FormatData.StringToQty(source[i * num], 0), FormatData.StringToQty(source[(i * num) + 1], 0), FormatData.StringToQty(source[(i * num) + 2], 0), strNum.ToString());
                     }
                 }
                 else
                 {
                     if (FormatData.StringToQty(source[i * num], 0) - Convert.ToDecimal(spgdetail) != 0 ||
                         FormatData.StringToQty(source[(i * num) + 1], 0) != 0)
                     {
                         CarpaClient.Vch.ClientBillUtils.detailDisplay(ref resultStr, FormatData.StringToQty(source[i * num], 0), FormatData.StringToQty(source[(i * num) + 1], 0), strNum);
                     }
                 }
             }

             // Stock at the standard pgdetail, requested even outside stocktake.
             decimal surplus = LoadoneGoodsStocks(FormatData.FormatQty(spgdetail));
             // A hol count adds a standard entry, e.g. rate 50 and pgqty 3 give quantity 150
             // uncut.
             if (pgqty != 0)
             {
                 if (mode == "D")
                 {
                     CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref resultStr, FormatData.FormatQty(spgdetail), surplus, pgqty * FormatData.FormatQty(spgdetail), "0");
                 }
                 else
                 {
                     CarpaClient.Vch.ClientBillUtils.detailDisplay(ref resultStr, FormatData.FormatQty(spgdetail), pgqty * FormatData.FormatQty(spgdetail), 0);
                 }
             }
             else
             {
                 // Stocktake with no hol count still lists nonzero standard stock, with a counted
                 // quantity of 0.
                 if (mode == "D" && surplus != 0)
                 {
                     CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref resultStr, FormatData.FormatQty(spgdetail), surplus, pgqty * FormatData.FormatQty(spgdetail), "0");
                 }
             }
             return resultStr;
         }

         //提货配送需要换算明细
         public string HBDetail(string szDetail, int pgqty,int accpgqty)
         {
             // Standard pgdetail of the ptype from the cache.
             decimal spgdetail = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));            
             string resultStr = "";

             int num = 4;

             string mode = PageParams.GetValue<string>("mode", "");
             
             // Four fields per group: pgdetail, out quantity, accepted quantity, flag.
             string[] source = szDetail.Split(',');
             int Length = (int)Math.Ceiling(Convert.ToDouble(source.Length / num));

             int strNum = 0;

             for (int i = 0; i < Length; i++)
             {
                 strNum = Convert.ToInt32(source[(i * num) + 3]);
                 
                 // Entries at the standard pgdetail with zero out quantity are dropped; all others
                 // are copied.
                 if (FormatData.StringToQty(source[i * num], 0) - Convert.ToDecimal(spgdetail) != 0 ||
                     FormatData.StringToQty(source[(i * num) + 1], 0) != 0)                     
                 {                   
                      CarpaClient.Vch.ClientBillUtils.detailFranDisplay(ref resultStr, FormatData.StringToQty(source[i * num], 0), FormatData.StringToQty(source[(i * num) + 1], 0), FormatData.StringToQty(source[(i * num) + 2], 0),strNum);
                 }
             }

             // A positive hol count adds a standard entry, e.g. rate 50, pgqty 2 and accpgqty 1
             // give out 100 and accepted 50.
             if (pgqty > 0)
             {
                 CarpaClient.Vch.ClientBillUtils.detailFranDisplay(ref resultStr, FormatData.FormatQty(spgdetail), pgqty * FormatData.FormatQty(spgdetail), accpgqty * FormatData.FormatQty(spgdetail), 0);
             }

             return resultStr;
         }

         private void ComPCut1(IHashObject rowData)
         {
             // A row already flagged cut stays cut in both columns.
             int iscut = rowData.GetValue<int>("iscut", 0);
             if (iscut == 1)
             {
                 rowData["iscut1"] = 1;
                 rowData["iscut"] = "是";
                 return;
             }
             decimal outQty = rowData.GetValue<decimal>("outqty", 0);

             // Compares the quotient with its floor to find a remainder, e.g. 100 / 50 gives 2 and
             // stays uncut, while 120 / 50 gives 2.4.
             double outPgqty1 = Convert.ToDouble(outQty / rowData.GetValue<decimal>("pgdetail", 0));
             double outPgqty2 = Math.Floor(Convert.ToDouble(outQty / rowData.GetValue<decimal>("pgdetail", 0)));
             if (outPgqty1 - outPgqty2 == 0 && iscut == 0)
             {
                 rowData["iscut1"] = 0;
                 rowData["iscut"] = "否";
                 return;
             }

             // Any remainder marks the row cut in both the numeric and the text column.
             rowData["iscut1"] = 1;
             rowData["iscut"] = "是";
             return;
         }

        #endregion


    }
}
