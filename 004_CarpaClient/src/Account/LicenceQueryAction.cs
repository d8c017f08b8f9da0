/*
 * A paged report screen that lists records, colours each row by its export flags, and lets the
 * user export them as vouchers either merged or by notice. doQuery, doMerge and doGenerate each
 * start from a fresh SaveData snapshot of the form, then apply the same adjustments: billType "-1"
 * becomes empty, btype and stock come from the edit controls' text, and employee is copied from
 * etypeid. doQuery hands these parameters to the grid pager. The two export handlers send them to
 * Service.Output and refresh the grid only when the result is 0. The red and blue legends are
 * hidden by each query and turned back on by row rendering.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class LicenceQueryAction : ReportBasePager<LicenceQueryForm, LicenceQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column is shown only when SysData.IfSType is true.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Export and print each return their own permission flag from Limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ACCOUNT_INTERFACE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ACCOUNT_INTERFACE_QUERY_PRINT;
        }

        public void doQuery(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            IHashObject _temp = data.Clone();
            // Both legends are hidden first, so after the refresh only the legends whose row
            // colours actually appear are shown again by onRendring.
            this.Form.infoRed.IsVisible = false;
            this.Form.infoBlue.IsVisible = false;
            // An empty start or end date is reported through UIUtils.CheckError with the flag set
            // to true.
            if (_temp["startDate"].ToString() == "" || _temp["endDate"].ToString() == "")
                UIUtils.CheckError(true, "日期输入错误");
            IHashObject _params = new HashObject();
            // A billType of "-1" is sent as an empty string. The same replacement is repeated in
            // doMerge and doGenerate.
            if (_temp["billType"].ToString() == "-1")
                _temp["billType"] = "";

            // The query sends billWordType "10", while both export handlers send "100".
            _temp["billWordType"] = "10";
            //填充供应商、仓库信息
            _temp["btype"] = ((EditBase)this.Form.Btype).Text;
            _temp["stock"] = ((EditBase)this.Form.Stock).Text;
            // The service receives the employee filter under the key employee, holding the same
            // value as etypeid.
            _temp["employee"] = _temp["etypeid"];
            _params = _temp;

            this.Form.grid.Pager.Refresh(_params);
        }

        public void onRendring(object sender, DataGridRowRenderingEventArgs e)
        {
            // ifcanoutput is checked before ifout, so it wins. A row with ifcanoutput 0 and ifout
            // 1 is drawn red, not blue. Only rows with ifcanoutput not 0 and ifout 1 turn blue,
            // and all others are black.
            if ((e.RowData as IHashObject).GetValue<int>("ifcanoutput") == 0)
            {
                e.TextColor = "red";
                this.Form.infoRed.IsVisible = true;
            }
            else
            {
                if ((e.RowData as IHashObject).GetValue<int>("ifout") == 1)
                {
                    e.TextColor = "blue";
                    this.Form.infoBlue.IsVisible = true;
                }
                else
                    e.TextColor = "black";
            }

        }

        public void doMerge(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            IHashObject _temp = data.Clone();
            IHashObject _params = new HashObject();
            if (_temp["billType"].ToString() == "-1")
                _temp["billType"] = "";

            _temp["billWordType"] = "100";
            //填充供应商、仓库信息
            _temp["btype"] = ((EditBase)this.Form.Btype).Text;
            _temp["stock"] = ((EditBase)this.Form.Stock).Text;
            // operation 1 asks the service for a merged export, and doGenerate sends 0 for the
            // notice export. Apart from this, the parameters match doGenerate.
            _temp["operation"] = 1;//标识为合并导出
            _temp["employee"] = _temp["etypeid"];
            _params = _temp;

            Service.Output(_params, (int result) =>
            {
                // A result of 0 means success. The grid is refreshed without new parameters only
                // after the user closes the message box. Any other result shows an alert and
                // leaves the grid as it is.
                if (result == 0)
                    MessageBox.Show("合并凭证并导出成功！\t\n\n请到“凭证下载”中下载凭证数据包", () =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                else
                {
                    UIUtils.CheckAlert(true, "凭证数据导出错误！");
                }
            });
        }

        public void doGenerate(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            IHashObject _temp = data.Clone();
            IHashObject _params = new HashObject();
            if (_temp["billType"].ToString() == "-1")
                _temp["billType"] = "";

            _temp["billWordType"] = "100";
            //填充供应商、仓库信息
            _temp["btype"] = ((EditBase)this.Form.Btype).Text;
            _temp["stock"] = ((EditBase)this.Form.Stock).Text;
            _temp["operation"] = 0;//标识为消息通知导出
            _temp["employee"] = _temp["etypeid"];
            _params = _temp;

            Service.Output(_params, (int result) =>
            {
                if (result == 0)
                    MessageBox.Show("凭证数据导出成功！\t\n\n请到“凭证下载”中下载凭证数据包", () =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                else
                {
                    UIUtils.CheckAlert(true, "凭证数据导出错误！");
                }
            });
        }

        public void doAccountMaintaince(object sender, EventArgs e)
        {
            //打开《会计数据维护》界面
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(AccountMaintainceAction));
            // The maintenance page receives the current softType value through its page
            // parameters.
            pa.PageParams["softType"] = this.Form.softType.Value;
            pa.ExecuteModal();
            // When the maintenance form raises Ok, this report's grid is refreshed.
            pa.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                //刷新
                this.Form.grid.Pager.Refresh(); };
                
            
        }

        #region ctor
        public LicenceQueryAction(LicenceQueryForm form)
            : base(form)
        {
        }

        public LicenceQueryAction()
        {
        }

        protected override LicenceQueryForm CreateForm()
        {
            // The form layout is loaded from the Account/LicenceQuery.gaml definition.
            return (LicenceQueryForm)Galbenia.Windows.Gaml.GamlReader.LoadForm<LicenceQueryForm>("Account/LicenceQuery.gaml");
        }
        #endregion
    }
}
