/*
 * Collects guest query criteria from a form: a date range checked for order, plus a client type
 * and a link contact picked through modal CrmSelectAction dialogs. Each picker opens from its
 * field's button, or from Enter, which passes the trimmed field text as a search string. A flag
 * per field makes the first button click after an Enter press return without opening the picker.
 * On OK the date settings go to the service, the form data and picked IDs are stored in objparam,
 * and the form is closed with Ok.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Crm.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Crm
{
    public class FrmGuestQryAction : PageAction<FrmGuestQryForm, FrmGuestQryServiceProxy>
    {
        /// <summary>
        /// Starts empty; DoOKClick replaces it with the form's saved data plus the clienttypeid and
        /// linkid texts.
        /// </summary>
        public IHashObject objparam = new HashObject();
        /// <summary>
        /// A static no-op success callback, created on first use and shared by all instances.
        /// </summary>
        private static WebServiceSucceedEventHandler _handler4;
        /// <summary>
        /// isEnter serves the link contact field and isEnter1 the client type field; each is set by
        /// Enter and cleared by the next button click, which then returns early.
        /// </summary>
        bool isEnter, isEnter1;
        public override void  Initialize()
        {
 	        base.Initialize();
            this.Form.clienttype.ButtonClick += this.DoClientTypeButtonClick;
            this.Form.clienttype.EnterPress += this.DoClientTypeEnterPress;
            this.Form.linkname.ButtonClick += this.DoLinkButtonClick;
            this.Form.linkname.EnterPress += this.DoLinkEnterPress;
        }
 
        internal void DoOKClick(object sender, System.EventArgs e)
        {
            DateTime? date = Form.CreateBeginDate.Date;
            DateTime? date1 = Form.CreateEndDate.Date;
            // The order check applies only when both dates are set; a missing date skips it.
            // Example: begin on the 5th and end on the 3rd raises the message.
            UIUtils.CheckError(date.HasValue && date1.HasValue ? date.GetValueOrDefault() > date1.GetValueOrDefault() : false, "开始时间不能大于结束时间！");

            // SavaData receives the SaveData checkbox state, the user ID and the raw date texts;
            // its result is not used.
            Service.SavaData(
                Form.SaveData.IsChecked,UserInfo.UserID,
                Form.CreateBeginDate.Text,
                Form.CreateEndDate.Text,
                _handler4 ?? (_handler4 = delegate {
                return;
                })
                );
            objparam = Form.SaveData();
            // The ID fields filled by the pickers are copied into objparam under clienttypeid and
            // linkid.
            objparam["clienttypeid"]=Form.clienttypeid.Text;
            objparam["linkid"] = Form.linkid.Text;
            Form.DoOk();
        }

        internal void DoClientTypeButtonClick(object sender, System.EventArgs e)
        {
            if (isEnter1)
            {
                isEnter1 = false;
                return;
            }
            DoClientTypeSelect();
        }
        internal void DoClientTypeEnterPress(object sender, System.EventArgs e)
        {
            isEnter1 = true;
            string szsearch = Form.clienttype.Text.Trim();
            
            DoClientTypeSelect(szsearch);

            // After an Enter search, focus moves on to fullname; the link contact field moves it
            // on to CreateBeginDate instead.
            Form.fullname.Focus(); 
        }
        #region hehe
        #region 配送联系人
        internal void DoLinkButtonClick(object sender, System.EventArgs e)
        {
            if (isEnter)
            {
                isEnter = false;
                return;
            }
            DoLinkManSelect();
        }
        internal void DoLinkEnterPress(object sender, System.EventArgs e)
        {
            isEnter = true;
            string szsearch = Form.linkname.Text.Trim();
            DoLinkManSelect(szsearch);

            Form.CreateBeginDate.Focus(); 
        }
        #endregion
        #endregion
        private void DoLinkManSelect(string szsearch = "" )
        {
            CrmSelectAction action = new CrmSelectAction();
            IHashObject pageParam = new HashObject();
            action.PageParams = pageParam;
            pageParam["FCrmType"] = "btnCrmLinkMan";
            pageParam["FMultiSel"] = 0;//是否多选
            pageParam["ncrmtype"] = 1; //客户类型，如果在页面中不需要. 1客户，null所有
            // credit is sent empty when LimitUtils.Limit returns true or the user is "00000";
            // otherwise it carries the current user ID.
            pageParam["credit"] = LimitUtils.Limit(412, OperatorLimit.判断1需要2指定, 0) || UserInfo.UserID == "00000" ? "" : UserInfo.UserID; // 权限，限制业务员
            pageParam["szsearch"] = szsearch;
            //选中监听
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IList<IHashObject> CrmLinkManData = action.dataList;
                // Only the first selected item is used; a null or empty dataList leaves both
                // fields unchanged.
                if (CrmLinkManData != null && CrmLinkManData.Count > 0)
                {
                    Form.linkid.Text = CrmLinkManData[0].GetValue<string>("linkid");
                    Form.linkname.Text = CrmLinkManData[0].GetValue<string>("name");
                }
            };
        }
        private void DoClientTypeSelect(string szsearch = "")
        {
            CrmSelectAction action = new CrmSelectAction();
            IHashObject pageParam = new HashObject();
            action.PageParams = pageParam;
            pageParam["FCrmType"] = "btnCrmGuestType";
            pageParam["FMultiSel"] = 0;//是否多选
            pageParam["ncrmtype"] = 2; //客户类型，如果在页面中不需要. 1客户，2客户类型
            // Unlike the link contact picker, credit here depends only on the "00000" user check.
            pageParam["credit"] = UserInfo.UserID == "00000" ? "" : UserInfo.UserID; // 是否权限，限制业务员
            pageParam["szsearch"] = szsearch;
            //选中监听
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IList<IHashObject> CrmClientTypeData = action.dataList;
                if (CrmClientTypeData != null &&CrmClientTypeData.Count > 0)
                {
                    Form.clienttypeid.Text = CrmClientTypeData[0].GetValue<string>("clienttypeid");
                    Form.clienttype.Text = CrmClientTypeData[0].GetValue<string>("typename");
                }
            };
        }

        public FrmGuestQryAction(FrmGuestQryForm form) : base(form)
        {
            return;
        }
        public FrmGuestQryAction()
        {
        }
        protected override FrmGuestQryForm CreateForm()
        {
            return GamlReader.LoadForm<FrmGuestQryForm>("Crm/FrmGuestQry.gaml");
        }
    }
}
