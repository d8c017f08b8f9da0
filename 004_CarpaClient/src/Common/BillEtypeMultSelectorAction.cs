/*
 * Runs the operator selector page in single or multi mode, chosen by comparing the ifmult page
 * parameter with "True". Picked rows gather in ReturnRowDataList, which the calling column
 * selector reads after the form closes with OK. Rows with sonnum "0" are leaves that can be
 * picked; other rows are categories. flag records whether the grid shows search results. Together
 * with the mode, it decides which of the selectedf and selectedt columns is visible after a query,
 * a reset or loading.
 */
using System;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using System.Collections;
using CarpaClient.Account;
using CarpaClient.Base;
using Carpa.Silverlight;


namespace CarpaClient.Common
{
    public class BillEtypeMultSelectorAction : PageAction<BillEtypeMultSelectorForm, BillEtypeMultSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        /// <summary>
        /// Set by doQuery when any search field has text and by DoFormLoading when a filter came
        /// in; exposed as HasSearched.
        /// </summary>
        private bool flag;//判定用户是否在动态搜索中搜索过
        private IList ftd = null;
        /// <summary>
        /// Several handlers replace the list object instead of adding to it, so a reference taken
        /// earlier may no longer be the page's list.
        /// </summary>
        public IList ReturnRowDataList { get { return ftd; } set { ftd = value; } }
        public override void Initialize()
        {
            base.Initialize();
            // Initialize and DoFormLoading both start a new HashObjectList and an empty
            // strStockList.
            ReturnRowDataList = new HashObjectList();
            strStockList = "";
        }

        public BillEtypeMultSelectorAction(BillEtypeMultSelectorForm form)
            : base(form)
        {
        }

        public BillEtypeMultSelectorAction()
        {
        }

