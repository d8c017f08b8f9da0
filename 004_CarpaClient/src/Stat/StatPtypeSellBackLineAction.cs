/*
 * Drives a paged sales-return report for one product grouping. The form is loaded from its GAML
 * layout, and the date boxes are filled from the page parameters it was opened with. Those same
 * parameters are reused to refresh the grid when the unit choice changes and to seed the detail
 * page opened from a grid row. Export and print are each gated by a permission flag from Limit.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    
    public class StatPtypeSellBackLineAction : ReportBasePager<StatPtypeSellBackLineForm, StatPtypeSellBackLineServiceProxy>
    {
        public StatPtypeSellBackLineAction(StatPtypeSellBackLineForm form)
            : base(form)
        {
        }

        public StatPtypeSellBackLineAction()
        {
        }

        protected override StatPtypeSellBackLineForm CreateForm()
        {
            return GamlReader.LoadForm<StatPtypeSellBackLineForm>("Stat/StatPtypeSellBackLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // PageParams must already hold startDate and endDate when Initialize runs; here they
            // only fill the display boxes and do not change the query.
            this.Form.startdate.Text = PageParams["startDate"].ToString();
            this.Form.enddate.Text = PageParams["endDate"].ToString();
        }

        public override bool ExportLimit()
        {
           return Limit.LIMIT_PTYPE_SALE_SUM_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_SALE_SUM_QUERY_PRINT;
        }


        //表格事件：rowMouseEnter
       public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
       {
               new SetTipLineTraveler().Set(sender,e);
       }

       public void doShowDetail(object sender, EventArgs e)
       {
           PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction));
           IHashObject obj=new HashObject();
           obj["KTypeID"] = PageParams["ktypeid"].ToString();
           obj["Stypeid"] = PageParams["stypeid"].ToString();
           // Fixed filter values for the detail query are set before PageParams is copied in, so
           // the detail page receives both the report's own parameters and these settings.
           obj["notre"] = 1;
           obj["chkDx"] = 0;
           obj["chkPf"] = 0;
           obj["ShowBillType"] = "0";
           obj["inputtype"] = PageParams["inputType"];
           obj["urltype"] = "sellback";
           PageParams.CopyTo(obj);
           action.PageParams = obj;
           // chkRed goes onto the grid pager's query parameters rather than into obj, so the
           // detail traveler can read it from the grid it is given.
           this.Form.grid.Pager.QueryParams["chkRed"] = PageParams["chkRed"];
           new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, action, this.Form.Action);
       }

       public void doonchange(object sender, EventArgs e)
       {
           // The unit choice is written into PageParams before the refresh, so the reloaded grid
           // and any detail page opened afterwards both use the new unit.
           PageParams["unitType"] = this.Form.unit.Value;
           this.Form.grid.Pager.Refresh(PageParams);
       }
    }
}
