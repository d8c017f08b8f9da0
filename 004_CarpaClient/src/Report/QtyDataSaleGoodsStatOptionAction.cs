/*
 * Runs a dialog for sale-goods statistics options. It builds its form from a gaml layout and fills
 * the controls from page parameters when initialized. On OK it writes the chosen mode and two
 * percentages back into the form's page parameters. IniForm maps the stored "aconfigmode" letter
 * to one of four radio buttons, and DoOK maps the checked button back to the same letter, so the
 * two mappings must stay in step. Percentages are kept as fractions but shown as whole numbers
 * limited to 0..100.
 */
namespace CarpaClient.Report
{
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaServer.Report;
    using CarpaServer.Report.Proxy;
    using Galbenia.Windows.Gaml;
using Math = System.Math;
    
    public class QtyDataSaleGoodsStatOptionAction : PageAction<QtyDataSaleGoodsStatOptionForm, QtyDataSaleGoodsStatOptionServiceProxy>
    {
        public QtyDataSaleGoodsStatOptionAction(QtyDataSaleGoodsStatOptionForm form)
            : base(form)
        {
        }

        public QtyDataSaleGoodsStatOptionAction()
        {
        }

        protected override QtyDataSaleGoodsStatOptionForm CreateForm()
        {
            // The form comes from the gaml layout at this relative path rather than being built in
            // code.
            return GamlReader.LoadForm<QtyDataSaleGoodsStatOptionForm>("Report/QtyDataSaleGoodsStatOption.gaml");
        }

        public override void Initialize()
        {
            // The base initialization runs before IniForm, which reads PageParams and sets Form
            // controls.
            base.Initialize();
            IniForm();
        }
        internal void DoOK(object sender, EventArgs e)
        {
            // Each check overwrites the same key, so if more than one button were checked the last
            // one would win. If none is checked, the earlier "aconfigmode" value is kept.
            if (this.Form.rb1.IsChecked)
            {
                this.Form.PageParams["aconfigmode"] = "B";
            }
            if (this.Form.rb2.IsChecked)
            {
                this.Form.PageParams["aconfigmode"] = "E";
            }
            if (this.Form.rb3.IsChecked)
            {
                this.Form.PageParams["aconfigmode"] = "N";
            }
            if (this.Form.rb4.IsChecked)
            {
                this.Form.PageParams["aconfigmode"] = "O";
            }
            // Whole-number percentages shown in the form go back as fractions, so 35 is stored as
            // 0.35.
            this.Form.PageParams["aconfigpercent"] = Convert.ToDecimal(this.Form.lblPercent.Value) / 100;
            this.Form.PageParams["adiscountpercent"] = Convert.ToDecimal(this.Form.lblDiscount.Value) / 100;
        }

        internal void IniForm()
        {
            // Mode "F" gets the at-least wording; any other value, null included, gets the at-most
            // wording.
            if (this.PageParams.GetValue<string>("acmode") == "F")
            {
                this.Form.lb1.Text = "销售比例大于等于(0…100)%";
            }
            else
            {
                this.Form.lb1.Text = "销售比例小于等于(0…100)%";
            }
            this.Form.lb2.Label = "销售折扣大于(0…100)%";
            // A null or unrecognized mode leaves the radio buttons as the layout set them.
            if (this.PageParams.GetValue<string>("aconfigmode") != null)
            {
                switch (this.PageParams.GetValue<string>("aconfigmode"))
                {
                    case "B":
                        this.Form.rb1.IsChecked = true;
                        break;
                    case "E":
                        this.Form.rb2.IsChecked = true;
                        break;
                    case "N":
                        this.Form.rb3.IsChecked = true;
                        break;
                    case "O":
                        this.Form.rb4.IsChecked = true;
                        break;
                }
            }
            // Mode "U" takes the unsale percent and every other mode takes the full-sale percent.
            // Both are stored as fractions, so 0.256 becomes 25.6 and is shown as 26.
            decimal percent = this.PageParams.GetValue<string>("acmode") == "U" ? CarpaClient.SysData.UnSalePercent : CarpaClient.SysData.FullSalePercent;
            percent *= 100;

            if (percent > 100)
            {
                this.Form.lblPercent.Value = 100;
            }
            else if(percent < 0)
            {
                this.Form.lblPercent.Value = 0;
            }
            else
            {
                // Math.Round on a decimal rounds midpoints to even, so 24.5 shows as 24 and 25.5
                // as 26.
                this.Form.lblPercent.Value = Math.Round(percent);
            }

            // The discount is limited to the same range, so a stored 1.2 becomes 120 and is shown
            // as 100, and -0.1 is shown as 0.
            percent = this.PageParams.GetValue<decimal>("adiscountpercent")*100;

            if (percent > 100)
            {
                this.Form.lblDiscount.Value = 100;
            }
            else if (percent < 0)
            {
                this.Form.lblDiscount.Value = 0;
            }
            else
            {
            this.Form.lblDiscount.Value = Math.Round(this.PageParams.GetValue<decimal>("adiscountpercent") * 100);
            }
        }
    }
}
