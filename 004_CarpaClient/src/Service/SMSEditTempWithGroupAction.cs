/*
 * Drives a grid of group SMS templates. Add, copy and edit each open the same modal template
 * editor: add passes no params, copy passes a copy flag, and edit passes an update flag, each with
 * the selected row's id and data. Each refreshes the grid when that editor's Ok fires. Delete asks
 * for confirmation, then calls the service proxy with the row id. Search opens a separate modal
 * filter page and reloads this form's URL with the filter values merged into its PageParams. A row
 * double-click reuses the edit path.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;


using Galbenia.Windows.Common;
using System.Windows.Browser;
using Carpa.Net;
using System.ComponentModel;
using CarpaClient.Plug;
using CarpaClient.Base;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class SMSEditTempWithGroupAction : PageAction<SMSEditTempWithGroupForm, CarpaServer.Service.Proxy.SMSEditTempWithGroupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
           
        }

        /// <summary>
        /// The Ok handler is attached before ExecuteModal, so the grid reloads after any confirmed
        /// save in the editor.
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(SMSEditGroupTemplateAction));
            page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.Refresh();
            };
            page.ExecuteModal();
        }

        internal void doReplicate(object sender, EventArgs e)
        {
            // CheckError stops here when no row is selected, before SelectedRowData is
            // dereferenced below.
            UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");

            PageAction page = ObjectFactory.Create<PageAction>(typeof(SMSEditGroupTemplateAction));
            page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.Refresh();
            };

            IHashObject pageParams = new HashObject();
            pageParams["copy"] = 1;
            pageParams["id"] = Form.grid.SelectedRowData.GetValue<int>("id");
            // A clone is passed so the editor works on its own copy rather than the grid's row
            // object.
            pageParams["data"] = Form.grid.SelectedRowData.Clone();
            page.PageParams = pageParams;
            
            page.ExecuteModal();
        }

        internal void doEdit(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");

            PageAction page = ObjectFactory.Create<PageAction>(typeof(SMSEditGroupTemplateAction));
            page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.Refresh();
            };

            // Unlike replicate, the params start as a clone of the whole row, so the row's fields
            // sit at the top level as well as under "data".
            IHashObject pageParams = Form.grid.SelectedRowData.Clone();
            pageParams["update"] = 1;
            pageParams["id"] = Form.grid.SelectedRowData.GetValue<int>("id");
            pageParams["data"] = Form.grid.SelectedRowData.Clone();
            page.PageParams = pageParams;
            
            page.ExecuteModal();
        }

        internal void doDelete(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");

            MessageBox.Confirm("即将删除选中群发短信模板，是否继续？", delegate(bool result)
            {
                if (!result) return;
                // The id is read inside the confirmation callback, so it comes from whichever row
                // is selected when the user answers.
                Service.DeleteSMSTemplate(Form.grid.SelectedRowData.GetValue<int>("id"), delegate(string res)
                {
                    // Any reply other than null, an empty string or the literal "null" counts as
                    // success and is shown as-is. A reply of "null" shows the failure message and
                    // skips the refresh.
                    if (res != null && res != "" && res != "null")
                    {
                        MessageBox.Show(res);
                        Form.Refresh();
                    }
                    else
                        MessageBox.Show("群发短信模板删除失败！");
                });
            });
        }

        internal void doSearch(object sender, EventArgs e)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(SearchSMSTemplateAction));
            page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject hb = page.Form.SaveData();
                // The search page's saved fields are copied into this page's own PageParams, which
                // Refresh then sends along with the current URL.
                hb.CopyTo(PageParams);
                Form.Refresh(Form.Url, PageParams);
            };
            page.ExecuteModal();
        }

        internal void doRowDouble(object sender, EventArgs e)
        {
            // The null sender and args are harmless because doEdit never reads them, and its
            // no-selection check still applies.
            doEdit(null, null);
        }

        public SMSEditTempWithGroupAction(SMSEditTempWithGroupForm form) : base(form)
        {
        }
        public SMSEditTempWithGroupAction() { }

		protected override SMSEditTempWithGroupForm CreateForm()
        {
            // The form is built from GAML markup at this path rather than in code.
            return GamlReader.LoadForm<SMSEditTempWithGroupForm>("Service/SMSEditTempWithGroup.gaml");
        }
    }
}
