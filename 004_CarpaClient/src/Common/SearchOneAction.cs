/*
 * Drives a selection dialog over a paged grid of base records, where the page parameter strflag
 * picks which kind of record is listed. doFormLoading uses strflag to choose which of the first
 * three grid columns shows, and to set the typeid column's TypeName and the grid's ConfigID.
 * doQuery and doFilter then reload the pager. Double-click and Enter step into a row whose sonnum
 * is above zero through btnNext, and otherwise fall through to doConfirm, which copies the row's
 * typeid, usercode and fullname into the result fields and closes with DoOk. The prev/next buttons
 * are shown or hidden from the search and quick-filter state.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using System.ComponentModel;
using Galbenia.Common;

namespace CarpaClient.Common
{
	/// <summary>
	/// 一级界面动作类
	/// </summary>
    public class SearchOneAction : PageAction<SearchOneForm, SearchOneServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// Confirms the selected row as the dialog's result. When reached through doRowDbClick or
        /// doEnterPress, rows with sonnum above zero were already sent to btnNext, so the ZC/SR
        /// check below only changes the outcome for other callers.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject drv = Form.grid.SelectedRowData;
            if (drv == null) UIUtils.CheckError(true, "请选择基本信息！");

            // An empty strflag is treated as E, which is neither ZC nor SR, so the row is
            // confirmed directly. A non-empty flag is compared in upper case, e.g. zc becomes ZC.
            var strflag=!string.IsNullOrEmpty(PageParams["strflag"].ToString())?PageParams["strflag"].ToString().ToUpper():"E";

            if (strflag.Equals("ZC")||strflag.Equals("SR"))
            {
                // For ZC and SR lists, a row with sonnum greater than zero is opened with btnNext
                // instead of being returned. A row without the sonnum key is returned.
                if (drv.ContainsKey("sonnum")&& Convert.ToInt32(drv["sonnum"].ToString()) > 0)
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }

            // The three values read from the row become the dialog's result fields before DoOk
            // closes it.
            Form.typeid.Value = drv["typeid"].ToString();
            Form.usercode.Value = drv["usercode"].ToString();
            Form.fullname.Value = drv["fullname"].ToString();

            Form.DoOk();
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject drv = Form.grid.SelectedRowData;
            if (drv == null) return;
            // A row with children is stepped into; any other row is confirmed through doConfirm.
            if (drv.ContainsKey("sonnum"))
            {
                if (Convert.ToInt32(drv["sonnum"].ToString()) > 0)
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }
            doConfirm(sender, e);
        }


        /// <summary>
        /// Handles Enter the same way doRowDbClick handles a double-click. The CancelEventArgs is
        /// passed on to doConfirm as a plain EventArgs.
        /// </summary>
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            IHashObject drv = Form.grid.SelectedRowData;
            if (drv == null) return;

            if (drv.ContainsKey("sonnum"))
            {
                if (Convert.ToInt32(drv["sonnum"]) > 0)
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }

            doConfirm(sender, e);
        }


        /// <summary>
        /// Configures the grid for the current strflag. A flag that matches no case in the switch
        /// below leaves the typeid column's TypeName and the grid's ConfigID as they were.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            #region 系统参数配置
            //系统参数配置
            if (PageParams["strflag"].ToString().ToUpper() == "P")
            {
                // For P only column 1 is shown.
                Form.grid.Columns[0].IsVisible = false;
                Form.grid.Columns[1].IsVisible = true;
                Form.grid.Columns[2].IsVisible = false;
            }
            #endregion

            #region 文控参数配置
            // This block runs after the "P" block and its else branch resets columns 0 to 2 for
            // flags other than "P", so the "P" visibility settings survive; only WCI and P differ
            // from the default of column 0.
            if (PageParams["strflag"].ToString().ToUpper() == "WCI")
            {
                Form.grid.Columns[0].IsVisible = false;
                Form.grid.Columns[1].IsVisible = false;
                Form.grid.Columns[2].IsVisible = true;
            }
            else if (PageParams["strflag"].ToString().ToUpper() != "P")
            {
                Form.grid.Columns[0].IsVisible = true;
                Form.grid.Columns[1].IsVisible = false;
                Form.grid.Columns[2].IsVisible = false;
            }
            #endregion


            // This is the same column object the other cases reach by casting Columns["typeid"]
            // again, so A, FY and the FYB/SR/SRB/ZC group edit it through this variable.
            var column = (XWBaseInfoColumn)Form.grid.Columns["typeid"];

            //基础信息分类
            switch (PageParams["strflag"].ToString().ToUpper())
            {
                case "P"://物料
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "ptype";
                    Form.grid.ConfigID = 1;
                    break;
                case "B":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "btype";
                    Form.grid.ConfigID = 2;
                    break;
                case "J":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "jtype";
                    Form.grid.ConfigID = 3;
                    break;
                case "G":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "gtype";
                    Form.grid.ConfigID = 4;
                    break;
                case "E":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "etype";
                    Form.grid.ConfigID = 5;
                    break;
                // SK and K share the ktype list and ConfigID 6.
                case "SK":
                case "K":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "ktype";
                    Form.grid.ConfigID = 6;
                    break;
                case "D":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "dtype";
                    Form.grid.ConfigID = 7;
                    break;
                case "A":
                    column.TypeName = "atype";
                    // These flags bind the column to ntypeid instead of its configured field, and
                    // the grid uses ntypeid both as the parent id parameter and as the type id
                    // field.
                    column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 8;
                    break;
                case "FY":
                    column.TypeName = "fy";
                    column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 9;
                    break;
                // Four flags share the atypeall list and ConfigID 10. SR and ZC are also the flags
                // for which doConfirm steps into parent rows.
                case "FYB":
                case "SR":
                case "SRB":
                case "ZC":
                    column.TypeName = "atypeall";
                    column.DataField = "ntypeid";
                    Form.grid.ParentIdParam = "ntypeid";
                    Form.grid.TypeIdField = "ntypeid";
                    Form.grid.ConfigID = 10;
                    break;
                case "GDZC"://固定资产
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "zc";
                    Form.grid.ConfigID = 11;
                    break;
                case "AREA":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "areatype";
                    Form.grid.ConfigID = 12;
                    break;
                case "S":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "stype";
                    Form.grid.ConfigID = 13;
                    break;
                case "WC":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "wctype";
                    Form.grid.ConfigID = 14;
                    break;
                case "WCI":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "wcitype";
                    Form.grid.ConfigID = 15;
                    break;
                case "WI":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "witype";
                    Form.grid.ConfigID = 16;
                    break;
                case "CARGO":
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "cargotype";
                    Form.grid.ConfigID = 17;
                    break;
            }
        }

        /// <summary>
        /// Returns the values in mtypeid, musercode and mfullname instead of a grid row, so it
        /// works with no selection. Each Value must be non-null for ToString to succeed.
        /// </summary>
        public void doConfirmAll(object sender, EventArgs e)
        {
            Form.typeid.Value = Form.mtypeid.Value.ToString();
            Form.usercode.Value = Form.musercode.Value.ToString();
            Form.fullname.Value = Form.mfullname.Value.ToString();
            Form.DoOk();
        }

        public void doQuery(object sender, EventArgs e)
        {
            // Starts from the pager's current parameters via Clone and overwrites the eight search
            // keys plus filter.
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["usercode"] = Form.pusercode.Value;
            queryParams["fullname"] = Form.pfullname.Value;
            queryParams["entrycode"] = Form.entrycode.Value;
            queryParams["dwgno"] = Form.dwgno.Value;
            queryParams["area"] = Form.area.Value;
            queryParams["type"] = Form.type.Value;
            queryParams["generaltype"] = Form.generaltype.Value;
            queryParams["generaldwgno"] = Form.generaldwgno.Value;
            queryParams["filter"] = string.Empty; // 重置快速查找

            // The callback passed to Refresh reads the same queryParams object, whose filter was
            // just set to empty, and sets prev/next visibility from CanNotView.
            Form.grid.Pager.Refresh(queryParams, delegate()
            {
                #region 判断并设置上下按钮是否可见
                if (queryParams["filter"].ToString() == "")
                {
                    // When any search field has text, prev/next are hidden. With all eight fields
                    // empty, they are shown.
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
                #endregion
            });
        }


        /// <summary>
        /// 判断是否查询快速查找条件
        /// 如果true则不包含快速查找条件 ，则页面上下按钮置为不可见
        /// 如果false则包含快速查找条件  ，则页面上下按钮置为可见
        /// </summary>
        /// <returns></returns>
        public bool CanNotView()
        {
            // Returns true as soon as any of the eight search fields is non-empty, e.g. only dwgno
            // filled gives true. False is returned only when all are empty. Each Value must be
            // non-null, since ToString is called on it.
            if (Form.pusercode.Value.ToString() != "" || Form.pfullname.Value.ToString() != "" ||
					Form.entrycode.Value.ToString() != "" || Form.dwgno.Value.ToString() != "" ||
					Form.area.Value.ToString() != "" || Form.type.Value.ToString() != "" ||
					Form.generaltype.Value.ToString() != "" || Form.generaldwgno.Value.ToString() != "")
                return true;
            else return false;
        }

        #region 当用户在快速查找条件中输入内容时，快速查找


        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null filter value into an empty string, so a cleared box
            // counts as empty below.
            var filterstr = Convert.ToString(Form.filter.Value);

            var btnPre = this.Form.btnPre;//上一个档案
            var btnNext = this.Form.btnNext;//下一个档案
            // Quick filtering and record stepping exclude each other: a non-empty filter hides
            // both buttons, and an empty one shows them.
            btnNext.IsVisible = btnPre.IsVisible = string.IsNullOrEmpty(filterstr);//当快速查找条件为空则按钮可见，反之按钮不可见


            // Unlike doQuery, this builds a new parameter object holding only strbaseid (empty)
            // and filter, instead of starting from the pager's parameters. The search field values
            // are therefore not put into it.
            var queryParams = new HashObject();
            queryParams["strbaseid"] = string.Empty;
            queryParams["filter"] = filterstr;
            Form.grid.Pager.Refresh(queryParams);
        }

        #endregion

        /// <summary>
        /// 界面加载完毕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoaded(object sender, EventArgs e)
        {
            // Visibility here comes from the filterstr page parameter, not the filter box. Both
            // buttons are shown only when it is empty.
            Form.btnPre.IsVisible = string.IsNullOrEmpty(PageParams["filterstr"].ToString());
            Form.btnNext.IsVisible =string.IsNullOrEmpty(PageParams["filterstr"].ToString());
        }

        /// <summary>
        /// 构造函数 (此构造函数用来处理在gaml中配置的Action方式)
        /// </summary>
        /// <param name="form"></param>
        public SearchOneAction(SearchOneForm form) : base(form) { }

        /// <summary>
        /// 构造函数（此构造函数用来处理PageAction.NewInstance方式）
        /// </summary>
        public SearchOneAction() { }

        /// <summary>
        /// 工厂方法
        /// </summary>
        /// <returns></returns>
        protected override SearchOneForm CreateForm()
        {
            return GamlReader.LoadForm<SearchOneForm>("Common/SearchOne.gaml");
        }


    }
}
