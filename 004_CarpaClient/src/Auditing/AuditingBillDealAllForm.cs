/*
 * Binds the controls of an audit dialog to fields by name and routes its three buttons to
 * AuditingBillDealAllAction handlers. rbtnIFaudit and auditexplain are kept as internal fields but
 * get no handlers here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Auditing
{
	public class AuditingBillDealAllForm : Form
	{
		internal RadioButtonList rbtnIFaudit;
		internal Button btnCheckIn;
		internal Button btnOverBack;
		internal MemoEdit auditexplain;
		internal Button btnOk;
		/// <summary>
		/// Every control is looked up before base.Action is cast and before any += is applied. The
		/// cast throws InvalidCastException unless this form is paired with an
		/// AuditingBillDealAllAction.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.rbtnIFaudit = base.GetControl<RadioButtonList>("rbtnIFaudit");
			this.btnCheckIn = base.GetControl<Button>("btnCheckIn");
			this.btnOverBack = base.GetControl<Button>("btnOverBack");
			this.auditexplain = base.GetControl<MemoEdit>("auditexplain");
			this.btnOk = base.GetControl<Button>("btnOk");
			AuditingBillDealAllAction action = (AuditingBillDealAllAction)base.Action;
			this.btnCheckIn.Click += new EventHandler(action.doCheckIn);
			this.btnOverBack.Click += new EventHandler(action.doOverBack);
			this.btnOk.Click += new EventHandler(action.doAudit);
		}
	}
}
