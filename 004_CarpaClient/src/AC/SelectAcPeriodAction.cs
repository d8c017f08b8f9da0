/*
 * Lets the user pick an accounting period from a grid that lists the periods of the year chosen in
 * ddlFyear. On selection, the period's year, number and start, together with the ckAll state, are
 * copied into the public data field before the page closes with OK.
 */
namespace CarpaClient.AC
{
    using CarpaClient;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class SelectAcPeriodAction : PageAction<SelectAcPeriodForm, CarpaServer.AC.Proxy.SelectAcPeriodServiceProxy>
    {
        /// <summary>
        /// Holds the result keys ckall, sfyear, sfperiod and fbegin. They are filled only by
        /// OnSelect.
        /// </summary>
        public IHashObject data = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void OnSelect(object sender, EventArgs e)
        {
            IHashObject sp = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(sp == null, "请先选择会计期间！");
            this.data["ckall"] = this.Form.ckAll.IsChecked;
            this.data["sfyear"] = sp["fyear"];
            this.data["sfperiod"] = sp["fperiod"];
            this.data["fbegin"] = sp["fbegin"];
            this.Form.DoOk();
        }

        internal void ddlChangeData(object sender, EventArgs e)
        {
            int fyear = int.Parse(this.Form.ddlFyear.SelectedText);
            // The year is parsed from the dropdown's selected text, and the grid is replaced when
            // the service's list arrives in the callback.
            this.Service.GetDataSource(int.Parse(this.Form.ddlFyear.SelectedText), delegate (System.Collections.IList list) {
            this.Form.grid.DataSource = list;
        });
        }

        public SelectAcPeriodAction(SelectAcPeriodForm form) : base(form)
        {
        }

        public SelectAcPeriodAction()
        {
        }

        protected override SelectAcPeriodForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectAcPeriodForm>("AC/SelectAcPeriod.gaml");
        }
    }
}
