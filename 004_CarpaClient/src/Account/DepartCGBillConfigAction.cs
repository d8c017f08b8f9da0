/*
 * Confirms a choice of bill types from two multi-select controls. If neither has a selection, it
 * shows an alert and keeps the dialog open. Otherwise it joins the selected values of both
 * controls into one comma-separated billType and builds billName from their display texts. It
 * stores both in the form's page parameters and closes with OK.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using System.Text.RegularExpressions;
using Carpa.Collections;


namespace CarpaClient.Account
{
    public class DepartCGBillConfigAction : PageAction<DepartCGBillConfigForm, DepartCGBillConfigServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, System.EventArgs e)
        {
            object[] list1 = (object[])Form.billType1.Value;
            object[] list2 = (object[])Form.billType2.Value;
            string content1 = Form.billType1.Text;
            string content2 = Form.billType2.Text;

            if (list1.Length == 0 && list2.Length == 0)
            {
                UIUtils.CheckAlert(true, "至少选一种单据！");
            }
            else
            {
                string billType = "";
                string billName = "";

                // The empty check stops the first value from getting a leading comma, and the
                // second loop continues the same string. For example, list1 {1,2} and list2 {6}
                // give "1,2,6", while an empty list1 with list2 {6} gives "6".
                for (int i = 0; i < list1.Length; i++)
                {
                    if (billType == "")
                    {
                        billType = list1[i].ToString();
                    }
                    else
                    {
                        billType = billType + "," + list1[i];
                    }
                }
                for (int i = 0; i < list2.Length; i++)
                {
                    if (billType == "")
                    {
                        billType = list2[i].ToString();
                    }
                    else
                    {
                        billType = billType + "," + list2[i];
                    }
                }


                billName = content1 + "," + content2;
                // The match must start and end on a non-comma character, which strips the comma
                // left over when one text is empty. For example, ",Purchase" becomes "Purchase",
                // while "A,B" stays as it is.
                Regex r = new Regex("([^,])+?(.*)+?([^,])+?");
                billName = r.Match(billName).Value;


                Form.PageParams["billType"]= billType;
                Form.PageParams["billName"] = billName;
                Form.DoOk();

            }
        }




        public DepartCGBillConfigAction(DepartCGBillConfigForm form)
            : base(form)
        {
        }
        public DepartCGBillConfigAction()
            : base()
        {
        }
        protected override DepartCGBillConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepartCGBillConfigForm>("Account/DepartCGBillConfig.gaml");
        }
    }
}
