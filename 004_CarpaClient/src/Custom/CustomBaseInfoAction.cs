/*
 * Lets the user configure custom basic-info fields shown in a grid. Toggling the "must" or
 * "visible" column saves that row at once. Editing a row opens a design dialog, then reloads the
 * grid. Before each data bind, every row gets a fielddatatypename display text built from
 * basictypeother and fielddatatype. Deleting rows through the grid is cancelled. Any successful
 * change sets isChanged, and on closing that flag decides whether the server's field data and
 * base-info cache are cleared.
 */
using CarpaServer.Custom.Proxy;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Common;

namespace CarpaClient.Custom
{
    public class CustomBaseInfoAction : PageAction<CustomBaseInfoForm, CustomBaseInfoServiceProxy>
    {
        private static WebServiceSucceedEventHandler _handler4;
        private static WebServiceSucceedEventHandler _handler5;
        /// <summary>
        /// Set by a successful column update or a design dialog Ok and never reset here, so once it
        /// is true, every later close runs the cleanup calls.
        /// </summary>
        public bool isChanged;
        public override void  Initialize()
        {
            base.Initialize();
            Column fieldVisible = Form.Grid.FindColumn("must");
            fieldVisible.Change += this.DoColChange;
            
            Column columnVisible = Form.Grid.FindColumn("visible");
            columnVisible.Change += this.DoColChange;

            Form.Grid.BeforeDataBind += this.DoBeforeDataBind;
            Form.Grid.SelectedRowDeleting += this.DoRowDeleting;
            // The grid config ID and page title come from the groupid (default 0) and modename
            // page parameters.
            Form.Grid.ConfigID = PageParams.GetValue<int>("groupid", 0);
            Form.PageTitle.Text = PageParams.GetValue<string>("modename", "") + "基本信息自定义";
        }
        internal void DoBeforeDataBind(object sender, System.EventArgs e)
        {
            int bsftype;
            System.Collections.IList list = Form.Grid.DataSource;
            foreach (IHashObject obj2 in list)
            {
                // A self basic type uses typeothername. Zero maps fielddatatype 0, 1 and 3 to
                // fixed texts and leaves other values, such as 2, untouched. Any other
                // basictypeother indexes CustomHelper.TFieldDataTypeText. Example: basictypeother
                // 0 with fielddatatype 3 gives "日期".
                bsftype = obj2.GetValue<int>("basictypeother", 0);

                if (CustomHelper.IsSelfBasicType(bsftype)) 
                    obj2["fielddatatypename"] = obj2.GetValue<string>("typeothername", "");
                else if (bsftype == 0)
                {
                    switch (obj2.GetValue<int>("fielddatatype", 0))
                    {
                        case 0:
                            obj2["fielddatatypename"] = "文本";
                            break;
                        case 1:
                            obj2["fielddatatypename"] = "数值";
                            break;
                        case 3:
                            obj2["fielddatatypename"] = "日期";
                            break;
                    }
                }
                else
                    obj2["fielddatatypename"] = CustomHelper.TFieldDataTypeText[bsftype];
            }
        }

        internal void DoRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling SelectedRowDeleting keeps rows from being removed through the grid.
            e.Cancel = true;
        }

        internal void DoColChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // The column's DataField tells the service which flag changed on the selected row; an
            // empty or missing row sends nothing.
            if (e.Column.DataField == "must" || e.Column.DataField == "visible")
            {
                IHashObject rowData = Form.Grid.SelectedRowData;
                if (rowData == null ||rowData.Count==0) 
                    return;
                Service.UpdateBaseInfoFieldVisible(rowData, e.Column.DataField, delegate {
                    // isChanged is set only in the success callback.
                    this.isChanged = true;
                });
            }
        }
        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            this.DoEditBaseInfoField();
        }
        internal void DoModify(object sender, System.EventArgs e)
        {
            this.DoEditBaseInfoField();
        }

        void DoEditBaseInfoField()
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
                return;

            // The index is saved before the dialog opens so the same row can be reselected after
            // the grid reloads.
            int oldSelectedIndex = Form.Grid.SelectedRowIndex;

            CustomBaseInfoDesignAction action = new CustomBaseInfoDesignAction();
            action.BaseInfoFieldObj = rowData;
            // The dialog gets this page's mode, the row's groupid and controlname, and the row
            // itself as BaseInfoFieldObj.
            action.PageParams["mode"] = PageParams.GetValue<string>("mode", string.Empty);
            action.PageParams["groupid"] = rowData.GetValue<int>("groupid");
            action.PageParams["controlname"] = rowData.GetValue<string>("controlname");

            action.ExecuteModal();
            action.Form.Ok += delegate(object send, CancelEventArgs arg)
            {  
                isChanged = true;
                // After Ok, the whole list is fetched again with this page's PageParams and
                // rebound, rather than patched in place.
                Service.GetCustomBaseInfoSource(PageParams, delegate(System.Collections.IList list) {
                    this.Form.Grid.Refresh(list);
                    ReportCommon.SelectOldIndex(Form.Grid, oldSelectedIndex);
                });
            };         
        }
       
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without changes, closing makes no server calls; the closing event is never cancelled
            // here.
            if (!isChanged) 
                return;
            
            Service.ClearBsfData(PageParams.GetValue<int>("groupid", 0), PageParams.GetValue<string>("mode", ""),
                _handler4 ?? (_handler4 = delegate {
                    return;
                }));

            // Both cleanup calls use cached static no-op callbacks, so their results are ignored.
            Service.CleanBaseInfoCache(_handler5 ?? (_handler5 = delegate {
                return;
            }));

        }
        public CustomBaseInfoAction(CustomBaseInfoForm form)
            : base(form)
        {
            return;
        }

        public CustomBaseInfoAction()
        {
            return;
        }

        protected override CustomBaseInfoForm CreateForm()
        {
            return GamlReader.LoadForm<CustomBaseInfoForm>("Custom/CustomBaseInfo.gaml");
        }
    }
}
