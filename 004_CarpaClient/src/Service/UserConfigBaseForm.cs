/*
 * Binds a form's grid, two hidden fields, one panel and twenty-one buttons to fields. It then
 * wires every one of those buttons, plus two grid events, to the form's UserConfigBaseAction, for
 * twenty-three subscriptions in all. Each button maps to exactly one action method, usually with a
 * similar name, though several handler names differ from their button's name. The grid's
 * SelectionChanged goes to doSelectChanged. A row double-click and the showUserLimit button reach
 * the same showUserLimit handler.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Service
{
	public class UserConfigBaseForm : Form
	{
		/// <summary>
		/// InitializeAction assigns every field below from the control whose lookup string equals
		/// the field's name. The string is the only link, so a renamed field still finds its
		/// control.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField ia;
		internal Galbenia.Windows.Controls.HiddenField filter;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.HPanel setPanel;
		internal Galbenia.Windows.Controls.Button setip;
		internal Galbenia.Windows.Controls.Button clearip;
		internal Galbenia.Windows.Controls.Button batchsetip;
		internal Galbenia.Windows.Controls.Button batchclearip;
		internal Galbenia.Windows.Controls.Button logintime;
		internal Galbenia.Windows.Controls.Button logintimeset;
		internal Galbenia.Windows.Controls.Button reportrowset;
		internal Galbenia.Windows.Controls.Button reportcolset;
		internal Galbenia.Windows.Controls.Button userGroup;
		internal Galbenia.Windows.Controls.Button btnOperType;
		internal Galbenia.Windows.Controls.Button setFilter;
		internal Galbenia.Windows.Controls.Button addOperator;
		internal Galbenia.Windows.Controls.Button addPosOperator;
		internal Galbenia.Windows.Controls.Button removeOperator;
		internal Galbenia.Windows.Controls.Button modifyUserPassword;
		internal Galbenia.Windows.Controls.Button resertPassword;
		internal Galbenia.Windows.Controls.Button showUserLimit;
		internal Galbenia.Windows.Controls.Button limitCopy;
		internal Galbenia.Windows.Controls.Button multiLevelSet;
		internal Galbenia.Windows.Controls.Button setMac;
		internal Galbenia.Windows.Controls.Button setadress;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.ia = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ia");
			this.filter = this.GetControl<Galbenia.Windows.Controls.HiddenField>("filter");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.setPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("setPanel");
			this.setip = this.GetControl<Galbenia.Windows.Controls.Button>("setip");
			this.clearip = this.GetControl<Galbenia.Windows.Controls.Button>("clearip");
			this.batchsetip = this.GetControl<Galbenia.Windows.Controls.Button>("batchsetip");
			this.batchclearip = this.GetControl<Galbenia.Windows.Controls.Button>("batchclearip");
			this.logintime = this.GetControl<Galbenia.Windows.Controls.Button>("logintime");
			this.logintimeset = this.GetControl<Galbenia.Windows.Controls.Button>("logintimeset");
			this.reportrowset = this.GetControl<Galbenia.Windows.Controls.Button>("reportrowset");
			this.reportcolset = this.GetControl<Galbenia.Windows.Controls.Button>("reportcolset");
			this.userGroup = this.GetControl<Galbenia.Windows.Controls.Button>("userGroup");
			this.btnOperType = this.GetControl<Galbenia.Windows.Controls.Button>("btnOperType");
			this.setFilter = this.GetControl<Galbenia.Windows.Controls.Button>("setFilter");
			this.addOperator = this.GetControl<Galbenia.Windows.Controls.Button>("addOperator");
			this.addPosOperator = this.GetControl<Galbenia.Windows.Controls.Button>("addPosOperator");
			this.removeOperator = this.GetControl<Galbenia.Windows.Controls.Button>("removeOperator");
			this.modifyUserPassword = this.GetControl<Galbenia.Windows.Controls.Button>("modifyUserPassword");
			this.resertPassword = this.GetControl<Galbenia.Windows.Controls.Button>("resertPassword");
			this.showUserLimit = this.GetControl<Galbenia.Windows.Controls.Button>("showUserLimit");
			this.limitCopy = this.GetControl<Galbenia.Windows.Controls.Button>("limitCopy");
			this.multiLevelSet = this.GetControl<Galbenia.Windows.Controls.Button>("multiLevelSet");
			this.setMac = this.GetControl<Galbenia.Windows.Controls.Button>("setMac");
			this.setadress = this.GetControl<Galbenia.Windows.Controls.Button>("setadress");
			// Every subscription below depends on this cast. If Action is another type,
			// InvalidCastException ends the method before any of the twenty-three handlers is
			// attached.
			UserConfigBaseAction action = (UserConfigBaseAction)this.Action;

			// RowDoubleClick and the showUserLimit button's Click share one handler. That handler
			// is therefore called with the grid as sender in one case and with a button in the
			// other.
			this.grid.RowDoubleClick += new System.EventHandler(action.showUserLimit);
			// SelectionChanged is the only event wired here that is not a double-click or a button
			// click.
			this.grid.SelectionChanged += new System.EventHandler(action.doSelectChanged);
			// The single-user and batch buttons use separate handlers: setIPAddr and clearIPAddr
			// here, batchSetIPAddr and batchClearIP below.
			this.setip.Click += new System.EventHandler(action.setIPAddr);
			this.clearip.Click += new System.EventHandler(action.clearIPAddr);
			this.batchsetip.Click += new System.EventHandler(action.batchSetIPAddr);
			this.batchclearip.Click += new System.EventHandler(action.batchClearIP);
			this.logintime.Click += new System.EventHandler(action.loginTime);
			this.logintimeset.Click += new System.EventHandler(action.loginTimeSetting);
			// reportrowset and reportcolset run modifyReportRow and billControlRight. When tracing
			// these buttons, search by the handler name rather than the button name.
			this.reportrowset.Click += new System.EventHandler(action.modifyReportRow);
			this.reportcolset.Click += new System.EventHandler(action.billControlRight);
			this.userGroup.Click += new System.EventHandler(action.doSetUserGroup);
			// btnOperType runs doModifyUserType. The handler name does not follow the button's
			// name.
			this.btnOperType.Click += new System.EventHandler(action.doModifyUserType);
			this.setFilter.Click += new System.EventHandler(action.setFilter);
			this.addOperator.Click += new System.EventHandler(action.addOperator);
			this.addPosOperator.Click += new System.EventHandler(action.addPosOperator);
			this.removeOperator.Click += new System.EventHandler(action.removeOperator);
			this.modifyUserPassword.Click += new System.EventHandler(action.modifyUserPassword);
			// The field is resertPassword and the handler is ResertPassword. C# is case sensitive,
			// so these are two distinct identifiers.
			this.resertPassword.Click += new System.EventHandler(action.ResertPassword);
			this.showUserLimit.Click += new System.EventHandler(action.showUserLimit);
			this.limitCopy.Click += new System.EventHandler(action.limitCopy);
			this.multiLevelSet.Click += new System.EventHandler(action.multiLevelSet);
			// setMac runs doSetMac, but setadress on the next line runs doSetAttendanceMac, a
			// handler whose name is unrelated to its button's.
			this.setMac.Click += new System.EventHandler(action.doSetMac);
			this.setadress.Click += new System.EventHandler(action.doSetAttendanceMac);
		}
	}
}
