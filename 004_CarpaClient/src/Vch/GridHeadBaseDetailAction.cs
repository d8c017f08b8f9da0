/*
 * Drives the grid head base-detail page. The form is built from the Vch/GridHeadBaseDetail.gaml
 * layout, and when it has loaded, a handler checks a set of visibility flags sent in the server
 * context. If no flag converts to true, the user may see no part of the basic information, so the
 * page closes itself and says so. Initialize only defers to the base class.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows;
using Carpa.Net;

using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    public class GridHeadBaseDetailAction : PageAction<GridHeadBaseDetailForm, GridHeadBaseDetailServiceProxy>
    {

        #region 页面初始化相关

        public override void Initialize()
        {
            base.Initialize();

        }
        #endregion


        /// <summary>
        /// Each context value goes through Convert.ToBoolean. The page stays open as soon as any
        /// one flag is true, and every flag must be false for it to close.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            //判断是否有基本信息的查看权限
            if (!Convert.ToBoolean(this.ServerContext["stypeTitleIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["stypeIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["employeeTitleIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["employeeIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["noHavVis"])
                && !Convert.ToBoolean(this.ServerContext["btypeIsVisible1"])
                && !Convert.ToBoolean(this.ServerContext["noHaveBtype"])
                && !Convert.ToBoolean(this.ServerContext["btypeIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["btypeIsVisible1"])
                && !Convert.ToBoolean(this.ServerContext["noHaveStock"])
                && !Convert.ToBoolean(this.ServerContext["stockIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["noHaveStockOut"])
                && !Convert.ToBoolean(this.ServerContext["stockOutIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["noHaveStockIn"])
                && !Convert.ToBoolean(this.ServerContext["stockInIsVisible"])
                && !Convert.ToBoolean(this.ServerContext["noHaveRa"])
                && !Convert.ToBoolean(this.ServerContext["raTypeVisible"])
            )
            {
                // The form is closed before the message is shown, so the notice appears with the
                // page already gone.
                this.Form.Close();
                MessageBox.Show("您没有基本信息的查看权限，无法查看详细信息！");
            }

        }
        public GridHeadBaseDetailAction(GridHeadBaseDetailForm form)
            : base(form)
        {
        }

        public GridHeadBaseDetailAction()
            : base()
        {
        }

        protected override GridHeadBaseDetailForm CreateForm()
        {
            // Builds the form from the GAML layout for this page.
            return GamlReader.LoadForm<GridHeadBaseDetailForm>("Vch/GridHeadBaseDetail.gaml");
        }
    }
}
