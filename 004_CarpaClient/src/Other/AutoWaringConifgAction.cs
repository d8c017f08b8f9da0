/*
 * Drives a dialog of twelve warning buttons, each of which opens a warning list page in its own
 * mode. On initialization it enables each button from a 读取 permission check and prefixes button
 * captions with values passed in the page's "rowdata" parameter. Warn4 and Warn5 are also gated on
 * the balance mode. A warning button click opens the list with that button's mode and "auto" set
 * to 1. The confirm handler instead asks the warning service for current counts and picks the
 * first permitted category with a positive count, with "auto" set to 0. Both handlers close this
 * dialog after opening the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.Other.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Other
{
    public class AutoWaringConifgAction : PageAction<AutoWaringConifgForm, AutoWaringConifgServiceProxy>
    {
        /// <summary>
        /// Each read builds a new proxy instance, so no proxy is kept or shared between calls.
        /// </summary>
        protected WarningListServiceProxy WarningService
        {
            get { return new WarningListServiceProxy(); }
        }
        public override void Initialize()
        {
            base.Initialize();
            // The keys of this object name buttons on the form, and their values become caption
            // prefixes in SetButtonText.
            IHashObject warning = base.PageParams.GetValue<IHashObject>("rowdata");
            this.SetLimit();
            this.SetButtonText(warning);
        }

        /// <summary>
        /// The value is prefixed to the caption, not put in its place. For example, key "Warn3"
        /// with value "(5)" turns a button captioned "Abc" into "(5)Abc". Keys that match no button
        /// are skipped, and a missing value adds an empty prefix.
        /// </summary>
        private void SetButtonText(IHashObject rowdata)
        {
            Button btn;

            foreach (string Key in rowdata.Keys)
            {
                btn = base.Form.FindControl<Button>(Key);
                if (btn != null)
                {
                    btn.Text = rowdata.GetValue<string>(Key, string.Empty) + btn.Text;
                }
            }
        }

        /// <summary>
        /// Each button is enabled only when LimitUtils.Limit grants 读取 for the permission number
        /// written next to it; otherwise it is disabled.
        /// </summary>
        private void SetLimit()
        {
            Form.Warn1.IsEnabled = CarpaClient.Common.LimitUtils.Limit(254, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn2.IsEnabled = CarpaClient.Common.LimitUtils.Limit(255, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn3.IsEnabled = CarpaClient.Common.LimitUtils.Limit(251, CarpaServer.Common.Proxy.OperatorLimit.读取);
            // Warn4 and Warn5 also need balance mode 0 or 2. With any other mode they are disabled
            // whatever the permission says.
            Form.Warn4.IsEnabled = CarpaClient.Common.LimitUtils.Limit(275, CarpaServer.Common.Proxy.OperatorLimit.读取) &&
                                    (CarpaClient.SysData.BalanceMode == 0 || CarpaClient.SysData.BalanceMode == 2);
            Form.Warn5.IsEnabled = CarpaClient.Common.LimitUtils.Limit(334, CarpaServer.Common.Proxy.OperatorLimit.读取) &&
                                    (CarpaClient.SysData.BalanceMode == 0 || CarpaClient.SysData.BalanceMode == 2);
            // Warn6 and Warn7 share one permission check, so they are always enabled or disabled
            // together.
            Form.Warn7.IsEnabled = Form.Warn6.IsEnabled = CarpaClient.Common.LimitUtils.Limit(267, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn8.IsEnabled = CarpaClient.Common.LimitUtils.Limit(212, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn9.IsEnabled = CarpaClient.Common.LimitUtils.Limit(241, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn10.IsEnabled = CarpaClient.Common.LimitUtils.Limit(256, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn11.IsEnabled = CarpaClient.Common.LimitUtils.Limit(443, CarpaServer.Common.Proxy.OperatorLimit.读取);
            Form.Warn12.IsEnabled = CarpaClient.Common.LimitUtils.Limit(890, CarpaServer.Common.Proxy.OperatorLimit.读取);
        }

        /// <summary>
        /// This is the shared click handler for the WarnN buttons. The button name selects the mode
        /// number N passed to the list page.
        /// </summary>
        internal void DoBtnClick(object sender, System.EventArgs e)
        {
            Button btn = (Button)sender;
            WarningListAction action = new WarningListAction();
            switch (btn.Name)
            {
                case "Warn1":
                    action.PageParams["mode"] = 1;
                    break;
                case "Warn2":
                    action.PageParams["mode"] = 2;
                    break;
                case "Warn3":
                    action.PageParams["mode"] = 3;
                    break;
                case "Warn4":
                    action.PageParams["mode"] = 4;
                    break;
                case "Warn5":
                    action.PageParams["mode"] = 5;
                    break;
                case "Warn6":
                    action.PageParams["mode"] = 6;
                    break;
                case "Warn7":
                    action.PageParams["mode"] = 7;
                    break;
                case "Warn8":
                    action.PageParams["mode"] = 8;
                    break;
                case "Warn9":
                    action.PageParams["mode"] = 9;
                    break;
                case "Warn10":
                    action.PageParams["mode"] = 10;
                    break;
                case "Warn11":
                    action.PageParams["mode"] = 11;
                    break;
                case "Warn12":
                    action.PageParams["mode"] = 12;
                    break;
                // A name outside Warn1 to Warn12 leaves "mode" unset but still opens the list
                // page.
                default:
                    break;
            }
            // The caption passed on includes any prefix added earlier by SetButtonText.
            action.PageParams["modeName"] = btn.Text;
            action.PageParams["auto"] = 1;
            action.ExecuteMDI();
            // The list page is opened first, and only then is this dialog cancelled.
            base.Form.DoCancel();
        }

        /// <summary>
        /// The confirm handler does not use a user-chosen mode. It fetches the existing warning
        /// counts and lets GetWarningMode choose one.
        /// </summary>
        internal void DoSuer(object sender, System.EventArgs e)
        {
            WarningListAction action = new WarningListAction();

            IList data = WarningService.ExistWarningcount();

            // Mode 0 is passed when no permitted category has a positive count.
            action.PageParams["mode"] = this.GetWarningMode(data);
            action.PageParams["auto"] = 0;

            action.ExecuteMDI();
            base.Form.DoCancel();
        }

        /// <summary>
        /// Walks the rows in order and, within each row, tests the categories in a fixed priority
        /// from mode 1 to mode 12. Categories whose permission check fails are skipped, and the
        /// first positive count ends the search. Because the row loop is outermost, any hit in an
        /// earlier row beats every category of a later row. Example: a row with warnup 0, warndown
        /// 3 and baozhiqi 5 gives 2 when permission 253 is granted, and 3 when only 251 is granted.
        /// </summary>
        private int GetWarningMode(IList list)
        {
            int result = -1;
            foreach (IHashObject ho in list)
            {
                if (CarpaClient.Common.LimitUtils.Limit(253, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    // warndown is examined only when warnup is not positive, and both fall under
                    // the same permission check.
                    if (ho.GetValue<int>("warnup", 0) > 0)
                    {
                        result = 1;
                        break;
                    }
                    else if (ho.GetValue<int>("warndown", 0) > 0)
                    {
                        result = 2;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(251, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("baozhiqi", 0) > 0)
                    {
                        result = 3;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(275, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("vchartotal", 0) > 0)
                    {
                        result = 4;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(334, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    // Mode 5 also requires balance mode 0 or 2, the same condition that gates the
                    // Warn5 button.
                    if (CarpaClient.SysData.BalanceMode == 0 || CarpaClient.SysData.BalanceMode == 2)
                    {
                        if (ho.GetValue<int>("vchaptotal", 0) > 0)
                        {
                            result = 5;
                            break;
                        }
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(267, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    // Within the same row, ar takes precedence over ap.
                    if (ho.GetValue<int>("ar", 0) > 0)
                    {
                        result = 6;
                        break;
                    }
                    else if (ho.GetValue<int>("ap", 0) > 0)
                    {
                        result = 7;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(212, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("orderalarm0", 0) > 0)
                    {
                        result = 8;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(241, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("orderalarm1", 0) > 0)
                    {
                        result = 9;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(256, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("minusstock", 0) > 0)
                    {
                        result = 10;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(443, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("vipbirthday", 0) > 0)
                    {
                        result = 11;
                        break;
                    }
                }
                if (CarpaClient.Common.LimitUtils.Limit(890, CarpaServer.Common.Proxy.OperatorLimit.读取))
                {
                    if (ho.GetValue<int>("validdate", 0) > 0)
                    {
                        result = 12;
                        break;
                    }
                }
            }
            // An empty list, or rows with no qualifying positive count, leave result at -1, and
            // that is reported as 0.
            if (result <= 0)
            {
                return 0;
            }
            return result;
        }

        public AutoWaringConifgAction(AutoWaringConifgForm form)
            : base(form)
        {
        }

        public AutoWaringConifgAction()
        {
        }

        /// <summary>
        /// Builds the form from the GAML layout at the given relative path.
        /// </summary>
        protected override AutoWaringConifgForm CreateForm()
        {
            return GamlReader.LoadForm<AutoWaringConifgForm>("Other/AutoWaringConifg.gaml");
        }
    }
}
