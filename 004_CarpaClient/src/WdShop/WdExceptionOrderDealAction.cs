/*
 * Handles the dialog for dealing with exception orders. doOk saves the form's own fields and the
 * grid rows in one service call. On success it shows a confirmation and completes the form;
 * otherwise it shows a failure message. Two column-change handlers copy values between the
 * usercode/fullname and usercode1/fullname1 column pairs of the selected row, then write the row
 * back to the grid.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.WdShop.Proxy;


namespace CarpaClient.WdShop
{
    public class WdExceptionOrderDealAction : PageAction<WdExceptionOrderDealForm, WdExceptionOrderDealServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();

        }
        internal void doProductChange(object sender, ColumnChangeEventArgs e)
        {
        }

        internal void doSaleKtypeChange(object sender, System.EventArgs e)
        {
           

        }

        internal void doCargoInfoChange(object sender, ColumnChangeEventArgs e)
        {
        }

        internal void doPtypeUsercodChange(object sender, ColumnChangeEventArgs e)
        {
            // Copies fullname into usercode1 and usercode into fullname1, crosswise; doPtypeChange
            // below copies the other way, fullname1 into usercode and usercode1 into fullname.
            // Missing values become empty strings.
            var curRow = Form.grid.SelectedRowData;
            curRow["usercode1"] = curRow.GetValue<string>("fullname", string.Empty);//选择资料编码，回填资料名称
            curRow["fullname1"] = curRow.GetValue<string>("usercode", string.Empty);//选择名称，回填资料编码
            // ModifySelectedRowData pushes the changed row back to the grid.
            Form.grid.ModifySelectedRowData(curRow);
        }

        internal void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            var curRow = Form.grid.SelectedRowData;
            curRow["usercode"] = curRow.GetValue<string>("fullname1", string.Empty);//选择资料编码，回填资料名称
            curRow["fullname"] = curRow.GetValue<string>("usercode1", string.Empty);//选择名称，回填资料编码
            Form.grid.ModifySelectedRowData(curRow);
        }

        internal void doMultAtypeSelect(object sender, System.EventArgs e)
        {
            
        }

        internal void doOk(object sender, System.EventArgs e)
        {
            // Form-level fields and grid rows are collected separately and sent together.
            var footgrridinfo = Form.SaveData();
            var bodygrridinfo = Form.grid.SaveData();
            // Save reports through a callback; DoOk is called only when the callback reports true,
            // so on failure the form is left as it was after the message.
            Service.Save(footgrridinfo, bodygrridinfo, (result)=> 
                {
                    if (result)
                    {
                        MessageBox.Show("异常单据处理成功！");
                        Form.DoOk();
                    }
                    else MessageBox.Show("异常单据处理失败！");
                });
           
        }

        public WdExceptionOrderDealAction(WdExceptionOrderDealForm form)
            : base(form)
        {
            
        }
        public WdExceptionOrderDealAction()
        {

        }

        protected override WdExceptionOrderDealForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<WdExceptionOrderDealForm>("WdShop/WdExceptionOrderDeal.gaml");
        }

        void gre(bool result)
        {
            if (result)
            {
                MessageBox.Show("异常单据处理成功！");
                Form.DoOk();
            }
            else MessageBox.Show("异常单据处理失败！");
        }
    }
}
