/*
 * Shows a bill's base information grid, relabelling and hiding columns by bill type before
 * display. Initialize reads billtype from the page parameters. Types 36 and 4 get item-oriented
 * captions and hide six columns: kfullname, erpkfullname, price, qty, itemname and erpitemname.
 * Every other type gets goods-oriented captions with those six columns shown.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.WMS.BillSync.Proxy;

namespace CarpaClient.WMS.BillSync
{
    public class ShowBillBaseInfoAction : PageAction<ShowBillBaseInfoForm, ShowBillBaseInfoServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            //调整列头标题
            int billType = this.PageParams.GetValue<int>("billtype");          
            if (billType == 36 || billType == 4)
            {
                //将列头改为项目相关资料
                Form.grid.FindColumn("usercode").Caption = "网店项目编码";
                Form.grid.FindColumn("fullname").Caption = "网店项目名称";
                Form.grid.FindColumn("erpusercode").Caption = "本地项目编号";
                Form.grid.FindColumn("erpfullname").Caption = "本地项目名称";
                // The two counterparty captions differ inside this branch: type 4 labels them as
                // the paying unit, and type 36 labels them as the charging unit.
                Form.grid.FindColumn("bfullname").Caption = billType == 4 ? "网店付款单位" : "网店收费单位";
                Form.grid.FindColumn("erpbfullname").Caption = billType == 4 ? "ERP付款单位" : "ERP收费单位";

                Form.grid.FindColumn("kfullname").IsVisible = false;
                Form.grid.FindColumn("erpkfullname").IsVisible = false;
                Form.grid.FindColumn("price").IsVisible = false;
                Form.grid.FindColumn("qty").IsVisible = false;

                Form.grid.FindColumn("itemname").IsVisible = false;
                Form.grid.FindColumn("erpitemname").IsVisible = false;
            }
            else
            {
                // Every other bill type, for example 1, gets goods captions and restores the six
                // columns hidden by the first branch.
                Form.grid.FindColumn("usercode").Caption = "网店商品编码";
                Form.grid.FindColumn("fullname").Caption = "网店商品名称";
                Form.grid.FindColumn("erpusercode").Caption = "本地商品编号";
                Form.grid.FindColumn("erpfullname").Caption = "本地商品名称";
                Form.grid.FindColumn("bfullname").Caption = "网店往来单位";
                Form.grid.FindColumn("erpbfullname").Caption = "ERP往来单位";

                Form.grid.FindColumn("kfullname").IsVisible = true;
                Form.grid.FindColumn("erpkfullname").IsVisible = true;
                Form.grid.FindColumn("price").IsVisible = true;
                Form.grid.FindColumn("qty").IsVisible = true;

                Form.grid.FindColumn("itemname").IsVisible = true;
                Form.grid.FindColumn("erpitemname").IsVisible = true;
            }            

        }

        public ShowBillBaseInfoAction(ShowBillBaseInfoForm form)
            : base(form)
        {
        }
        public ShowBillBaseInfoAction()
            : base()
        {
        }
        protected override ShowBillBaseInfoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ShowBillBaseInfoForm>("WMS/BillSync/ShowBillBaseInfo.gaml");
        }

    }
}
