using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Buy.Proxy;
using CarpaClient.Report;
using Carpa.Silverlight;


namespace CarpaClient.Buy
{
    public class BuyOrderNotCompleteQueryInputAction : ReportBasePager<BuyOrderNotCompleteQueryInputForm, BuyOrderNotCompleteQueryInputServiceProxy>
    {
        #region/**

        /// <summary>
        /// 初始化
        /// </summary>
        #endregion
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }



        #region/**

        /// <summary>
        /// 确定处理
        /// </summary>
        /// <param name="sender">操作行为来源对象</param>
        /// <param name="e">操作行为对象</param>
        #endregion
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject _inputParams = Form.SaveData(false, true);
            _inputParams["xlkc"] = Convert.ToBoolean(_inputParams["xlkc"]) ? "1" : "0";
            _inputParams["cidname"] = "";
            if (_inputParams.ContainsKey("cid"))
            {
                _inputParams["cid"] = _inputParams["cid"] ?? "";
                _inputParams["cidname"] = (string)Form.cid.Text;
            }
            if (UserConfig.saveinput)
            { schemeEvent.DefaultSchemeRegClick(true); }
            if (PageParams.GetValue<int>("notre") == 1)
                this.Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyOrderNotCompleteQueryAction)), _inputParams, this.Form);
        }

        public BuyOrderNotCompleteQueryInputAction(BuyOrderNotCompleteQueryInputForm form)
            : base(form)
        {
        }
        public BuyOrderNotCompleteQueryInputAction()
        {
        }

        protected override BuyOrderNotCompleteQueryInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyOrderNotCompleteQueryInputForm>("Buy/BuyOrderNotCompleteQueryInput.gaml");
        }

    }
}
