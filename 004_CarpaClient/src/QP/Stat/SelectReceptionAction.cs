/*
 * Drives a two-grid selection page. grid1 lists bills filtered by code, date range and type
 * fields, and grid2 shows details for the bills named by billnumberid. Refreshing grid1 ends by
 * reloading grid2 from the row selected in grid1. The bind handlers mark rows as selected before
 * they are shown, and doConfirm closes the form through DoOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.QP.Stat
{
    public class SelectReceptionAction : PageAction<SelectReceptionForm, CarpaServer.QP.Stat.Proxy.SelectReceptionServiceProxy>
    {
        /// <summary>
        /// Comma-separated bill ids whose rows doBindHistoryData marks as selected. An empty string
        /// marks none.
        /// </summary>
        string strBillIds = "";  
        
        public IHashObject ReturnData { get; set; }
        
        public SelectReceptionAction(SelectReceptionForm form) : base(form) { }

        public SelectReceptionAction() { }

        protected override SelectReceptionForm CreateForm()
        {
            return GamlReader.LoadForm<SelectReceptionForm>("QP/Stat/SelectReception.gaml");
        }
        //初始化
        public override void Initialize()
        {
            base.Initialize();

            // The default range runs from the month-processing date to the current date. The stype
            // filter and its grid column show only when SysData.IfSType is on.
            this.Form.startdate.Value = SysData.MonthProcDate;
            this.Form.enddate.Value = SysData.CruDate;
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.grid1.FindColumn("stypeid").IsVisible = SysData.IfSType;

        }
        public void doRefreshIndex()
        {
            // Cloning adds this query's filter values without changing the pager's own parameters.
            IHashObject queryParams = this.Form.grid1.Pager.QueryParams.Clone();
            queryParams["billcode"] = this.Form.billcode.Value;
            queryParams["startdate"] = this.Form.startdate.Value;
            queryParams["enddate"] = this.Form.enddate.Value;
            queryParams["stypeid"] = this.Form.stype.Value;
            queryParams["etypeid"] = this.Form.etype.Value;
            queryParams["dtypeid"] = this.Form.dtype.Value;
            // The callback runs after the reload, so the details follow whichever row is selected
            // then. With no selected row, grid2 is not refreshed.
            this.Form.grid1.Pager.Refresh(queryParams, () =>
                {
                    var rowdata = Form.grid1.SelectedRowData;
                    if (rowdata == null) return;
                    doRefreshMx(rowdata["billnumberid"].ToString()); 
                });
        }

        /// <summary>
        /// This parameter hides the field of the same name, and only the argument is sent as
        /// billids.
        /// </summary>
        public void doRefreshMx(string strBillIds)
        {
            IHashObject queryParams = this.Form.grid2.Pager.QueryParams.Clone();
            queryParams["billids"] = strBillIds;
            this.Form.grid2.Pager.Refresh(queryParams);
        }

        public void doTypeChange(object sender, EventArgs e)
        {
            // Unlike doRefreshIndex, the query comes from the whole form's saved data rather than
            // from the pager's cloned parameters.
            IHashObject queryParams = this.Form.SaveData();

            this.Form.grid1.Pager.Refresh(queryParams, () =>
                {
                    this.doCheckBoxIndex(sender, e);
                });
        }
        public void doCheckBoxIndex(object sender, EventArgs e)
        {
            // With no selected bill row, grid2 is still refreshed, with "-1" as billids.
            string ids = "-1";
            var rowdata = Form.grid1.SelectedRowData;
            if (rowdata != null)
                ids = rowdata["billnumberid"].ToString();
            this.doRefreshMx(ids);
        }
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
        //绑定历史数据
        public void doBindHistoryData(object sender, EventArgs e)
        {
            var objs = (sender as DataGrid).DataSource;
            if (strBillIds != "")
            {
                // Each row's id is compared as a string against every listed id. For example,
                // "5,8" marks the rows whose billnumberid is 5 or 8.
                var arrBillids = strBillIds.Split(',');
                for (int i = 0; i < objs.Count; i++)
                {
                    var obj = (IHashObject)objs[i];
                    for (int j = 0; j < arrBillids.Length; j++)
                    {
                        if (obj["billnumberid"].ToString() == arrBillids[j].ToString())
                        {
                            obj["selected"] = true;
                        }
                    }
                }
            }
        }

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject queryParams = this.Form.PageParams.Clone();
            IList master = this.Form.grid2.SelectedItems;
            IHashObject rowOb = (IHashObject)e.RowData;
            if (rowOb.GetValue<bool>("selected"))
            {
                
            }
           
        }
        public void doLoaded(object sender, EventArgs e)
        {
            // Presets the stype filter's value and its shown text from the page parameters stypeid
            // and sfullname.
            this.Form.stype.Value = base.PageParams.GetValue<string>("stypeid");
            this.Form.stype.Text = base.PageParams.GetValue<string>("sfullname");
        }

        public void doBeforeBind(object sender, EventArgs e)
        {
            var objs = (sender as DataGrid).DataSource;
            for (int i = 0; i < objs.Count; i++)
            {
                IHashObject obj = (IHashObject)objs[i];
                // Rows with notsendqty above zero are marked selected, so a value of 2 sets it.
                // Rows at zero or below keep whatever selected value they already had.
                if (obj.GetValue<decimal>("notsendqty") > 0)obj["selected"] = true;
            }
        }

    }
}
