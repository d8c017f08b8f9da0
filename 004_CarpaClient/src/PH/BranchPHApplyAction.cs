/*
 * A page that builds branch replenishment applications. Initialize sets the grid display mode and
 * preselects both sales types. It locks the branch for franchise operators and hooks a product
 * image hint on the grid. It also makes the type selector receive the assist type id just before
 * it opens. doStat checks the filters and refreshes the grid. DoGeneratePHBill gathers the checked
 * rows, adjusts their per-size quantities and opens a new bill of type 221 or 211, depending on
 * the branch id. The select-all, reverse and clear handlers work on each row's isselected flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Web;
using Carpa.Collections;

using CarpaServer.PH.Proxy;

using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;

namespace CarpaClient.PH
{
    public class BranchPHApplyAction : PageAction<BranchPHApplyForm, BranchPHApplyServiceProxy>
    {
        #region 像模态窗口一样的启动页面一定要有这3个构造函数。

        public BranchPHApplyAction(BranchPHApplyForm form)
            : base(form)
        {
        }

        public BranchPHApplyAction()
        {
        }

        protected override BranchPHApplyForm CreateForm()
        {
            return GamlReader.LoadForm<BranchPHApplyForm>("PH/BranchPHApply.gaml");
        }

        #endregion 像模态窗口一样的启动页面一定要有这3个构造函数。


        #region 初始化

        public override void Initialize()
        {
            base.Initialize();

            //类别选择的时候强制刷新两个选择，SetParamsBeforeBegin 这是一个通用的接口
            (Form.sOtype.Selector as ReportSelector).SetParamsBeforeBegin = new SelectorSetParams(OnAssistTypeChanged);

            Form.rblDisplayMode.Value = CarpaClient.Controls.DressDisplayMode.Standard;
            // The grid mode starts at Standard to match the radio list, and DoChangeDisplayMode
            // copies any later change to the grid.
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;

            // Both sales types start selected, and doStat rejects an empty selection.
            Form.saleType.Value = new object[] { 0, 1 };

            //门店操作员进入后，门店不允许修改 
            if (AppUtils.IsJmOperator)
            {
                Form.Branch.Text = AppUtils.branchname;
                Form.Branch.Value = AppUtils.branchid;
                Form.Branch.IsEnabled = false;
            }

            Form.grid.CellMouseEnterHint += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellHintControlEventArgs>(grid_CellMouseEnterHint); 
        }

        void grid_CellMouseEnterHint(object sender, Galbenia.Windows.Controls.DataGridCellHintControlEventArgs e)
        {
            try
            {
                // A hint is shown only on the product-name column; the other columns cancel it.
                if (e.Column.DataField != "ptypeid_pfullname")
                {
                    e.Cancel = true;
                    return;
                }

                IHashObject rowData = e.Column.OwningGrid.GetRowData(e.RowIndex);
                // A row without a ptypeid has no image to show, so the hint is cancelled.
                if (rowData == null || string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid")))
                {
                    e.Cancel = true;
                    return;
                }

                if (e.Column == null || e.Column.ColumnName == null)
                {
                    e.Cancel = true;
                    return;
                }

                e.Background = ColorUtils.CreateSolidColorBrush("white");
                e.BorderBrush = ColorUtils.CreateSolidColorBrush("#9c9c9c");

                Galbenia.Windows.Controls.Image image = new Galbenia.Windows.Controls.Image();
                image.UrlKind = UrlKind.WebForm;
                // Adding the current tick count makes each request URL different, so a stored
                // response for an earlier URL is not reused.
                image.Url = "Base/GoodsImage.gspx?ptypeid=" + rowData.GetValue<string>("ptypeid") + "&style=ptype&temp=" + DateTime.Now.Ticks;
                image.Height = 315;
                image.DisplayMode = ImageDisplayMode.Stretch;
                e.ControlList.Add(image);

                e.WaitingTime = 1;
            }
            catch
            {
                e.Cancel = true;
                return;
            }
        }

        #endregion 初始化
        #region 切换

        internal void DoChangeDisplayMode(object sender, System.EventArgs e)
        {
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
        }

        #endregion


        #region 统计
        internal void doStat(object sender, System.EventArgs e)
        {
            // The value is cast to object[], and an empty array stops the statistics.
            UIUtils.CheckError((Form.saleType.Value as object[]).Length == 0, "请至少选择一种销售类型");

            // Convert.ToDateTime(null) gives DateTime.MinValue, so an empty start date passes this
            // check whatever the end date is.
            UIUtils.CheckError(DateTime.Compare(Convert.ToDateTime(Form.date_s.Value), Convert.ToDateTime(Form.date_e.Value)) > 0, "开始日期不能大于结束日期");

            object ended = Form.publish_e.Value;
            object started = Form.publish_s.Value;
            // The publish dates must be both set or both empty. When both are empty, both convert
            // to MinValue, they compare equal, and the next check passes.
            UIUtils.CheckError((ended == null && started != null) || (started == null && ended != null), "上市日期开始和上市日期结束，如果其中一项不为空，那么另外一项也不能为空"); 
            
            UIUtils.CheckError(DateTime.Compare(Convert.ToDateTime(started), Convert.ToDateTime(ended)) > 0, "上市日期开始不能大于上市日期结束");

            IHashObject param = Form.SaveData();
            Form.grid.Pager.Refresh(param);
        }
        #endregion 统计

        #region 选择项目类别
        internal void AssistTypeClick(object sender, System.EventArgs e)
        {
            var selector = new AssistTypeSelectorAction();
            AssistTypeSelectorForm Form1 = selector.Form;
            selector.ExecuteModal();
            Form1.Ok += new EventHandler<CancelEventArgs>(
                    delegate(object sender1, CancelEventArgs e1)
                    {
                        //读取开窗结果
                        parentControlID = selector.SelectData.GetValue<string>("typeid", "0");
                        Form.assistType.Text = selector.SelectData.GetValue<string>("typename", "");
                        Form.assistType.Value = selector.SelectData.GetValue<string>("typename", "");
                    }
                    );
        }

        /// <summary>
        /// Holds the assist type id last confirmed in the picker; it stays empty until the picker's
        /// Ok fires.
        /// </summary>
        string parentControlID = string.Empty;//parentControlID 这是一个通用的处理逻辑

        public virtual bool OnAssistTypeChanged(object sender, string PageUrl, bool IsEnterPress)
        {
            (Form.sOtype).SelectorPageParams["parentcontrolid"] = parentControlID;
            return true;
        }
        #endregion 选择项目类别



        #region 生成订货单
        internal void DoGeneratePHBill(object sender, System.EventArgs e)
        {
            // Without a branch, or with an empty grid, the method returns without any message.
            string bctypeid = (Form.Branch.Value == null ? "" : Form.Branch.Value.ToString());
            //没有选门店
            if (string.IsNullOrEmpty(bctypeid))
                return;

            //无数据
            if (Form.grid.RecordCount == 0)
                return;

            // An empty size means batch mode, where every size column is checked; a value limits
            // the bill to that one size.
            string sizeID = Form.sWtype.Value == null ? "" : Form.sWtype.Value.ToString();
            //主信息
            IHashObject IniBill = new HashObject();
            IniBill["bctypeid"] = bctypeid;
            IniBill["bcfullname"] = Form.Branch.Text;
            IniBill["ktypeid"] = Form.sKtype.Value;
            IniBill["kfullname"] = Form.sKtype.Text;

            IHashObjectList IniDetail = new HashObjectList();
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                bool isValid = true;
                IHashObject temprowData = Form.grid.GetRowData(i);
                if (temprowData == null) continue;

                //没有选中
                if (!temprowData.GetValue<bool>("isselected"))
                    continue;

                // A deep clone is taken, so the quantity changes below do not touch the row shown
                // in the grid.
                IHashObject rowData = temprowData.Clone(true);

                IList sizeInfoList = rowData.GetValue<IList>("_sizeInfoList");
                //没有尺码分布的明细不允许保存
                if (sizeInfoList == null || sizeInfoList.Count == 0)
                    continue;

                //批量时判断尺码分布里的数量大于0的行数
                int flag = 1;
                if (string.IsNullOrEmpty(sizeID))
                    flag = CompareAllSizeQty(sizeInfoList.Count, rowData);

                for (int j = 0; j < sizeInfoList.Count; j++)
                {
                    if (!(sizeInfoList[j] is IHashObject))
                        continue;

                    IHashObject sizeData = sizeInfoList[j] as IHashObject;
                    // The quantity of size j is kept in the row under the column qtyExpand_j.
                    string colQty = "qtyExpand_" + j.ToString();
                    //如果只是某个指定码，则只判断该尺码的数量
                    if (!string.IsNullOrEmpty(sizeID))
                    {
                        // Leading zeros are trimmed from sizeid, so "005" matches a chosen size of
                        // "5". The quantities of the other sizes are set to null, a zero quantity
                        // for the matched size becomes 1, and a negative one drops the row.
                        if (sizeID != sizeData.GetValue<string>("sizeid").TrimStart(new Char[] { '0' }))
                        {
                            rowData[colQty] = null;
                            continue;
                        }
                        if (rowData.GetValue<decimal>(colQty) == 0)
                            rowData[colQty] = 1;
                        else if (rowData.GetValue<decimal>(colQty) < 0)
                        {
                            isValid = false;
                            break;
                        }
                    }
                    else
                    {
                        //如果尺码分布只有一个码，且明细的价格小于0，说明是商品资料的价格，此时无效
                        if (sizeInfoList.Count == 1 && string.IsNullOrEmpty(sizeData.GetValue<string>(colQty)) && sizeData.GetValue<decimal>(colQty) < 0)
                        {
                            isValid = false;
                            break;
                        }
                        //批量时，如果尺码分布的数量都小于零，那么此明细无效
                        if (flag == -1)
                        {
                            isValid = false;
                            break;
                        }
                        //批量时，如果数量都是0，则将数量改成1
                        if (flag == 0)
                        {
                            rowData[colQty] = 1;
                        }
                        //批量时，将小于零的数量转换成零，等于零的数量改成1
                        if (flag == 1)
                        {
                            if (rowData.GetValue<decimal>(colQty) < 0)
                                rowData[colQty] = 0;
                            else if (rowData.GetValue<decimal>(colQty) == 0)
                                rowData[colQty] = 1;
                        }
                    }
                }//end for sizeDataList

                // A break leaves isValid false, so only rows that passed every size check are
                // added.
                if (isValid)
                    IniDetail.Add(rowData);
            }

            if (IniDetail.Count > 0)
            {
                // Renames the ptypeid key to typeid in each detail row before the rows go to the
                // bill loader.
                VchUtils_Data.ChangeListKey(IniDetail, "ptypeid", "typeid");
            }

            if (IniDetail.Count == 0)
            {
                UIUtils.CheckError(true, "未勾选或没有符合条件的数据！");
            }

            IHashObject parameter = new HashObject();
            parameter["IniDetail"] = IniDetail;
            parameter["IniBill"] = IniBill;

            // A branch id whose first five characters are "00004" opens bill type 221, and any
            // other id opens 211. The length check keeps Substring from throwing on shorter ids.
            if (bctypeid.Length >= 5 && bctypeid.Substring(0, 5) == "00004")
            {
                VchUtils_OperateBill.NewLoadBill(221, parameter);
            }
            else
            {
                VchUtils_OperateBill.NewLoadBill(211, parameter);
            }
        }

        /// <summary>
        /// Columns that are missing count as neither negative nor zero. For example, with sizeCount
        /// 3 and only two negative columns present, the result is 1, not -1.
        /// </summary>
        private int CompareAllSizeQty(int sizeCount, IHashObject rowdata)
        {
            int ltzeroCount = 0;
            int zeroCount = 0;
            for (int j = 0; j < sizeCount; j++)
            {
                string colQty = "qtyExpand_" + j.ToString();
                if (!rowdata.ContainsKey(colQty))
                    continue;
                if (rowdata.GetValue<decimal>(colQty) < 0)
                    ltzeroCount++;
                if (rowdata.GetValue<decimal>(colQty) == 0)
                    zeroCount++;
            }
            if (ltzeroCount == sizeCount)
                return -1;
            else if (zeroCount == sizeCount)
                return 0;
            else
                return 1;
        }

        #endregion 生成订货单

        #region 选择
        internal void DoSelectAll(object sender, System.EventArgs e)
        {
            Form.grid.SelectAll();
        }

        internal void DoReverseSelect(object sender, System.EventArgs e)
        {
            // Flips each row's isselected flag, treating a missing flag as false, and writes the
            // row back with ModifyRowData so the grid shows the change.
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData == null)
                    continue;

                bool isSelected = rowData.GetValue<bool>("isselected", false);
                rowData["isselected"] = !isSelected;
                Form.grid.ModifyRowData(i, rowData);

            }
        }

        internal void DoClearAll(object sender, System.EventArgs e)
        {
            Form.grid.DeselectAll();
        }

        #endregion 选择


        #region 加载明细数据

        internal void DoInitDList(object sender, ReportInitDetailListEventArgs e)
        {

        }
        #endregion 加载明细数据

    }
}
