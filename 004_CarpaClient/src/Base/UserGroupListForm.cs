/*
 * Binds the user group list form's grids, report and buttons to typed fields and routes their
 * events to its UserGroupListAction. Controls are resolved by name first, and the cast and
 * subscriptions follow, so each handler can use the fields. The group buttons and the user buttons
 * each get their own handler, and the form's Loaded event is hooked as well.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class UserGroupListForm : Form
	{
		/// <summary>
		/// Each name given to GetControl must match a control in the form layout that has the
		/// requested type.
		/// </summary>
		protected override void InitializeAction() {
			enableEdit = GetControl<HiddenField>("enableEdit");
			gridGroup = GetControl<XWGrid>("gridGroup");
			gridUser = GetControl<XWGrid>("gridUser");
			report = GetControl<ReportAction>("report");
			printPannel = GetControl<HSpacer>("printPannel");
			btnAddGroup = GetControl<Button>("btnAddGroup");
			btnEditGroup = GetControl<Button>("btnEditGroup");
			btnDeleteGroup = GetControl<Button>("btnDeleteGroup");
			btnSetLimit = GetControl<Button>("btnSetLimit");
			btnRangeSetLimit = GetControl<Button>("btnRangeSetLimit");
			btnAddUser = GetControl<Button>("btnAddUser");
			btnDeleteUser = GetControl<Button>("btnDeleteUser");
			// Action must be a UserGroupListAction, or this cast throws InvalidCastException
			// before any handler is attached.
			UserGroupListAction action = (UserGroupListAction)Action;
			// doAddSelectionChanged runs when the form raises Loaded, which is after the fields
			// above are set.
			this.Loaded += new EventHandler(action.doAddSelectionChanged);
			// Only gridGroup gets a double-click handler; gridUser is looked up, but none of its
			// events is subscribed in this method.
			gridGroup.RowDoubleClick += new EventHandler(action.doDoubleSource);
			btnAddGroup.Click += new EventHandler(action.doAddGroup);
			btnEditGroup.Click += new EventHandler(action.doEditGroup);
			btnDeleteGroup.Click += new EventHandler(action.doDeleteGroup);
			btnSetLimit.Click += new EventHandler(action.doSetLimited);
			btnRangeSetLimit.Click += new EventHandler(action.doRangeSetLimited);
			btnAddUser.Click += new EventHandler(action.doAddUser);
			btnDeleteUser.Click += new EventHandler(action.doDeleteUser);
		}
		
		#region   Designer Controls Member Variable 
		/// <summary>
		/// 控件gridGroup
		/// </summary>
		internal XWGrid gridGroup;
		/// <summary>
		/// 控件btnAddGroup
		/// </summary>
		internal Button btnAddGroup;
		/// <summary>
		/// 控件btnEditGroup
		/// </summary>
		internal Button btnEditGroup;
		/// <summary>
		/// 控件btnDeleteGroup
		/// </summary>
		internal Button btnDeleteGroup;
		/// <summary>
		/// 控件btnSetLimit
		/// </summary>
		internal Button btnSetLimit;
		/// <summary>
		/// 控件btnRangeSetLimit
		/// </summary>
		internal Button btnRangeSetLimit;
		/// <summary>
		/// 控件gridUser
		/// </summary>
		internal XWGrid gridUser;
		/// <summary>
		/// 控件enableEdit
		/// </summary>
		internal HiddenField enableEdit;
		/// <summary>
		/// 控件report
		/// </summary>
		internal ReportAction report;
		/// <summary>
		/// 控件printPannel
		/// </summary>
		internal HSpacer printPannel;
		/// <summary>
		/// 控件btnAddUser
		/// </summary>
		internal Button btnAddUser;
		/// <summary>
		/// 控件btnDeleteUser
		/// </summary>
		internal Button btnDeleteUser;
		#endregion  Designer Controls Member Variable 
	}
}
