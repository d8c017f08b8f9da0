/*
 * Shows the inner dealings line report as a plain page action rather than a report pager. Rows
 * show a tip on mouse enter, and doShowDetail hands the grid and a new InnerArQueryDetailAction to
 * DetailTwoTraveler with the key names "stypeid" and "typeid".
 */
using CarpaClient;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace SelneFen.Account
{
    /// <summary>
    /// 账簿查询内部往来线性表查询
    /// </summary>
    public class InnerArQueryLineAction : PageAction<InnerArQueryLineForm, InnerArQueryLineServiceProxy>
    {
        public InnerArQueryLineAction(InnerArQueryLineForm form) : base(form)
        {
        }

        public InnerArQueryLineAction()
        {
        }

        protected override InnerArQueryLineForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArQueryLineForm>("Account/InnerArQueryLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Uses SetTipListTraveler, while the employee line report in this document uses
            // SetTipLineTraveler.
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("stypeid", "typeid")
                 .ShowDetail(  Form.grid ,ObjectFactory.Create<PageAction>(typeof(InnerArQueryDetailAction)));
        }
    }
}
