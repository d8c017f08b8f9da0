using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// Single pick of a basic record of another account set (BeyondYearBaseSelector's single page),
    /// browsed level by level: after OK RowData holds the chosen row and RawData that row under its
    /// typeid, as the multi-pick page BeyondYearBaseInfoAction returns them.
    /// </summary>
    public class BeyondYearBaseInfoSingleAction : PageAction<BeyondYearBaseInfoSingleForm, BeyondYearBaseInfoServiceProxy>
    {
        public IHashObject RowData { get; set; }

        public IHashObject RawData { get; set; }

        public BeyondYearBaseInfoSingleAction(BeyondYearBaseInfoSingleForm form) : base(form) { }
        public BeyondYearBaseInfoSingleAction() : base() { }

        protected override BeyondYearBaseInfoSingleForm CreateForm()
        {
            return GamlReader.LoadForm<BeyondYearBaseInfoSingleForm>("ReportSelectorBase/BeyondYearBaseInfoSingle.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            RowData = new HashObject();
            RawData = new HashObject();
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // A filter passed in gives flat search results, which are not browsed by level.
            _SetBtnIsVisible(string.IsNullOrEmpty(PageParams.GetValue<string>("filter")));
        }

        internal void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);
            _SetBtnIsVisible(string.IsNullOrEmpty(filter));
            IHashObject refreshParams = new HashObject();
            refreshParams["filter"] = filter;
            Form.grid.Pager.Refresh(refreshParams);
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doRowDbClick(sender, e);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // A row with children opens its next level instead of being chosen.
            if (rowData.GetValue<int>("sonnum", 0) > 0)
            {
                Form.btnNext.DoClick();
            }
            else doConfirm(sender, e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            RowData.Clear();
            RawData.Clear();

            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // A parent row can be chosen only when the "isselectfather" page parameter is true;
            // otherwise OK descends a level.
            if (rowData.GetValue<int>("sonnum", 0) > 0 &&
                !PageParams.GetValue<bool>("isselectfather", false))
            {
                Form.btnNext.DoClick();
            }
            else
            {
                RowData = rowData;
                RawData.Add(rowData.GetValue<string>("typeid"), rowData);
                Form.DoOk();
            }
        }

        private void _SetBtnIsVisible(bool flag)
        {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }
    }
}