        protected override BillEtypeMultSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BillEtypeMultSelectorForm>("Common/BillEtypeMultSelector.gaml");
        }

        #region 接口_IXWBaseInfoSelectorPage部分

        public bool HasSearched
        {
            get
            {
                return flag;
            }
        }
        public XWGrid XWGrid
        {
            get
            {
                return Form.grid;
            }
        }
        /// <summary>
        /// 判断子类别加载条件是否正确
        /// </summary>
        public string ParentIdParam { get { return Form.grid.ParentIdParam; } }

        /// <summary>
        /// 返回需要添加的基本信息类型名
        /// </summary>
        public string TypeName { get { return "priceruleemployeecolumn"; } }
        /// <summary>
        /// 当选择的项不是终极分支的时候，提示添加基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddEtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Employee");
        }
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            string ifmult = PageParams.GetValue<string>("ifmult");
            // Single mode returns the selected leaf at once; a selected category does nothing
            // here.
            if (ifmult != "True")
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                }
                else
                {
                    IHashObject row = Form.grid.SelectedRowData;
                    ReturnRowDataList.Add(row);
                    Form.DoOk();
                }
            }
            else
            {
                // Multi mode returns whatever was gathered, with an error message when the list is
                // empty.
                UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                Form.DoOk();
                strStockList = "";
            }
        }
        public void doQuery(object sender, EventArgs e)
        {
            flag = false;
            strStockList = "";
            ReturnRowDataList.Clear();
            // Working on a clone leaves the pager's stored QueryParams untouched until Refresh
            // receives the edited copy.
            IHashObject query = Form.grid.Pager.QueryParams.Clone();

            query["usercode"] = Form.usercode.Value ?? "";
            query["fullname"] = Form.fullname.Value ?? "";
            query["parid"] = "";

            // Besides the two form fields, entrycode, dwgno, area and type may arrive in the
            // cloned query; text in any of the six makes this a search.
            if (!string.IsNullOrEmpty(query.GetValue<string>("usercode")) || !string.IsNullOrEmpty(query.GetValue<string>("fullname")) || !string.IsNullOrEmpty(query.GetValue<string>("entrycode")) ||
               !string.IsNullOrEmpty(query.GetValue<string>("dwgno")) || !string.IsNullOrEmpty(query.GetValue<string>("area")) || !string.IsNullOrEmpty(query.GetValue<string>("type")))
            {
                // Single mode hides both check columns; multi mode shows selectedt after a search
                // and selectedf otherwise.
                if (PageParams.GetValue<string>("ifmult") != "True")
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = true;
                }
                flag = true;
            }
            else
            {
                if (PageParams.GetValue<string>("ifmult") == "True")
                {
                    Form.grid.FindColumn("selectedf").IsVisible = true;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
                else
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }

            }

            Form.grid.Pager.Refresh(query);
            Form.grid.ClearLayer();
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only checking is handled: the list becomes the grid's checked rows in order, and a
            // check that makes more than 50 is refused with a message.
            if ((bool)e.Value)
            {
                var sqlGridSub = Form.grid;
                ReturnRowDataList = sqlGridSub.SequenceSelectedItems;
                if (ReturnRowDataList.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }

            }
        }

        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single mode, doRowDbClick runs once here and the leaf check below is skipped.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (row["sonnum"].ToString() != "0")
            {
            }
            else
            {
                doRowDbClick(sender, e);
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;

            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                // In single mode a leaf returns just that row; a category falls through to the
                // code below, where its non-zero sonnum makes it a no-op.
                if (Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                    return;
                }
            }
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // Categories do nothing on double-click; leaves always close the form with OK.
            if (row["sonnum"].ToString() == "0")
            {
                if (!Form.grid.SelectedRowSelected)
                {
                    //只有没有勾选的时候，才添加勾选的行到额外列表中。
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }

                Form.DoOk();
                strStockList = "";
            }
            else
            {

            }
        }
        #endregion

        #region 私有方法

        //临时存储客户端判定方式所需的临时存储的选中的ID列表
        private string strStockList = "";
        /// <summary>
        /// strStockList is passed by ref, so SelectorUtils.bindHistoryData can replace the page's
        /// stored ID text.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }


        public void doAddType(object sender, EventArgs e)
        {
            IHashObject selectdata = Form.grid.SelectedRowData;
            if (selectdata == null)
                return;
            // Only a category can be added whole: its typeid becomes parid, and PageParams keeps
            // that parid afterwards.
            UIUtils.CheckError(selectdata["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            PageParams["parid"] = selectdata["typeid"];
            // The service answers through a callback; a null or empty result leaves the page open
            // and the list untouched, otherwise the result replaces the list and the form closes.
            Service.GetEtypeAll(PageParams, (result) =>
            {
                if (result == null || result.Count == 0) return;
                ReturnRowDataList = result;
                Form.DoOk();
            });
        }
        public void doAddLeaf(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            // Walks every grid row; each unchecked leaf is checked, added to the list and recorded
            // in strStockList, while checked rows and categories are left alone.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string strTip = "";
                if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" &&
                    !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);//被勾选的记录
                    ReturnRowDataList.Add(Form.grid.FindRowData(i));//汇总器，最后交付于主面板
                    //记录临时客户端判定所需的ID项
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strTip, Form.grid.FindRowData(i));
                }

            }
        }

        public void DoFormLoading(object sender, System.EventArgs e)
        {
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            // A filter passed in by the column selector's DoButtonClick counts as a search already
            // made.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Categories, with sonnum above zero, get a tooltip about opening the child layer, and
            // leaves get one about selecting.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        public void doAfterRest(object sender, System.EventArgs e)
        {

            // Applies the same column rules as doQuery, but uses the current flag instead of
            // re-reading the search fields.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = false;
            }
            else
            {
                //序时簿重置时
                if (flag)
                {
                    Form.grid.FindColumn("selectedf").IsVisible = false;
                    Form.grid.FindColumn("selectedt").IsVisible = true;
                }
                else
                {
                    if (PageParams.GetValue<string>("ifmult") == "True")
                    {
                        Form.grid.FindColumn("selectedf").IsVisible = true;
                        Form.grid.FindColumn("selectedt").IsVisible = false;
                    }
                }
            }
        }
        #endregion
    }
    }
