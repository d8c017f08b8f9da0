/*
 * Drives an item sales search report page whose grid is paged by the base pager. Initialize fills
 * the header from PageParams. Each handler then rebuilds a query and refreshes the grid, or opens
 * another page. doShowDetail opens a detail page for the selected row once a date range is chosen.
 * doGridPagerRefresh reopens the input dialog and, when it returns Ok, writes the new criteria
 * back into both the header and PageParams before refreshing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Sale.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    public class PtypeItemSaleSearchAction : ReportBasePager<PtypeItemSaleSearchForm, PtypeItemSaleSearchServiceProxy>
    {
        public PtypeItemSaleSearchAction(PtypeItemSaleSearchForm form)
            : base(form)
        {
        }
        
        public PtypeItemSaleSearchAction()
        {
        }
        /// <summary>
        /// Export and print permission for this report come from its own Limit flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_FREEITEM_SALE_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_FREEITEM_SALE_SEARCH_PRINT;
        }
        public override void Initialize()
        {
            base.Initialize();   

           
            // The header is filled from PageParams; an empty sfullname falls back to a fixed
            // label, and the branch field shows only when SysData.IfSType is set.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();  
            Form.stype.Text = PageParams["sfullname"].ToString()==""?"所辖分支机构":  PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.dtypeid.Value = PageParams["dtypeid"].ToString();
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new helper is built on every row mouse enter to set that row's tooltip.
            var setTipLineTraveler = new SetTipLineTraveler();
            setTipLineTraveler.Set(sender, e);
        } 
        public void doShowDetail(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected.
            if (null == row) return;
            var data = new HashObject();
            // The detail page receives qx set to 1 plus the row's item_id and iscombined, as
            // strings.
            data["qx"] = 1;
            data["item_id"] = row["item_id"].ToString();
            data["iscombined"] = row["iscombined"].ToString();
            var s = ObjectFactory.Create<PageAction>(typeof(PtypeItemSaleDetailAction));
            s.PageParams = data;

            // This callback starts from the grid's current query params via Clone, narrows parid
            // to the row's ptypeid and replaces both dates with the chosen range.
            CommonHelper.DateRangResult qry = (startdate, enddate) =>
            {
                var qp = Form.grid.Pager.QueryParams.Clone();
                qp["parid"] = row["ptypeid"];

                qp["startdate"] = DateToStr.doDateToStr(startdate,"");
                qp["enddate"] = DateToStr.doDateToStr(enddate, "");
                // The query params are merged into the detail page's params only after the dates
                // are picked, and the page then opens as an MDI window.
                qp.CopyTo(s.PageParams);


                s.ExecuteMDI();
            };
            // The detail page opens only if GetDateRange invokes the callback.
            CommonHelper.GetDateRange(qry);
        }
        public void doQueryCond(object sender, EventArgs e)
        {
			CommonHelper.GetBasePtypeItemFilterRange("ptype", (usercode, fullname, itemname) =>
            {
				var c = new HashObject();
				// Each typed value is wrapped in "%" wildcards, and an empty value becomes "%"
				// alone, which matches everything.
				if (usercode != "") {
					c ["usercode"] = "%" + usercode + "%";
				} else {
					c ["usercode"] = "%";
				}
				if (fullname != "") {
					c ["fullname"] = "%" + fullname + "%";
				} else {
					c ["fullname"] = "%";
				}
				if (itemname != "") {
					c ["itemname"] = "%" + itemname + "%";
				} else {
					c ["itemname"] = "%";
				}
               // For example, usercode "A01", an empty fullname and itemname "red" refresh the
               // grid with "%A01%", "%" and "%red%", and with no other keys.
               Form.grid.Pager.Refresh(c);
            });
        }

       public void onChangeSelected(object sender, EventArgs e)
       {
           // The current form values plus the selected unit become the new query.
           var c = Form.SaveData();
           c["unitvalue"] = Form.unit.Value;
           Form.grid.Pager.Refresh(c);
       }

       
       public void doGridPagerRefresh(object sender, EventArgs e)
       {
           
           // The dialog gets a copy of PageParams, and notre is set only on that copy, so
           // PageParams itself stays unchanged until Ok.
           var c = new HashObject();
           PageParams.CopyTo(c);
           c["notre"] =1;
           var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.PtypeItemSaleSearchInputAction));
           action.PageParams = c;
           action.ExecuteModal();


           // On Ok, the dialog's values update the header and overwrite PageParams; PageParams is
           // then copied back into d, so the refresh sees the merged set.
           action.Form.Ok+= (sender1, e1) =>
           {
               var d = action.Form.SaveData();
               Form.startdate.Text = d.GetValue<string>("startdate");
               Form.enddate.Text = d.GetValue<string>("enddate");
               Form.stype.Text = d.GetValue<string>("sfullname")=="" ? "所辖分支机构":d.GetValue<string>("sfullname");
               Form.stype.IsVisible = SysData.IfSType;
               d.CopyTo(PageParams);

               PageParams.CopyTo(d);
               GridPagerRefresh.doGridPagerRefresh(d, null, null, Form.grid);

           };
       }
        protected override PtypeItemSaleSearchForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeItemSaleSearchForm>("Sale/PtypeItemSaleSearch.gaml");
        }
    }
}
