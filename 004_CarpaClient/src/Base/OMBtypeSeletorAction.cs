/*
 * Handles a layered selector grid for basic records. Confirm, double-click and Enter descend into
 * a record with children (sonnum above zero) by clicking btnNext, or accept a leaf with DoOk.
 * Typing a filter hides the layer buttons and reloads the pager with the filter text. On loading,
 * the columns are configured so the typeid column looks up btype records.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using System.Windows;

namespace CarpaClient.Base
{
    public class OMBtypeSeletorAction : PageAction<OMBtypeSeletorForm, OMBtypeSeletorServiceProxy>
    {
        #region InitializeForm

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion InitializeForm
        #region Operation
        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject rowdata = Form.grid.SelectedRowData;
            UIUtils.CheckError(rowdata == null, "请选择基本信息！");
            var pageparams = Form.PageParams.Clone();
            // For strflag B, J or G, in any letter case, rows with typeid 00001 or 00002 cannot be
            // accepted and confirming does nothing.
            if (pageparams["strflag"].ToString().ToUpper() == "B" ||
                pageparams["strflag"].ToString().ToUpper() == "J" ||
                pageparams["strflag"].ToString().ToUpper() == "G")
            {
                if (rowdata["typeid"].ToString() == "00001" || rowdata["typeid"].ToString() == "00002")
                    return;
            }
            // A row with no children closes the dialog with OK; a row with children opens its next
            // layer instead.
            if (rowdata.GetValue<int>("sonnum") == 0)
            {
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Rows with children go straight to the next layer here, so only leaves reach the
            // strflag check in doConfirm.
            if (Convert.ToInt32(rowdata["sonnum"].ToString()) > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
        }

        public void doEnterPress(object sender, CancelEventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            if (Convert.ToInt32(rowdata["sonnum"]) > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
            // Set after handling so the grid's own Enter processing is cancelled.
            e.Cancel = true;
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Only the first of the first three columns is shown, and grid settings are taken from
            // ConfigID 2.
            Form.grid.Columns[0].IsVisible = true;
            Form.grid.Columns[1].IsVisible = false;
            Form.grid.Columns[2].IsVisible = false;
            XWBaseInfoColumn xwColumn = (XWBaseInfoColumn)Form.grid.Columns["typeid"];
            ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "btype";
            Form.grid.ConfigID = 2;
        }
        public void doFilter(object sender, EventArgs e)
        {
            string s = Convert.ToString(Form.filter.Value);
            XWNextLayerButton nextButton = Form.btnNext;
            XWPrevLayerButton prevButton = Form.btnPre;
            // Layer navigation is offered only while the filter text is empty; filtered results
            // are requested with an empty strbaseid.
            prevButton.IsVisible =
            nextButton.IsVisible = string.IsNullOrEmpty(s) ? true : false;
            HashObject extendData = new HashObject();
            extendData["strbaseid"] = string.Empty;
            extendData["filter"] = s;
            Form.grid.Pager.Refresh(extendData);
        }
        public void doFormLoaded(object sender, EventArgs e)
        {
            // Both layer buttons start hidden when the page was opened with a non-empty filterstr.
            Form.btnPre.IsVisible = string.IsNullOrEmpty(this.PageParams["filterstr"].ToString());
            Form.btnNext.IsVisible = string.IsNullOrEmpty(this.PageParams["filterstr"].ToString());
        }
        #endregion Operation
        #region Constructors
        public OMBtypeSeletorAction(OMBtypeSeletorForm form)
            : base(form)
        {
        }


        public OMBtypeSeletorAction()
        {
        }
        protected override OMBtypeSeletorForm CreateForm()
        {
            return GamlReader.LoadForm<OMBtypeSeletorForm>("Base/OMBtypeSeletor.gaml");
        }
        #endregion Constructors
    }
}
