using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 近效期商品查询: the report PTypeJxqInputAction opens (LIMIT_NEAR_VALIDDATE_QUERY); as the
    /// shelf-life report (PTypeBzqCxAction) it reopens its input, tracks a row's batch and sorts.
    /// </summary>
    public class PTypeJxqCxAction : ReportBasePager<PTypeJxqCxForm, PTypeJxqCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("price").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.FindColumn("total").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            if (SysData.Costing == 0)
            {
                Form.grid.FindColumn("price").IsVisible = false;
                Form.grid.FindColumn("total").IsVisible = false;
            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_NEAR_VALIDDATE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NEAR_VALIDDATE_QUERY_PRINT;
        }

        public void doInput(object sender, EventArgs e)
        {
            PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(PTypeJxqInputAction));
            jumpPageAction.ExecuteModal();
        }

        public void doShowPc(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(PTypeBzqCxPcGzAction));
            jumpPageAction.PageParams["ptypeid"] = row["typeid"];
            jumpPageAction.PageParams["ktypeid"] = row["ktypeid"];
            jumpPageAction.PageParams["pc"] = row["goodsnumber"];
            jumpPageAction.PageParams["nType"] = PageParams["ntype"];
            jumpPageAction.PageParams["TS"] = PageParams["ts"];
            jumpPageAction.PageParams["producedate"] = row["producedate"];
            jumpPageAction.PageParams["validdate"] = row["validdate"];
            jumpPageAction.ExecuteModal();
        }

        public void doSort(object sender, EventArgs e)
        {
            var traveler = new SortNormalTraveler("按商品编号排序,按生产日期排序,按仓库名称排序,按效期至排序",
                "b.usercode,b.producedate,b.kfullname,validdate", "0,1,2,3", "选中即按升序排列（缺省按降序排列）", "0");
            traveler.Sort(Form.grid);
        }

        public PTypeJxqCxAction(PTypeJxqCxForm form) : base(form)
        { }

        public PTypeJxqCxAction()
        { }

        protected override PTypeJxqCxForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJxqCxForm>("Stock/PTypeJxqCx.gaml");
        }
    }
}
