/*
 * Lets a user pick a trading-partner (往来单位) record for a bill, either in a grid cell or, on a page
 * whose "pagetype" parameter is "balancebill", in the edit itself. Init chooses the selector page
 * and fills its parameters from the edit's text, the form's Currency control and the bill page in
 * Pack; DoButtonClick simply runs Init. DoEnterPress skips the page and looks the typed text up on
 * the server, writing the match straight into the selected row or the edit. DoSelectorSelected
 * relies on the ifMult and filterstr values left by Init to know which action type the opened page
 * returns. It then either joins the chosen rows into the edit or hands them to AfterRunner with
 * grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Utils.Proxy;
using Galbenia.Web;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 往来单位选择
    /// </summary>
    public class BtypeColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }


        /// <summary>
        /// Called by DoSelectorSelected with the event, grid, the chosen rows and ifMult on every
        /// page except "balancebill"; it is not null-checked there, so it must be set for grid
        /// pages.
        /// </summary>
        private DAfterRunner afterRunner;
        /// <summary>
        /// 后续事件
        /// </summary>
        public DAfterRunner AfterRunner
        {
            get { return afterRunner; }
            set { afterRunner = value; }
        }

        private DataGrid dataGrid;
        /// <summary>
        /// 选择完往来单位要处理的表格
        /// </summary>
        public DataGrid grid
        {
            get { return dataGrid; }
            set { dataGrid = value; }
        }

        /// <summary>
        /// Used only on the single-select path of bills other than purchase requests, to turn the
        /// first returned row into row data; a null result makes DoSelectorSelected stop without
        /// writing anything.
        /// </summary>
        private RowDataConverter toRowData;
        public RowDataConverter ToRowData
        {
            get { return toRowData; }
            set { toRowData = value; }
        }

        #region 通过程序段赋值

        /// <summary>
        /// Set by Init and read later by DoSelectorSelected, so a selection must be handled against
        /// the Init call that opened its page.
        /// </summary>
        private bool _ifMult;

        private bool ifMult
        {
            get { return _ifMult; }
            set { _ifMult = value; }
        }
        //过滤器
        private string _filterstr;
        /// <summary>
        /// Empty means the column selector page was opened, and non-empty means the multi-select
        /// page was opened with this text as its filter.
        /// </summary>
        public string filterstr
        {
            get { return _filterstr; }
            set { _filterstr = value; }
        }

        /// <summary>
        /// Sent to the selector page as "captiontype" on every Init.
        /// </summary>
        private CarpaServer.Utils.Proxy.BtypeTypeEnum _captionType;
        /// <summary>
        /// 控制标题显示
        /// </summary>
        public CarpaServer.Utils.Proxy.BtypeTypeEnum captionType
        {
            get
            {
                return _captionType;
            }
            set
            {
                _captionType = value;
            }
        }
        #endregion

        /// <summary>
        /// btypecolumnselector 构造函数
        /// </summary>
        public BtypeColumnSelector():this(null, null)
        {
        }

        /// <summary>
        /// btypecolumnselector 构造函数
        /// </summary>
        public BtypeColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            // The parameterless constructor leaves both grid and AfterRunner null until they are
            // assigned.
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }

        /// <summary>
        /// 初始往来单位选择器
        /// </summary>
        public void Init(object sender, EventArgs e)
        {
            XWSelectorEdit edit = this.OwningEdit;
            // Reset on each open so that a filter from an earlier Enter does not leak into a
            // button click.
            filterstr = string.Empty;
            ifMult = true;
            // The typed text becomes the filter only when the page opens from Enter with changed
            // text; otherwise the filter stays empty.
            if (edit.IsEnterPressed && edit.IsTextChanged != false)
            {
                filterstr = edit.Text;
            }
            else
            {
                filterstr = "";
            }

            string selectorPage = "";
            DropDownEdit dpCurrency = (DropDownEdit)this.OwningEdit.Form.FindControl("Currency");
            // Cleared first so a currency from an earlier open does not stay behind, then filled
            // from the Currency control's selected item when the form has one.
            edit.SelectorPageParams["cid"] = string.Empty;
            if (dpCurrency != null)
            {
                IHashObject cidItem = (IHashObject)dpCurrency.SelectedItem;
                if (cidItem != null)
                {
                    edit.SelectorPageParams["cid"] = cidItem["cid"].ToString().Trim();
                }
            }

            #region 采购申请单
            // Purchase-request bills always use the single-select page, whatever the filter.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.BUYREQUESTBILL_VCHTYPE)
            {
                selectorPage = "~/Common/BtypeSelector.gaml";
                ifMult = false;
                edit.SelectorPageParams["BTypeLx"] = AppUtils.GetQueyType(Pack.BillType);
                edit.SelectorPageParams["BillType"] = Pack.BillTypeEdit.Value;

                edit.SelectorPageParams["FilterStr"] = filterstr;
                edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
            }
            #endregion

            else
            {
                // For other bills, an empty filter outside "balancebill" opens the column selector
                // page. Typed text opens the multi-select page instead: for example "abc" followed
                // by Enter gives filterstr "abc" and sends "filter" = "abc".
                if (filterstr == "" && edit.SelectorPageParams.GetValue<string>("pagetype", "") != "balancebill")
                {
                    selectorPage = "~/Common/BtypeColumnSelector.gaml";
                    #region 单选参数
                    // This value is written again after the row check below, so the later value is
                    // the one the page sees.
                    edit.SelectorPageParams["ifMult"] = ifMult;
                    edit.SelectorPageParams["BTypeLx"] = AppUtils.GetQueyType(Pack.BillType);
                    edit.SelectorPageParams["BillType"] = Pack.BillTypeEdit.Value;

                    edit.SelectorPageParams["FilterStr"] = filterstr;
                    edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
                    #endregion
                }
                else
                {
                    #region 多选参数
                    ifMult = true;
                    selectorPage = "~/Common/MultBtypeSelector.gaml";
                    edit.SelectorPageParams["type"] = AppUtils.GetQueyType(Pack.BillType);
                    edit.SelectorPageParams["parid"] = "";
                    edit.SelectorPageParams["filter"] = filterstr;
                    // On "balancebill" the search matches full name or user code; otherwise it
                    // matches on the field bound to the owning column.
                    if (edit.SelectorPageParams.GetValue<string>("pagetype", "") == "balancebill")
                    {
                        edit.SelectorPageParams["mode"] = @"FullNameOrUserCode";
                    }
                    else
                    {
                        edit.SelectorPageParams["mode"] = OwningColumn.DataField;
                    }
                    edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
                    #endregion
                }
            }

            // On grid pages, a row that already holds a typeid switches to single select, except
            // when Enter was pressed with an empty filter. For example, a button click on a filled
            // row gives ifMult false, so the choice replaces that one row.
            if (!edit.SelectorPageParams.GetValue<string>("pagetype", "").Equals("balancebill"))
            {
                // With no selected row, an empty object stands in, its typeid is empty, and ifMult
                // is left as it is.
                IHashObject dr = (IHashObject)this.OwningGrid.SelectedRowData ?? new HashObject();

                if (!string.IsNullOrEmpty(dr.GetValue<string>("typeid")) &&
                    dr.GetValue<string>("typeid") != null &&
                    (filterstr != "" || filterstr == "" && !edit.IsEnterPressed))
                {
                    ifMult = false;
                }
            }

            // These final values overwrite those set in the branches above; SelectorPage is
            // assigned last, after all parameters.
            edit.SelectorPageParams["ifMult"] = ifMult;
            edit.SelectorPageParams["captiontype"] = captionType;
            edit.SelectorPage = selectorPage;
        }

        #region Send a request to the server

        /// <summary>
        /// 处理按钮点击
        /// </summary>
        protected override void DoButtonClick()
        {
            // Init reads the edit's own state and ignores both arguments.
            Init(null, null);
        }


        /// <summary>
        /// 敲回车取往来单位
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            var edit = this.OwningEdit;
            filterstr = string.Empty;

            // With empty text the method returns without touching Cancel or FocusNext.
            if (string.IsNullOrEmpty(this.OwningEdit.Text))
                return;

            // Unchanged, non-empty text cancels the Enter, so the existing value stays and no
            // lookup runs.
            if (this.OwningEdit.Text != "" && this.OwningEdit.IsTextChanged == false)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                filterstr = edit.Text;

                DropDownEdit dpCurrency = (DropDownEdit)this.OwningEdit.Form.FindControl("Currency");
                IHashObject BtypeData = new HashObject();
                BtypeData["cid"] = string.Empty;
                if (dpCurrency != null)
                {
                    IHashObject cidItem = (IHashObject)dpCurrency.SelectedItem;
                    if (cidItem != null)
                    {
                        BtypeData["cid"] = cidItem["cid"].ToString().Trim();
                    }
                }

                // The lookup payload holds the operator, the typed filter, the bill's query type,
                // the subsite and the currency id set just above.
                BtypeData["chvOperatorID"] = UserInfo.UserID;
                BtypeData["filter"] = filterstr;
                BtypeData["chrBTypeLx"] = AppUtils.GetQueyType(Pack.BillType);
                BtypeData["stypeid"] = Pack.Subsite.Value;

                BillPublicServiceProxy proxy = new BillPublicServiceProxy();
                IHashObject data = proxy.GetBillBaseInfoIdentity("Web_SearchMoreBCarpa_Identity", BtypeData, null);

                // No match shows an alert, keeps focus on the edit and cancels the Enter.
                if (data == null)
                {
                    UIUtils.CheckAlert(true, "系统没有该单位！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
                // A result carrying "identity" returns without setting Cancel or FocusNext,
                // leaving the event's own values.
                if (data.ContainsKey("identity") == true)
                {
                    return;
                }

                if (!edit.SelectorPageParams.GetValue<string>("pagetype", "").Equals("balancebill"))
                {
                    // With no selected row, the values are written into a new empty object, which
                    // is then passed to ModifySelectedRowData.
                    IHashObject dr = (IHashObject)this.OwningGrid.SelectedRowData ?? new HashObject();

                    dr["btypeid"] = data.GetValue<string>("typeid", "");
                    dr["bfullname"] = data.GetValue<string>("fullname", "");

                    // btypeid and bfullname are always written; VIP bills keep the row's own
                    // typeid, usercode and fullname.
                    if (Pack.BillType != CarpaServer.Common.Proxy.BillType.CARPA_VIP_BILLTYPE)
                    {
                        dr["typeid"] = data.GetValue<string>("typeid", "");
                        dr["usercode"] = data.GetValue<string>("usercode", "");
                        dr["fullname"] = data.GetValue<string>("fullname", "");
                    }

                    // The alert day is derived from the returned record, the bill date and the
                    // numeric bill type.
                    dr["alertday"] = ClientBillUtils.CalcAlertDay(data, Pack.BillDate.Value, (int)Pack.BillType);

                    this.OwningGrid.ModifySelectedRowData(dr);
                }
                else
                {
                    // On "balancebill" the edit holds the id as Value and the name as Text
                    // directly.
                    this.OwningEdit.Value = data.GetValue<string>("typeid", "");
                    this.OwningEdit.Text = data.GetValue<string>("fullname", "");
                }
                // The lookup is handled here, so the Enter is cancelled and focus moves on.
                e.Cancel = true;
                e.FocusNext = true;
            }
        }

        #endregion

        /// <summary>
        /// 处理选择框返回的标准动作
        /// </summary>
        /// <param name="e"></param>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList Datas = new HashObjectList();
            // The branch conditions mirror Init. Multi-select reads the column page's list when no
            // filter was set outside "balancebill", and otherwise the multi-select page's
            // selection.
            if (ifMult)
            {
                if (string.IsNullOrEmpty(filterstr) && this.OwningEdit.SelectorPageParams.GetValue<string>("pagetype", "") != "balancebill")
                {
                    Datas = (e.Form.Action as BtypeColumnSelectorAction).ReturnRowDataList;
                }
                else
                {
                    Datas = (e.Form.Action as MultBtypeSelectorAction).selectedData;
                }
            }
            else
            {
                IHashObject dr = new HashObject();
                // In single select, purchase-request rows are taken as returned; other bills
                // convert only the first returned row through ToRowData.
                if (Pack.BillType == CarpaServer.Common.Proxy.BillType.BUYREQUESTBILL_VCHTYPE)
                    dr = (e.Form.Action as BtypeSelectorAction).ReturnRowData;
                else
                    if (string.IsNullOrEmpty(filterstr))
                        dr = ToRowData((e.Form.Action as BtypeColumnSelectorAction).ReturnRowDataList[0] as IHashObject);
                    else
                        dr = ToRowData((e.Form.Action as MultBtypeSelectorAction).selectedData[0] as IHashObject);
                // A null row ends the method with nothing written to the edit or grid.
                if (null == dr) return null;
                Datas.Add(dr);
            }
            //往来单位查询时
            if (this.OwningEdit.SelectorPageParams.GetValue<string>("pagetype", "").Equals("balancebill"))
            {
                // Ids and names are joined with commas. For example, rows (B1, Alpha) and (B2,
                // Beta) give Value "B1,B2" and Text "Alpha,Beta"; an empty list gives two empty
                // strings.
                string btypeid = string.Empty;
                string fullnames = string.Empty;
                for (int i = 0; i < Datas.Count; i++)
                {
                    IHashObject row = Datas[i] as HashObject;
                    btypeid = btypeid + row.GetValue<string>("typeid") + ",";
                    fullnames = fullnames + row.GetValue<string>("fullname") + ",";
                }
                this.OwningEdit.Value = btypeid.TrimEnd(',');
                this.OwningEdit.Text = fullnames.TrimEnd(',');

            }
            else
            {
                AfterRunner(e, grid, Datas, ifMult);
            }
            // The method returns null on every path.
            return null;
        }

    }
}
