/*
 * Checks a pasted list of product codes before an import and sends the list on only when every
 * code exists. The tip label's text serves as the dialog's state. After a failed check, the text
 * box shows the unknown codes and is locked. The next OK press resets the box for new input
 * instead of checking again.
 */
namespace CarpaClient.WdShop
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    public class ImportDataAction
        : PageAction<ImportDataForm, CarpaServer.WdShop.Proxy.ImportDataServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
                   
        }

        internal void doOk(object sender, EventArgs e)
        {
            // Matches the exact message set below after a failed check, so this branch runs only
            // on the press that follows that failure.
            if (Form.tips.Text == "以上编号不存在，请核对后再导入！")
            {
                Form.UsercodeText.IsEnabled = true;
                Form.UsercodeText.Text = string.Empty;
                Form.UsercodeText.TextColor = "red";
                Form.tips.Text = "可以从Excel表中把要查询的商品编号列复制出来";
               
            }
            else
            {
                
                string str = Form.UsercodeText.Text;
                // Pasted lines are split on carriage returns and rejoined with commas, so "A\rB"
                // becomes "A,B," with a trailing comma.
                string[] arr = str.Split(new string[] { "\r" }, StringSplitOptions.None);
                StringBuilder sb=new StringBuilder();
                foreach (string s in arr)
                {
                    sb.Append(s);
                    sb.Append(",");
                }
                // A non-empty result lists the codes not found; an empty one means all codes
                // exist.
                string list = Service.CheckUserCodeIsExist(sb.ToString());
                if (!string.IsNullOrEmpty(list))
                {
                    Form.UsercodeText.Text = list;
                    Form.UsercodeText.IsEnabled = false;
                    Form.tips.Text = "以上编号不存在，请核对后再导入！";
                }
                else
                {
                    // The comma-joined codes are added to the form data under "usercode" before
                    // DoOk.
                    Form.SaveData().Add("usercode",sb.ToString());
                    Form.DoOk();
                }
            }
        }

        public ImportDataAction(ImportDataForm form) : base(form) { }

        public ImportDataAction() { }

        protected override ImportDataForm CreateForm()
        {
            return GamlReader.LoadForm<ImportDataForm>("WdShop/ImportData.gaml");
        }
    }
}
