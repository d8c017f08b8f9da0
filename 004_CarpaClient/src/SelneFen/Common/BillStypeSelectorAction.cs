/*
 * Runs the branch-type picker page opened by BillStypeSelector. The grid works in one of two modes
 * held in flag. One browses a tree a level at a time, where rows with a nonzero sonnum are
 * categories entered through btnNext. The other is a flat search result used when a code or name
 * filter is given. The ifmult page parameter, compared with "True", chooses single or multi pick.
 * Picked rows gather in ReturnRowDataList and strStockList holds running text kept by
 * SelectorUtils. On confirm, the rows are joined into ReturnTypeidStr and ReturnFullnameStr.
 */
using CarpaClient;
using CarpaClient.Base;
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using SelneFen.Base;
using CarpaClient.Common;

namespace SelneFen.Common
{
    public class BillStypeSelectorAction : PageAction<BillStypeSelectorForm,BillStypeSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        /// <summary>
        /// True when the grid shows a flat search result instead of a tree level. DoFormLoading
        /// sets it from a filter parameter, and doQuery sets it from the code or name fields.
        /// </summary>
        private bool flag;
        public BillStypeSelectorAction(BillStypeSelectorForm form) : base(form)
        {
        }

        public BillStypeSelectorAction()
        {
        }

