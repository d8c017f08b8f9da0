using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 报损单 (menu LIMIT_LOSE_VCHTYPE, page ~/Vch/LoseBill.gaml): a goods bill on GoodsBillAction.
    /// The handlers its form wires that the goods bill does not hold are written after the
    /// stock-out bill beside it (OtherOutBillAction: the serial column's change and selection) and
    /// the stock-check bill that shares its "no cargo space" box (DoStockCheckBillAction.doChangeWx).
    /// </summary>
    public class LoseBillAction : GoodsBillAction<LoseBillForm, LoseBillServiceProxy>
    {
        public LoseBillAction(LoseBillForm form) : base(form) { }

        public LoseBillAction() { }

        protected override LoseBillForm CreateForm()
        {
            return GamlReader.LoadForm<LoseBillForm>("Vch/LoseBill.gaml");
        }

        /// <summary>
        /// 序列号栏改变：按数量改变重算。
        /// </summary>
        public void Dochange(object sender, ColumnChangeEventArgs e)
        {
            doQtyChange(sender, e);
        }

        /// <summary>
        /// 序列号选择后每行重新取价：成本方式为商品成本(3)时取行的商品成本，否则由服务取。
        /// </summary>
        public void Doselected(object sender, SelectorSelectedEventArgs e)
        {
            IList list = Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = (IHashObject)list[i];
                AssistantUnitRunner.Run(data);
                if (SysData.Costing == 3)
                {
                    data["price"] = data.ContainsKey("goodsnumber") ? data.GetValue<decimal>("goodsnumberprice") : 0;
                    data["total"] = data.GetValue<decimal>("price", 0) * data.GetValue<decimal>("qty", 0);
                    AssistantUnitRunner.Run(data);
                    dealUnitrate(data);
                    Form.Grid.ModifyRowData(int.Parse(data["__rowIndex"].ToString()), data);
                }
                else
                    Service.LoadPrice(data, result =>
                    {
                        result.CopyTo(data);
                        AssistantUnitRunner.Run(data);
                        dealUnitrate(data);
                        Form.Grid.ModifyRowData(int.Parse(data["__rowIndex"].ToString()), data);
                    });
            }
        }

        private void dealUnitrate(IHashObject rowData)
        {
            if (rowData.GetValue<string>("nunit", null) == null
                && rowData.ContainsKey("unitrate"))
                rowData["unitrate"] = null;
        }

        /// <summary>
        /// 表格绑定数据后：自定义项按单据数据显示（BuyBillAction.doGridDataBind）。
        /// </summary>
        public void doAfterDataBind(object sender, EventArgs e)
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
        /// 无货位：表体有数据时先确认清空；货位栏只在管理货位且不是无货位时显示。
        /// </summary>
        public void doChangeWx(object sender, EventArgs e)
        {
            LoseBillForm form = Form;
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
                            form.Grid.FindColumn("cargoid").IsVisible = UserConfig.mngcargospace && !ifwx;
                            form.Grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace && !ifwx;
                            form.Grid.DataSource = null;
                        }
                    });
            }
            else
            {
                form.Grid.FindColumn("cargoid").IsVisible = UserConfig.mngcargospace && !ifwx;
                form.Grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace && !ifwx;
            }
        }

        /// <summary>
        /// 导入单据明细(GoodsBillAction.ImportBillDetails，同 GiveBillAction.doImportBill 的分支机构与仓库)
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            para["ktypeid"] = Form.Stock.Value;
            ImportBillDetails(Form.Grid, para);
        }
    }
}
