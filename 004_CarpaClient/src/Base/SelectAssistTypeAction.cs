/*
 * Backs a selection dialog whose form is loaded from the Base/SelectAssistType.gaml layout. When
 * doOk runs, it copies the selected grid row's attributeid and username into the form's fields of
 * the same names and then calls Form.DoOk. With no row selected, doOk changes nothing and does not
 * call DoOk.
 */
using System;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class SelectAssistTypeAction : PageAction<SelectAssistTypeForm, CarpaServer.Base.Proxy.SelectAssistTypeServiceProxy>
    {
        #region Ovrrides ------------------------------------------
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Events 事件------------------------------------------
        internal void doOk(object sender, EventArgs e)
        {

            // With no row selected, data is null and there is nothing to copy.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string attributeid = data.GetValue<string>("attributeid");
            string username = data.GetValue<string>("username");

            // The fields are filled before Form.DoOk, so they already hold the chosen row's values
            // when the confirmation runs.
            Form.attributeid.Value = attributeid;
            Form.username.Value = username;
            Form.DoOk();

        }
        #endregion


        //构造函数
        public SelectAssistTypeAction(SelectAssistTypeForm form)
            : base(form)
        {

        }
        public SelectAssistTypeAction()
        {

        }
        #region 工厂方法 创建窗体 ------------------------------------------

        protected override SelectAssistTypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectAssistTypeForm>("Base/SelectAssistType.gaml");
        }
        #endregion
    }
}
