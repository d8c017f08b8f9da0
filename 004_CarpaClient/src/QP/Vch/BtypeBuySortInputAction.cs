/*
 * Collects options for the purchase ranking by trading partner and passes them on. Confirm clones
 * the saved form data, normalizes three flags, optionally saves the input as the default scheme,
 * and then does one of two things. Opened with notre=1, it only closes with Ok. Otherwise it opens
 * btypeBuySortAction with the data. The bill-type selector is given the current bill type, with
 * type fixed to "buy".
 */
using System;
using System.IO;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.QP.Vch.Proxy;
using System.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 购进往来单位排行录入
    /// </summary>
    public class BtypeBuySortInputAction : ReportBasePager<BtypeBuySortInputForm, BtypeBuySortInputServiceProxy>
    {
        #region 生命周期
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion

        public void doConfirm(object sender, EventArgs e)
        {
            //按确认时对Hash表数据的改变
            IHashObject hash = Form.SaveData().Clone(true);
            hash["typeidIndex"] = "";
            // chkPf becomes 1 only when it holds a boolean true; a missing key or any other value
            // gives 0. chkDx and chkPt are always sent as "0".
            hash["chkPf"] = ValueIsTrue(hash, "chkPf") ? 1 : 0;
            hash["chkDx"] = "0";
            hash["chkPt"] = "0";
            if (UserConfig.saveinput)
                //保存设置
                schemeEvent.DefaultSchemeRegClick(true);

            // With notre equal to 1 the form closes through DoOk and no report opens, so the
            // prepared hash is not passed on here; the caller reads the result from the Ok event
            // instead.
            if (PageParams.GetValue<int>("notre") == 1) 
            {
                Form.DoOk();
                return;
            }
            //跳转到报表界面
            ActionFormEvent AFEvent = new ActionFormEvent();            
            AFEvent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(btypeBuySortAction), new object[0]), hash, Form);
        }
        private bool ValueIsTrue(IHashObject obj, string key)
        {
            bool bol = false;
            if (obj.ContainsKey(key)) {
                try
                {
                    // A null or a non-boolean value such as the string "true" makes this cast
                    // throw, and the catch turns that into false.
                    bol = (bool)obj[key];
                }
                catch
                {
                    bol = false;
                }
            }
            return bol;
        }

        #region 取得项目的综合查询
        //取得项目综合查询右键点击时的事件
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        //取得综合查询时传入的参数
        public void doBillSelect(object sender, EventArgs e)
        {
            // sender must be the SelectorEdit itself; its Tag supplies the selector page name
            // assigned below.
            SelectorEdit selector = (SelectorEdit)sender;
            IHashObject hashData = Form.SaveData();
            IHashObject act_data = new HashObject();
            act_data["billType"] = hashData["billType"];
            act_data["type"] = "buy";
            selector.SelectorPageParams = act_data;
            selector.SelectorPage = selector.Tag.ToString();
        } 
        #endregion

        #region 构造函数及 相关方法
        public BtypeBuySortInputAction(BtypeBuySortInputForm form)
            : base(form)
        {
        }

        public BtypeBuySortInputAction()
            : base()
        {
        }

        protected override BtypeBuySortInputForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeBuySortInputForm>("QP/Vch/BtypeBuySortInput.gaml");
        } 
        #endregion

    }
}
