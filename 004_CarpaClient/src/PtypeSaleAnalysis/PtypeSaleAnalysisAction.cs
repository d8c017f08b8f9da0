namespace CarpaClient.PtypeSaleAnalysis
{
    using Carpa.Collections;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections.Generic;
    using Galbenia.Windows.Gaml;
    using CarpaServer.PtypeSaleAnalysis.Proxy;

    /// <summary>
    /// 指定品类销售分析 (menu LIMIT_SINGLE_PTYPE_ANLI_QUERY): the sales analysis of one product, the
    /// sale-side twin of PtypeBuyAnalysisAction, paged through ReportBasePager.
    /// </summary>
    public class PtypeSaleAnalysisAction : ReportBasePager<PtypeSaleAnalysisForm, PtypeSaleAnalysisServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // PageParams must contain ptypefullname and pttypefullname; a missing key here fails
            // before the page is shown.
            base.Form.ptypefullname.Text = base.PageParams["ptypefullname"].ToString();
            // An empty category name is shown as "全部商品", meaning no category filter.
            base.Form.pttypefullname.Text = (base.PageParams["pttypefullname"].ToString() == "") ? "全部商品" : base.PageParams["pttypefullname"].ToString();
            // ifcostlimit tells the report whether the user may see cost prices: "1" allowed, "0"
            // not.
            base.Form.ifcostlimit.Value = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SINGLE_PTYPE_ANLI_QUERY_PRINT;
        }
        public void doSelPType(object sender, EventArgs e)
        {
      
            var action = ObjectFactory.Create<PageAction>(typeof(PtypeSaleAnalysisInputAction)); 
            action.PageParams["notre"] = 1; 
            action.ExecuteModal();
            // On OK, the dialog values are merged into PageParams so later refreshes keep the new
            // product and category.
            action.Form.Ok += (sender1, e1) =>
            { 
                var data = action.Form.SaveData();
                data.CopyTo(this.PageParams);
                base.Form.ptypefullname.Text = this.PageParams["ptypefullname"].ToString();
                base.Form.pttypefullname.Text = (this.PageParams["pttypefullname"].ToString() == "") ? "全部商品" : this.PageParams["pttypefullname"].ToString(); 
                // Passes ptypeid and pttypeid to the grid query under the names chvPTypeID and
                // chvPtTypeID, matched by position in the two lists.
                GridPagerRefresh.doGridPagerRefresh(this.PageParams, "ptypeid,pttypeid", "chvPTypeID,chvPtTypeID", base.Form.grid); 

            };

        }
    
        public PtypeSaleAnalysisAction(PtypeSaleAnalysisForm form) : base(form)
        {
        }
        public PtypeSaleAnalysisAction()
        {
        }
    
        protected override PtypeSaleAnalysisForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeSaleAnalysisForm>("PtypeSaleAnalysis/PtypeSaleAnalysis.gaml");
        }   
    
    }
}
