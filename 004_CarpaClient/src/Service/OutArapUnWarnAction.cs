/*
 * Lists warning rows, each carrying a delayid and typeid, and offers two actions on the selected
 * row. Both actions call Service.Reset and refresh the grid only when the callback reports
 * success. Reset takes today's date and the grid's current "type" query value, while delay takes a
 * date chosen in a DelayWarnSetAction dialog and a fixed type of 6.
 */
using System;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class OutArapUnWarnAction : PageAction<OutArapUnWarnForm, OutArapUnWarnServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public OutArapUnWarnAction(OutArapUnWarnForm form)
            : base(form)
        {

        }
        public OutArapUnWarnAction()
            : base()
        {
        }

        protected override OutArapUnWarnForm CreateForm()
        {
            return GamlReader.LoadForm<OutArapUnWarnForm>("Service/OutArapUnWarn.gaml");
        }

        /// <summary>
        /// Returns with no call when no row is selected.
        /// </summary>
        internal void doReset(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) { return; }
            int delayid = data.GetValue<int>("delayid");
            // The type comes from the pager's current query parameters, not from the row.
            int dtype = Form.grid.Pager.QueryParams.GetValue<int>("type");
            string dtypeid = data.GetValue<string>("typeid");
            int ifdelay = 2;

            // The first argument is 2 here and 1 in doDelay; ifdelay is 2 in both.
            Service.Reset(2,delayid, dtype, dtypeid, ifdelay, DateTime.Today.ToString("yyyy-MM-dd"),
                (re) =>
                {
                    if (re)
                    {
                        Form.grid.Pager.Refresh();
                    }
                });
            
        }

        internal void doDelay(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) { return; }
            var page = new DelayWarnSetAction();
            page.ExecuteModal();
            // The handler captures data, the row that was selected before the dialog opened, and
            // reads the chosen delaydate from the dialog's form.
            page.Form.Ok += (sender1, e1) => 
            {
                IHashObject pdata = page.Form.SaveData();
                string delaydate = pdata.GetValue<string>("delaydate");
                string dtypeid = data.GetValue<string>("typeid");
                int ifinsert = 1;
                int delayid = data.GetValue<int>("delayid");
                int dtype = 6;
                int ifdelay = 2;
                Service.Reset(ifinsert,delayid,dtype,dtypeid,ifdelay, delaydate,(re) => 
                    {
                    if (re)
                    {
                        Form.grid.Pager.Refresh();
                    }
                    });
            };

        }

    }
}
