/*
 * Lets the user pick one of two fixed SQL expressions for a quantity, shows the chosen text in the
 * SjbhlSql field, and saves that text through the service. Initialize loads the stored expression
 * from UserConfig into the field and uses InitSjhblExpress to set the radio selection to match it.
 * Changing the radio overwrites the field with the matching expression. doSave sends whatever text
 * the field holds to the service.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    public class SjbhlExpressSetAction : PageAction<SjbhlExpressSetForm, SjbhlExpressSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.SjbhlSql.Value = UserConfig.SjbhlSQL;
            InitSjhblExpress(UserConfig.SjbhlSQL);
        }


        /// <summary>
        /// Maps a stored expression to a radio index by exact string comparison. Null, empty, or
        /// exactly the kcqty-based text selects 0; any other text, including hand-edited text or
        /// the same text with extra spaces, selects 1.
        /// </summary>
        public void InitSjhblExpress(string value)
        {
            if (string.IsNullOrEmpty(value) || value == "isnull(jhbhqty,0)-isnull(kcqty,0)+isnull(jhzqqty,0)")
            {
                this.Form.rdb_SjhblExpress.SelectedIndex = 0;
            }
            else
            {
                this.Form.rdb_SjhblExpress.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Replaces the whole field, so any manual edit is lost when the selection changes. The two
        /// expressions differ only in subtracting kcqty or virtualqty.
        /// </summary>
        public void OnSjbhlExpressChanged(object sender, EventArgs e)
        {
            if (this.Form.rdb_SjhblExpress.SelectedIndex == 0)
            {

                this.Form.SjbhlSql.Value = "isnull(jhbhqty,0)-isnull(kcqty,0)+isnull(jhzqqty,0)";

            }
            else
            {

                this.Form.SjbhlSql.Value = "isnull(jhbhqty,0)-isnull(virtualqty,0)+isnull(jhzqqty,0)";

            }

        }

        public void doSave(object sender, EventArgs e)
        {
            // Convert.ToString turns a null field value into an empty string.
            var express = Convert.ToString(this.Form.SjbhlSql.Value);
            int result = this.Service.Save(express);
            // Only a return of 1 counts as failure; every other value shows the success alert and
            // closes the form through DoOk.
            if (result == 1)
                UIUtils.CheckAlert(true, "保存失败！");
            else
            {
                UIUtils.CheckAlert(true, "保存成功！");
                this.Form.DoOk();
            }
        }

        public SjbhlExpressSetAction(SjbhlExpressSetForm form)
            : base(form)
        {
        }

        public SjbhlExpressSetAction()
            : base()
        {
        }

        protected override SjbhlExpressSetForm CreateForm()
        {
            return GamlReader.LoadForm<SjbhlExpressSetForm>("QP/Stat/SjbhlExpressSet.gaml");
        }
    }
}
