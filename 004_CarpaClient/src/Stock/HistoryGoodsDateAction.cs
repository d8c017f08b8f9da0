/*
 * Confirms a history-date dialog. doOK reads the form data, returns silently on null or empty
 * data, reports through UIUtils.CheckError when historydate is null or empty, then calls DoOk on
 * the form.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Resources;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer;
using System.Data;
using Carpa;
using CarpaClient.Selector;
using CarpaClient.Service;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    public class HistoryGoodsDateAction : PageAction<HistoryGoodsDateForm, HistoryGoodsDateServiceProxy>
    {
        public HistoryGoodsDateAction(HistoryGoodsDateForm form)
            : base(form)
        {
        }

        public HistoryGoodsDateAction()
        {
        }

        protected override HistoryGoodsDateForm CreateForm()
        {
            return GamlReader.LoadForm<HistoryGoodsDateForm>("Stock/HistoryGoodsDate.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doOK(object sender, EventArgs e)
        {
            IHashObject save_data = base.Form.SaveData();
            if (save_data == null || save_data.Count <= 0)
                return;

            // The condition covers both a missing and an empty historydate; the message says the
            // history date must be chosen.
            UIUtils.CheckError(String.IsNullOrEmpty(save_data.GetValue<string>("historydate")), "历史日期不能为空，请选择");

            base.Form.DoOk();
        }
    }
}
