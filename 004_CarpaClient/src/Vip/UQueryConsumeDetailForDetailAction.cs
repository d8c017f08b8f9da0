/*
 * Drives a query page for consumption details. CreateForm loads the form from its gaml layout, and
 * Initialize wires the card-number selector. doStat then reloads the paged grid using whatever
 * filter values the form currently holds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using Carpa;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.Vip
{
    public class UQueryConsumeDetailForDetailAction : PageAction<UQueryConsumeDetailForDetailForm, UQueryConsumeDetailForDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Makes the vipcardno selector write the cardno field of the picked row back into the
            // control, so the card number goes into the saved form data.
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The pager is refreshed with the form's saved values as its parameters, so changing a
            // filter takes effect only after this handler runs.
            Form.grid.Pager.Refresh(data);
        }
        public UQueryConsumeDetailForDetailAction(UQueryConsumeDetailForDetailForm form)
            : base(form)
        {
        }

        public UQueryConsumeDetailForDetailAction()
        {
        }

        #region PageAction成员

        protected override UQueryConsumeDetailForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryConsumeDetailForDetailForm>("Vip/UQueryConsumeDetailForDetail.gaml");
        }

        #endregion
    }
}
