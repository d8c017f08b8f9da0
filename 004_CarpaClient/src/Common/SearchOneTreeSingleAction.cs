/*
 * Drives a single-select picker over a tree of basic-info records, where the page parameter
 * "strflag" decides which kind of record the grid shows. On loading, doFormLoading picks which of
 * the first three grid columns is visible and sets the typeid column's TypeName and the grid's
 * ConfigID from strflag. doQuery and doFilter refresh the grid pager with field searches or a
 * filter string, and show or hide the previous and next buttons to match. Double-click and Enter
 * either descend into a row that has children through btnNext or hand a leaf row to doConfirm.
 * doConfirm checks the selection, copies its fields into the form's result controls and then
 * closes through DoOk.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaServer.Common;
using SelneFen.Common;

#endregion
namespace CarpaClient.Common
{
    public class SearchOneTreeSingleAction : PageAction<SearchOneTreeSingleForm,SearchOneTreeSingleServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Runs its checks in order before accepting the row; any failing CheckError stops here
        /// with a message, and the later checks read fields such as isselfverify, sfyear and
        /// sfperiod from the selected row.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject m_Info = Form.grid.SelectedRowData;
            // Fails with an error message when no grid row is selected.
            UIUtils.CheckError(m_Info == null, "请选择基本信息！");
            //分支机构建账
            UIUtils.CheckError(SysData.IfSType && ((string)this.PageParams.GetValue<string>("durl", "")).ToString() == "AccountingPeriod.gaml" && m_Info["isselfverify"].ToString() == "0", "请选择独立核算分支机构！");
            var m_PageParams = Form.PageParams.Clone();
            //非辅助核算列表添加往来科目
            if (m_PageParams["strflag"].ToString().ToUpper() == "B" || m_PageParams["strflag"].ToString().ToUpper() == "J" || m_PageParams["strflag"].ToString().ToUpper() == "G")
            {
                // For strflag B, J or G, a row whose typeid is "00001" or "00002" is ignored
                // without any message: the method returns, nothing is copied and the picker stays
                // open.
                if (m_Info["typeid"].ToString() == "00001" || m_Info["typeid"].ToString() == "00002") return;
            }
            //添加启用子系统时的限制
            UIUtils.CheckError(m_PageParams.GetValue<string>("tag", string.Empty) == "delini" && m_PageParams.GetValue<string>("strflag", string.Empty).ToUpper() == "S" && (m_Info.GetValue<int>("sfyear") == 0 || m_Info.GetValue<int>("sfperiod") == 0), "请先设置当前分支机构的启用期间，再执行当前操作！");
            // sonnum is the row's child count; zero marks a leaf, which is accepted, while a row
            // with children makes this confirm act as Next and descend into it.
            if (m_Info.GetValue<int>("sonnum") == 0)
            {
                // typeid and fullname are read through the indexer with no fallback, unlike the
                // fields below, which default to an empty string or 0 when absent.
                Form.typeid.Value = m_Info["typeid"].ToString();
                Form.fullname.Value = m_Info["fullname"].ToString();
                Form.husercode.Value = m_Info.GetValue<string>("usercode","");
                Form.stypeid.Value = m_Info.GetValue<string>("stypeid","");
                Form.sfullname.Value = m_Info.GetValue<string>("sfullname", "");
                Form.serialcount.Value = m_Info.GetValue<int>("serialcount", 0);
                Form.ifserial.Value = m_Info.GetValue<int>("ifserial", 0);
                // Called only after every result control is filled, so the values are already in
                // place when the form finishes.
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }
        /// <summary>
        /// Does nothing without a selection; a row with sonnum above 0 descends through btnNext,
        /// and any other row goes through doConfirm and its checks.
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject m_Info = Form.grid.SelectedRowData;
            if (m_Info == null) return;
            else if (Convert.ToInt32(m_Info["sonnum"].ToString()) > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
        }
        /// <summary>
        /// Same branching as the double-click handler, with sonnum converted directly instead of
        /// through its string form.
        /// </summary>
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            IHashObject m_Info = Form.grid.SelectedRowData;
            if (m_Info == null) return;
            else if (Convert.ToInt32(m_Info["sonnum"]) > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
            // Reached only when a row was selected; with no selection the method returns earlier
            // and the Enter event stays uncancelled.
            e.Cancel = true;
        }
        /// <summary>
        /// Makes exactly one of the first three columns visible: column 1 for strflag P, column 2
        /// for WCI, and column 0 for every other value.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            if (PageParams["strflag"].ToString().ToUpper() == "P")
            {
                ((XWBaseInfoColumn)Form.grid.Columns[0]).IsVisible = false;
                ((XWBaseInfoColumn)Form.grid.Columns[1]).IsVisible = true;
                ((XWBaseInfoColumn)Form.grid.Columns[2]).IsVisible = false;
            }
            else if (PageParams["strflag"].ToString().ToUpper() == "WCI")
            {
                ((XWBaseInfoColumn)Form.grid.Columns[0]).IsVisible = false;
                ((XWBaseInfoColumn)Form.grid.Columns[1]).IsVisible = false;
                ((XWBaseInfoColumn)Form.grid.Columns[2]).IsVisible = true;
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns[0]).IsVisible = true;
                ((XWBaseInfoColumn)Form.grid.Columns[1]).IsVisible = false;
                ((XWBaseInfoColumn)Form.grid.Columns[2]).IsVisible = false;
            }
            // The same column object as the one reached by name in the cases below; cases that
            // also remap its data field use this variable.
            XWBaseInfoColumn m_Column = (XWBaseInfoColumn)Form.grid.Columns["typeid"];
            // Matching is case-insensitive because of ToUpper; a strflag outside the listed cases
            // leaves the column's TypeName and the grid's ConfigID as loaded from the layout.
            switch (PageParams["strflag"].ToString().ToUpper())
            {
                case "P":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "ptype";
                    Form.grid.ConfigID = 1;
                    break;
                case "B":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "btype";
                    Form.grid.ConfigID = 2;
                    break;
                case "J":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "jtype";
                    Form.grid.ConfigID = 3;
                    break;
                case "G":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "gtype";
                    Form.grid.ConfigID = 4;
                    break;
                case "E":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "etype";
                    Form.grid.ConfigID = 5;
                    break;
                // SK, KS and K all share the ktype setup and ConfigID 6.
                case "SK":
                case "KS":
                case "K":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "ktype";
                    Form.grid.ConfigID = 6;
                    break;
                case "D":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "dtype";
                    Form.grid.ConfigID = 7;
                    break;
                // This case, and FY, FYB/SR/SRB and GDZC below, switch the column's data field,
                // the grid's parent-id parameter and its type-id field from typeid to ntypeid.
                case "A":
                    m_Column.TypeName = "atype";
                    m_Column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 8;
                    break;
                case "FY":
                    m_Column.TypeName = "fy";
                    m_Column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 9;
                    break;
                // Three flags share the atypeall setup and ConfigID 10.
                case "FYB":
                case "SR":
                case "SRB":
                    m_Column.TypeName = "atypeall";
                    m_Column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 10;
                    break;
                case "GDZC":
                    m_Column.TypeName = "zc";
                    m_Column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 11;
                    break;
                case "AREA":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "areatype";
                    Form.grid.ConfigID = 12;
                    break;
                case "S":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "stype";
                    Form.grid.ConfigID = 13;
                    break;
                case "WC":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "wctype";
                    Form.grid.ConfigID = 14;
                    break;
                case "WCI":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "wcitype";
                    Form.grid.ConfigID = 15;
                    break;
                case "WI":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "witype";
                    Form.grid.ConfigID = 16;
                    break;
            }
        }
        /// <summary>
        /// Starts from a clone of the pager's current query parameters, so entries not overwritten
        /// here are kept while the shared object itself stays untouched.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["usercode"] = Form.usercode.Value;
            queryParams["fullname"] = Form.pfullname.Value;
            queryParams["entrycode"] = Form.entrycode.Value;
            queryParams["dwgno"] = Form.dwgno.Value;
            queryParams["area"] = Form.area.Value;
            queryParams["type"] = Form.type.Value;
            queryParams["generaltype"] = Form.generaltype.Value;
            queryParams["generaldwgno"] = Form.generaldwgno.Value;
            // Clears the filter so that a field search replaces any filter text sent by an earlier
            // doFilter.
            queryParams["filter"] = string.Empty;
            Form.grid.Pager.Refresh(queryParams, () =>
            {
                if ((string)queryParams["filter"].ToString() == "")
                {
                    // Hides the previous and next buttons while any search field is filled and
                    // shows them when all fields are empty.
                    if (CanNotView())
                    {
                        Form.btnPre.IsVisible = false;
                        Form.btnNext.IsVisible = false;
                    }
                    else
                    {
                        Form.btnPre.IsVisible = true;
                        Form.btnNext.IsVisible = true;
                    }
                }
            });
        }
        /// <summary>
        /// Returns true as soon as any of the eight search fields holds a non-empty value, and
        /// false only when all eight are empty.
        /// </summary>
        public bool CanNotView()
        {
            if (Form.usercode.Value.ToString() != "" || Form.pfullname.Value.ToString() != "" || Form.entrycode.Value.ToString() != "" || Form.dwgno.Value.ToString() != "" || Form.area.Value.ToString() != "" || Form.type.Value.ToString() != "" || Form.generaltype.Value.ToString() != "" || Form.generaldwgno.Value.ToString() != "") return true;
            else return false;

        }

        public void doFilter(object sender, EventArgs e)
        {
            string m_filterStr = Convert.ToString(Form.filter.Value);
            // Both navigation buttons are shown only when the filter text is null or empty.
            Form.btnPre.IsVisible = Form.btnNext.IsVisible = string.IsNullOrEmpty(m_filterStr);
            // Uses a fresh parameter object instead of a clone, so field searches from an earlier
            // doQuery are not carried into this refresh, and strbaseid is reset to empty.
            IHashObject m_params = new HashObject();
            m_params["strbaseid"] = string.Empty;
            m_params["filter"] = m_filterStr;
            m_params["iscombination"] = Form.iscombination.Value;
            Form.grid.Pager.Refresh(m_params);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // Shows the navigation buttons only when the filterstr page parameter is empty,
            // matching the rule doFilter uses for typed filter text.
            Form.btnPre.IsVisible = string.IsNullOrEmpty(PageParams["filterstr"].ToString());
            Form.btnNext.IsVisible = string.IsNullOrEmpty(PageParams["filterstr"].ToString());
        }
        public SearchOneTreeSingleAction(SearchOneTreeSingleForm form)
            : base(form)
        {
        }
        public SearchOneTreeSingleAction() { }
        /// <summary>
        /// Builds the picker from its GAML layout file.
        /// </summary>
        protected override SearchOneTreeSingleForm CreateForm()
        {
            return GamlReader.LoadForm<SearchOneTreeSingleForm>("Common/SearchOneTreeSingle.gaml");
        }
    }
}
