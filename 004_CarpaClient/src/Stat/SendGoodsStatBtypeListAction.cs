/*
 * Drives a paged report of sent goods grouped by trading unit. Initialize shows the date range
 * from the page parameters in a label and masks the cost columns unless cost viewing is allowed;
 * export and print rights come from Limit flags. Row handlers open detail and line drill-downs
 * keyed by dealbtypeid and typeid and colour rows by their status. doGridPagerRefresh reopens the
 * input dialog and, on OK, refreshes the grid and the label with the new criteria.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Common;
using System.Windows;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.ComponentModel;
using SelneFen.Stat;
namespace CarpaClient.Stat
{
    public class SendGoodsStatBtypeListAction : ReportBasePager<SendGoodsStatBtypeListForm, SendGoodsStatBtypeListServiceProxy>
    {
        public SendGoodsStatBtypeListAction(SendGoodsStatBtypeListForm form)
            : base(form)
        {
        }

        public SendGoodsStatBtypeListAction()
        {
        }

        protected override SendGoodsStatBtypeListForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatBtypeListForm>("Stat/SendGoodsStatBtypeList.gaml");
        }

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
            // Missing dates default to empty strings, so with no date parameters the label shows
            // only the parentheses around 至.
            Form.lbldata.Text = "(" + PageParams.GetValue<string>("startDate", "") + "至" +
                PageParams.GetValue<string>("endDate", "") + ")";
            LimitSet();
        }
        

        public void LimitSet()
        {
            // Without LIMIT_CHECKCOSTPRICE, each of the three cost columns gets "****" as its
            // replacement text; otherwise it gets an empty one.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicecosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion Initialize

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }
        #region Action Methods
        public void doFormLoading(object sender, EventArgs e)
        {
            
        }

        internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
        }


        internal void doShowDetail(object sender, EventArgs e)
        {

            DetailTwoTraveler detailTwo = new DetailTwoTraveler("dealbtypeid", "typeid");
            detailTwo.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatBtypeDetailAction)),
                Form.Action);
        }
        // 颜色渲染
        public void doRending(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            // A deleted flag of 1 is tested first, so a deleted red-word row is drawn blue
            // (#0000ff). Red (#ff0000) is used only for rows with redword 2 that are not deleted.
            if ((e.RowData as Carpa.Collections.IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = "#0000ff";
            }
            else if ((e.RowData as Carpa.Collections.IHashObject).GetValue<int>("redword") == 2)
            {
                e.TextColor = "#ff0000";
            }
        }
        internal void doShowLine(object sender, EventArgs e)
        {
            string key = "btype";
            string coverone = "00000";
            LineTwoTraveler lineTwo = new LineTwoTraveler(key, "dealbtypeid", "typeid", coverone);
            lineTwo.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatBtypeLineAction)));
        }
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {

            IHashObject data = new HashObject();
            PageParams.CopyTo(data);
            // The input page receives a copy of the parameters with notre = 1 added, so this
            // page's PageParams stay unchanged until OK is pressed.
            data["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SendGoodsStatInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                // Typeid is blanked before the query is reused. Only for statway byb are the
                // label, PageParams and grid updated, and copying into PageParams lets the next
                // reopen start from these criteria.
                IHashObject typeQuery = action.Form.SaveData();
                typeQuery["typeid"] = "";
                if (typeQuery.GetValue<string>("statway") == "byp")
                {
                }
                else if (typeQuery.GetValue<string>("statway") == "byb")
                {
                    this.Form.lbldata.Text = "(" + typeQuery["startDate"] + "至" + typeQuery["endDate"] + ")";
                    typeQuery.CopyTo(this.PageParams);
                    GridPagerRefresh.doGridPagerRefresh(typeQuery, null, null, Form.grid);
                }
            });
        }
        #endregion change
        internal void doonchange(object sender, EventArgs e)
        {

        }
        #region child table actions
        #endregion
    }

}
