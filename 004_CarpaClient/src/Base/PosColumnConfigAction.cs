/*
 * Lets the user set grid column configuration for POS terminals in bulk, either for the terminals
 * selected on the calling page or for the whole list passed in. The form's SetType picks the
 * scope: "0" uses the page parameter selecteditems, and any other value uses posdata. doDefault
 * asks the service to reset and then rebinds the grid from getColumnConfig. doOk validates the
 * choice, saves through SaveColumnConfig, and closes the form with DoOk once the result message is
 * dismissed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaClient.CreateMenu;
using Carpa.Net;
namespace CarpaClient.Base
{
    public class PosColumnConfigAction : PageAction<PosColumnConfigForm, PosColumnConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doDefault(object sender, EventArgs e)
        {
            string settype = Form.SetType.Value.ToString();
          


            // The service receives only the terminal list. For example, SetType "0" with two
            // ticked terminals sends those two rows, while any other SetType value sends all of
            // posdata.
            IHashObject doDefaultParam = new HashObject();
            if (settype == "0")
                doDefaultParam["posdata"] = PageParams.GetValue<IList>("selecteditems");
            else
                doDefaultParam["posdata"] = PageParams.GetValue<IList>("posdata");
            Service.doDefault(doDefaultParam);
            // After the reset, the grid is rebound from the service, so the columns shown come
            // from getColumnConfig and not from the data bound before.
            Form.gridColumnConfig.DataSource = Service.getColumnConfig();
          
        }

        internal void doOk(object sender, EventArgs e)
        {
            IList temp = PageParams.GetValue<IList>("selecteditems");
            string settype = Form.SetType.Value.ToString();
            // Two checks run before saving: in selected-terminal mode the selection must not be
            // empty, and in every mode at least one column row must be ticked in the grid.
            UIUtils.CheckError(settype == "0" && temp.Count == 0, "请勾选需要设置的POS终端");
            UIUtils.CheckError(Form.gridColumnConfig.SelectedItems.Count == 0, "POS列配置里必须至少勾选一项！");

            if (settype == "0")
            {
                foreach (IHashObject item in temp)
                {
                    // Each selected terminal is checked in turn; a single one with state "2" fails
                    // with the stopped-terminal message.
                    UIUtils.CheckError(item.GetValue<string>("state") == "2", "选中的POS终端中包含停用的POS终端，请重新选择");
                }
            }

            IHashObject HashObject = new HashObject();
            HashObject["settype"] = settype;
            // The request carries the scope, the grid's saved rows, and a terminal list chosen by
            // the same SetType rule as doDefault.
            HashObject["gridColumnConfig"] = Form.gridColumnConfig.SaveData();
            if (settype == "0")
                HashObject["posdata"] = PageParams.GetValue<IList>("selecteditems");
            else
                HashObject["posdata"] = PageParams.GetValue<IList>("posdata");

            Service.SaveColumnConfig(HashObject,(result) =>
                {
                    // The result is reported either way, and DoOk runs only inside the message box
                    // callback, after both success and failure.
                    MessageBox.Show(result?"批量设置列配置成功":"批量设置列配置失败", () =>
                    {
                        Form.DoOk();
                    });
                });
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
        }
      
        #region 构造函数
        public PosColumnConfigAction(PosColumnConfigForm form)
            : base(form)
        {

        }
        public PosColumnConfigAction()
            : base()
        {

        }
        #endregion
        #region 实现抽象方法
        
        protected override PosColumnConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosColumnConfigForm>("Base/PosColumnConfig.gaml");
        }

        #endregion
    }
}
