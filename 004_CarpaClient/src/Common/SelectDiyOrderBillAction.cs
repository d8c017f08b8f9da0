/*
 * Drives a dialog for picking one bill from a searchable, paged grid. The search button gathers
 * the form's fields, the date range, the current user ID and several text filters into one
 * argument hash, then hands it to the grid pager to reload. Confirming copies only the selected
 * row's billnumberid into ReturnRowData and closes with DoOk, so a caller reads that property
 * after an OK result. Confirming works from the button or from a row double-click. A separate
 * button opens the selected bill's detail page modally and leaves the dialog open.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Test.DiyUi;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    [GMap()]
    [CommonAttribute.ExtendMap()]
    public class SelectDiyOrderBillAction : PageAction<SelectDiyOrderBillForm, SelectDiyOrderBillServiceProxy>
    {
        /// <summary>
        /// Stays null until a row is confirmed. It then holds a new hash with a single billnumberid
        /// entry, not the grid row itself.
        /// </summary>
        private IHashObject _ReturnRowData;

        public IHashObject ReturnRowData
        {
            get
            {
                return _ReturnRowData;
            }
            set
            {
                _ReturnRowData = value;
            }
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        public void SureBtn(object sender, EventArgs e)
        {
            SelectDiyOrderBill();
        }
        public void ShowBillBtn_Click(object sender, EventArgs e)
        {
            // With no selection nothing happens; otherwise the detail action gets the row's
            // billnumberid and comment as page parameters.
            var data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            PageAction ac =ObjectFactory.Create<PageAction>(typeof(DiyDetailAction));
            ac.PageParams["billnumberid"] = data.GetValue<string>("billnumberid");
            ac.PageParams["Comment"] = data.GetValue<string>("comment");
            ac.ExecuteModal() ;
        }
        private void SelectDiyOrderBill()
        {
            SelectDiyOrderBillForm form = this.Form;
            DataGrid grid = form.GetControl<DataGrid>("grid");
            IHashObject data = grid.SelectedRowData;
            if (data == null) return;
            var DataHash = new HashObject()
            {
                { "billnumberid", data["billnumberid"] }
            };
            this.ReturnRowData = DataHash;
            form.DoOk();
        }
        [GMap()]
        public void grif_RowDoubleClick(object sender, EventArgs e)
        {
            SelectDiyOrderBill();
        }
        [GMap()]
        public void SerchBtnClick(object sender, EventArgs e)
        {
            // The dates are written after SaveData, so the values read straight from the date
            // pickers replace any same-named keys the form produced.
            IHashObject args = this.Form.SaveData();
            
            args["beginbilldate"] = this.Form.startDate.Value;
            args["endbilldate"] = this.Form.endDate.Value;
            if (args["beginbilldate"] == null)
                UIUtils.CheckError(true,"请输入开始时间！");
            if (args["endbilldate"] == null)
                UIUtils.CheckError(true, "请输入结束时间！");

            // The operator, employee, order-number and comment filters are added as strings next
            // to the form's own fields before the pager reloads.
            args["operatorid"] = UserInfo.UserID;
            args["etypeid"] = this.Form.etypeFullName.Value.ToString();
            args["indexorderid"] = this.Form.orderid.Text.ToString();
            args["comment"] = this.Form.comment.Text.ToString();
            this.Form.grid.Pager.Refresh(args);
        }

        public SelectDiyOrderBillAction(SelectDiyOrderBillForm form)
            : base(form)
        {
        }

        public SelectDiyOrderBillAction()
        {
        }

        protected override SelectDiyOrderBillForm CreateForm()
        {
            return GamlReader.LoadForm<SelectDiyOrderBillForm>("Common/SelectDiyOrderBill.gaml");
        }
    }
}
