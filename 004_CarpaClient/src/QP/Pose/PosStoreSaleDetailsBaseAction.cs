/*
 * Runs a paged report grid of sales detail rows with a date-range header, a filter dialog, a
 * red-bill toggle and per-row unit text. Initialize fills the header from PageParams and sets
 * which columns show. doGridPagerRefresh opens the filter form; on Ok it writes every choice into
 * both PageParams and a new query hash, then refreshes the pager. After each data bind,
 * doAfterDataBind rebuilds each row's conversion text and assistant-unit text with
 * CalcCustomAssistantUnit and ReplaceZero. doShowRedBill re-queries with the red-bill flag
 * flipped, and doCellRendering colours rows by their redword value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.QP.Pose.Proxy;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;
using System.ComponentModel;
using CarpaClient.Vch;
using SelneFen.Vch;

namespace CarpaClient.QP.Pose
{
    public class PosStoreSaleDetailsBaseAction : ReportBasePager<PosStoreSaleDetailsBaseForm, PosStoreSaleDetailsBaseServiceProxy>
    {

        public override void Initialize()
        {

            base.Initialize();

            // The header joins date and time with a space, so an empty time leaves only the date
            // and a trailing space.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString() + " " + this.PageParams["starttime"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString() + " " + this.PageParams["endtime"].ToString();
            // The branch column, its label and its name box show only when SysData.IfSType is
            // true. The preference-money column shows only when isshowpre is "1", and a missing
            // key counts as "0", which hides it.
            Form.grid.FindColumn("stypeid").IsVisible =SysData.IfSType;
            Form.grid.FindColumn("preferencemoney").IsVisible = this.PageParams.GetValue<string>("isshowpre", "0") == "1";

            this.Form.lblStype.IsVisible =SysData.IfSType;
            this.Form.StypeName.IsVisible =SysData.IfSType;
        }

        public override bool ExportLimit()
        {

            // Export and print are allowed or refused purely by these Limit flags.
            return Limit.LIMIT_SALE_STORESALESTATISTICSDETAIL_EXPORT;

        }

        public override bool PrintLimit()
        {

            return Limit.LIMIT_SALE_STORESALESTATISTICSDETAIL_PRINT;

        }

        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            // The notre flag is the only parameter given to the filter form.
            IHashObject pageparams = new HashObject();
            pageparams["notre"] = 1;
            PosStoreSaleDetailsInputAction action = ObjectFactory.Create<
                 PosStoreSaleDetailsInputAction>(typeof(PosStoreSaleDetailsInputAction));
            action.PageParams = pageparams;

            action.ExecuteModal();

            // The Ok handler performs the whole requery. Nothing in this method refreshes the grid
            // outside it.
            action.Form.Ok += ((EventHandler<CancelEventArgs>)delegate(Object sender1, CancelEventArgs e1)
            {
                IHashObject queryParamas = new HashObject();
                IHashObject page_back = action.Form.SaveData();
                // Each chained assignment stores the same value twice: PageParams keeps it for the
                // header and later reads, and queryParamas is what the pager sends.
                this.PageParams["ktypeid"] = queryParamas["ktypeid"] = action.Form.ktypeFullName.Value;
                // An empty warehouse or branch text is shown as the "all" caption instead of a
                // blank.
                this.PageParams["kfullname"] = queryParamas["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
                this.PageParams["stypeid"] = queryParamas["stypeid"] = action.Form.stypeFullName.Value;
                this.PageParams["sfullname"] = queryParamas["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                this.PageParams["startdate"] = queryParamas["startdate"] = action.Form.StartDate.Value;
                this.PageParams["enddate"] = queryParamas["enddate"] = action.Form.EndDate.Value;
                // Times are sent only when TimeEnable is checked, and otherwise as empty strings.
                this.PageParams["starttime"] = queryParamas["starttime"] = action.Form.TimeEnable.IsChecked == true ? action.Form.StartTime.Value : "";
                this.PageParams["endtime"] = queryParamas["endtime"] = action.Form.TimeEnable.IsChecked == true ? action.Form.EndTime.Value : "";
                this.PageParams["posid"] = queryParamas["posid"] = action.Form.posFullName.Value;
                this.PageParams["etypeid"] = queryParamas["etypeid"] = action.Form.EFullName.Value;
                this.PageParams["ptypeid"] = queryParamas["ptypeid"] = action.Form.ptypeFullName.Value;
                this.PageParams["vipcardid"] = queryParamas["vipcardid"] = action.Form.vipFullName.Value;
                this.PageParams["btypeid"] = queryParamas["btypeid"] = action.Form.btypeFullName.Value;

                this.PageParams["isretail"] = queryParamas["isretail"] = action.Form.CheckRetail.IsChecked == true ? "1" : "0";
                this.PageParams["isretailback"] = queryParamas["isretailback"] = action.Form.CheckRetailBack.IsChecked == true ? "1" : "0";
                this.PageParams["isposbill"] = queryParamas["isposbill"] = action.Form.CheckPosBill.IsChecked == true ? "1" : "0";
                this.PageParams["isshowpre"] = queryParamas["isshowpre"] = action.Form.CheckPreMoney.IsChecked == true ? "1" : "0";
                // The category id and name come from the form's SaveData hash, not from a control
                // read here.
                this.PageParams["ptypecategoryid"] = queryParamas["ptypecategoryid"] = page_back.GetValue<string>("ptypecategoryid");
                this.PageParams["ptypecategoryfullname"] = queryParamas["ptypecategoryfullname"] = page_back.GetValue<string>("ptypecategoryfullname");

                // The query hash starts empty, so every refresh from the filter hides red bills
                // again, and the button caption is reset to match.
                queryParamas["showredbill"] = "0";
                queryParamas["OperatorID"] = UserInfo.UserID;
                this.Form.btnShowRedBill.Text = "显示红冲单据";
                Form.grid.Pager.Refresh(queryParamas);

                this.Form.startdate.Text = this.PageParams["startdate"].ToString() + " " + this.PageParams["starttime"].ToString();
                this.Form.enddate.Text = this.PageParams["enddate"].ToString() + " " + this.PageParams["endtime"].ToString();
                this.Form.StypeName.Text = queryParamas["sfullname"].ToString();
                this.Form.StockName.Text = queryParamas["kfullname"].ToString();
                Form.grid.FindColumn("preferencemoney").IsVisible = action.Form.CheckPreMoney.IsChecked;
            });
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
            // Rows are written back by position, so this relies on SaveData listing rows in grid
            // order. For example, munit "box", munitrate 12.50 and unit "pcs" give "1 box = 12.5
            // pcs", and a missing rate defaults to 1.
            IList ilist = this.Form.grid.SaveData();
            int rowIndex = 0;
            foreach (IHashObject ihash in ilist)
            {
                GridCalcRunnerNew gridCalcRunner = new GridCalcRunnerNew();
                gridCalcRunner.assistantunitByPacketBill(ihash);
                CalcCustomAssistantUnit(ihash);
                //乘单位换算率(换算说明)
                ihash["conversionrelationship"] = string.Format("1 {0} = {1} {2}", ihash.GetValue<string>("munit", ""), ihash.GetValue<decimal>("munitrate", 1).ToString("0.########"), ihash.GetValue<string>("unit", ""));
                Form.grid.ModifyRowData(rowIndex, ihash, true);
                rowIndex++;
            }
        }
        /// <summary>
        /// Builds two texts for a row and writes them back through GridRowData. assistantunit
        /// splits the quantity into the main and base units, and customassistantunit spreads it
        /// over up to three custom units. It does nothing unless double units are on and munit is
        /// present and non-null.
        /// </summary>
        private void CalcCustomAssistantUnit(IHashObject _data)
        {
            bool dualunit = UserConfig.DoubleUnit && _data.ContainsKey("munit") && _data["munit"] != null ? true : false;
            if (!dualunit) return;
            // The calculation runs only when mqty and munitrate both exist and are non-null.
            if (!CheckNotExistAndIsNull("mqty,munitrate", _data))
            {
                //exist and not null
                #region 源代码
                GridRowData gridRowData = new GridRowData();
                gridRowData.FromHash(_data);
                // If either quantity is missing, the stale assistant text is cleared and saved
                // before returning.
                if (!gridRowData.mqty.HasValue || !gridRowData.qty.HasValue)
                {
                    // 防止修改原单位后，辅单位计算异常
                    gridRowData.assistantunit = null;
                    gridRowData.FillHash(ref _data);
                    return;
                }
                decimal? mqty = Math.roundTo(gridRowData.mqty, decimal4);
                decimal? qty = Math.roundTo(gridRowData.qty, decimal4);

                if (_data.GetValue<string>("munit") == _data.GetValue<string>("unit"))
                {
                    gridRowData.assistantunit = ReplaceZero(mqty.ToString()) + _data["munit"].ToString();//数量去0
                }
                else
                {
                    // mod is the fractional part of mqty. With qty 30, munitrate 12 and mqty 2.5,
                    // mod is 0.5, so the last branch gives 2 box plus 30 - 2*12 = 6 pcs, written
                    // "2box6pcs". An mqty of 0.5 with qty 6 gives "6pcs", and an mqty of 3 gives
                    // "3box".
                    var mod = mqty - (long)mqty;

                    if (mqty < 1)
                    {
                        gridRowData.assistantunit = ReplaceZero(qty.ToString()) + _data.GetValue<string>("unit");//数量去0
                    }
                    else if (mod == 0)
                    {
                        gridRowData.assistantunit = ReplaceZero(mqty.ToString()) + _data.GetValue<string>("munit");//数量去0
                    }
                    else
                    {
                        gridRowData.assistantunit = (long)mqty + _data.GetValue<string>("munit")
                            + ReplaceZero(Math.roundTo((qty - (long)mqty * gridRowData.munitrate), 4).ToString())//数量去0
                            + _data.GetValue<string>("unit");
                    }

                }

                gridRowData.customassistantunit = string.Empty;

                string auxfullname1 = string.Empty; //自定义辅单位1全称
                string auxfullname2 = string.Empty; //自定义辅单位2全称
                string auxfullname3 = string.Empty; //自定义辅单位3全称
                decimal? auxrate1 = null;           //自定义辅单位1转化率
                decimal? auxrate2 = null;           //自定义辅单位2转化率
                decimal? auxrate3 = null;           //自定义辅单位3转化率

                auxfullname1 = _data.GetValue<string>("auxfullname1");
                auxfullname2 = _data.GetValue<string>("auxfullname2");
                auxfullname3 = _data.GetValue<string>("auxfullname3");
                auxrate1 = _data.GetValue<decimal>("auxrate1");
                auxrate2 = _data.GetValue<decimal>("auxrate2");
                auxrate3 = _data.GetValue<decimal>("auxrate3");

                // With no first custom unit name, or a zero first rate, there is no custom unit
                // text.
                if (auxfullname1 == null || auxrate1 == 0)
                {
                    gridRowData.customassistantunit = string.Empty;
                }
                else
                {
                    //源辅单位换算
                    decimal auxqty1 = 0,
                        auxqty2 = 0,
                        auxqty3 = 0,
                        auxqty4 = 0;
                    decimal? ysmod = new decimal(0);
                    // When a second rate exists, the full qty is divided by the first rate.
                    // Otherwise qty is truncated to an integer before dividing.
                    decimal yuuQty = (auxrate2 != 0 && auxrate2 != null ? (decimal)qty / (decimal)auxrate1 : (decimal)(int)qty / (decimal)auxrate1);
                    auxqty1 = Math.roundTo(Convert.ToDecimal(yuuQty), 4);
                    
                    //特殊处理
                    if (auxfullname2 != null && auxfullname2 != "" && (auxrate2 == 0 || auxrate2 == null))
                    {
                        auxqty1 = (decimal)(int)auxqty1;
                    }
                   
                    //判断原单位数量是否为偶数
                    var mod= Math.roundTo((decimal)qty, 4);
                    // With a second rate, ysmod is the base quantity left after whole first units.
                    // Without one, it falls back to auxqty1.
                    if (auxrate2 != 0 && auxrate2 != null)
                    {
                        ysmod = mod % (decimal)auxrate1;
                    }
                    else { ysmod = auxqty1; }
                    //特殊处理，算二级单位
                    if ( (auxrate2 != 0 && auxrate2 != null) && auxrate3 == 0 && auxrate3 == null)
                    {
                        auxqty2 = Math.roundTo(Convert.ToDecimal(auxqty2), 4);

                    }
                    else
                    {
                        if (auxrate2 != 0 && auxrate2 != null)
                        {
                            ysmod = mod % (decimal)auxrate1;
                        }
                        else
                        {
                            ysmod = auxqty1;
                        }
                        // With qty 100 and rates 24, 6 and 2: auxqty1 is 100/24 rounded to four
                        // places, ysmod is 100 % 24 = 4, auxqty2 is 4/6 rounded, auxqty3 is 4 % 6
                        // = 4, and auxqty4 is 4/2 = 2.
                        if ((auxrate2 != 0 && auxrate2 != null) && ysmod > 0 && auxrate3 != 0 && auxrate3 != null)
                        {
                            auxqty2 = (decimal)(ysmod / (decimal)auxrate2);
                            auxqty2 = (auxrate3 != 0 && auxrate3 != null ? (decimal)auxqty2 : (decimal)(int)auxqty2);
                            auxqty3 = (decimal)ysmod % (decimal)auxrate2;
                        }
                        if (auxqty3 > 0 && auxrate3 != 0 && auxrate3 != null)
                        {
                            auxqty4 = auxqty3 / (decimal)auxrate3;
                        }
                    }
                    // When the second and third rates are both zero, the second unit shows the
                    // same count as the first.
                    if (auxqty2 == 0 && auxrate3 == 0 && auxrate2 == 0)
                    {
                        if (auxrate2 != 0 && auxrate2 != null) { auxqty2 = (decimal)(ysmod / (decimal)auxrate2);
                        auxqty2 = (decimal)auxqty2;
                        }else { auxqty2 = (decimal)auxqty1; }
                        auxqty2 = (decimal)auxqty2;
                    }
                    // Only non-zero counts are appended, each trimmed to at most four decimals and
                    // followed by its unit name. Units two and three also need a non-null name.
                    if (auxqty1 != 0)
                    {
                        gridRowData.customassistantunit += Math.roundTo(auxqty1, 4).ToString("0.####") + auxfullname1; //数量去0
                    }
                    if (auxqty2 != 0 && auxfullname2 != null)
                    {
                        gridRowData.customassistantunit += Math.roundTo(auxqty2, 4).ToString("0.####") + auxfullname2;//数量去0
                    }
                    if (auxqty4 != 0 && auxfullname3 != null)
                    {
                        gridRowData.customassistantunit += Math.roundTo(auxqty4, 4).ToString("0.####") + auxfullname3;//数量去0
                    }
                }

                // FillHash copies both texts back into the row hash, which doAfterDataBind then
                // writes to the grid.
                gridRowData.FillHash(ref _data);
                #endregion
            }
        }

        /// <summary>
        /// 判断字段是否存在及其返回值
        /// </summary>
        /// <param name="datefield"></param>
        /// <param name="_data"></param>
        /// <returns></returns>
        public bool CheckNotExistAndIsNull(string datefield, IHashObject _data)
        {
            // Returns true as soon as any listed key is missing or null. It returns false only
            // when every key is present with a value.
            string[] fileds = datefield.Split(',');
            string s;
            for (int i = 0; i < fileds.Length; i++)
            {
                s = fileds[i];
                if(!_data.ContainsKey(s) || _data[s]==null) return true;
            }
            return false;
        }

        /// <summary>
        /// VIPWND_192004数量去0
        /// </summary>
        /// <param name="temp">数量</param>
        /// <returns></returns>
        public string ReplaceZero(string temp)
        {
            string s = string.Empty;
            // A string without a decimal point is returned unchanged.
            if (!temp.Contains("."))
            {
                return temp;
            }
            // Trailing zeros and then a bare point are stripped, so "2.5000" becomes "2.5" and
            // "3.000" becomes "3". The result is then re-parsed and formatted by
            // DecimalExt.toString.
            while (temp[temp.Length - 1] == '0' && temp.Contains("."))
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            if (temp[temp.Length - 1] == '.')
                temp = temp.Substring(0, temp.Length - 1);
            temp = DecimalExt.toString(decimal.Parse(temp));
            return temp;
        }

        static int decimal2 = 2;
        /// <summary>
        /// decimal4 sets the four-place rounding of mqty and qty in CalcCustomAssistantUnit.
        /// </summary>
        static int decimal4 = 4;

        internal void doShowRedBill(object sender, EventArgs e)
        {
            // Cloning the current query keeps every active filter, so only showredbill changes.
            IHashObject queryParamas = Form.grid.Pager.QueryParams.Clone();

            // The button caption serves as the toggle state: the "show" caption means red bills
            // are hidden now.
            if (this.Form.btnShowRedBill.Text == "显示红冲单据")
            {
                this.Form.btnShowRedBill.Text = "不显示红冲单据";
                queryParamas["showredbill"] = "1";
            }
            else
            {
                this.Form.btnShowRedBill.Text = "显示红冲单据";
                queryParamas["showredbill"] = "0";
            }
            Form.grid.Pager.Refresh(queryParamas);
        }

        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject ho = e.RowData as HashObject;
            // A redword of "1" turns the row text blue and "2" turns it red. Any other value keeps
            // the default colour.
            if (ho.GetValue<string>("redword") == "1")
                e.TextColor = "blue";
            else if (ho.GetValue<string>("redword") == "2")
                e.TextColor = "red";
        }

        public PosStoreSaleDetailsBaseAction(PosStoreSaleDetailsBaseForm form)
            : base(form)
        {
        }

        public PosStoreSaleDetailsBaseAction()
        {
        }

        protected override PosStoreSaleDetailsBaseForm CreateForm()
        {
            // The form layout is loaded from this GAML resource path and returned as the typed
            // form.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosStoreSaleDetailsBaseForm>("QP/Pose/PosStoreSaleDetailsBase.gaml");
        }

    }

}
