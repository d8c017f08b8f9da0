/*
 * Backs the template selector popup. doFilter reloads the grid by search text and business type.
 * doConfirm returns the highlighted row as a two-key hash, which
 * TempletByBusinessType.DoSelectorSelected merges into its grid row.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class TempletByBusinessTypeSelectorAction : PageAction<TempletByBusinessTypeSelectorForm, TempletByBusinessTypeSelectorServiceProxy>
    {
        /// <summary>
        /// Storage behind ReturnValue; it stays null until doConfirm runs.
        /// </summary>
        private HashObject hdy;

        public TempletByBusinessTypeSelectorAction(TempletByBusinessTypeSelectorForm form) : base(form)
        {
        }
        public TempletByBusinessTypeSelectorAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doFilter(object sender, EventArgs e)
        {

            IHashObject pageParams = new HashObject();
            pageParams["Search"] = Form.Search.Value;
            pageParams["businesstype"]=Form.BusinessType.Value;
            Form.grid.Pager.Refresh(pageParams);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // An empty row is treated like no row: nothing is returned and the popup stays open.
            if (rowData == null || rowData.Count <= 0)
                return;
            HashObject retHash = new HashObject();
            retHash["atid"] = rowData["atid"];
            // Only two keys are passed back, with fullname renamed to atfullname, so the caller's
            // row gains just atid and atfullname.
            retHash["atfullname"] = rowData["fullname"];
            ReturnValue = retHash;
            Form.DoOk();
        }

        public HashObject ReturnValue
        {
            get { return hdy; }
            // The setter is private, so only doConfirm in this class sets the result.
            private set { hdy = value; }
        }

        protected override TempletByBusinessTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<TempletByBusinessTypeSelectorForm>("Common/TempletByBusinessTypeSelector.gaml");
        }
    }
}
