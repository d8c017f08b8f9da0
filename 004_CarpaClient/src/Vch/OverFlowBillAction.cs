using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 报溢单 (menu LIMIT_GET_VCHTYPE, page ~/Vch/OverFlowBill.gaml, bill type 14): a goods bill on
    /// GoodsBillAction, the twin of the loss bill of its pair (LoseBillAction), whose handlers its
    /// form wires under other names (the serial column's change, the grid's data bind, the
    /// "no cargo space" box). The price refresh button asks the proxy's RefreshPriceTotal.
    /// </summary>
    public class OverFlowBillAction : GoodsBillAction<OverFlowBillForm, OverFlowBillServiceProxy>
    {
        public OverFlowBillAction(OverFlowBillForm form) : base(form) { }

        public OverFlowBillAction() { }

        protected override OverFlowBillForm CreateForm()
        {
            return GamlReader.LoadForm<OverFlowBillForm>("Vch/OverFlowBill.gaml");
        }

        /// <summary>
        /// 序列号栏改变：按数量改变重算（LoseBillAction.Dochange）。
        /// </summary>
        public void SerialNumChange(object sender, ColumnChangeEventArgs e)
        {
            doQtyChange(sender, e);
        }

        /// <summary>
        /// 金额栏改变：按金额重算单价。
        /// </summary>
        public void doTotalPriceChange(object sender, ColumnChangeEventArgs e)
        {
            doTotalChange(sender, e);
        }

        /// <summary>
        /// 刷新单价金额：表体各行的单价、金额由服务重取后写回各行。
        /// </summary>
        public void doRefreshPriceTotal(object sender, EventArgs e)
        {
            IList rows = Form.Grid.SaveData();
            if (rows.Count == 0) return;
            Service.RefreshPriceTotal(rows, true, result =>
            {
                foreach (IHashObject row in result)
                {
                    Form.Grid.ModifyRowData(int.Parse(row["__rowIndex"].ToString()), row, true);
                }
            });
        }

        /// <summary>
        /// 表格绑定数据后：自定义项按单据数据显示（LoseBillAction.doAfterDataBind）。
        /// </summary>
        public void DoAfterDaBind(object sender, EventArgs e)
        {
            if (this.CustomUtil == null)
            {
                CustomControls();
            }
            if (CustomUtil != null)
            {
                CustomUtil.LoadDisplayFields((HashObject)(object)Form.DataSource);
            }
        }

        /// <summary>
        /// 导入单据明细(GoodsBillAction.ImportBillDetails，同 LoseBillAction.doImportBill 的分支机构与仓库)
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            para["ktypeid"] = Form.Stock.Value;
            ImportBillDetails(Form.Grid, para);
        }

        /// <summary>
        /// 窗体加载后：货位栏按“无货位”的当前值显示（同 doChangeWx 改变后的显示）。
        /// </summary>
        public void DoFormLoaded(object sender, EventArgs e)
        {
            ShowCargoColumn(Convert.ToBoolean(Form.IfWx.Value));
        }

        /// <summary>
        /// 货位栏只在管理货位且不是无货位时显示
        /// </summary>
        private void ShowCargoColumn(bool ifwx)
        {
            Form.Grid.FindColumn("cargoid").IsVisible = UserConfig.mngcargospace && !ifwx;
            Form.Grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace && !ifwx;
        }

        /// <summary>
        /// 无货位：表体有数据时先确认清空；货位栏只在管理货位且不是无货位时显示（LoseBillAction.doChangeWx）。
        /// </summary>
        public void doChangeWx(object sender, EventArgs e)
        {
            OverFlowBillForm form = Form;
            bool ifwx = Convert.ToBoolean(form.IfWx.Value);
            IList gridData = form.Grid.SaveData();
            if (gridData.Count > 0)
            {
                MessageBox.Confirm("单据表体有数据，继续将清空表体数据！\n\n是否继续？",
                    delegate(bool result)
                    {
                        if (!result)
                        {
                            form.IfWx.Value = !ifwx;
                        }
                        else
                        {
                            ShowCargoColumn(ifwx);
                            form.Grid.DataSource = null;
                        }
                    });
            }
            else
            {
                ShowCargoColumn(ifwx);
            }
        }
    }
}
