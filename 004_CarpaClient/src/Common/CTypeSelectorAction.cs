/*
 * Runs a tree-shaped unit picker. Initialize hides the previous and next layer buttons when a
 * FilterStr page parameter is given. doFilter reloads the grid from an empty parid with the filter
 * text. A row double-click either returns a leaf row or steps down into that row's children.
 * Returned rows go into ReturnRowData and are added to ReturnRowDataList, stamped with the form's
 * BTypeLx value. HasSearched, XWGrid, ParentIdParam and TypeName expose this page's state through
 * the two selector-page interfaces.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.AC;
using System.Collections;

namespace CarpaClient.Common
{
    public class CTypeSelectorAction : PageAction<CTypeSelectorForm, CTypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        private bool ishave = false;
        public IHashObject ReturnRowData
        {
            get;
            set;
        }
        public IList ReturnRowDataList
        {
            get;
            set;
        }

        #region ToBeAdded Methods and Constructors

        public CTypeSelectorAction(CTypeSelectorForm form)
            : base(form)
        {
        }
        public CTypeSelectorAction()
        {
        }

        #endregion
        public override void Initialize()
        {
            base.Initialize();
            // The list is recreated on each Initialize, so rows collected during an earlier
            // opening are dropped.
            ReturnRowDataList = new HashObjectList();
            var FilterStr = PageParams.GetValue<string>("FilterStr");
            // Layer buttons only show while browsing without a filter: a FilterStr of "abc" hides
            // both buttons, while a null or empty value shows them.
            bool visible = string.IsNullOrEmpty(FilterStr);
            Form.btnPre.IsVisible = visible;
            Form.btnNext.IsVisible = visible;
        }
        internal void doRowDbl_Click(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            // A row whose sonnum is not above zero is treated as a leaf and returned. Any positive
            // count sends the click one layer down through the next button instead.
            if (!(rowData.GetValue<int>("sonnum") > 0))/*不具有下级*/
            {
                ReturnRowData = rowData;
                // The row object itself is tagged with the current BTypeLx before it is stored, so
                // the caller can tell which kind of type it came from.
                rowData["btypelx"] = Form.BTypeLx.Value;
                ReturnRowDataList.Add(rowData);
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }
        internal void doRowMouseEnter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// doFilter sets this flag and nothing here clears it, so HasSearched stays true once any
        /// filter has run.
        /// </summary>
        bool flag = false;
        public bool HasSearched
        {
            get { return this.flag; }
        }
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }
        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }
        public string TypeName
        {
            get
            {
                // A missing or empty BTypeLx gives "btype", "1" gives "bktype", and any other
                // value such as "2" gives "bgtype".
                string btypelx = PageParams.GetValue<string>("BTypeLx", "");
                if (btypelx == "")
                    return "btype";
                return btypelx == "1" ? "bktype" : "bgtype";
            }
        }
        internal void doAddBtype(object sender, EventArgs e)
        {
        }
        internal void doBtnSelectClick(object sender, EventArgs e)
        {
          
        }

        internal void doFilter(object sender, EventArgs e)
        {
            var filter = Convert.ToString(Form.filter.Value);
            var pre = Form.btnPre;
            var next = Form.btnNext;
            pre.IsVisible = string.IsNullOrEmpty(filter);
            next.IsVisible = string.IsNullOrEmpty(filter);

            // An empty filter clears the layer state before the refresh. The refresh always starts
            // at an empty parid, and the layer is cleared again afterwards whatever the filter is.
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();
            IHashObject parms = new HashObject();
            parms["parid"] = "";
            parms["filter"] = filter;
            Form.grid.Pager.Refresh(parms);
            Form.grid.ClearLayer();
            flag = true;
          
        }
        protected override CTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CTypeSelectorForm>("Common/CTypeSelector.gaml");
        }
    }
}
