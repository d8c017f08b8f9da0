/*
 * Backs the phone picker page. Numbers from the checked grid rows are gathered into a
 * comma-separated list. That list is stored in the form's phonelist field before the form is
 * confirmed, and the caller, such as smsSendAction, reads it back from that field.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    public class SelectPhoneAction : PageAction<SelectPhoneForm, CarpaServer.Service.Proxy.SelectPhoneServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        internal void doQuery(object sender, System.EventArgs e)
        {
            var param = Form.SaveData();
            Form.grid.Pager.Refresh(param);
        }

        internal void doSelAll(object sender, System.EventArgs e)
        {
            Form.grid.SelectAll();
        }

        internal void doClear(object sender, System.EventArgs e)
        {
            Form.grid.DeselectAll();
        }

        internal void doOk(object sender, System.EventArgs e)
        {
            string phonelist = "";
            string phonenum = "";
            SerialCheck check = new SerialCheck();
            // Every row is read, not only the visible selection. Rows are counted through the
            // choosed2 value, and null rows are skipped.
            if (Form.grid.RecordCount > 0)
            {
                for (int i = 0; i < Form.grid.RecordCount; i++)
                {
                    var rawData = Form.grid.GetRowData(i);
                    if (rawData == null)
                        continue;
                    if (rawData.GetValue<bool>("choosed2"))
                    {
                        phonenum = rawData.GetValue<string>("phonenum");
                        // Numbers that SerialCheck rejects are dropped quietly. For example,
                        // accepted numbers 123 and then 678 give "123,678", with no leading or
                        // trailing comma.
                        if (check.doCheckIsNumeric(phonenum))
                            phonelist = phonelist == "" ? phonenum : phonelist + "," + phonenum;

                    }
                }
            }

            Form.phonelist.Value = phonelist;
            Form.DoOk();
        }

        #region 构造

        public SelectPhoneAction(SelectPhoneForm form) : base(form)
        {
        }

        public SelectPhoneAction()
        {
        }

        protected override SelectPhoneForm CreateForm()
        {
            return GamlReader.LoadForm<SelectPhoneForm>("Service/SelectPhone.gaml");
        }

        #endregion
    }
}
