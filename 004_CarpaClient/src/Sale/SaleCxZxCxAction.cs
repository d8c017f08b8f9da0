/*
 * Drives a paged report that compares the actual quantity sold against a sales base quantity per
 * goods item, with a percentage achieved. PageParams saleflag chooses between salable and
 * unsalable goods. It decides which permissions apply and which grid configuration is loaded.
 * Handlers reload the grid with new dates, settings, unit or input parameters. doSummaryChanged
 * recomputes the percentage footer after filtering and date changes, because a ratio cannot be
 * taken from a column sum.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Sale
{
    public class SaleCxZxCxAction : ReportBasePager<SaleCxZxCxForm, SaleCxZxCxServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// saleflag "1" selects the salable-goods permission; any other value selects the unsalable
        /// one.
        /// </summary>
        public override bool ExportLimit()
        {
            if (PageParams["saleflag"].ToString() == "1")
            {
                return Limit.LIMIT_SALABLE_PTYPE_EXPORT;
            }
            else
            {
                return Limit.LIMIT_UNSALABLE_PTYPE_EXPORT;
            }
        }
        public override bool PrintLimit()
        {
            if (PageParams["saleflag"].ToString() == "1")
            {
                return Limit.LIMIT_SALABLE_PTYPE_PRINT;
            }
            else
            {
                return Limit.LIMIT_UNSALABLE_PTYPE_PRINT;
            }

        }

        /// <summary>
        /// The percents footer is derived from the column totals, not summed: e.g. qty total 45 and
        /// baseqty total 60 give 45 / 60 * 100 = 75 after rounding to 2 places. Outside the normal
        /// grid state the footer is cleared.
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e) 
        {
            if (Form.grid.XWGridState != XWGridState.正常状态)
            {
                Form.grid.Columns["percents"].Footer = "";
            }
            else
            {
                if (Form.grid.Columns["qty"].SummaryValue != null && Form.grid.Columns["baseqty"].SummaryValue!=null)
                {
                    decimal a = Form.grid.Columns["qty"].SummaryValue.Value;
                    decimal b = Form.grid.Columns["baseqty"].SummaryValue.Value;
                    decimal c = 0;

                    // A zero total on either side shows 0 instead of dividing, so a zero baseqty
                    // never reaches the division.
                    if (a == 0 || b == 0)
                    {
                        Form.grid.Columns["percents"].Footer = "0";
                        Form.grid.Columns["percents"].SummaryText = "0";
                        Form.grid.Columns["percents"].SummaryValue = 0;
                    }
                    else
                    {
                        c = Math.roundTo(a / b * 100, 2);

                        // The cast requires the percents column to be a NumberColumn in the
                        // layout.
                        NumberColumn column = (NumberColumn)Form.grid.Columns["percents"];
                        column.SummaryValue = c;
                        column.SummaryText = c.toString();
                    }
                }
                else
                {
                    Form.grid.Columns["percents"].Footer = "";
                    Form.grid.Columns["percents"].SummaryText = null;
                    Form.grid.Columns["percents"].SummaryValue = null;
                }
            }
        }
        /// <summary>
        /// Passes the pager's live query parameters to the settings dialog and reloads the grid
        /// with what the dialog saves.
        /// </summary>
        public void doConfig(object sender, EventArgs e)
        {
            IHashObject hashParams = Form.grid.Pager.QueryParams;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleCxZxJsConfigAction));
            hashParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject newParams = action.Form.SaveData();
                Form.grid.Pager.Refresh(newParams);
            };
        }

        public void doFilterTwoPtype(object sender, EventArgs e)
        {
            // Filtering changes the visible totals, so the percentage footer is recomputed right
            // after it.
            new FilterTraveler("ptype").PtypeNoEntryCodeFilter(Form.grid);
            doSummaryChanged(sender, e);
        }


        /// <summary>
        /// Picks a date range in a modal dialog, then updates the date hint and date fields and
        /// reloads with just the two dates.
        /// </summary>
        public void doSelDate(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject newParams = action.Form.SaveData();
                IHashObject temp = new HashObject();

                temp["startdate"] = newParams["startdate"];
                temp["enddate"] = newParams["enddate"];
                Form.datehint.Text = "（" + newParams["startdate"] + "至" + newParams["enddate"]+"）";
                Form.startdate.Value = newParams["startdate"];
                Form.enddate.Value = newParams["enddate"];
                Form.grid.Pager.Refresh(temp);
                this.doSummaryChanged(sender, e);
            }
            ;
        }

        /// <summary>
        /// The three comma lists are parallel by position: e.g. the third label (按销售达成率) sorts by
        /// percents with value 2. The default item 0 sorts by qty, and the tip says sorting is
        /// descending unless the ascending option is chosen.
        /// </summary>
        public void doSort(object sender, EventArgs e)
        {
            string htStr="按实际销售数量排序,按销售基数,按销售达成率,按采购数量,按本期库存,按上期库存";
            string ItemName="qty,baseqty,percents,buyqty,gstock,gstock1";
            string ItemValue="0,1,2,3,4,5";
            string tipStr="选中即按升序排列（缺省按降序排列）",
            defaultItem="0";
            new SortNormalTraveler(htStr,ItemName,ItemValue,tipStr,defaultItem).Sort(Form.grid); 
        }

        /// <summary>
        /// Picks grid configuration 1 for salable goods and 2 otherwise; a missing saleflag counts
        /// as "1".
        /// </summary>
        public void doLoading(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("saleflag", "1") == "1")
                Form.grid.ConfigID = 1;
            else
                Form.grid.ConfigID = 2;
        }

        /// <summary>
        /// 刷新表格数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Reopens the input dialog prefilled with the form's saved data plus notre = 1, then
            // rebuilds the query from what is confirmed.
            IHashObject hashParams = new HashObject();

            hashParams = Form.SaveData();
            hashParams["notre"] = 1;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleCxZxInputAction));
            action.PageParams = hashParams;

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject temp = action.Form.SaveData();
                // usercode and fullname are blanked before the new parameters are used.
                temp["usercode"] = "";
                temp["fullname"] = "";
                Form.datehint.Text = "(" + temp["startdate"].ToString() + "至" + temp["enddate"].ToString() + ")";

                // An empty or missing kfullname means no warehouse filter, so the label names all
                // warehouses.
                if (string.IsNullOrEmpty(temp.GetValue<string>("kfullname")))
                {
                    Form.ktype.Text = "全部仓库";
                }
                else
                {
                    Form.ktype.Text = temp["kfullname"].ToString();
                }
                // Replacing PageParams means later calls to ExportLimit, PrintLimit, doLoading and
                // doonchange read the newly entered saleflag and other values.
                this.PageParams = temp;
                GridPagerRefresh.doGridPagerRefresh(temp, null, null, Form.grid);
            };

           
        }

        /// <summary>
        /// Writes the chosen unit into PageParams itself (not a copy), so later refreshes built
        /// from PageParams keep the unit.
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject hashParams = this.PageParams;
            hashParams["unitconvert"] =  Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(hashParams);
        }
        public SaleCxZxCxAction(SaleCxZxCxForm form) : base(form) { }

        public SaleCxZxCxAction() { }

        /// <summary>
        /// The form layout is read from the Sale/SaleCxZxCx.gaml file.
        /// </summary>
        protected override SaleCxZxCxForm CreateForm()
        {
            return GamlReader.LoadForm<SaleCxZxCxForm>("Sale/SaleCxZxCx.gaml");
        }
    }
}
