using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Base;

// Written for its form Common/BillKtypeSelectorForm and its proxy BillKtypeSelectorServiceProxy
// (GetKtypeAll): the warehouse twin of SelneFen.Common.BillStypeSelectorAction (tree browsing or
// flat search, one row or a joined id and name list), the add button as KtypeSelectorAction's.

namespace CarpaClient.Common
{
    /// <summary>
    /// 单据仓库选择：按层浏览或按编号、名称查找，返回一行或以逗号连接的仓库id、以分号连接的名称
    /// </summary>
    public class BillKtypeSelectorAction : PageAction<BillKtypeSelectorForm, BillKtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        /// <summary>
        /// 按编号、名称查找(平铺)时为真：只显示 selectedt 选择列，不显示层级按钮
        /// </summary>
        private bool flag;
        private string strStockList = "";

        public BillKtypeSelectorAction(BillKtypeSelectorForm form) : base(form)
        {
        }

        public BillKtypeSelectorAction()
        {
        }

        protected override BillKtypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillKtypeSelectorForm>("Common/BillKtypeSelector.gaml");
        }

        public IList ReturnRowDataList { get; set; }

        public string ReturnTypeidStr { get; set; }

        public string ReturnFullnameStr { get; set; }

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
            get { return "billktype"; }
        }

        private bool IsMult
        {
            get { return PageParams.GetValue<string>("ifmult") == "True"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            ReturnRowDataList = new HashObjectList();
            strStockList = "";
            Form.btnAdd.IsVisible = Limit.LIMIT_STOCK_BASE_ADDNEW;
            Form.btnPre.IsVisible = true;
            if (flag)
                ShowSearchMode();
        }

        private void ShowSearchMode()
        {
            Form.btnAdd.IsVisible = false;
            Form.btnPre.IsVisible = false;
            Form.btnNext.IsVisible = false;
            Form.btnAddLeaf.IsVisible = false;
            Form.btnAddType.IsVisible = false;
            Form.grid.FindColumn("selectedf").IsVisible = false;
            Form.grid.FindColumn("selectedt").IsVisible = true;
        }

        /// <summary>
        /// 选中的行作为结果：仓库id以逗号、名称以分号连接后关闭
        /// </summary>
        private void ReturnSelectedList()
        {
            string typeids = string.Empty;
            string fullnames = string.Empty;
            foreach (IHashObject rowData in ReturnRowDataList)
            {
                typeids += rowData.GetValue<string>("typeid", "") + ",";
                fullnames += rowData.GetValue<string>("fullname", "") + ";";
            }
            ReturnTypeidStr = typeids.TrimEnd(',');
            ReturnFullnameStr = fullnames.TrimEnd(';');
            Form.DoOk();
            strStockList = "";
        }

        public void doAddKtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Stock");
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            if (!IsMult)
            {
                if (Form.grid.SelectedRowData == null)
                    return;
                if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
                {
                    Form.btnNext.DoClick();
                    return;
                }
                ReturnRowDataList.Add(Form.grid.SelectedRowData);
                Form.DoOk();
            }
            else
            {
                UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                ReturnSelectedList();
            }
        }

        public void doQuery(object sender, EventArgs e)
        {
            flag = false;
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["usercode"] = Form.usercode.Value ?? "";
            param["fullname"] = Form.fullname.Value ?? "";
            param["parid"] = "";
            if (!string.IsNullOrEmpty(param.GetValue<string>("usercode")) || !string.IsNullOrEmpty(param.GetValue<string>("fullname")))
            {
                ShowSearchMode();
                flag = true;
            }
            else
            {
                Form.btnAdd.IsVisible = Limit.LIMIT_STOCK_BASE_ADDNEW;
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                if (IsMult)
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
                if ((bool)e.Value == true)
                {
                    ReturnRowDataList = Form.grid.SequenceSelectedItems;
                    if (ReturnRowDataList.Count > 50)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录");
                        e.Cancel = true;
                    }
                }
            }
            else
            {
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
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            if (rowData["sonnum"].ToString() != "0")
                Form.btnNext.DoClick();
            else
                doRowDbClick(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            if (rowData["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
                return;
            }
            if (!IsMult)
            {
                ReturnRowDataList.Add(rowData);
                Form.DoOk();
                return;
            }
            if (!Form.grid.SelectedRowSelected)
                ReturnRowDataList.Add(rowData);
            ReturnSelectedList();
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        /// <summary>
        /// 选择整个类别：服务返回该类下的全部仓库作为结果
        /// </summary>
        public void doAddType(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            UIUtils.CheckError(rowData["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            PageParams["parid"] = rowData["typeid"];
            Service.GetKtypeAll(PageParams, result =>
            {
                if (result == null || result.Count == 0)
                    return;
                ReturnRowDataList = result;
                ReturnSelectedList();
            });
        }

        /// <summary>
        /// 选中当前页全部末级仓库
        /// </summary>
        public void doAddLeaf(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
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

        public void DoFormLoading(object sender, EventArgs e)
        {
            strStockList = "";
            ReturnRowDataList = new HashObjectList();
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filter"));
        }

        /// <summary>
        /// 表格重置后按当前方式恢复选择列
        /// </summary>
        public void doAfterRest(object sender, EventArgs e)
        {
            if (flag)
            {
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = true;
            }
            else if (IsMult)
            {
                Form.grid.FindColumn("selectedf").IsVisible = true;
                Form.grid.FindColumn("selectedt").IsVisible = false;
            }
        }
    }
}
