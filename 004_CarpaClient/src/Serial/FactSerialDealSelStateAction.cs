/*
 * Picker over two check boxes named c1 and c2. Initialize re-checks the boxes named in the
 * comma-separated hstate value. doConfirm writes the checked boxes' names, texts and tags as
 * comma-joined lists into state, hint and tag, then closes with Ok.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using CarpaServer;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial;
using CarpaServer.Serial.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Serial {
    public class FactSerialDealSelStateAction : PageAction<FactSerialDealSelStateForm, FactSerialDealSelStateServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            // hstate holds control names such as "c1,c2". Only its first two entries are used, and
            // names with no matching CheckBox are skipped.
            string state = Form.hstate.Value.ToString();
            if (!string.IsNullOrEmpty(state)) {
                string[] ss = state.Split(',');
                for (int i = 0; i < 2; i++) {
                    // Stops early when there are fewer than two entries; for example, "c2" checks
                    // only c2.
                    if (i >= ss.Length) break;
                    if (Form.GetControl<CheckBox>(ss[i]) != null) {
                        Form.GetControl<CheckBox>(ss[i]).IsChecked = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Checks both boxes, then moves focus to the confirm button.
        /// </summary>
        public void doSelAll(object sender, EventArgs e) {
            for (int i = 1; i <= 2; i++) {
                Form.GetControl<CheckBox>("c" + i).IsChecked = true;
            }
            Form.btnConfirm.Focus(); 
        }
        
        public void doConfirm(object sender, EventArgs e) {
            String tags = "";
            String hints = "";
            String values = "";
            // Each list gets a leading comma per entry, which is stripped afterwards. For example,
            // only c2 checked gives tags "c2" plus c2's Text and Tag; nothing checked leaves all
            // three empty.
            for (int i = 1; i <= 2; i++) {
                if (Form.GetControl<CheckBox>("c" + i).IsChecked) {
                    tags = tags + ",c" + i;
                    hints = hints + ","+Form.GetControl<CheckBox>("c" + i).Text;
                    values = values + "," + Form.GetControl<CheckBox>("c" + i).Tag;
                }
            }
            if (tags != "") tags = tags.Substring(1);
            if (hints != "") hints = hints.Substring(1);
            if (values != "") values = values.Substring(1);
            // All three lists are built in the same box order, so their n-th entries belong to the
            // same box.
            Form.state.Value = tags;
            Form.hint.Value = hints;
            Form.tag.Value = values;
            Form.DoOk();
        }
		
		public FactSerialDealSelStateAction() : base() { }

        public FactSerialDealSelStateAction(FactSerialDealSelStateForm form) : base(form) { }

        protected override FactSerialDealSelStateForm CreateForm() {
           return GamlReader.LoadForm<FactSerialDealSelStateForm>("Serial/FactSerialDealSelState.gaml");
        }
    }
}
