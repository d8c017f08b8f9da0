/*
 * Drives a report input page with ten numeric fields, d2 to d11, that form five boundary pairs in
 * which each second value is one above the first. Initialize sets stype panel visibility and the
 * default date range from SysData. doBeforeSchemeDataBind makes sure a loaded scheme has a key for
 * every stage field. doChangeValue keeps the pairs rising and clears everything after a bad entry.
 * doConfirm sends the boundaries to the service's SaveUserData and then, depending on notre and
 * the result, finishes through DoOk or opens the list page with the form data.
 */
using System;
namespace CarpaClient.Account
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Common;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using Plug;
    using CarpaServer.Account.Proxy;



    /// <summary>
    /// Form, Service, PageParams and schemeEvent are used here but come from the ReportBasePager
    /// base, typed to this form and service proxy.
    /// </summary>
    public class AccountTimeInputAction : ReportBasePager<AccountTimeInputForm, AccountTimeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stype panel shows only when SysData.IfSType is set; the range defaults to
            // SysData.MothFirstDay through SysData.CruDate.
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.datenddate.Text = SysData.CruDate;
            Form.datstartdate.Text = SysData.MothFirstDay;
        }

        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);

            // Any of the ten stage keys missing from the scheme's data is added as null, so every
            // stage field has an entry when the scheme is bound; keys already present keep their
            // values.
            string stageField = "d2,d3,d4,d5,d6,d7,d8,d9,d10,d11";
            string[] stageFieldArray = stageField.Split(new char[] { ',' });
            string curField;
            for (int i = 0; i < stageFieldArray.Length; i++)
            {
                curField = stageFieldArray[i];
                if (!e.DataSource.ContainsKey(curField))
                {
                    e.DataSource[curField] = null;
                }
            }

        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Collects the form's values, then adds the currency id and display name, converts
            // enddate with DateUtils.DateToStr and sets ntype to "E" when zy is checked, else "B".
            IHashObject data = Form.SaveData();
            // With UserConfig.saveinput on, the scheme handler's DefaultSchemeRegClick(true) runs
            // before anything is saved.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            data["cid"] = Form.accurrency.Value;
            data["cfullname"] = Form.accurrency.Text;
            data["enddate"] = Galbenia.Common.DateUtils.DateToStr(data["enddate"]);
            data["ntype"] = (Form.zy.IsChecked) ? "E" : "B";
            // form is fixed at 1 and every stage starts at 0, so an empty boundary is sent as "0".
            int form = 1;

            int stage1 = 0;
            int stage2 = 0;

            int stage3 = 0;
            int stage4 = 0;

            int stage5 = 0;

            int stage6 = 0;
            int stage7 = 0;

            int stage8 = 0;
            int stage9 = 0;

            int stage10 = 0;
            // Each filled odd field is a lower bound and the next stage is one more: d2 = 30 gives
            // stage1 = 30 and stage2 = 31. A value below 1 goes to UIUtils.CheckError and leaves
            // both stages at 0.
            if (Form.d2.Value != null)
            {
                if (Convert.ToInt32(Form.d2.Value) < 1)
                {
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    stage1 = Convert.ToInt32(Form.d2.Value);
                    stage2 = stage1 + 1;
                }
            }
            if (Form.d4.Value != null)
            {
                if (Convert.ToInt32(Form.d4.Value) < 1)
                {
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    stage3 = Convert.ToInt32(Form.d4.Value);
                    stage4 = stage3 + 1;
                }
            }
            if (Form.d6.Value != null)
            {
                if (Convert.ToInt32(Form.d6.Value) < 1)
                {
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    stage5 = Convert.ToInt32(Form.d6.Value);
                    stage6 = stage5 + 1;
                }
            }
            if (Form.d8.Value != null)
            {
                if (Convert.ToInt32(Form.d8.Value) < 1)
                {
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    stage7 = Convert.ToInt32(Form.d8.Value);
                    stage8 = stage7 + 1;
                }
            }
            // For the last pair, stage10 takes d11's value as entered rather than stage9 + 1;
            // doChangeValue sets d11 to d10 + 1 whenever d10 is valid.
            if (Form.d10.Value != null)
            {
                if (Convert.ToInt32(Form.d10.Value) < 1)
                {
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    stage9 = Convert.ToInt32(Form.d10.Value);
                    stage10 = Convert.ToInt32(Form.d11.Value);
                }
            }
            // All eleven values go to the service as strings in this fixed positional order, and
            // the returned int decides the next step.
            int saveResult = this.Service.SaveUserData(form.ToString(), stage1.ToString(), stage2.ToString(), stage3.ToString(), stage4.ToString(), stage5.ToString(), stage6.ToString(), stage7.ToString(), stage8.ToString(), stage9.ToString(), stage10.ToString());
            // When notre is 1 in the page parameters, the form ends through DoOk whatever
            // saveResult is; otherwise 0 means the save succeeded.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else if (saveResult == 0)
            {
                // Creates the list page, copies the collected data into its parameters, opens it
                // as an MDI child and closes this input form.
                PageAction listAction = ObjectFactory.Create<PageAction>(typeof(AccountTimeListAction), new object[0]);
                data.CopyTo(listAction.PageParams);
                listAction.ExecuteMDI();
                this.Form.Close();
            }
            else
            {
                UIUtils.CheckError(true, "保存配置出错！");
            }
        }

        /// <summary>
        /// Runs on a stage value change and walks the pairs from d2 to d10. Each lower bound must
        /// be at least 1 and strictly above the previous lower bound, and its partner becomes bound
        /// + 1. A blank or out-of-order bound clears itself and every later field, so only a
        /// leading run of pairs survives.
        /// </summary>
        public void doChangeValue(object sender, EventArgs e)
        {
            if (Form.d2.Value == null)
            {
                Form.d2.Value = null;
                Form.d3.Value = null;
                Form.d4.Value = null;
                Form.d5.Value = null;
                Form.d6.Value = null;
                Form.d7.Value = null;
                Form.d8.Value = null;
                Form.d9.Value = null;
                Form.d10.Value = null;
                Form.d11.Value = null;
            }
            else
            {
                // A d2 below 1, e.g. 0.5, clears all ten fields and reports an error; otherwise d3
                // = d2 + 1, so d2 = 30 gives d3 = 31.
                if (Convert.ToDecimal(Form.d2.Value) < 1)
                {
                    Form.d2.Value = null;
                    Form.d3.Value = null;
                    Form.d4.Value = null;
                    Form.d5.Value = null;
                    Form.d6.Value = null;
                    Form.d7.Value = null;
                    Form.d8.Value = null;
                    Form.d9.Value = null;
                    Form.d10.Value = null;
                    Form.d11.Value = null;
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    Form.d3.Value = Convert.ToDecimal(Form.d2.Value) + 1;
                }
            }

            // d4 must be strictly above d2: with d2 = 30, d4 = 30 clears d4 through d11, while d4
            // = 60 sets d5 = 61.
            if (Form.d4.Value == null || Convert.ToDecimal(Form.d4.Value) <= Convert.ToDecimal(Form.d2.Value))
            {
                Form.d4.Value = null;
                Form.d5.Value = null;
                Form.d6.Value = null;
                Form.d7.Value = null;
                Form.d8.Value = null;
                Form.d9.Value = null;
                Form.d10.Value = null;
                Form.d11.Value = null;
            }
            else
            {
                if (Convert.ToDecimal(Form.d4.Value) < 1)
                {
                    Form.d4.Value = null;
                    Form.d5.Value = null;
                    Form.d6.Value = null;
                    Form.d7.Value = null;
                    Form.d8.Value = null;
                    Form.d9.Value = null;
                    Form.d10.Value = null;
                    Form.d11.Value = null;
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    Form.d5.Value = Convert.ToDecimal(Form.d4.Value) + 1;
                }
            }

            // The same rule repeats down the chain: d6 must exceed d4 and d8 must exceed d6, else
            // that field and all after it are cleared; otherwise the partner is set to the bound +
            // 1.
            if (Form.d6.Value == null || Convert.ToDecimal(Form.d6.Value) <= Convert.ToDecimal(Form.d4.Value))
            {
                Form.d6.Value = null;
                Form.d7.Value = null;
                Form.d8.Value = null;
                Form.d9.Value = null;
                Form.d10.Value = null;
                Form.d11.Value = null;
            }
            else
            {
                if (Convert.ToDecimal(Form.d6.Value) < 1)
                {
                    Form.d6.Value = null;
                    Form.d7.Value = null;
                    Form.d8.Value = null;
                    Form.d9.Value = null;
                    Form.d10.Value = null;
                    Form.d11.Value = null;
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    Form.d7.Value = Convert.ToDecimal(Form.d6.Value) + 1;
                }

            }

            if (Form.d8.Value == null || Convert.ToDecimal(Form.d8.Value) <= Convert.ToDecimal(Form.d6.Value))
            {
                Form.d8.Value = null;
                Form.d9.Value = null;
                Form.d10.Value = null;
                Form.d11.Value = null;
            }
            else
            {
                if (Convert.ToDecimal(Form.d8.Value) < 1)
                {
                    Form.d8.Value = null;
                    Form.d9.Value = null;
                    Form.d10.Value = null;
                    Form.d11.Value = null;
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    Form.d9.Value = Convert.ToDecimal(Form.d8.Value) + 1;
                }
            }

            // The last pair closes the chain: d10 must exceed d8, and d11 becomes d10 + 1.
            if (Form.d10.Value == null || Convert.ToDecimal(Form.d10.Value) <= Convert.ToDecimal(Form.d8.Value))
            {
                Form.d10.Value = null;
                Form.d11.Value = null;
            }
            else
            {
                if (Convert.ToDecimal(Form.d10.Value) < 1)
                {
                    Form.d10.Value = null;
                    Form.d11.Value = null;
                    UIUtils.CheckError(true, "录入数据错误！");
                }
                else
                {
                    Form.d11.Value = Convert.ToDecimal(Form.d10.Value) + 1;
                }
            }
        }


        /// <summary>
        /// Switches the lookup type names of the etype and btype pickers between two sets depending
        /// on the zy radio, the same radio doConfirm reads for ntype.
        /// </summary>
        public void doChangeRadio(object sender, EventArgs e)
        {
            if (Form.zy.IsChecked)
            {
                Form.etypeFullName.TypeName = "rsetype";
                Form.btypeFullName.TypeName = "rmbtype";
            }
            else
            {
                Form.etypeFullName.TypeName = "rmetype";
                Form.btypeFullName.TypeName = "rsbtype";
            }
        }

        public AccountTimeInputAction(AccountTimeInputForm form) : base(form) { }

        public AccountTimeInputAction() { }

        protected override AccountTimeInputForm CreateForm()
        {
            // Builds the form from the gaml layout at this path.
            return GamlReader.LoadForm<AccountTimeInputForm>("Account/AccountTimeInput.gaml");
        }
    }
}
