/*
 * Lets the user pick which serial number states to query, using checkboxes c1 to c9, and writes
 * the choice back into three form fields. ServerContext "type" chooses the set: "140" shows c8–c9,
 * and any other value shows c1–c7. That range is kept in selAllbeginIndex and selAllEndIndex and
 * used by Initialize, doSelAll and doConfirm, so Initialize must run before the other two. An
 * earlier choice is restored from stateChoseIndex. If none was saved, the whole visible range
 * starts checked.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Serial
{
    public class InitSerialDealSelStateAction : PageAction<InitSerialDealSelStateForm, CarpaServer.Serial.Proxy.InitSerialDealSelStateServiceProxy>
    {
        private string type=string.Empty;
        /// <summary>
        /// The defaults 1..7 match the non-"140" branch of Initialize.
        /// </summary>
        private int selAllbeginIndex = 1;
        private int selAllEndIndex = 7; 
        public InitSerialDealSelStateAction(InitSerialDealSelStateForm form) : base(form) { }
        public InitSerialDealSelStateAction() : base() { }

        protected override InitSerialDealSelStateForm CreateForm()
        {
            return GamlReader.LoadForm<InitSerialDealSelStateForm>("Serial/InitSerialDealSelState.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            type = this.ServerContext["type"].ToString();
            if (type == "140")//入库单序列号查询状态（两种）
            {
                this.ShowEntrustState(true);
                selAllbeginIndex = 8;
                selAllEndIndex = 9;
            }
            else//默认销售单序列号查询状态（默认7种）
            {
                selAllbeginIndex = 1;
                selAllEndIndex = 7;
                 this.ShowEntrustState(false);
            }
            // stateChoseIndex holds the comma-separated checkbox names written by doConfirm, such
            // as "c1,c3".
            string stateChoseIndex = Form.stateChoseIndex.Value.ToString();
            if (!string.IsNullOrEmpty(stateChoseIndex))
            {
                var se1ctVal = stateChoseIndex.Split(',');
                // At most nine names are restored, and a name with no matching CheckBox is
                // skipped.
                for (int i = 0; i < 9; i++)
                {
                    if (i >= se1ctVal.Length)
                        break;
                    if (Form.GetControl<CheckBox>(se1ctVal[i]) != null)
                    {
                        Form.GetControl<CheckBox>(se1ctVal[i]).IsChecked = true;
                    }
                }
            }
            else
            {
                // No saved choice, or the empty value saved for "all", checks every box in the
                // current range.
                for (int i = selAllbeginIndex; i <= selAllEndIndex; i++)
                {
                    Form.GetControl<CheckBox>("c" + i).IsChecked = true;
                }
            }
            
        }

        public void doSelAll(object sender, EventArgs e)
        {

            for (int i = selAllbeginIndex; i <= selAllEndIndex; i++)
            {
                Form.GetControl<CheckBox>("c" + i).IsChecked = true;
            }
            Form.btnConfirm.Focus();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var state = "";
            var statevalues = "";
            var statevals = "";
            // Each list gets a leading separator per checked box. For example, c1 and c3 checked
            // give ",c1,c3", the two box texts each preceded by "；", and the two Tag values each
            // preceded by ",".
            for (int i = selAllbeginIndex; i <= selAllEndIndex; i++)
            {
                if (Form.GetControl<CheckBox>("c" + i).IsChecked)
                {
                    state += ",c" + i;
                    statevalues += "；" + Form.GetControl<CheckBox>("c" + i).Text;
                    statevals += "," + Form.GetControl<CheckBox>("c" + i).Tag;
                }
            }
            // When nothing is checked, the alert is shown and the form stays open without writing
            // any field.
            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty(state), "请选择查询的序列号状态！"))
            {
                return;
            }
            // Substring(1) removes the single leading separator character from each list.
            if (state != "")
                state = state.Substring(1);
            if (statevalues != "")
                statevalues = statevalues.Substring(1);

            if (statevals != "")
                statevals = statevals.Substring(1);

            //入库单的序列号状态查询（两种）
            if (type == "140")
            {
                // When the whole range is checked, the choice collapses to a fixed label, an empty
                // state and a state value of "0". The empty state makes the next Initialize check
                // the full range again.
                if (state == "c8,c9")
                {
                    statevalues = "全部";
                    state = string.Empty;
                    statevals = "0";
                }
            }
            else
            //销售单的序列号状态查询（7种）
            {
                if (state == "c1,c2,c3,c4,c5,c6,c7")
                {
                    statevalues = "全部";
                    state = string.Empty;
                    statevals = "0";
                }
            }
            // All three outputs are written before DoOk, so the caller reads them once the form
            // closes.
            Form.stateChoseIndex.Value = state;//序列号查询状态的选择项处理（针对新增页面）
            Form.statevalues.Value = statevalues;
            Form.state.Value = statevals;

            Form.DoOk();
        }


        /// <summary>
        /// Exactly one group is visible: c1–c7 or c8–c9.
        /// </summary>
        private void ShowEntrustState(bool isShowEntrust)
        {
            this.Form.c1.IsVisible = !isShowEntrust;
            this.Form.c2.IsVisible = !isShowEntrust;
            this.Form.c3.IsVisible = !isShowEntrust;
            this.Form.c4.IsVisible = !isShowEntrust;
            this.Form.c5.IsVisible = !isShowEntrust;
            this.Form.c6.IsVisible = !isShowEntrust;
            this.Form.c7.IsVisible = !isShowEntrust;

            this.Form.c8.IsVisible = isShowEntrust;
            this.Form.c9.IsVisible = isShowEntrust;
        }
    }
}
