/*
 * Lets the user pick a department from a layered grid. Rows with sub-departments (sonnum above 0)
 * are entered through the next button, and only a row with sonnum 0 can be chosen. Choosing it
 * stores its typeid as deptypeid in ReturnRowData and closes the dialog with DoOk. Double-click,
 * Enter and the OK button all lead to doOK.
 */
using CommonAttribute;
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    [ExtendMap]
    public class BBS_SelectDepartmentAction : PageAction<BBS_SelectDepartmentForm, BBS_SelectDepartmentServiceProxy>
    {
        private IHashObject _returnRowData;

        public IHashObject ReturnRowData
        {
            get { return _returnRowData; }
            set { _returnRowData = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
           
        }

        public void doOK(object sender, EventArgs e)
        {

            var selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null) return;
            if (Convert.ToInt32(selectedRowData["sonnum"].ToString())==0)
            {
                IHashObject tempObj = new HashObject();
                tempObj["deptypeid"] = selectedRowData["typeid"];
                // ReturnRowData is set before DoOk so it is already filled when the dialog closes.
                ReturnRowData = tempObj;
                Form.DoOk();

            }
            else
            {
                Form.btnNext.DoClick();
            }
           
            
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            
            var selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null) return;
            if (Convert.ToInt32(selectedRowData["sonnum"].ToString()) > 0)
                Form.btnNext.DoClick();
            else
                doOK(sender, e);
        }

        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // The grid's own Enter handling is cancelled, and the key is treated like the OK
            // button.
            e.Cancel = true;
            doOK(sender, e);
        }

        public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
          
            if (e.IsNext)
            {
                IHashObject rowData =
                    (IHashObject)(e.RowData);

                // Moving to the next layer is refused for a row with no sub-departments, so leaf
                // rows cannot be opened.
                if (Convert.ToInt32(rowData["sonnum"].ToString())==0)
                {
                    e.Cancel = true;
                }
            }
        }

        public BBS_SelectDepartmentAction(BBS_SelectDepartmentForm form) : base(form) {}

        public BBS_SelectDepartmentAction() {}

        protected override BBS_SelectDepartmentForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_SelectDepartmentForm>("NewOA/BBS_SelectDepartment.gaml");
        }
    }
}
