/*
 * Fills in and prints one express waybill. Initialize seeds the form with a date-time range, plus
 * the bill number, order code and guid from the page parameters. Save, print and design each run
 * CheckData first. That check needs a mobile or landline number for both sender and recipient, and
 * a chosen express company. Choosing a company in wlTypeBind sets printType from the company's
 * stored record. printType 0 then sends printing and design to the form's own print object, and 1
 * sends them to AppUtils.TransPrint with data built from the form.
 */
namespace CarpaClient.Expressage
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using CarpaServer.Expressage.Proxy;
    using System;
    using System.Collections;
    using System.Globalization;

    public class ExpressInfoPrintAction : PageAction<ExpressInfoPrintForm, ExpressInfoPrintServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The range starts at today with the current time and ends at now + 5 hours, which
            // may fall on the next day.
            base.Form.startDate.Text = DateTime.Today.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            base.Form.startDateTime.Text = DateTime.Now.ToString("HH:mm:ss");
            DateTime end = DateTime.Now.AddHours(5.0);
            base.Form.endDate.Text = end.Date.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            base.Form.endDateTime.Text = end.ToString("HH:mm:ss");
            // When a parameter is missing, its hidden value is an empty string.
            base.Form.vchcode.Value = base.PageParams.GetValue<string>("billnumberid", "");
            base.Form.ordercode.Value = base.PageParams.GetValue<string>("ordercode", "");
            base.Form.billguid.Value = base.PageParams.GetValue<string>("guid", "");
            base.Form.kdbird.LabelTextColor = "red";
            // The kdbird label gets a fixed string of punctuation characters and is drawn in red.
            base.Form.kdbird.Text = " '#&+%\\<>/\" ";
        }

        internal void wlSave(object sender, EventArgs e)
        {
            IHashObject par = base.Form.SaveData(false, true);
            // CheckData runs before the vchcode test, so the form is validated even when there is
            // no bill number.
            this.CheckData(par);
            // The save goes to WLPrintServiceProxy only when the form holds a bill number. The
            // success message appears only when SetWLPrintSetInfo returns a nonzero value; a zero
            // return shows nothing.
            if (base.Form.vchcode.Value != null)
            {
                WLPrintServiceProxy proxy = new WLPrintServiceProxy();
                if (proxy.SetWLPrintSetInfo(par) != 0)
                {
                    MessageBox.Show("【系统提示】\n\n数据保存成功！");
                }
            }
        }

        private void CheckData(IHashObject data)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.jPhone.Text.Trim()) && string.IsNullOrEmpty(base.Form.jTel.Text.Trim()), "【系统提示】\n\n寄件人手机和电话不能同时为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.sPhone.Text.Trim()) && string.IsNullOrEmpty(base.Form.sTel.Text.Trim()), "【系统提示】\n\n收件人手机和电话不能同时为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.wlType.Text.Trim()), "【系统提示】\n\n请选择快递公司！");
        }

        internal void OnPrint(object sender, EventArgs e)
        {
            // The cloned data is used only for CheckData; the print paths read the form again. If
            // printType is unset or is neither 0 nor 1, nothing happens.
            IHashObject obj2 = base.Form.SaveData(false, true).Clone();
            this.CheckData(obj2);
            if (base.Form.printType.Value != null)
            {
                if (base.Form.printType.Value.ToString() == "0")
                {
                    this.Print1();
                }
                else if (base.Form.printType.Value.ToString() == "1")
                {
                    this.Print2();
                }
            }
        }

        internal void OnDesign(object sender, EventArgs e)
        {
            // Works like OnPrint but sends control to the design views instead of printing.
            IHashObject obj2 = base.Form.SaveData(false, true).Clone();
            this.CheckData(obj2);
            if (base.Form.printType.Value != null)
            {
                if (base.Form.printType.Value.ToString() == "0")
                {
                    this.Design1();
                }
                else if (base.Form.printType.Value.ToString() == "1")
                {
                    this.Design2();
                }
            }
        }

        private void Print1()
        {
            try
            {
                // A disabled btnPrintHidden is taken to mean the print manager is already open, so
                // a second one is not started. Any exception is shown in a message box instead of
                // being thrown on.
                if (base.Form.btnPrintHidden.IsEnabled)
                {
                    base.Form.PrintObject.PrintDirectly();
                }
                else
                {
                    MessageBox.Show("打印管理器已经打开,不能重复打开!");
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("执行打印出错{0}!", exception.Message));
            }
        }

        private void Print2()
        {
            string str;
            // Print2 and Design2 differ only in the last TransPrint argument: 1 here, 0 in
            // Design2. Both wrap one clone of the form data in a list and pass the company name
            // from wlType.Text.
            HashObjectList objects = new HashObjectList { base.Form.SaveData().Clone() };
            str = AppUtils.CreateWlPrintData(objects);
            AppUtils.TransPrint(str, base.Form.wlType.Text, 1);
        }

        private void Design1()
        {
            try
            {
                if (base.Form.btnPrintHidden.IsEnabled)
                {
                    base.Form.PrintObject.Design();
                }
                else
                {
                    MessageBox.Show("打印管理器已经打开,不能重复打开!");
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("调用设计页面出错{0}!", exception.Message));
            }
        }

        private void Design2()
        {
            string str;
            HashObjectList objects = new HashObjectList { base.Form.SaveData().Clone() };
            str = AppUtils.CreateWlPrintData(objects);
            AppUtils.TransPrint(str, base.Form.wlType.Text, 0);
        }

        internal void wlTypeBind(object sender, EventArgs e)
        {
            // Nothing changes when no company is selected or the lookup returns no rows. Otherwise
            // only the first returned record is used.
            if ((base.Form.wlType.Value != null) && !string.IsNullOrEmpty(base.Form.wlType.Value.ToString()))
            {
                IHashObject obj2;
                IList list = new ExpressEditServiceProxy().GetInfoByIds(base.Form.wlType.Value.ToString());
                if ((list != null) && (list.Count > 0))
                {
                    obj2 = (HashObject) list[0];
                    // A printtype of "0" selects the first printType entry; any other value,
                    // including a missing one, selects the second. The template size falls back to
                    // an empty string.
                    if (obj2.GetValue<string>("printtype") == "0")
                    {
                        base.Form.printType.SelectedIndex = 0;
                    }
                    else
                    {
                        base.Form.printType.SelectedIndex = 1;
                    }
                    base.Form.TemplateSize.Text = obj2.GetValue<string>("templatesize", "");
                }
            }
        }

        public ExpressInfoPrintAction(ExpressInfoPrintForm form) : base(form)
        {
        }

        public ExpressInfoPrintAction()
        {
        }

        protected override ExpressInfoPrintForm CreateForm()
        {
            return GamlReader.LoadForm<ExpressInfoPrintForm>("Expressage/ExpressInfoPrint.gaml");
        }
    }
}
