/*
 * Runs the operator-management page: it loads the form layout, shows or hides grid columns and
 * buttons based on system flags, the logged-in user's rights and an optional "type" page
 * parameter, and then handles the buttons acting on the operator grid. Most handlers first read
 * the grid's selected row and refuse to act on operator ID "00001", which the error texts treat as
 * the super user. They then open another page action modally, passing page parameters copied from
 * that row or from the grid pager's query parameters. Server work goes through the Service proxy
 * with callbacks, and success paths refresh the pager or remove the row so the list matches the
 * server. doSelectChanged enables the per-operator buttons only for rows labelled as ERP
 * operators.
 */
using SelneFen.Service;
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.QP.Service;
using CarpaClient.Common;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
	/// <summary>
	/// Form, Service, PageParams and ServerContext are not declared here; they come from the
	/// PageAction base, typed by the form and service proxy given as arguments.
	/// </summary>
	public class UserConfigBaseAction: PageAction<UserConfigBaseForm, UserConfigBaseServiceProxy>
	{
        /// <summary>
        /// Wraps a form that already exists, handing it to the base class instead of loading the
        /// layout.
        /// </summary>
        public UserConfigBaseAction(UserConfigBaseForm form)
            : base(form)
        {
        }

        public UserConfigBaseAction()
        {
        }

        protected override UserConfigBaseForm CreateForm()
        {
            // Builds the form from the layout file at this relative path, typed as
            // UserConfigBaseForm.
            return GamlReader.LoadForm<UserConfigBaseForm>("Service/UserConfigBase.gaml");
        }

        public override void Initialize()
        {
            // The base class is initialized first, because the visibility rules below read Form
            // and PageParams.
            base.Initialize();
            // The mobile column depends only on the mobile flag, while the erp and optype columns
            // also appear when POS is started. For example, with mobile off and POS on, erp and
            // optype are shown and mobile is hidden.
            this.Form.grid.FindColumn("mobile").IsVisible = SysData.isusemobile;
            this.Form.grid.FindColumn("erp").IsVisible = SysData.isusemobile || UserConfig.IsPosStart;
            this.Form.grid.FindColumn("optype").IsVisible = SysData.isusemobile || UserConfig.IsPosStart;
            // Besides the mobile-or-POS condition, this button needs the logged-in user ID to be
            // exactly "00001". With POS on and user "00002" it stays hidden.
            this.Form.btnOperType.IsVisible = (SysData.isusemobile || UserConfig.IsPosStart) && UserInfo.UserID == "00001";
            this.Form.userGroup.IsVisible = Limit.LIMIT_USERCONFIG_OPERATOR_USERGROUP; 
            // With POS started the button text names ERP operators, and addPosOperator covers the
            // other kind.
            this.Form.addOperator.Text = UserConfig.IsPosStart ? "添加ERP操作员" : "添加操作员";
            // 添加工时定额
            if (this.PageParams.ContainsKey("type") && this.PageParams.GetValue<string>("type") == "timework")
            {
                // Timework mode applies only when the "type" key exists and its value is exactly
                // "timework". It hides these eight setup buttons and leaves the rest of the page
                // as set above.
                this.Form.setPanel.IsVisible = false;
                this.Form.addOperator.IsVisible = false;
                this.Form.removeOperator.IsVisible = false;
                this.Form.showUserLimit.IsVisible = false;
                this.Form.limitCopy.IsVisible = false;
                this.Form.multiLevelSet.IsVisible = false;
                this.Form.setMac.IsVisible = false;
                this.Form.setFilter.IsVisible = false;
            }
            // Reset-password visibility is set after the timework block, so timework mode does not
            // change it.
            this.Form.resertPassword.IsVisible = Limit.LIMIT_USERCONFIG_OPERATOR_RESETPASSWORD;
        }

		#region 后录添加的

		/// <summary>
		/// 系统参数设置权限
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void showUserLimit( object sender, EventArgs e )
		{
		    // Any of three guards makes this handler return silently: no selected row, no right to
		    // modify limits, or the button is hidden (for example in timework mode).
		    IHashObject data = this.Form.grid.SelectedRowData;
			if( data == null || !Limit.LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT || ! this.Form.showUserLimit.IsVisible )
				return;

			// 选择一行的数据。
			string eTypeID = data[ "etypeid" ].ToString();
			// A selected super-user row is rejected with a message before any page opens.
			UIUtils.CheckError( (eTypeID == "00001"), "超级用户拥有所有权限，不用设置！" );
			// Which dialog opens depends on who is logged in, not on the selected row. User
			// "00001" gets the scope-choice dialog, and everyone else goes straight to the limit
			// page.
			if ( UserInfo.UserID == "00001" ) 
			{
				// 所有权限窗口
				setAllOpeartorLimit(eTypeID );
			} 
			else 
			{
				// 原窗口
				setNormalOpeartorLimit( eTypeID );
			}
		}

		/// <summary>
		/// 设置全部用户权限
		/// </summary>
		/// <param name="eTypeID">操作员编号：00000为全部用户</param>
		public void setAllOpeartorLimit( string eTypeID ) 
		{
            // SelectOptionAction is created with its concrete type so that its Form exposes the
            // all and pos checkboxes read in the Ok handler.
            SelectOptionAction action = ObjectFactory.Create<SelectOptionAction>( typeof( SelectOptionAction ) );

			action.PageParams[ "etypeID" ] = eTypeID;
			action.ExecuteModal();
			// The limit page opens only from this Ok handler, using the checkbox states as they
			// are at that moment.
			action.Form.Ok += delegate( object sender2, System.ComponentModel.CancelEventArgs e2 ) 
			{
				bool all = action.Form.all.IsChecked;
				bool pos = action.Form.pos.IsChecked;
                PageAction action2 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Service.DisplayUserLimitBaseAction));
				action2.PageParams[ "typeid" ] =  eTypeID;
                // The checkbox states become the strings "true" and "false", and allSel mirrors
                // allerp. With all checked and pos unchecked, the values are allerp "true", allpos
                // "false", allSel "true".
                action2.PageParams["allerp"] = all ? "true" : "false";
                action2.PageParams["allpos"] = pos ? "true" : "false";
                action2.PageParams[ "allSel" ] = all ? "true" : "false";
				// The grid's current usercode and fullname query filters are forwarded, or an
				// empty string when the pager has no such key. The same pattern appears in
				// setNormalOpeartorLimit.
				action2.PageParams[ "usercode" ] = this.Form.grid.Pager.QueryParams.ContainsKey( "usercode" ) ? this.Form.grid.Pager.QueryParams[ "usercode" ] : string.Empty;
				action2.PageParams[ "fullname" ] = this.Form.grid.Pager.QueryParams.ContainsKey( "fullname" ) ? this.Form.grid.Pager.QueryParams[ "fullname" ] : string.Empty;
				action2.ExecuteModal();
			};
		}

		/// <summary>
		/// 设置普通用户权限
		/// </summary>
		/// <param name="eTypeID">操作编号</param>
		public void setNormalOpeartorLimit( string eTypeID )
		{
            // Opens the same limit page as setAllOpeartorLimit, with all three scope flags fixed
            // to "false".
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Service.DisplayUserLimitBaseAction));
			action.PageParams[ "typeid" ] = eTypeID;
			action.PageParams[ "allerp" ] = "false";
			action.PageParams[ "allpos" ] = "false";
			action.PageParams[ "allSel" ] = "false";
			action.PageParams[ "usercode" ] = this.Form.grid.Pager.QueryParams.ContainsKey( "usercode" ) ? this.Form.grid.Pager.QueryParams[ "usercode" ] : string.Empty;
			action.PageParams[ "fullname" ] = this.Form.grid.Pager.QueryParams.ContainsKey( "fullname" ) ? this.Form.grid.Pager.QueryParams[ "fullname" ] : string.Empty;
			action.ExecuteModal();
		}

		/// <summary>
		/// 标识操作员仅能使用哪些IP地址登录系统。
		/// </summary>
		public void setIPAddr(object sender, EventArgs e)
		{			
			// With no selected row this returns without a message, unlike clearIPAddr.
			IHashObject data = this.Form.grid.SelectedRowData;
			if ( data == null )
				return;
			string eTypeID = data[ "etypeid" ].ToString();
			UIUtils.CheckError( (eTypeID == "00001"), "不能对超级用户设置IP！" );
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AddIpAddrAction));
			// The selected row object becomes the IP page's parameters as a whole, not a copy of
			// selected keys.
			action.PageParams = data;
			action.ExecuteModal( );
			// The grid refreshes only when the IP page reports Ok.
			action.Form.Ok += ( sender1, e1 ) => { this.Form.grid.Pager.Refresh(); };			
		}

		/// <summary>
		/// 清空操作员登录IP地址。
		/// </summary>
		public void clearIPAddr(object sender, EventArgs e)
		{
            // With no row, CheckError is called with true and the "select an operator" message.
            // The callbacks below read data["etypeid"].
            IHashObject data = this.Form.grid.SelectedRowData;
			if ( data == null )
				UIUtils.CheckError( true, "请选择您要删除IP的操作员！" );
            // The server call runs only after the user confirms. The grid refreshes only after a
            // true success result and the user closes the message box.
            MessageBoxConfirm.ConfirmOk("您是否要清空该操作员登录的IP地址？",()=> {
                Service.ClearIPAddr(data["etypeid"].ToString(), success => {
                    if (success) {
                        MessageBox.Show("该操作员的IP地址已成功清除！", () => { this.Form.grid.Pager.Refresh(); });
                    }
                });
            });
		}

		/// <summary>
		/// 标识 批量设置确认操作员仅能使用哪些IP地址登录系统。
		/// </summary>
		public void batchSetIPAddr(object sender, EventArgs e)
		{		
			// containAdmin is set on the created form's PageParams rather than on
			// action.PageParams.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AddIpAllAddrBaseAction));
			action.Form.PageParams["containAdmin"] = false;
			action.ExecuteModal();
			action.Form.Ok += ( sender1, e1 ) => { this.Form.grid.Pager.Refresh(); };		
		}
		
		/// <summary>
		/// 清空所有操作员登录IP地址。
		/// </summary>
		public void batchClearIP( object sender, EventArgs e )
		{
            // User "00001" sees wording for all operators, and others see wording for the
            // operators they manage. Both messages are built from the same word.
            string type = UserInfo.UserID == "00001" ? "所有" : "所管辖";
            string msg = string.Format("您是否要清空{0}操作员登录的IP地址？", type);
            string msg2 = string.Format("{0}操作员的IP地址已成功清除！", type);
            MessageBoxConfirm.ConfirmOk(msg, () => {
                // This is the same ClearIPAddr call that clearIPAddr makes, but with an empty
                // operator ID instead of a selected one.
                this.Service.ClearIPAddr("", success => {
                    if (success) {
                        MessageBox.Show(msg2, () => { this.Form.grid.Pager.Refresh(); });
                    }
                });
            });		
		}

		/// <summary>
		/// 查看操作员系统登录时间。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void loginTime( object sender, EventArgs e )
		{
			IHashObject data = this.Form.grid.SelectedRowData;
			if ( data == null )
				return;
			// A view-only page, given the selected row as its form's parameters.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(UserLoginTimeViewAction));
			action.Form.PageParams = data;
			action.ExecuteModal();
		}

		/// <summary>
		/// 设置操作员系统登录时段。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void loginTimeSetting( object sender, EventArgs e )
		{
            // Opens without parameters, so it does not depend on the grid selection.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UserLoginTimeBaseAction));
			action.ExecuteModal();
		}

		/// <summary>
		/// 操作员报表行字段
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void modifyReportRow( object sender, EventArgs e )
		{
            // Also opens without parameters or a refresh afterwards.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UserDeRowCountAction));
			action.ExecuteModal();
		}

		/// <summary>
		/// 添加操作员。
		/// </summary>
		public void addOperator(object sender, EventArgs e)
		{
            SearchMoreInfoAction action = ObjectFactory.Create<SearchMoreInfoAction>(typeof(SearchMoreInfoAction));
			// Search parameters for picking an operator. isPos is the string "0" here, while
			// addPosOperator passes the integer 1.
			action.PageParams["strflag"] = "E";
			action.PageParams["btypelx"] = "3";
			action.PageParams["filterstr"] = string.Empty;
			action.PageParams["durl"] = string.Empty;
			action.PageParams["dbilltypeflag"] = string.Empty;
			action.PageParams["tag"] = "del";
			action.PageParams["isPos"] = "0";
			action.ExecuteModal();
			action.Form.Ok += ( object sender2, System.ComponentModel.CancelEventArgs e2 ) =>
			{
				// ServerContext["isAdd"] is checked before AddUser is called. A value of "1" leads
				// to the failure message instead.
				UIUtils.CheckError( ( this.ServerContext[ "isAdd" ].ToString() == "1" ), "操作员添加失败，请确认后重试！" );
                // The second argument 0 marks an ordinary add, where addPosOperator passes 1. The
                // ID comes from the search form's typeid value.
                Service.AddUser(action.Form.typeid.Value.ToString(), 0, result => {
                    // The specific result codes are checked before the general result < -1 check,
                    // so a code such as -50 meets its own message first, and any other code below
                    // -1 gets the generic text with the number appended.
                    UIUtils.CheckError(result == -1, "此操作员已有，请确认后重试！");
                    UIUtils.CheckError(result == 1, "数据损坏请和管理员联系！");
                    UIUtils.CheckError(result == -50, "对不起！操作员数量已经到达最高上限！");
                    // The trial-version cap shown in the message is 3 when SysData.ProInfo is "4",
                    // and 5 otherwise.
                    UIUtils.CheckError(result == -51, string.Format("对不起！此版本为试用版，操作员数量不能超过{0}个！", SysData.ProInfo == "4" ? "3" : "5"));           
                    UIUtils.CheckError(result == -53, "写入操作员会计科目权限失败，请确认后重试！");
                    UIUtils.CheckError(result == 1689, "POS操作员数量超出最高上限！");
                    UIUtils.CheckError(result == -10, "POS网络校验失败！");
                    UIUtils.CheckError(result == -99, "所选操作员中有已是POS的用户不能添加！");
                    UIUtils.CheckError(result < -1, "操作员添加失败！" + result);
                    UIUtils.CheckError(result < -1, "操作员添加失败！" + result);
                    // Reached after all checks; the grid refreshes once the success message
                    // closes.
                    MessageBox.Show("添加操作员成功！", () => { this.Form.grid.Pager.Refresh(); });
                });
			};
		}

		/// <summary>
		/// 删除操作员事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void removeOperator( object sender, EventArgs e )
		{
            IHashObject data = this.Form.grid.SelectedRowData;
			if ( data == null )
				return;

			string typeid = data[ "etypeid" ].ToString();
			// Two rows cannot be deleted: the super user, and rows whose ismobile field is "1".
			UIUtils.CheckError( typeid == "00001", "超级用户不能删除！" );
            UIUtils.CheckError(data["ismobile"].ToString() == "1",
                "手机版用户不能删除，只有在修改操作员类型或者手机版删除操作员后才能删除！");

			// Removal waits for MultiConfirmFrame's confirmation. The service receives the whole
			// row plus the grid's pager client ID.
			MultiConfirmFrame.Run( "请确认删除此操作员！", () => {
                Service.RemoveOperator(data,
                    Form.grid.PagerClientId, result => {
                        // -2 and -4 have their own messages. Any other negative result falls to
                        // the generic message with the code appended.
                        UIUtils.CheckError(result == -2, "操作员删除失败，此操作员涉及到审核流程，请确认后重试！");
                        UIUtils.CheckError(result == -4, "操作员删除失败，此操作员已引用取价规则或促销规则，请确认后重试！");
                        UIUtils.CheckError(result < 0, "操作员删除失败，请确认后重试！" + result);
                        MessageBox.Show("删除操作员成功！", () =>
                        {
                            // The row is removed locally from the grid instead of reloading the
                            // pager.
                            this.Form.grid.DeleteSelectedRow();
                        });
                    });
            });
		}

		/// <summary>
		/// 修改操作员密码事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void modifyUserPassword(object sender, EventArgs e)
		{
            // Parameters go into a new HashObject, so the selected row itself is not passed to the
            // password page.
            IHashObject pageParams = new HashObject();
            IHashObject data = this.Form.grid.SelectedRowData;
			// A selected row is required even when the logged-in user's own data is used below.
			if ( data == null )
				return;
			// 普通用户传本身编号
			if ( UserInfo.UserID != "00001" ) 
			{
				// A logged-in user other than "00001" always edits their own password, whichever
				// row is selected.
				pageParams[ "etypeid" ] = UserInfo.UserID;
				pageParams[ "usercode" ] = UserInfo.UserCode;
				pageParams[ "fullname" ] = UserInfo.UserName;
			} 
			else 
			{
				// 传当前选择的行的对应值
				pageParams[ "etypeid" ] = data.GetValue<string>( "etypeid", "" );
				// For the super user, the selected row's values are used, with an empty string
				// where a key is missing.
				pageParams[ "usercode" ] = data.GetValue<string>("usercode", "");
				pageParams[ "fullname" ] = data.GetValue<string>( "fullname", "" );
			}
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ModifyOperatorPasswordAction));
			action.PageParams = pageParams;
			// url is added after pageParams is assigned, so it goes to the password page together
			// with the three identity fields.
			action.PageParams[ "url" ] = "userconfigbase.gaml";
			action.ExecuteModal();

		}

		/// <summary>
		/// 操作员权限复制。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void limitCopy( object sender, EventArgs e )
		{
            IHashObject data = this.Form.grid.SelectedRowData;
            // True only when the product name is "QP" and QPVer is not "2". It suppresses the
            // warning below.
            bool isNotHotelQP = AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer != "2";
            if (data == null)
                return;
			// Any etypeid exactly five characters long is rejected here, which includes "00001".
			if ( data[ "etypeid" ].ToString( ).Length == 5 )
				UIUtils.CheckError( true, "超级操作员不能复制" );
            
            MessageBoxShowClosedHandler handler = null;
            var action = ObjectFactory.Create<PageAction>(typeof(CopyRightBaseAction));
            action.PageParams = data;
            // The warning appears only when userrank converts to 1 and isNotHotelQP is false.
            // Otherwise the copy page opens directly.
            if (Convert.ToInt32(data["userrank"]) == 1 && !isNotHotelQP)
            {
                string msg = "该操作可能会使部分操作员需要重新绑定安全钥匙，否则无法登录！请慎用！";
                // handler is null at this point, so the delegate is created every time this branch
                // runs.
                if (handler == null)
                    handler = new MessageBoxShowClosedHandler(delegate
                    {
                        // The copy page opens from the close handler of the warning box, after the
                        // user dismisses it.
                        action.ExecuteModal();
                        action.Form.Ok += (sender1,e1)=>{
                            this.Form.grid.Pager.Refresh();
                        };
                    });
                MessageBox.Show(msg, handler);
            }
            else
            {
                // Same steps as the warning path, without the message box in between.
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    this.Form.grid.Pager.Refresh();
                };
            }
		}

		/// <summary>
		/// 多级分除比例设置事件处理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void multiLevelSet( object sender, EventArgs e )
		{
            IHashObject data = this.Form.grid.SelectedRowData;
			if ( data == null )
				return;

			string eTypeID = data[ "etypeid" ].ToString();
			UIUtils.CheckError( ( eTypeID == "00001" ), "超级用户拥有所有权限，不用设置！" );

			PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiLevelRangeSettingsAction));
			action.PageParams[ "etypeid" ] = eTypeID;
			action.ExecuteModal();
			// The refresh is tied to Closed rather than Ok, so any way of closing the settings
			// page reloads the grid.
			action.Form.Closed += delegate(object sender2, EventArgs e2 ) {
				this.Form.grid.Pager.Refresh();
			};
		}

        /// <summary>
        /// 操作员列表过滤。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void setFilter(object sender, EventArgs e)
        {
            // The filter is keyed by "loginuser" and works on this grid directly.
            new FilterTraveler("loginuser").Filter(this.Form.grid);
        }

		#endregion

        /// <summary>
        /// Opens bill-control rights for the selected operator, with the same super-user rejection
        /// as the other rights pages.
        /// </summary>
        public void billControlRight(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;

            string eTypeID = data["etypeid"].ToString();
            UIUtils.CheckError((eTypeID == "00001"), "超级用户拥有所有权限，不用设置！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OperatorBillControlRightAction));
            action.PageParams["etypeID"] = eTypeID;
            action.ExecuteModal(); 
        }



        /// <summary>
        /// 进入操作员设置mac地址界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetMac(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetUserMacAndIPAction));

            // The refresh is attached through ActionFormEvent after the modal call, using the grid
            // and this action.
            action.ExecuteModal();

            //重新加载data
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }
        /// <summary>
        /// 进入操作员设置考勤mac地址界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetAttendanceMac(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UserMacInfoAction));
            // ntype "a" is the only parameter given to the attendance MAC page. doSetMac passes
            // none.
            action.PageParams["ntype"] = "a";
            action.ExecuteModal();
            //重新加载data
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }
        /// <summary>
        /// 设置操作员分组权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetUserGroup(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;

            string eTypeID = data["etypeid"].ToString();
            UIUtils.CheckError((eTypeID == "00001"), "超级用户拥有所有权限，不用设置！");
            // The row and this form are handed to ActionFormEvent.doExecuteModal together with the
            // group page. No refresh is attached here.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(UserGroupManageAction)), data, this.Form);
        }

        //修改操作员类型
        public void doModifyUserType(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null)
                return;

            UIUtils.CheckError(row["etypeid"].ToString()=="00001","不能修改超级用户的用户类型！");

            // The selected row is copied key by key into the type page's parameters, so edits
            // there do not touch the grid row.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OpeartorTypeAction));
            
            //传数据到OpeartorTypeAction
            row.CopyTo(action.PageParams);
            
            action.ExecuteModal();
            action.Form.Ok +=delegate(object sender1,System.ComponentModel.CancelEventArgs e1){
                // etypeid is overwritten from the selected row after SaveData, so the update
                // targets that operator whatever the form returned for the key.
                IHashObject data=action.Form.SaveData(false,true);
                data["etypeid"]=row["etypeid"].ToString();
                                                    
				Service.UpdateUserType(data,r=>{
                    // The codes "0,1688,1689" and the three comma-separated messages are passed in
                    // matching order. The grid refresh is requested through
                    // doShowMessageRefreshPage with 0.
                    new ShowAlertMessage(r, "0,1688,1689", "修改操作员类型成功,当前用户数超过了软件狗允许的最大用户数，请确认,POS用户数超出限制，请确认")
                        .doShowMessageRefreshPage(0, this.Form.grid); 
                });
			};

        }

        //重置密码
        public void ResertPassword(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // Returns on either a missing row or an empty one.
            if (row == null || row.Count == 0)
                return;
            string etypeid = row["etypeid"].ToString();
            string fullname = row["fullname"].ToString();
            UIUtils.CheckError(etypeid == "00001", "不能重置超级用户密码！");
            MessageBoxConfirm.ConfirmOk(string.Format("确认重置操作员【{0}】密码？", fullname), () =>
            {
                Service.ResertPassword(etypeid, result =>
                {
                    // A true result reports that the operator's password was cleared to empty;
                    // false shows a generic failure. The grid is not refreshed because nothing
                    // shown changes.
                    string msg = result ? string.Format("操作员【{0}】密码已置空！", fullname) : "操作失败！";
                    MessageBox.Show(msg);
                });
            });
        }

        internal void doSelectChanged(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null || row.Count == 0)
                return;

            // flag is true for any optype other than the exact ERP label. All twelve buttons are
            // enabled only when flag is false; a POS operator row, for example, disables them.
            bool flag = row.GetValue<string>("optype") != "ERP操作员";
            this.Form.userGroup.IsEnabled = !flag;
            this.Form.setip.IsEnabled = !flag;
            this.Form.clearip.IsEnabled = !flag;
            this.Form.batchclearip.IsEnabled = !flag;
            this.Form.batchsetip.IsEnabled = !flag;
            this.Form.logintime.IsEnabled = !flag;
            this.Form.logintimeset.IsEnabled = !flag;
            this.Form.reportcolset.IsEnabled = !flag;
            this.Form.reportrowset.IsEnabled = !flag;
            this.Form.multiLevelSet.IsEnabled = !flag;
            this.Form.setMac.IsEnabled = !flag;
            this.Form.setadress.IsEnabled = !flag;
        }

        internal void addPosOperator(object sender, EventArgs e) 
        {
            SearchMoreInfoAction action = ObjectFactory.Create<SearchMoreInfoAction>(typeof(SearchMoreInfoAction));
            action.PageParams["strflag"] = "E";
            action.PageParams["btypelx"] = "3";
            action.PageParams["filterstr"] = string.Empty;
            action.PageParams["durl"] = string.Empty;
            action.PageParams["dbilltypeflag"] = string.Empty;
            action.PageParams["tag"] = "del";
            // Unlike addOperator, isPos is the integer 1, and AddUser below receives 1.
            action.PageParams["isPos"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (object sender2, System.ComponentModel.CancelEventArgs e2) => 
            {
                UIUtils.CheckError(this.ServerContext["isAdd"].ToString() == "1", "操作员添加失败，请确认后重试！");
                Service.AddUser(action.Form.typeid.Value.ToString(), 1, result => 
                {
                    UIUtils.CheckError(result == -1, "此操作员已有，请确认后重试！");
                    UIUtils.CheckError(result == 1, "数据损坏请和管理员联系！");
                    UIUtils.CheckError(result == -50, "对不起！操作员数量已经到达最高上限！");
                    UIUtils.CheckError(result == -51, "对不起！此版本为试用版，操作员数量不能超过5个！");
                    UIUtils.CheckError(result == -53, "写入操作员会计科目权限失败，请确认后重试！");
                    UIUtils.CheckError(result == 1689, "POS操作员数量超出最高上限！");
                    UIUtils.CheckError(result == -10, "POS网络校验失败！");
                    // The -99 message here concerns users who are already ERP operators, the
                    // mirror of addOperator. The trial limit text is fixed at 5.
                    UIUtils.CheckError(result == -99, "所选操作员中有已是ERP的用户不能添加！");
                    UIUtils.CheckError(result < -1, "操作员添加失败！" + result);
                    UIUtils.CheckError(result < -1, "操作员添加失败！" + result);
                    MessageBox.Show("添加操作员成功！", () => { this.Form.grid.Pager.Refresh(); });
                });
            };
        }
    }
}
