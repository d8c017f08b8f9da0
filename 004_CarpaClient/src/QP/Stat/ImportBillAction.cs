using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 导入单据（库存、发货等单据的“导入单据明细”打开）：按单据类型（billtypes 中的一种）、日期、
    /// 草稿与否、单据编号查出单据（grid1），勾选单据后列出其明细（grid2）；确定后选中的明细（SelectedItems）、
    /// 单据（SelectedItems1）与单据类型（Pc）交回打开它的单据，与 ImportSaleBillAction 等同式。
    /// </summary>
    public class ImportBillAction : PageAction<ImportBillForm, ImportBillServiceProxy>
    {
        private string strBillIds = "";

        public override void Initialize()
        {
            base.Initialize();
            MultiSelectColumn checkColumn = this.Form.grid1.FindColumn("selected") as MultiSelectColumn;
            if (checkColumn != null)
            {
                checkColumn.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
                checkColumn.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
            }
            this.Form.grid1.AllowExport = true;
            this.Form.grid2.AllowExport = true;
        }

        /// <summary>
        /// 全选后按选中的单据重建单据号列表并刷新明细，再恢复逐行跟踪。
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IHashObject dr in this.Form.grid1.SelectedItems)
            {
                if (sb.Length > 0) sb.Append(",");
                sb.Append(dr.GetValue<string>("billnumberid"));
            }
            strBillIds = sb.ToString();
            doRefreshMx();
            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);
        }

        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);
        }

        /// <summary>
        /// 打开时按调用方给出的分支机构预置条件
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            string stypeid = this.PageParams.GetValue<string>("stypeid", "");
            if (stypeid != "")
            {
                this.Form.stypeFullName.Value = stypeid;
                this.Form.stypeFullName.Text = this.Form.sfullname.Value == null ? "" : this.Form.sfullname.Value.ToString();
            }
        }

        /// <summary>
        /// 换单据类型后，已勾选的单据不再属于当前类型
        /// </summary>
        internal void doChangeBilltype(object sender, EventArgs e)
        {
            strBillIds = "";
        }

        /// <summary>
        /// 查询：按条件重查单据，明细清空
        /// </summary>
        internal void doTypeChange(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.billtype.Value == null || this.Form.billtype.Value.ToString() == "", "请选择单据类型！");
            strBillIds = "";
            doRefreshIndex();
            doRefreshMx();
        }

        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // 单据表格重绑时，原先勾选的单据号随之失效
            strBillIds = "";
        }

        /// <summary>
        /// 单据行勾选与取消时维护单据号列表并刷新明细；明细加载中不允许改动。
        /// </summary>
        internal void doCheckBoxIndex(object sender, ColumnChangeEventArgs e)
        {
            if (this.Form.grid2.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            IHashObject dr = (IHashObject)((DataGridRowEventArgsBase)e).RowData;
            if (dr == null) return;
            string id = dr["billnumberid"].ToString();
            if (dr.GetValue<bool>("selected"))
            {
                strBillIds = strBillIds != "" ? strBillIds + "," + id : id;
            }
            else
            {
                StringBuilder rest = new StringBuilder();
                foreach (string item in strBillIds.Split(','))
                {
                    if (item == "" || item == id) continue;
                    if (rest.Length > 0) rest.Append(",");
                    rest.Append(item);
                }
                strBillIds = rest.ToString();
            }
            doRefreshMx();
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            // 明细行的勾选由表格自己记录（SelectedItems），确定时读取
        }

        /// <summary>
        /// 没有查看成本价权限时，成本类数字列显示 ****
        /// </summary>
        internal void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_CHECKCOSTPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        /// <summary>
        /// 单据表格重新绑定后（勾选已在 doBindHistoryData 清空），明细按当前的单据号列表刷新。
        /// </summary>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            IHashObject dr = new HashObject();
            dr["nbillids"] = strBillIds;
            this.Form.grid2.Pager.Refresh(dr);
        }

        public void doRefreshMx()
        {
            IHashObject dr = this.Form.grid2.Pager.QueryParams.Clone();
            dr["billtype"] = this.Form.billtype.Value;
            dr["isdraft"] = this.Form.chk.Value;
            dr["nbillids"] = strBillIds;
            this.Form.grid2.Pager.Refresh(dr, () => this.Form.grid2.SelectAll());
        }

        public void doRefreshIndex()
        {
            IHashObject dr = this.Form.grid1.Pager.QueryParams.Clone();
            dr["startdate"] = this.Form.startdate.Value;
            dr["enddate"] = this.Form.enddate.Value;
            dr["billtype"] = this.Form.billtype.Value;
            dr["isdraft"] = this.Form.chk.Value;
            dr["billcode"] = this.Form.billcode.Text;
            dr["stypeid"] = this.Form.stypeFullName.Value;
            dr["btypeid"] = this.Form.BSelector.Value;
            this.Form.grid1.Pager.Refresh(dr);
        }

        /// <summary>
        /// 选中的明细与单据交回调用的单据；调用单据已有的行（billcount）加选中的明细不超过 500 行。
        /// 不导入序列号时，明细的序列号清空。
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IList dt = this.Form.grid2.SelectedItems;
            UIUtils.CheckError(dt.Count <= 0, "请选择明细！");
            UIUtils.CheckError(((decimal)dt.Count) + this.PageParams.GetValue<decimal>("billcount", 0) > 500, "选中后单据超过了500行，请确认！");
            foreach (IHashObject row in dt)
            {
                if (!this.Form.ImporSerial.IsChecked && row.ContainsKey("serial"))
                    row["serial"] = "";
            }
            this.Form.SelectedItems.Value = dt;
            this.Form.SelectedItems1.Value = this.Form.grid1.SelectedItems;
            this.Form.Pc.Value = this.Form.billtype.Value;
            this.Form.DoOk();
        }

        public ImportBillAction(ImportBillForm form)
            : base(form)
        {
        }

        public ImportBillAction()
        {
        }

        protected override ImportBillForm CreateForm()
        {
            return GamlReader.LoadForm<ImportBillForm>("QP/Stat/ImportBill.gaml");
        }
    }
}
