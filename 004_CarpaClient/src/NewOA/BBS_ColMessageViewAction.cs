/*
 * Message list page. Clicking a row opens the detail page for that row's id and refreshes the
 * pager when the detail closes. Deleting asks for confirmation first and then calls the service
 * with the selected id. A type drop-down and a filter dialog both write query values into
 * PageParams and refresh the form.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using CarpaClient.NewOA;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;
using SelneFen.NewOA;
namespace CarpaClient.NewOA
{
    public class BBS_ColMessageViewAction : PageAction<BBS_ColMessageViewForm, BBS_ColMessageViewServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The Closed handler is attached before ExecuteModal, so it is in place for the whole life
        /// of the detail form.
        /// </summary>
        public void DoClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColMessageDetailAction));
            IHashObject data = Form.grid.SelectedRowData;
            // The selected row's id must convert to an int. With no row selected, data would be
            // null.
            action.PageParams["id"] = Convert.ToInt32(data["id"]);
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.Refresh();
            };
            action.ExecuteModal();
        }
        public void DoDel(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (UIUtils.Confirm("您确定删除吗？"))
            {
                IHashObject data = Form.grid.SelectedRowData;
                // The callback only reports success and does nothing else.
                Service.DoDel(Convert.ToInt32(data["id"]), delegate()
               {
                   MessageBox.Show("消息删除成功！");
               });
            }
        }
        public void DoChange(object sender, EventArgs e)
        {
            DropDownEdit dp = sender as DropDownEdit;
            // Indexes 0, 1 and 2 map to All, Send and Receive. Any other index keeps the previous
            // szmessagetype value, but the form is refreshed anyway.
            switch (dp.SelectedIndex)
            {
                case 0: PageParams["szmessagetype"] = "All"; break;
                case 1: PageParams["szmessagetype"] = "Send"; break;
                case 2: PageParams["szmessagetype"] = "Receive"; break;
            }
            Form.Refresh();
        }
        public void DoFilter(object sender, EventArgs e)
        {
            FilterRangeMessageAction action = ObjectFactory.Create<FilterRangeMessageAction>(typeof(FilterRangeMessageAction));
            action.ExecuteModal();
            // Only confirming the filter dialog changes anything. Its returned row supplies
            // userid, username and content as the filter values.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2)
            {
                IHashObject data = action.ReturnRowData;                
                PageParams["szFilteID"] = data["userid"];
                PageParams["szFilteFullName"] = data["username"];
                PageParams["szContent"] = data["content"];
                Form.Refresh();
            };
        }
        public BBS_ColMessageViewAction(BBS_ColMessageViewForm form) : base(form) { }
        public BBS_ColMessageViewAction() { }
        protected override BBS_ColMessageViewForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColMessageViewForm>("NewOA/BBS_ColMessageView.gaml");
        }
    }
}
