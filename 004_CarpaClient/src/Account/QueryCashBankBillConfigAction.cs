/*
 * Runs the dialog that chooses the cash and bank bill types. Both multi-select fields are read,
 * and at least one choice is required. The selected values are joined in order into a
 * comma-separated billType, and the two display texts are joined into billName. Both are stored in
 * PageParams before the dialog closes with Ok.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Text.RegularExpressions;

namespace CarpaClient.Account
{
    /// <summary>
    ///设置现金银行单据种类。
    /// </summary>
    public class QueryCashBankBillConfigAction : PageAction<QueryCashBankBillConfigForm, QueryCashBankBillConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Object[] billType1 = (Object[])Form.billType1.Value;
            Object[] billType2 = (Object[])Form.billType2.Value;
            Object billName1 = Form.billType1.Text;
            Object billName2 = Form.billType2.Text;     
            // When both selections are empty, the user is warned and the dialog stays open.
            if (billType1.Length <= 0 && billType2.Length <= 0)
            {
                MessageBox.Show("至少选一种单据！");
                return;
            }
                
            //单据种类
            string billType = string.Empty;
            int count;

            count = billType1.Length;
            for (int i = 0; i < count; i++)
            {
                // This builds "a,b,c" with no leading comma. For example, billType1 {1,2} and
                // billType2 {5} give "1,2,5".
                if (billType == "")
                    billType = billType1[i].ToString();
                else
                    billType += "," + billType1[i];
            }

            count = billType2.Length;
            for (int i = 0; i < count; i++)
            {
                if (billType == "")
                    billType = billType2[i].ToString();
                else
                    billType += "," + billType2[i];
            }

            PageParams["billType"] = billType;
            // The match runs from the first non-comma character to the last one. For example,
            // "收款单," becomes "收款单" and ",付款单" becomes "付款单", which strips the separator left by an
            // empty side.
            Regex regex = new Regex(@"([^,])+?(.*)+?([^,])+?");
            PageParams["billName"] = regex.Match(billName1.ToString() + "," + billName2.ToString()).Value;
            // DoOk comes last, after both PageParams values are set.
            Form.DoOk();
        }

        #region PageAction 成员

        public QueryCashBankBillConfigAction(QueryCashBankBillConfigForm form)
            : base(form)
        {
        }

        public QueryCashBankBillConfigAction()
        {
        }

        protected override QueryCashBankBillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<QueryCashBankBillConfigForm>("Account/QueryCashBankBillConfig.gaml");
        }

        #endregion
    }
}
