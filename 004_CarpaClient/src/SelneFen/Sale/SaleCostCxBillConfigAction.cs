/*
 * Dialog for choosing which bill types to include: doConfirm turns five check boxes into a
 * comma-separated list of type codes and a matching list of names, stores both in Form.DataSource
 * and confirms the form.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using CarpaClient.Sale;

namespace SelneFen.Sale
{
    public class SaleCostCxBillConfigAction : PageAction<SaleCostCxBillConfigForm, SaleCostCxBillConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            string billtypes = "";
            string billnames = "";
            // Each checked box appends a leading comma plus its code and name, in the fixed order
            // b1 to b5, so codes and names stay aligned by position; checking b1 and b3 gives
            // ",11,305" and ",销售出库单,零售单".
            if (Form.b1.IsChecked)
            {
                billtypes += ",11";
                billnames += ",销售出库单";
            }
            if (Form.b2.IsChecked)
            {
                billtypes += ",45";
                billnames += ",销售退货单";
            }
            if (Form.b3.IsChecked)
            {
                billtypes += ",305";
                billnames += ",零售单";
            }
            if (Form.b4.IsChecked)
            {
                billtypes += ",141";
                billnames += ",委托代销结算单";
            }
            if (Form.b5.IsChecked)
            {
                billtypes += ",160";
                billnames += ",销售换货单";
            }
            // With nothing checked the error 单据类型不能为空 (bill type cannot be empty) is raised;
            // otherwise Substring(1, ...) drops the single leading comma, turning ",11,305" into
            // "11,305".
            if (billtypes == "")
            {
                UIUtils.CheckError(true, "单据类型不能为空！");
            }
            else
            {
                billtypes = billtypes.Substring(1, billtypes.Length - 1);
                billnames = billnames.Substring(1, billnames.Length - 1);
                IHashObject item = new HashObject();
                item["billtypes"] = billtypes;
                item["billnames"] = billnames;
                Form.DataSource = item;
                Form.DoOk();
            }
        }

        public SaleCostCxBillConfigAction(SaleCostCxBillConfigForm form)
            : base(form)
        {
        }

        public SaleCostCxBillConfigAction()
        {
        }

        protected override SaleCostCxBillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<SaleCostCxBillConfigForm>("Sale/SaleCostCxBillConfig.gaml");
        }
    }
}
