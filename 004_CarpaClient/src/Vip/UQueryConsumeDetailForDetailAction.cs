using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Service;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Basic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Rules;
using Galbenia.Windows.Rules.Contexts;
using Carpa.ResourceModel.Basic;
using Carpa.Net;
using Carpa.Collections;
using Carpa.ResourceModel.CarpaServer;
using Carpa;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Rules.Contexts.Actions;
using Galbenia.Windows.Controls.XiWaPrinter;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Extensions;
using Galbenia.Windows.Controls.Extensions.Picker;
using CarpaClient.Selector;

namespace CarpaClient.Vip
{
    /// <summary>
    /// Page action for querying member spending detail by card number.
    /// </summary>
    public class UQueryConsumeDetailForDetailAction : PageAction<UQueryConsumeDetailForDetailForm, UQueryConsumeDetailForDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Makes the card picker put the selected card's cardno into the field.
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
        }

        /// <summary>
        /// Reloads the grid from the first page, using the current form values as query parameters.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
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
