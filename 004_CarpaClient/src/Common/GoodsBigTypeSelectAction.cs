/*
 * Drives a goods-category picker dialog. Its grid rows carry a sonnum field: rows with sonnum "0"
 * can be picked, and other rows are drilled into by clicking btnNext. Picked rows collect in
 * ReturnRowDataList, which the caller reads after Form.DoOk closes the dialog. strStockList is a
 * text companion that SelectorUtils updates by ref as rows are checked, and reads back in
 * doBeforeDataBind whenever the grid rebinds. doQuery resets both before reloading, and the paths
 * that finish through doBtnSelectClick or doRowDbClick also clear strStockList, while doAddType
 * replaces the whole list with the server's answer for one category.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using ZalmeZa.Common.Proxy;

namespace CarpaClient.Common
{
    public class GoodsBigTypeSelectAction : PageAction<GoodsBigTypeSelectForm, GoodsBigTypeSelectServiceProxy>
    {
        /// <summary>
        /// Rows handed back to the caller. The list is created in Initialize, so the handlers
        /// depend on Initialize having run first. It is a HashObjectList until doAddType or hea
        /// swaps in the list returned by the service.
        /// </summary>
        public IList ReturnRowDataList;

        public override void Initialize()
        {
            base.Initialize();
            ReturnRowDataList = new HashObjectList();
        }
         
        /// <summary>
        /// 选择按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }
            // UIUtils.CheckError is given the empty-list condition and its message before the
            // dialog closes, so a highlighted grid row alone is not what is returned; only rows
            // collected in ReturnRowDataList are.
            UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
            Form.DoOk();
            strStockList = "";
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            // A new query discards earlier picks, so the list and strStockList match the freshly
            // loaded grid.
            strStockList = "";
            ReturnRowDataList.Clear();
            // Parameters are built on a clone of the pager's query params. Empty editor values are
            // stored as "" rather than null, so the IsNullOrEmpty test below treats them
            // uniformly.
            IHashObject pageParams = Form.grid.Pager.QueryParams.Clone();
            pageParams["usercode"] = Form.usercode.Value??"";
            pageParams["fullname"] = Form.pfullname.Value??"";
            pageParams["entrycode"] = Form.entrycode.Value??"";
            pageParams["parid"]="00000";

            // Any search text hides paging and the add buttons. With no text, typeid is blanked,
            // parid keeps the fixed value set above, and Pre, Next and AddType are shown again.
            if (!string.IsNullOrEmpty(pageParams.GetValue<string>("usercode")) ||
                !string.IsNullOrEmpty(pageParams.GetValue<string>("fullname")) ||
                !string.IsNullOrEmpty(pageParams.GetValue<string>("entrycode")) )
            {
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.btnAddType.IsVisible = false;
            }
            else
            {
                pageParams["typeid"]="";//查询所有类材料
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                Form.btnAddType.IsVisible = true;
            }
            Form.grid.Pager.Refresh(pageParams);
            Form.grid.ClearLayer();
        }

        private string strStockList = "";
        /// <summary>
        /// 刷新grid前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBeforeDataBind(object sender, EventArgs e)
        {
            // Passes strStockList by ref so SelectorUtils can apply the picks made so far when the
            // grid binds new data, for example after paging.
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            string strOldDetailStockList = "";
            IHashObject retHash = (IHashObject)e.RowData;

            if (retHash == null)
                return;

            // Category rows (sonnum not "0") cannot be checked; setting e.Cancel stops the check
            // change.
            if (retHash["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
                return;
            }
            // Both helpers receive the same event. strOldDetailStockList is a fresh empty local on
            // every call, so only strStockList carries state between calls.
            SelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
            SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref strOldDetailStockList,retHash);
        }
        /// <summary>
        /// grid 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbl_Click(object sender, EventArgs e)
        {             
            IHashObject retHash = Form.grid.SelectedRowData;
            if (retHash == null)
                return;

            // Double-clicking a category drills into it through btnNext instead of returning it;
            // leaf rows go on to doRowDbClick.
            if (retHash["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
                return;
            }
            
            doRowDbClick(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject retHash = Form.grid.SelectedRowData;
            if (retHash == null)
                return;

            if (retHash["sonnum"].ToString() == "0")
            {
                // A row already marked selected is not appended again, so a row that was checked
                // and then double-clicked is handed back once.
                if (!Form.grid.SelectedRowSelected)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                } 
                Form.DoOk();
                strStockList = "";
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }

        /// <summary>
        /// 加入同类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddType(object sender, EventArgs e)
        {
            IHashObject retHash = Form.grid.SelectedRowData;
            if (retHash == null)
                return;
            // Only a category row may be used here; the check is given the sonnum "0" case with
            // its message. The row's typeid becomes parid in the action's PageParams. GetPtypeAll
            // answers through the callback: a null or empty result leaves the list and the open
            // dialog as they were, and any other result replaces ReturnRowDataList outright.
            UIUtils.CheckError(retHash["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");

            PageParams["parid"] = retHash["typeid"];
            Service.GetPtypeAll(PageParams, delegate(IList result)
            {
                if (result == null || result.Count == 0) return;
                ReturnRowDataList = result;
                Form.DoOk();
            });
        }

        /// <summary>
        /// 加入叶子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddLeaf(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }
            // Marks every leaf row in the grid that is not yet selected, adds it to
            // ReturnRowDataList and records it through AddToTempResultList2. Category rows and
            // already selected rows are skipped, so a second press adds nothing new. The
            // highlighted-row check above only gates the action.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string strOldDetailStockList = "";
                if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);
                    ReturnRowDataList.Add(Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref strOldDetailStockList, Form.grid.FindRowData(i));
                }
            }
        }

        public GoodsBigTypeSelectAction(GoodsBigTypeSelectForm form)
            : base(form)
        {
        }
        public GoodsBigTypeSelectAction()
            : base()
        {
        }

        protected override GoodsBigTypeSelectForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsBigTypeSelectForm>("Common/GoodsBigTypeSelect.gaml");
        }

        #region
        /// <summary>
        /// 处理 基本信息  树的选择带回值
        /// </summary>
        /// <param name="result"></param>
        private void hea(IList result)
        {
            if (result == null || result.Count == 0) return;
            ReturnRowDataList = result;
            Form.DoOk();
        }
        #endregion
    }
}
