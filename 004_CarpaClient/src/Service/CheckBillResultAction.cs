/*
 * Shows a check result passed in through the server context and lets the user save it as a text
 * file. Initialize hooks DoInitReportStyle to the report's style-init event and copies the
 * "result" value into the result text field. DoSave writes that text to a user-chosen .txt file.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Service.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Controls;
    using System.Collections.Generic;

    public class CheckBillResultAction : PageAction<CheckBillResultForm, CheckBillResultServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The handler must be attached here so the report's style setup calls
            // DoInitReportStyle.
            base.Form.ra.InitReportStyle += new EventHandler<ReportInitStyleEventArgs>(this.DoInitReportStyle);
            base.Form.result.Text = ((IHashObject)base.ServerContext)["result"].ToString();
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSave(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                DefaultExt = "txt",
                Filter = "Text files(*.txt)|*.txt"
            };
            bool? nullable1 = dialog.ShowDialog();
            bool flag = true;
            // The file is written only when the dialog returns true. A false or null result
            // (cancel) writes nothing.
            if ((((bool)nullable1.GetValueOrDefault()) == flag) && nullable1.HasValue)
            {
                using (Stream stream = dialog.OpenFile())
                {
                    // The text is encoded as UTF-8 bytes. GetBytes adds no byte-order mark.
                    byte[] bufer = Encoding.UTF8.GetBytes(base.Form.result.Text);
                    stream.Write(bufer, 0, bufer.Length);
                    stream.Close();
                }
            }
        }

        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] nameArr = new string[1]{"检查结果信息.1"};
           
            foreach (string name in nameArr)
            {
                // A style counts as present only when its index is above zero. If AppendStyle
                // fails with -1 the name is skipped. Otherwise the new style is made current.
                if (e.GetStyleIndex(name) > 0)
                    continue;
                if (e.AppendStyle(name) == -1)
                    continue;
                e.SetStyleIndex(name);
            }
        }

        #region AutoCreated
        public CheckBillResultAction(CheckBillResultForm form) : base(form)
        {
        }

        public CheckBillResultAction()
        {
        }

        protected override CheckBillResultForm CreateForm()
        {
            return GamlReader.LoadForm<CheckBillResultForm>("Service/CheckBillResult.gaml");
        }
        #endregion
    }
}