        protected override BillStypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillStypeSelectorForm>("Common/BillStypeSelector.gaml");
        }
        /// <summary>
        /// Rows picked so far; replaced rather than cleared on each load, query, search-mode check
        /// or type pick.
        /// </summary>
        private IList returnData;

        public IList ReturnRowDataList
        {
            get { return returnData; }
            set { returnData = value; }
        }


        private string returnData2;

        /// <summary>
        /// Typeids of the picked rows joined with commas, for example "01,02". Set only by the
        /// multi-pick confirm paths and by doAddType.
        /// </summary>
        public string ReturnTypeidStr
        {
            get { return returnData2; }
            set { returnData2 = value; }
        }


        private string returnData3;

        /// <summary>
        /// Full names of the same rows in the same order, joined with semicolons, for example
        /// "A;B".
        /// </summary>
        public string ReturnFullnameStr
        {
            get { return returnData3; }
            set { returnData3 = value; }
        }


        /// <summary>
        /// Resets the picks and the temp text and shows Add and Pre before applying the search-mode
        /// overrides.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ReturnRowDataList = new HashObjectList();
            strStockList = "";
            Form.btnAdd.IsVisible = true;
            Form.btnPre.IsVisible = true;
            
            // In search mode the tree controls are hidden and the selectedt column replaces
            // selectedf.
            if (flag)
            {
                Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = true;
            }

                
        }
        /// <summary>
        /// HasSearched, XWGrid, ParentIdParam and TypeName implement IXWBaseInfoSelectorPage over
        /// the page's grid and mode.
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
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
            get { return "billstype"; }
        }

        public void doAddStype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Stype");
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Single pick: with nothing selected it does nothing, a category steps in through
            // btnNext, and a leaf row is added before the page closes.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                    Form.btnNext.DoClick();
                    return;
                }
                IHashObject row = Form.grid.SelectedRowData;
                ReturnRowDataList.Add(row);
                Form.DoOk();
            }
            else
            {
                // Multi pick refuses to confirm with an empty list.
                UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                string typeids = string.Empty;
                string fullnames = string.Empty;
                foreach (IHashObject rowData in ReturnRowDataList)
                {
                    // Two rows with typeids 01 and 02 give "01,02,", and TrimEnd drops the final
                    // comma to leave "01,02".
                    typeids += rowData.GetValue<string>("typeid", "") + ",";
                    fullnames += rowData.GetValue<string>("fullname", "") + ";";
                }
                ReturnTypeidStr = typeids.TrimEnd(',');
                ReturnFullnameStr = fullnames.TrimEnd(';');
                Form.DoOk();
                strStockList="";//选择完后把信息销毁
            }
            
        }


        public void doQuery(object sender, EventArgs e)
        {
            flag = false;
            strStockList = "";//清除数据，提交查询就相当于新一次的操作
            ReturnRowDataList = new HashObjectList();
            // The pager's current parameters are cloned before code, name and an emptied parid
            // overwrite their entries.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["usercode"] = Form.usercode.Value ?? "";
            param["fullname"] = Form.fullname.Value ?? "";
            param["parid"] = "";
            // A code or a name switches to search mode. With both empty the tree is restored, Add
            // is shown as ServerContext's AddStypeVisible allows, and the check columns swap only
            // for multi pick.
            if (!string.IsNullOrEmpty(param.GetValue<string>("usercode")) || !string.IsNullOrEmpty(param.GetValue<string>("fullname")))
            {
                Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = true;
                flag = true;
            }
            else
            {
                Form.btnAdd.IsVisible = (bool)ServerContext["AddStypeVisible"];
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                if (PageParams.GetValue<string>("ifmult") == "True")
                {
                    Form.btnAddLeaf.IsVisible = true;
                    Form.btnAddType.IsVisible = true;
                    Form.grid.FindColumn("selectedf").IsVisible = true;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
            }
            Form.grid.Pager.Refresh(param);
            Form.grid.ClearLayer();
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if (flag)
            {
                // Each check rereads the whole checked set from the grid. Once it exceeds 50 rows
                // a message is shown and the check is cancelled. Unchecking leaves
                // ReturnRowDataList as it was.
                if ((bool)e.Value == true)
                {
                    var grid1 = Form.grid;
                    ReturnRowDataList = grid1.SequenceSelectedItems;
                    if (ReturnRowDataList.Count > 50)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录");
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // In tree mode categories can't be checked. Leaf checks go through SelectorUtils,
                // which receives ReturnRowDataList and strStockList.
                string strReturn = "";
                IHashObject rowData = (IHashObject)e.RowData;
                if (rowData == null)
                    return;
                if (rowData["sonnum"].ToString() != "0")
                {
                    Galbenia.Windows.Common.MessageBox.Show("不允许选择大类!");
                    e.Cancel = true;
                    return;
                }
                SelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
                SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref strReturn, rowData);
            }
           
        }

        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single mode doRowDbClick already returns or steps in, and the code below is then
            // skipped.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }
            // Multi pick: double-clicking a category steps in, and a leaf goes on to doRowDbClick
            // to finish the pick.
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;

            if (rowData["sonnum"].ToString() != "0"  )
            {
                Form.btnNext.DoClick();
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
            // Single pick closes with this row in ReturnRowDataList.
            if (PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData["sonnum"].ToString() == "0")
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                    return;
                }
                else
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            if (rowData["sonnum"].ToString() == "0")
            {
                // The double-clicked leaf is added only when the grid doesn't already mark it
                // selected; then all picks are joined and the page closes.
                if (!Form.grid.SelectedRowSelected)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }
                string typeids = string.Empty;
                string fullnames = string.Empty;
                foreach (IHashObject xrowData in ReturnRowDataList)
                {
                    typeids += xrowData.GetValue<string>("typeid", "") + ",";
                    fullnames += xrowData.GetValue<string>("fullname", "") + ";";
                }
                ReturnTypeidStr = typeids.TrimEnd(',');
                ReturnFullnameStr = fullnames.TrimEnd(';');
                Form.DoOk();
                strStockList = "";//选择完后把信息销毁
              
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            // Fills the sender's history from strStockList, which SelectorUtils gets by ref.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        public void doAddType(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            UIUtils.CheckError(rowData["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            // parid is written into PageParams itself, so it stays there for later calls that pass
            // PageParams.
            PageParams["parid"] = rowData["typeid"];
            // The rows returned for the parid just set replace any earlier picks. A null or empty
            // result leaves the page open.
            Service.GetStypeAll(PageParams, result =>
                {
                    if (result == null || result.Count == 0)
                        return;
                    ReturnRowDataList = result;
                    string typeids = string.Empty;
                    string fullnames = string.Empty;
                    foreach (IHashObject rowData2 in ReturnRowDataList)
                    {
                        typeids += rowData2.GetValue<string>("typeid", "") + ",";
                        fullnames += rowData2.GetValue<string>("fullname", "") + ";";
                    }
                    ReturnTypeidStr = typeids.TrimEnd(',');
                    ReturnFullnameStr = fullnames.TrimEnd(';');
                    Form.DoOk();
                }
                );
        }

        public void doAddLeaf(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            // Marks every leaf row in the grid that isn't selected yet and records it the same way
            // as a manual pick; categories are skipped.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string strReturn = "";
                if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);
                    ReturnRowDataList.Add(Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strReturn, Form.grid.FindRowData(i));
                }
           }
        }

        /// <summary>
        /// Text kept across picks by SelectorUtils and bound back by doBindHistoryData. It is
        /// cleared on load, on query and after a multi-pick confirm.
        /// </summary>
        private string strStockList = "";

        public void DoFormLoading(object sender, EventArgs e)
        {
            strStockList = "";//清除数据,在重新加载的时候。确保大类列表不受影响
            ReturnRowDataList = new HashObjectList();
            // Opening with a non-empty filter starts in search mode.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));
        }


        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Rows with children get a hint that a double-click goes down a level; other rows get
            // a hint that a double-click picks them.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }


        public void doAfterRest(object sender, EventArgs e)
        {
            // Reapplies the check-column choice. Search mode always shows selectedt. Tree mode
            // shows selectedf only for multi pick and otherwise leaves the columns unchanged.
            if (flag == true)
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
}
