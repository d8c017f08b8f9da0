/*
 * Collects report criteria on an input form, then either confirms the form itself or opens the
 * line report with the gathered data. Initialize sets default currency and date range and sets the
 * flag that SetInfo checks. SetInfo runs on load, when a saved scheme binds and when Stype
 * changes. It asks the service whether the chosen type id has no entries, and enables or clears
 * Dtype from the asynchronous answer. The three radio handlers switch the lookup type of Btype.
 */
namespace CarpaClient.Account
{
    using System;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Gaml;
    using Galbenia.Common;
    using CarpaClient.SelectScheme;
    using System.Windows.Controls;
    using System.Windows;

    public class LanvaToCx_InputAction : ReportBasePager<LanvaToCx_InputForm, LanvaToCx_InputServiceProxy>
    {
        /// <summary>
        /// Gate for SetInfo: it is false until Initialize sets it, so a SetInfo call before that
        /// leaves Dtype alone.
        /// </summary>
        private bool isYSYF;
        #region 加载初始化
        public override void Initialize()
        {
            base.Initialize();
            Form.accurrency.SelectedIndex = 0;
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            isYSYF = true;
            ((PanelBase)Form.stypePanel).IsVisible = SysData.IfSType;
        }
        #endregion


        #region  自定义事件
        public void doConfirm(object sender, EventArgs e)
        {
            // The form's own data, so ntype and cfullname set below also reach a report that
            // reads this form's data on Ok (notre 1).
            var data = Form.SaveData(false);

            // The radio choice becomes ntype: all gives 1, kh gives 2, and anything else (ghs, or
            // nothing checked) gives 3.
            if (Convert.ToBoolean(Form.all.IsChecked))
            {
                data["ntype"] = 1;
            }
            else if (Convert.ToBoolean(Form.kh.IsChecked))
            {
                data["ntype"] = 2;
            }
            else
            {
                data["ntype"] = 3;
            }

            data["cfullname"] = Form.accurrency.Text;

            // With saveinput on, the current input is registered as the default scheme before the
            // form is left.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                // Otherwise the data, with ntype and cfullname, goes to a newly created
                // LanvaToCx_LineAction page, and this form is passed along.
                new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(LanvaToCx_LineAction)), data, Form);
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            SetInfo("00001");
        }

        public void allclick(object sender, EventArgs e)
        {
            if (Form.all.IsChecked) Form.Btype.TypeName = "rsbtype";
        }
        public void khclick(object sender, EventArgs e)
        {
            if (Form.kh.IsChecked) Form.Btype.TypeName = "rsjtype";
        }
        public void ghsclick(object sender, EventArgs e)
        {
            if (Form.ghs.IsChecked) Form.Btype.TypeName = "rsgtype";
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // A scheme without stypeid passes an empty id to SetInfo.
            SetInfo(e.DataSource.GetValue<string>("stypeid", ""));
        }

        internal void doOnChange(object sender, EventArgs e)
        {
            SetInfo(Form.Stype.Value.ToString());
        }

        //对账对象类别与对账对象的操作
        private void SetInfo(string stypeid)
        {
            if (!isYSYF) return;
            //类别没有选择或者没有对应对账对象时，对账对象不可以填写。
            Form.Dtype.IsEnabled = false;
            Service.IniDtypeIsEmpty(stypeid, result =>
            {
                Form.Dtype.IsEnabled = !result;
                // Both labels are shown only when the service reports the type as empty.
                Form.IniLable1.IsVisible = (isYSYF)?result:false;
                Form.IniLable2.IsVisible = (isYSYF)?result:false;
                if (result) 
                { 
                    // Value and text are both cleared so an earlier selection is not saved with a
                    // type that has no entries.
                    Form.Dtype.Value = "";
                    Form.Dtype.Text = "";
                }
            });
        }
        #endregion

        #region 重载构造函数
        public LanvaToCx_InputAction(LanvaToCx_InputForm form)
            : base(form)
        {
        }

        public LanvaToCx_InputAction()
        {
        }
        #endregion

       /// <summary>
       /// 加载表单
       /// </summary>
       /// <returns></returns>
        protected override LanvaToCx_InputForm CreateForm()
        {
            return GamlReader.LoadForm<LanvaToCx_InputForm>("Account/LanvaToCx_Input.gaml");
        }
    }
}
