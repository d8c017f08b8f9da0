/*
 * Backs a page that lists bar code types in a grid. Add and Edit open the same modal entry page,
 * USetBarTypeForAddAction, and Del removes a type through the service proxy. Each path ends by
 * refreshing the grid pager, so the list is reloaded. CreateForm reads the form layout from
 * Base/USetBarType.gaml.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    public class USetBarTypeAction : PageAction<USetBarTypeForm, USetBarTypeServiceProxy>
    {
        #region Events
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        /// <summary>
        /// Opens the entry page without any row parameters. It then hooks the page's Closed event
        /// to reload this grid and stores this form in the page's PageParams under parForm.
        /// </summary>
        internal void Add(object sender, EventArgs e)
        {
            USetBarTypeForAddAction uform = new USetBarTypeForAddAction();
            uform.ExecuteModal();
            uform.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                this.Form.grid.Pager.Refresh();
            };
            uform.PageParams["parForm"] = this.Form;
        }
        /// <summary>
        /// Copies five fields of the selected row into the entry page's PageParams as strings
        /// before opening it. When no row is selected, nothing happens.
        /// </summary>
        internal void Edit(object sender, EventArgs e)
        {
            IHashObject data=Form.grid.SelectedRowData;
            if (data == null) 
                return;
            USetBarTypeForAddAction uform = new USetBarTypeForAddAction();
            uform.PageParams["bartypeid"] = data["bartypeid"].ToString();
            uform.PageParams["displaybarname"] = data["displaybarname"].ToString();
            uform.PageParams["barcheckdigit"] = data["barcheckdigit"].ToString();
            uform.PageParams["pri"] = data["pri"].ToString();
            uform.PageParams["printfirst"] = data["printfirst"].ToString();
            uform.ExecuteModal();
            uform.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                this.Form.grid.Pager.Refresh();
            };
        }
        internal void Del(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) 
                return;
            // Type id "1" is refused with a message before any confirmation is shown, so it never
            // reaches the service call.
            if (data["bartypeid"].ToString() == "1")
            {
                MessageBox.Show("系统码不能删除");
                return;
            }
            MessageBoxConfirm.ConfirmOk("删除该条码类型，则所有商品的该类型条码都将被删除，是否继续？", delegate()
            {
                // The service reports back through a callback with an int. A result of 0 shows a
                // success message and any other value shows a failure message; the grid is
                // refreshed in both cases.
                this.Service.Del(data["bartypeid"].ToString(), delegate(int re)
                {
                    if (re == 0)
                    {
                        MessageBox.Show("删除成功");
                        this.Form.grid.Pager.Refresh();
                    }
                    else
                    {
                        MessageBox.Show("删除失败");
                        this.Form.grid.Pager.Refresh();
                    }

                });
            });
        }
        #region 方法
        public USetBarTypeAction(USetBarTypeForm form) : base(form) { }
        public USetBarTypeAction() : base() { }
        #endregion

        protected override USetBarTypeForm CreateForm()
        {
            return GamlReader.LoadForm<USetBarTypeForm>("Base/USetBarType.gaml");
        }
    }
}
