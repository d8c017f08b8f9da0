/*
 * Has no controls to bind; it only casts the attached action to VipStoredMoneyStatisticsAction,
 * which throws InvalidCastException if another action type is attached.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Nvip {
	public class VipStoredMoneyStatisticsForm : Galbenia.Windows.Controls.Form {
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			VipStoredMoneyStatisticsAction action = ((VipStoredMoneyStatisticsAction)(this.Action));
		}
	}
}
