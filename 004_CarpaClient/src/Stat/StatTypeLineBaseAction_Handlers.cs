/*
 * Event handlers for the sales statistics line report grid. Most of them read the grid pager's
 * current QueryParams, change a few keys and call Pager.Refresh to reload the rows. Several open
 * another PageAction, either modally with a handler on its Form.Ok that reads SaveData(), or as an
 * MDI page with parameters copied into its PageParams. The inputType page parameter (the switches
 * handle P, B, K, S, E, BR and A) decides the base table, the column set and the grid config. Cost
 * and profit columns are masked with **** unless the hidden limitCostPrice field holds "1".
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
using Carpa;

namespace CarpaClient.Stat
{
    public partial class StatTypeLineBaseAction
    {


        /// <summary>
        /// Hands the hovered row's tooltip work to SetTipLineTraveler.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

            new SetTipLineTraveler().Set(sender, e);
        }
        /// <summary>
        /// Picks the row text colour. The deleted check comes first, so a row with deleted 1 and
        /// redword 2 is drawn blue, not red; rows matching neither keep the default colour.
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.TextColor = "#0000ff";
            else if ((e.RowData as IHashObject).GetValue<int>("redword") == 2)
                e.TextColor = "#ff0000";

        }
        public void doShowDetail(object sender, EventArgs e)
        {

            // Opens the StatTypeDetailBaseAction page for the selected grid row, with
            // DetailTwoTraveler given the parid and typeid key names and this page's Form.Action.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction)), Form.Action);

        }

        /// <summary>
        /// Toggles whether red-reversal bills are included. The current state is read from the
        /// pager's chkRed value: 1 switches it to 0 and 0 (or anything else) switches it to 1. The
        /// button caption is set to name the action the next click will take.
        /// </summary>
        public void doRed(object sender, EventArgs e)
        {
            int red = 0;
            IHashObject Queryparams = Form.grid.Pager.QueryParams;
            IHashObject refreshParams = new HashObject();

            red = Queryparams.GetValue<int>("chkRed");
            if (red == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                // chkRed is sent as an int and chkRV as the matching string; the refresh only
                // carries these two keys.
                refreshParams["chkRed"] = 0;
                refreshParams["chkRV"] = "0";
                Form.grid.Pager.Refresh(refreshParams);
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                refreshParams["chkRed"] = 1;
                refreshParams["chkRV"] = "1";
                Form.grid.Pager.Refresh(refreshParams);
            }


        }


        /// <summary>
        /// Delegates to the Stat helper created in Initialize, so this handler relies on Initialize
        /// having run first.
        /// </summary>
        public void doBillType(object sender, EventArgs e)
        {
            statClient.doBillType(Form);
           
        }


        /// <summary>
        /// Opens the monthly-wave statistics for the selected row; with no row selected it does
        /// nothing.
        /// </summary>
        public void doMonth(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            IHashObject queryParams = Form.grid.Pager.QueryParams;
            // Works on a clone so the parid, flag, comment and zy values set below do not alter
            // this grid's own query params.
            IHashObject row = queryParams.Clone();

            string inputType = row["inputType"].ToString();
            string tablename = string.Empty;
            // Maps inputType to the table the period dialog reads from. S, E and BR all map to
            // employee, and any unlisted value falls back to ptype.
            switch (inputType)
            {
                case "P":
                    tablename = "ptype";
                    break;
                case "B":
                    tablename = "btype";
                    break;
                case "S":
                    tablename = "employee";
                    break;
                case "E":
                case "BR":
                    tablename = "employee";
                    break;
                case "K":
                    tablename = "stock";
                    break;
                case "A":
                    tablename = "AreaType";
                    break;
                default:
                    tablename = "ptype";
                    break;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));    //调用账期选择窗口
            action.PageParams["dbname"] = tablename;
            action.PageParams["typeid"] = data["typeid"];
            // The Ok handler is attached after the modal call and runs once the user confirms the
            // dialog.
            action.ExecuteModal();
            action.Form.Ok +=
                delegate (object sender2, CancelEventArgs e2)
                {
                    IHashObject selectData = action.Form.SaveData();
                    PageAction pa = ObjectFactory.Create<PageAction>(typeof(StatTypeMonthWaveListBaseAction));
                    //整体帐
                    if (selectData["intvalue"].ToString() == "1")
                        row["parid"] = "00000";
                    else
                        row["parid"] = data["typeid"];

                    row["flag"] = "sale";    //统计分析查询类别
                    row["comment"] = "";    //统计条件
                    row["zy"] = "";
                    //打开统计分析-月份波动统计
                    row.CopyTo(pa.PageParams);
                    pa.ExecuteMDI();
                };
        }




        /// <summary>
        /// Opens the sales summary page for the same query. Because QueryParams is used without
        /// cloning, the zy key written here stays on this grid's params afterwards.
        /// </summary>
        public void doSaleTotalDetail(object sender, EventArgs e)
        {
            // 打开销售汇总表
            IHashObject row = Form.grid.Pager.QueryParams;
            row["zy"] = row["explain"];
            PageAction saleDetailAction = ObjectFactory.Create<PageAction>(typeof(SaleTypeGatherDetailBaseAction));
            row.CopyTo(saleDetailAction.PageParams);
            saleDetailAction.ExecuteMDI();
        }



        /// <summary>
        /// Shows a range filter for the current base type and refreshes the grid with the chosen
        /// code and name. An unlisted inputType keeps the ptype default.
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams;
            string dataBase = "ptype";
            switch (queryParams["inputType"].ToString())
            {
                case "P":
                    dataBase = "ptype";
                    break;
                case "B":
                    dataBase = "btype";
                    break;
                case "K":
                    dataBase = "stock";
                    break;
                case "S":
                    dataBase = "salesman";
                    break;
                case "E":
                    dataBase = "employee";
                    break;
                case "BR":
                    dataBase = "employee1";
                    break;
                case "A":
                    dataBase = "areatype";
                    break;
            }
            // The btype case uses its own range dialog, which also returns dealbtypeid; it sends
            // usercode and dealbtypeid (lower-case key) to the pager and mirrors usercode and
            // fullname into the form fields.
            if (dataBase == "btype")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeBtypeAction));
                action.ExecuteModal();

                action.Form.Ok += (isender, ie) =>
                {
                    IHashObject resultMap = action.Form.SaveData();
                    string usercode = resultMap.GetValue<string>("usercode", string.Empty);
                    string fullname = resultMap.GetValue<string>("dealbfullname", string.Empty);
                    string dealtypeid = resultMap.GetValue<string>("dealbtypeid", string.Empty);
                    IHashObject row = new HashObject();
                    row["usercode"] = usercode;
                    this.Form.userCode.Value = usercode;
                    row["dealbtypeid"] = dealtypeid;
                    this.Form.fullName.Value = fullname;
                    this.Form.grid.Pager.Refresh(row);

                };

            }
            else
            {
                // All other types use the shared range picker, which calls back with a user code
                // and full name.
                CommonHelper.GetBasePtypeFilterRange(dataBase, new CommonHelper.BasePtypeFilterRangeResult(delegate(string usercode, string fullname)
                {
                    IHashObject row = new HashObject();
                    // An empty string writes an empty userCode into the params and the field, so
                    // the key is always present in the refresh; a null usercode is not equal to ""
                    // and takes the first branch.
                    if (usercode != "")
                    {
                        row["userCode"] = usercode;
                        this.Form.userCode.Value = row["userCode"];
                    }
                    else
                    {
                        row["userCode"] = "";
                        this.Form.userCode.Value = "";
                    }
                    if (fullname != "")
                    {
                        row["fullName"] = fullname;
                        this.Form.fullName.Value = row["fullName"];
                    }
                    else
                    {
                        row["fullName"] = "";
                        this.Form.fullName.Value = "";
                    }
                    this.Form.grid.Pager.Refresh(row);

                }));

            }

        }


        /// <summary>
        /// The three comma lists pair up by position: the caption 销售数量 goes with value SL and field
        /// 0, through to 销售成本 with CB and field 5. The message tells the user that a ticked item
        /// sorts ascending and the default is descending; order "0" is passed as the starting
        /// order.
        /// </summary>
        public void doOrder(object sender, EventArgs e)
        {
            string textItems = "销售数量,价税合计,销售金额,销售毛利,毛利率,销售成本";
            string valueItems = "SL,HJ,JE,ML,MLL,CB";
            string fieldItems = "0,1,2,3,4,5";
            string message = "选中即按升序排列（缺省按降序排列)";
            string order = "0";
            SortNormalTraveler sort = new SortNormalTraveler(textItems, valueItems, fieldItems, message, order);
            sort.Sort(Form.grid);
        }


        /// <summary>
        /// Lets the user choose which price the cost columns show. The dialog starts at the current
        /// priceMode. limitCostPrice is read here, before the dialog opens, and that value is later
        /// used inside the refresh callback.
        /// </summary>
        public void doPrice(object sender, EventArgs e)
        {

            string priceMode = Form.priceMode.Value.ToString();
            string limitCostPrice = Form.limitCostPrice.Value.ToString();
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(PriceConfigAction));
            pa.PageParams["priceMode"] = priceMode;
            pa.ExecuteModal();
            pa.Form.Ok += (sender2, e2) =>
            {
                IHashObject priceResult = pa.Form.SaveData();
                string priceCaption = string.Empty;
                string totalCaption = string.Empty;
                // A clone is refreshed so only pricename and priceMode change on the new request.
                IHashObject data = Form.grid.Pager.QueryParams.Clone();
                data["pricename"] = priceResult["pricename"].ToString();
                string priceType = priceResult["priceType"].ToString();
                data["priceMode"] = priceType;
                Form.priceMode.Value = priceType;
                // priceType "0" restores the cost-average captions. Any other type names both
                // columns after the chosen price, for example a pricename of X gives the captions
                // X and X金额.
                if (priceType == "0")
                {
                    priceCaption = "成本均价";
                    totalCaption = "成本金额";
                }
                else
                {
                    priceCaption = priceResult["pricename"].ToString();
                    totalCaption = priceResult["pricename"].ToString() + "金额";
                }
                // Captions and masks are set in the refresh callback, after the new rows have
                // loaded.
                Form.grid.Pager.Refresh(data, delegate
                {
                    Form.grid.Columns["costprice"].Caption = priceCaption;
                    Form.grid.Columns["sum_costtotal"].Caption = totalCaption;
                    // Masks are lifted when the user may see cost prices or when a non-cost price
                    // is shown. With limitCostPrice "0" and priceType "2" the six columns show
                    // their values; with limitCostPrice "0" and priceType "0" they show ****.
                    if (limitCostPrice == "1" || priceType!="0")
                    {
                        Form.grid.Columns["costprice"].ReplaceText = "";
                        Form.grid.Columns["sum_costtotal"].ReplaceText = "";
                        Form.grid.Columns["sum_maoli"].ReplaceText = "";
                        Form.grid.Columns["sum_maolilu"].ReplaceText = "";
                        Form.grid.Columns["maoli_qz"].ReplaceText = "";
                        Form.grid.Columns["pjlirun"].ReplaceText = "";
                    }
                    else
                    {
                        Form.grid.Columns["costprice"].ReplaceText = "****";
                        Form.grid.Columns["sum_costtotal"].ReplaceText = "****";
                        Form.grid.Columns["sum_maoli"].ReplaceText = "****";
                        Form.grid.Columns["sum_maolilu"].ReplaceText = "****";
                        Form.grid.Columns["maoli_qz"].ReplaceText = "****";
                        Form.grid.Columns["pjlirun"].ReplaceText = "****";
                    }
                    // Expression columns are recomputed after the captions and masks change.
                    Form.grid.RefreshExpressionColumns();
                });
            };
        }

        /// <summary>
        /// Sets up the grid columns and picks a grid config ID from the report type and three query
        /// flags before the form loads.
        /// </summary>
        public void doFormLoading(object sender,EventArgs e)
        {
            string inputType = PageParams["inputType"].ToString();
            // Both unit columns start hidden and are shown again only for products when
            // UserConfig.DoubleUnit is on.
            Form.grid.FindColumn("ufullname").IsVisible = false;
            Form.grid.FindColumn("assistantfullname").IsVisible = false;
            string filter = string.Empty;

            // The ID adds a thousands value for the report type, plus 100 for chkDiscountQuery, 10
            // for chkPe and 1 for chkPf. For example B with chkDiscountQuery and chkPf set gives
            // 1000 + 100 + 1 = 1101. An unlisted inputType adds 0 and leaves the filter empty.
            int gridconfigID = 0;
            switch (inputType)
            {
                case "P":             //商品
                    filter = "ptype";
                    if (UserConfig.DoubleUnit)
                    {
                        Form.grid.FindColumn("ufullname").IsVisible = true;
                        Form.grid.FindColumn("assistantfullname").IsVisible = true;
                        Form.grid.FindColumn("unitRelation").IsVisible = true;
                    }

                    gridconfigID += 2000;
                    break;

                case "B":           //客户
                    filter = "jtype";
                    gridconfigID += 1000;
                    break;

                case "K":           //仓库
                    filter = "ktype";
                    gridconfigID += 3000;
                    break;

                case "S":           //业务员
                    filter = "etype";
                    gridconfigID += 6000;
                    break;

                // E and BR share the etype filter and the 4000 base, while S uses etype with 6000,
                // so they load different grid configs.
                case "E":           //职员
                case "BR":
                    filter = "etype";
                    gridconfigID += 4000;
                    break;

                case "A":           //地区
                    filter = "AreaType";
                    gridconfigID += 5000;
                    break;
            }
            (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = filter;
            // For products the typeid column shows the fuller field list when AllowXiWa is off,
            // and only code and name when it is on.
            if (!Form.grid.AllowXiWa && inputType == "P")
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area";
            if (Form.grid.AllowXiWa && inputType == "P")
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname";
            gridconfigID += PageParams.GetValue<bool>("chkDiscountQuery", false) ? 100 : 0;
            gridconfigID += PageParams.GetValue<bool>("chkPe", false) ? 10 : 0;
            gridconfigID += PageParams.GetValue<bool>("chkPf", false) ? 1 : 0; 
            Form.grid.ConfigID = gridconfigID;
        }

        /// <summary>
        /// Reloads the grid when the unit selector changes, sending the form's saved data plus the
        /// selected unit as unitconvert.
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject row = Form.SaveData();
            row["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(row);
        }

        /// <summary>
        /// Runs the base visibility rules first, then hides both unit columns when isShowMulUnit is
        /// false.
        /// </summary>
        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            if(!isShowMulUnit)
            {
                Form.grid.FindColumn("assistantfullname").IsVisible = false;
                Form.grid.FindColumn("ufullname").IsVisible = false;                
            }

        }

        /// <summary>
        /// Resets the price choice to cost average. The cloned params get priceMode 0, and after
        /// the reload the captions, the six masks and the priceMode field are put back to their
        /// cost state. This matches the priceType "0" branch of doPrice, except that the masks here
        /// depend only on limitCostPrice.
        /// </summary>
        public void doAfterRest(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.Pager.QueryParams.Clone();
            row["priceMode"] = 0;
            Form.grid.Pager.Refresh(row, delegate()
            {
                Form.grid.RefreshExpressionColumns();
                Column costpriceColumn = Form.grid.Columns["costprice"];
                costpriceColumn.Caption = "成本均价";
                costpriceColumn.ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Column sum_costtotalColumn = Form.grid.Columns["sum_costtotal"];
                sum_costtotalColumn.Caption = "成本金额";
                sum_costtotalColumn.ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Form.grid.Columns["sum_maoli"].ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Form.grid.Columns["sum_maolilu"].ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Form.grid.Columns["maoli_qz"].ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Form.grid.Columns["pjlirun"].ReplaceText = Form.limitCostPrice.Value.ToString() == "1" ? "" : "****";
                Form.priceMode.Value = 0;
            });
        }
    }
}
