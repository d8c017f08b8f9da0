using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer;
using CarpaClient.Plug;
namespace CarpaClient.CarMgr
{
	/// <summary>
    /// 车辆调度汇总
	/// </summary>
    public class CarUseInputAction : ReportBasePager<CarUseInputForm, CarpaServer.CarMgr.Proxy.CarUseInputServiceProxy>
    {
        #region override method
        /// <summary>
        /// 显示表达式
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.useenddate.Text = SysData.CruDate;
            this.Form.usestartdate.Text = SysData.MothFirstDay;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion

        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            CarUseQueryAction action = ObjectFactory.Create<CarUseQueryAction>(typeof(CarUseQueryAction));
            data.CopyTo(action.PageParams);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (this.PageParams.GetValue<int>("notre") == 1)
                this.Form.DoOk();
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
        }
        public void doSearch(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            string str = edit.Text;

            WebServiceSucceedEventHandler<IList> OnResultHandler = delegate(IList dt)
            {
                //返回数据条数判断
                if (dt.Count == 1)//1条记录自动带出数据
                {
                    IHashObject returnRow = dt[0] as HashObject;
                    //根据ID回写车牌号
                    edit.Value = returnRow.GetValue<int>("typeid");
                    edit.Text = returnRow.GetValue<string>("platenumber");
                    //数据源更新
                    this.Form.DataController.SetValue(edit.DataField, returnRow["typeid"]);
                    this.Form.DataController.SetValue(edit.DisplayField, returnRow["platenumber"]);

                    return;
                }
                else//多条数据不能完全匹配
                {
                    //车辆帮助窗口
                    CarSelectorAction action = ObjectFactory.Create<CarSelectorAction>(typeof(CarSelectorAction));
                    action.PageParams["filter"] = str;
                    action.PageParams["condition"] = "condition";
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                    {
                        IHashObject returnRow = action.ReturnRowData;
                        edit.Value = returnRow.GetValue<int>("typeid");
                        edit.Text = returnRow.GetValue<string>("platenumber");
                        //数据源更新
                        this.Form.DataController.SetValue(edit.DataField, returnRow["typeid"]);
                        this.Form.DataController.SetValue(edit.DisplayField, returnRow["platenumber"]);
                    };
                    return;
                }
            };

            //字符不为空且数据没有变化,禁止
            if (str != "" && !edit.IsTextChanged)
                e.Cancel = true;
            else if (str != "")
            {
                Service.SelectCar(str, OnResultHandler);
                e.Cancel = true;
            }
        }

        public CarUseInputAction(CarUseInputForm form)
            : base(form)
        {
        }

        public CarUseInputAction()
        {
        }

        protected override CarUseInputForm CreateForm()
        {
            return GamlReader.LoadForm<CarUseInputForm>("CarMgr/CarUseInput.gaml");
        }
    }
}
