/*
 * Shows one text label per comma-separated piece of the "message" page parameter, on a form that
 * CreateForm loads from its GAML layout.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 增值税完税凭证页面的编程类。
    /// </summary>
    public class FixedVoucherShowAction : PageAction<FixedVoucherShowForm, FixedVoucherShowServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            string message = this.PageParams.GetValue<string>("message", string.Empty);
            // A missing parameter gives an empty string, which splits into one empty label; "a,b"
            // gives two labels, each added to both the Messages items and the form's controls.
            string[] messages = message.Split(',');
            TextLabel label;
            foreach (string m in messages)
            {
                label = new TextLabel();
                label.Text = m;
                this.Form.Messages.Items.Add(label);
                this.Form.Controls.Add(label);
            }
        }

        public FixedVoucherShowAction(FixedVoucherShowForm form)
            : base(form)
        {
        }

        public FixedVoucherShowAction()
        {
        }

        protected override FixedVoucherShowForm CreateForm()
        {
            return GamlReader.LoadForm<FixedVoucherShowForm>("Report/FixedVoucherShow.gaml");
        }
    }
}
