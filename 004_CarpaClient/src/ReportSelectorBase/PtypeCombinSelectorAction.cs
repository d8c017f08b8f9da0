/*
 * Provides a picker for base-info type rows that returns either the single selected row or, in
 * multi-select mode, one merged row holding comma-joined typeid and fullname values. Initialize
 * reads the "ismore" page parameter, shows the "selected" column when it is set, and creates the
 * shared RowData result object. Double-click and Enter both go to doConfirm, which fills RowData
 * and closes the form through Form.DoOk. The filter box refreshes the grid's pager with the typed
 * text.
 */
using SelneFen;
using SelneFen.Utils;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.ReportSelectorBase;
using CarpaServer.ReportSelectorBase.Proxy;
using CarpaClient.ReportSelectorBase;

namespace CarpaClient.ReportSelectorBase{
    using CarpaClient.Plug;

    public class PtypeCombinSelectorAction : PageAction<PtypeCombinSelectorForm,PtypeCombinSelectorServiceProxy>
    {
        public PtypeCombinSelectorAction(PtypeCombinSelectorForm form):base(form){
        }

        public PtypeCombinSelectorAction()
        {
        }
        
        protected override PtypeCombinSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeCombinSelectorForm>("ReportSelectorBase/PtypeCombinSelector.gaml") ;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The mode flag is read once here and drives both the column visibility below and the
            // branch taken in doConfirm.
            isMore = PageParams.GetValue<bool>("ismore");
            Form.grid.FindColumn("selected").IsVisible = isMore; 
            RowData = new HashObject();
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            doConfirm(sender, e);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose "deleted" field equals 1 are drawn in blue; other rows keep the default
            // colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.TextColor = "#0850f5";
        }

        internal void doEnterPress(object sender, EventArgs e)
        {
            doRowDbClick(sender, e);
        }

        internal void doFilter(object sender, EventArgs e)
        {
            var filter = Convert.ToString(Form.filter.Value);
            var param = new HashObject();
            param["filter"] = filter;

            Form.grid.Pager.Refresh(param);
        }

        bool isMore = false;
        private IHashObject rowData;

        public IHashObject RowData
        {
            get { return rowData; }
            set { rowData = value; }
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // RowData is cleared first so that keys from an earlier confirmation do not carry over
            // into this result.
            RowData.Clear();
            if(isMore)
            {
                CombineBaseInfo();
                Form.DoOk();
            }
            else
            {
                IHashObject selectRowdata = Form.grid.SelectedRowData;
                // In single mode an empty selection just returns and leaves the form open.
                if (selectRowdata == null) return;

                // The grid's own row object becomes the result, replacing the object created in
                // Initialize.
                RowData = selectRowdata;
                Form.DoOk();
            }
        }

        private void CombineBaseInfo()
        {
            IList selectItems = Form.grid.SelectedItems;
            // At least one row must be ticked before the ids are merged.
            UIUtils.CheckError(selectItems.Count == 0, "请选择基本信息！");

            string typeids = "";
            string typenames = "";
            string upperTypeId = "";
            for (int i = 0; i < selectItems.Count; i++)
            {
                IHashObject rowData = selectItems[i] as IHashObject;

                string ss = rowData.GetValue<string>("typeid");

                // The first selected row starts both lists and becomes the prefix that later rows
                // are tested against.
                if(upperTypeId == "")
                {
                    upperTypeId = rowData.GetValue<string>("typeid");
                    typeids = upperTypeId;
                    typenames = rowData.GetValue<string>("fullname");
                }

                // A row is skipped when its typeid equals or begins with the last kept typeid, so
                // order matters: selecting "00001", "0000100001", "00002" in that order gives
                // typeid "00001,00002".
                if(ss != upperTypeId && !ss.StartsWith(upperTypeId))
                {
                    typeids += "," + ss;
                    typenames += "," + rowData.GetValue<string>("fullname");

                    upperTypeId = ss;
                }
            }

            RowData["typeid"] = typeids;
            RowData["fullname"] = typenames;
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
        }
    }
}
