/*
 * Collects bill types chosen in four selectors on a configuration dialog and returns them through
 * the form's PageParams before closing with OK. The selected values are joined into one
 * comma-separated billType string. The selectors' display texts are joined into a billName string.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Invoice.Proxy;

namespace CarpaClient.Invoice
{
    /// <summary>
    /// PageAction: Invoice.InvoiceBillConfigAction
    /// </summary>
    public class InvoiceBillConfigAction : PageAction<InvoiceBillConfigForm, InvoiceBillConfigServiceProxy>
    {
        private string _BillType;
        private string _BillName;

        /// <summary>
        /// 单据类型
        /// </summary>
        public string billType
        {
            get { return _BillType; }
            set { _BillType = value; }
        }
        
        /// <summary>
        /// 单据名称
        /// </summary>
        public string billName
        {
            get { return _BillName; }
            set { _BillName = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            // Each selector's Value is handled as an object array of chosen values, whose Length
            // counts the choices.
            object[] queryParams1 = (object[])this.Form.billType1.Value;
            object[] queryParams2 = (object[])this.Form.billType2.Value;
            object[] queryParams3 = (object[])this.Form.billType3.Value;
            object[] queryParams4 = (object[])this.Form.billType4.Value;
            int iType1 = queryParams1.Length;
            int iType2 = queryParams2.Length;
            int iType3 = queryParams3.Length;
            int iType4 = queryParams4.Length;
            // When all four selectors are empty, an error is raised through CheckError before any
            // joining.
            if (iType1 == 0 && iType2 == 0 && iType3 == 0 && iType4 == 0) UIUtils.CheckError(true, "至少选一种单据!"); 
            
            // The four loops join values in selector order with commas and no leading comma. For
            // example, selectors holding {1,2}, {}, {5}, {} give "1,2,5".
            string str = "";
            for (int i = 0; i < iType1; i++)
            {
                if (str == "")
                    str = queryParams1[i].ToString();
                else
                    str = str + "," + queryParams1[i].ToString();
            }
            for (int i = 0; i < iType2; i++)
            {
                if (str == "")
                    str = queryParams2[i].ToString();
                else
                    str = str + "," + queryParams2[i].ToString();
            }
            for (int i = 0; i < iType3; i++)
            {
                if (str == "")
                    str = queryParams3[i].ToString();

                else
                    str = str + "," + queryParams3[i].ToString();
            }
            for (int i = 0; i < iType4; i++)
            {
                if (str == "")
                    str = queryParams4[i].ToString();
                else
                    str = str + "," + queryParams4[i].ToString();
            }
            HashObject viewParams = new HashObject();

            // The pattern matches from the first non-comma to the last non-comma, trimming commas
            // left by empty selectors at either end. For example, texts "", "B", "", "" give
            // ",B,," and yield "B", while "A", "", "C", "" give "A,,C" with the inner empty run
            // kept.
            Regex regular = new Regex(@"[^,](.*[^,])?");
            viewParams["billType"] = str;
            viewParams["billName"] = regular.Match(this.Form.billType1.Text + "," + this.Form.billType2.Text + "," + this.Form.billType3.Text + "," + this.Form.billType4.Text).Value;
            // PageParams is replaced with the new values before DoOk, so they are in place when
            // the dialog closes with OK.
            this.Form.PageParams = viewParams;

            this.Form.DoOk();
        }

        #region Contructor
        public InvoiceBillConfigAction(InvoiceBillConfigForm form) : base(form)
        {
        }

        public InvoiceBillConfigAction()
        {
        }
        #endregion
        protected override InvoiceBillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<InvoiceBillConfigForm>("Invoice/InvoiceBillConfig.gaml");
        }
    }
}
