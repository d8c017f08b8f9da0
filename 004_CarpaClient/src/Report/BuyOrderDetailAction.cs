/*
 * Configures a purchase-order detail report on top of the shared report template: the grid
 * columns, the chart axis choices, the initial query values and the default query controls. The
 * comma-separated "ddistdetailfield" query value links these parts. QueryItemExtHandler gives it a
 * default set of detail fields. SetRptGridBeforeRefresh turns that list into column visibility,
 * and InitChartYSelectorItems turns it into chart Y choices. Apart from that, the grid's
 * before-bind handler recomputes which columns merge equal cells each time data is bound.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
#endregion

using CarpaClient.SysUtils;
namespace CarpaClient.Report
{
    public class BuyOrderDetailAction : CarpaClient.SysUtils.ReportTemplateAction
    {

        #region 覆盖方法
        public override void Initialize()
        {
            base.Initialize();
            // base.Initialize runs first, then this subscription makes Grid_BeforeDataBind run
            // before every data bind, so the merge flags follow whatever data is about to be
            // bound.
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
        }
        #endregion

        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Resets the grid's default row count to zero on every bind, which differs from the
            // chart Y grid, where it is set to the number of items.
            this.Grid.DefaultRowCount = 0;
            // Every column gets an explicit AutoMerge value, so a column merged on one bind is
            // switched back off on a later bind whose conditions no longer hold.
            foreach (Column col in this.Grid.Columns)
            {
                //自动合并列
                if (col.ColumnName.Contains("$") && col.IsVisible && this.Grid.DataSource.Count != 0)
                {
                    // Merging needs all three conditions: the column name contains "$", the column
                    // is visible, and the data source has rows. For example, a visible "$" column
                    // with 5 rows merges, but the same column merges nothing when the source is
                    // empty or the column is hidden.
                    col.AutoMerge = true;
                }
                else
                {
                    col.AutoMerge = false;
                }
            }
        }

        #region 创建Grid
        /// <summary>
        /// 初始化报表Grid
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            //查询字段
            List<TorvoDexColumnBase> baseColumnsDefList = new List<TorvoDexColumnBase>(){
                new TorvoDexColumnBase() { TypeName="ptype",DataField="ptypeid",DisplayFields="pusercode,pfullname",ColumnName="ptype",IsVisible=true ,ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="btype",DataField="btypeid",DisplayFields="busercode,bfullname", DisplayCaptions="供应商编号,供应商名称",ColumnName="btype",IsVisible=true ,ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="etype",DataField="etypeid",DisplayFields="eusercode,efullname", DisplayCaptions="经手人编号,经手人名称",ColumnName="etype",IsVisible=true ,ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="录单日期",DataField="date",ColumnName="date",IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="单据编号",DataField="number",ColumnName="number",Width=150,IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="交货日期",DataField="todate",ColumnName="todate",IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="收货类型",DataField="opername",ColumnName="opername",IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="审核状态",DataField="ifaudit",ColumnName="ifaudit",IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="订货",ColumnName="DH",IsVisible=true,ColumnType=typeof(Column).ToString(),
                    Children=new List<TorvoDexColumnBase>(){
                        new TorvoDexColumnBase(){ Caption="数量",DataField="dhqty",DecimalScale=DataDigits.Digits_Qty,RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="参考单价",DataField="dhrefprice",DecimalScale=DataDigits.Digits_Price,RoundMode=DataDigits.Digits_PriceRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="参考金额",DataField="dhreftotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="折扣(%)",DataField="dhdiscount",DecimalScale=DataDigits.Digits_Discount,RoundMode=DataDigits.Digits_DiscountRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="折扣额",DataField="dhdiscounttotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="含税单价",DataField="dhtaxprice",DecimalScale=DataDigits.Digits_Price,RoundMode=DataDigits.Digits_PriceRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString()},
                        new TorvoDexColumnBase(){ Caption="含税金额",DataField="dhtax_total",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="无税单价",DataField="dhprice",DecimalScale=DataDigits.Digits_Price,RoundMode=DataDigits.Digits_PriceRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="无税金额",DataField="dhtotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="税率",DataField="dhtax1",DecimalScale=DataDigits.Digits_Discount,RoundMode=DataDigits.Digits_DiscountRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="税额",DataField="dhtaxtotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=false,ColumnType=typeof(NumberColumn).ToString() }
                    }
                },
                new TorvoDexColumnBase(){ Caption="到货",ColumnName="To",IsVisible=true,ColumnType=typeof(Column).ToString(),
                    Children=new List<TorvoDexColumnBase>(){
                        new TorvoDexColumnBase(){ Caption="数量",DataField="tpqty",DecimalScale=DataDigits.Digits_Qty,RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="参考金额",DataField="tpreftotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="含税金额",DataField="tptax_total",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() }
                    }
                },
                new TorvoDexColumnBase(){ Caption="终止",ColumnName="END",IsVisible=true,ColumnType=typeof(Column).ToString(),
                    Children=new List<TorvoDexColumnBase>(){
                        new TorvoDexColumnBase(){ Caption="数量",DataField="endqty",DecimalScale=DataDigits.Digits_Qty,RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="参考金额",DataField="endreftotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="含税金额",DataField="endtax_total",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() }
                    }
                },
                new TorvoDexColumnBase(){ Caption="未到货",ColumnName="N",IsVisible=true,ColumnType=typeof(Column).ToString(),
                    Children=new List<TorvoDexColumnBase>(){
                        new TorvoDexColumnBase(){ Caption="数量",DataField="notqty",DecimalScale=DataDigits.Digits_Qty,RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="参考金额",DataField="notreftotal",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase(){ Caption="含税金额",DataField="nottax_total",DecimalScale=DataDigits.Digits_Total,RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() }
                    }
                },
                new TorvoDexColumnBase(){ Caption="到货率(%)",DataField="topercent",ColumnName="topercent",DecimalScale=DataDigits.Digits_Discount,RoundMode=DataDigits.Digits_DiscountRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="完成率(%)",DataField="endpercent",ColumnName="endpercent",DecimalScale=DataDigits.Digits_Discount,RoundMode=DataDigits.Digits_DiscountRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase(){ Caption="摘要",DataField="summary",ColumnName="summary",Width=200,IsVisible=true,ColumnType=typeof(TextColumn).ToString() },
            };
            //新增用户自定义显示列
            FzDrpGridUtils.AppendColumnByUser(grid, baseColumnsDefList);
        }

        public override void InitChartXSelectorItems(DropDownEdit selector)
        {
            // Each chart X choice carries three fields: the display text, the id field to group by
            // ("key"), and the name field to show for each group ("showfield").
            HashObjectList items = new HashObjectList();
            // List order here is the order shown in the selector: product first, then handler,
            // then supplier.
            items.Add(new HashObject(new String[] { "text", "key", "showfield" }, new object[]{"商品","ptypeid","pfullname"}));
            items.Add(new HashObject(new String[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }));
            items.Add(new HashObject(new String[] { "text", "key", "showfield" }, new object[] { "供应商", "btypeid", "bfullname" }));
            // The list replaces the selector's data source outright, so calling this again does
            // not duplicate entries.
            selector.DataSource = items;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            //数据源数据集合
            IHashObject beforeHisYItemsDict = new HashObject();
            // Maps fifteen quantity and amount fields to chart captions, paired by position in the
            // two arrays. Unit prices, discount rates, tax rates and percentage fields are not
            // keys, so they can never become chart Y choices.
            beforeHisYItemsDict.Add(
                 new string[] { "dhqty",               "dhreftotal",                "dhtotal",                "dhtaxtotal"                 , "dhtax_total" ,      "dhdiscounttotal" ,      "tpqty",            "tptax_total",           "tpreftotal"             ,"endqty",             "endtax_total",           "endreftotal",              "notqty",               "nottax_total",            "notreftotal"    },
                 new object[] { "订货数量", "订货参考金额", "订货无税金额", "订货税额"    , "订货含税金额" , "订货折扣额" ,  "到货数量", "到货含税金额",  "到货参考金额"    ,"终止数量" , "终止含税金额" , "终止参考金额" ,  "未到货数量" , "未到货含税金额" ,  "未到货参考金额"  }
            );
            //根据明细数量获取动态项
            HashObjectList dynamicHisYItems = new HashObjectList();
            // A missing "ddistdetailfield" falls back to "", which yields no Y choices.
            String detailNum = queryParams.GetValue<String>("ddistdetailfield", "");
            // RemoveEmptyEntries drops gaps such as ",," or a trailing comma. Entries are not
            // trimmed, so " dhqty" with a space would not match a key.
            String[] defInfos = detailNum.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Choices follow the order of the query list, not the lookup order, and each starts
            // unchecked.
            foreach (String defItem in defInfos)
            {
                if (beforeHisYItemsDict.ContainsKey(defItem))
                {
                    // Worked example: "dhqty,dhrefprice,tpqty,topercent" gives two items, 订货数量
                    // (dhqty) and 到货数量 (tpqty). dhrefprice and topercent are skipped because they
                    // are not keys.
                    dynamicHisYItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { beforeHisYItemsDict.GetValue<String>(defItem), defItem, false }));
                }
            }
            grid.DataSource = dynamicHisYItems;
            // A count is never negative, so this always equals the number of choices and is 0 when
            // nothing matched.
            grid.DefaultRowCount = dynamicHisYItems.Count > 0 ? dynamicHisYItems.Count : 0;
        }

        protected override System.Collections.IList CreateInitQueryValues(Carpa.Collections.HashObject PrevQueryParams, Carpa.Collections.HashObject timeRange)
        {
            // The base values come first; the time-range items are only appended after them.
            IList result = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            // Without a time range the base values are returned unchanged.
            if (timeRange != null)
            {
                HashObject timeRangeQueryItem = null;
                // A fresh HashObject is needed per item. Reusing one object for both entries would
                // leave both holding the end date under "checktime_e".
                timeRangeQueryItem = new HashObject();
                timeRangeQueryItem["fieldvalue"] = timeRange["BeginDate"];
                // BeginDate is sent as the query field "checktime_s", and EndDate below as
                // "checktime_e".
                timeRangeQueryItem["fieldname"] = "checktime_s";
                result.Add(timeRangeQueryItem);

                timeRangeQueryItem = new HashObject();
                timeRangeQueryItem["fieldvalue"] = timeRange["EndDate"];
                timeRangeQueryItem["fieldname"] = "checktime_e";
                result.Add(timeRangeQueryItem);
            }
            return result;
        }

        /// <summary>
        /// 设置报表Grid的列在生成报表之前的可见状态
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // These fixed fields are visible whatever the user picked, so bill identity, supplier,
            // handler and summary always show.
            String setColFields = "ptypeid,date,number,todate,opername,ifaudit,btypeid,etypeid,summary";
            // setColFields is a non-empty literal, so _tag is always ",".
            String _tag = String.IsNullOrEmpty(setColFields) ? "" : ",";
            String userColFields = queryParams.GetValue<String>("ddistdetailfield", "");
            // Wrapping in commas allows whole-token matching below. With user fields "dhqty,tpqty"
            // the string becomes ",ptypeid,...,summary,dhqty,tpqty,". With no user fields,
            // Trim(',') drops the dangling separator, giving ",ptypeid,...,summary,".
            userColFields = "," + String.Format("{0}{1}{2}", setColFields, _tag, userColFields).Trim(',') + ',';
            foreach (Column col in grid.Columns)
            {
                // Searching for ",dhqty," cannot hit a longer name such as ",dhqtyx,". The
                // column's DataField is lower-cased and trimmed but the user list is not, so list
                // entries must already be lower case to match.
                if (userColFields.IndexOf("," + col.DataField.ToLower().Trim() + ",") >= 0)
                {
                    // Base-info columns are toggled through the template helper by their id
                    // DataField (for example "ptypeid") instead of their own IsVisible. Plain
                    // columns are set directly.
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    else
                        col.IsVisible = true;
                }
                else
                {
                    // Every column not in the combined list is hidden, so deselecting a detail
                    // field hides its column on the next refresh.
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                        col.IsVisible = false;
                }
            }
        }
#endregion

        //覆盖查询项事件处理方法
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The query layout must define each key used in this method with the matching control
            // type. A missing key throws from the dictionary indexer, and a different control type
            // makes the "as" cast return null.
            DropDownEdit salepriceitem = queryControlDict["salepriceid"] as DropDownEdit;
            IList fk_payment = this.Service.GetPrice_RSB();
            // Inserting at index 0 puts 订单单价 first, with an empty value, ahead of the price
            // options the service returns.
            fk_payment.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "订单单价", "" }));
            salepriceitem.DropDownStyle = DropDownStyle.List;
            salepriceitem.DataTextField = "text";
            salepriceitem.DataValueField = "value";
            salepriceitem.DataSource = fk_payment;
            // "" selects that inserted first entry as the default price choice.
            salepriceitem.Value = "";

            
            //收货类型选择组
            CheckBoxList opitems = queryControlDict["opid"] as CheckBoxList;
            // The service call takes 2 as its argument; the returned items are bound with "text"
            // as the caption and "value" as the key.
            IList _opitems = this.Service.GetOpList(2);
            opitems.DataSource = _opitems;
            opitems.DataTextField = "text";
            opitems.DataValueField = "value";
            // The array is sized to the item count and filled with each item's "value", so every
            // receiving type starts selected.
            Object[] opvals = new object[_opitems.Count];
            for (int i = 0; i < (_opitems.Count); i++)
            {
                opvals[i] = ((IHashObject)_opitems[i]).GetValue<String>("value");
            }
            opitems.Value = opvals;

            CheckBox showColCheckItem = queryControlDict["containsstop"] as CheckBox;
            // The "containsstop" option starts checked.
            showColCheckItem.IsChecked = true;

            CheckBoxList ifauditvals = queryControlDict["ifaudit"] as CheckBoxList;
            // Only the "0" audit state starts selected.
            ifauditvals.Value = new object[1] { "0" };

            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // These defaults feed both SetRptGridBeforeRefresh and InitChartYSelectorItems. All
            // sixteen become visible columns, but dhrefprice, dhdiscount, topercent and endpercent
            // are not chart Y keys, so only twelve become Y choices.
            ddistdetailfield.Value = new object[] { "dhqty", "dhrefprice", "dhreftotal", "dhdiscount", "dhtax_total",  "tpqty", "tpreftotal" , "tptax_total", "endqty",  "endreftotal", "endtax_total","notqty", "notreftotal", "nottax_total",  "topercent" , "endpercent" };

            // Ticks the checkbox paired with each of these four query items, so all four start
            // ticked along with their default values.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["ifaudit"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
    }
}
