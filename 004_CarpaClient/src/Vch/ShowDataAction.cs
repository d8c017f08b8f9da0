/*
 * A selection dialog whose form is loaded from a GAML definition. On OK, the grid's selected row
 * is saved in obj before the form's DoOk runs. Cancel closes the form without changing obj.
 */
using System;
using CommonAttribute;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 显示数据的action
    /// </summary>
    [ExtendMap]
    public class ShowDataAction : PageAction<ShowDataForm, ShowDataServiceProxy>
    {
        /// <summary>
        /// Set only by doOk in this class. It stays null until OK is pressed.
        /// </summary>
        public IHashObject obj;
        #region uixml
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion uixml

        #region event
        /// <summary>
        /// ok按钮
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // The selected row is read before Form.DoOk, so obj is already filled when the form
            // finishes.
            obj = Form.GridShow.SelectedRowData;
            Form.DoOk();
        }
        /// <summary>
        /// 取消
        /// </summary>
        public void doCannel(object sender, EventArgs e)
        {
            // Closing here leaves obj unchanged.
            Form.Close();
        }
        #endregion event

        #region constroctor

        public ShowDataAction(ShowDataForm form)
            : base(form)
        {
        }

        public ShowDataAction()
        {
        }
        /// <summary>
        /// 创建表单
        /// </summary>
        protected override ShowDataForm CreateForm()
        {
            // The form layout comes from the Vch/ShowData.gaml definition, not from code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ShowDataForm>("Vch/ShowData.gaml");
        }

        #endregion constroctor
    }
}
