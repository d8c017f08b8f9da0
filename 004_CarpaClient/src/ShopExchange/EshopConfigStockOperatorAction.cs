/*
 * Keeps a comma-separated list of typeids for the rows ticked in a grid and sends that list to the
 * service on upload. SelectChange1 reads the row's "selected" column after each change and adds or
 * removes the row's typeid through SetMulcols1. doUpload passes the accumulated string to
 * DoUpdateService with an empty callback. The list lives only in this action instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.ShopExchange.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.ShopExchange
{
    public class EshopConfigStockOperatorAction : PageAction<EshopConfigStockOperatorForm, EshopConfigStockOperatorServiceProxy>
    {
        /// <summary>
        /// For example, ticking typeids 3 and then 7 gives "3,7", and unticking 3 leaves "7".
        /// </summary>
        string typeids1 = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doUpload(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // The callback is empty, so the page gives no feedback after the upload.
            Service.DoUpdateService(typeids1, () => { });
        }

        public void SelectChange1(object sender, ColumnChangeEventArgs e)
        {
            var rowData = (IHashObject)e.RowData;
            SetMulcols1(rowData.GetValue<bool>("selected"), rowData);
        }

        private void SetMulcols1(bool rowSelected, IHashObject rowData)
        {
            if (rowSelected)
            {
                // ListContains stops an id from being added twice, and a row with a null typeid is
                // ignored.
                if (rowData["typeid"] != null && !AppUtilsClient.ListContains(typeids1, rowData["typeid"].ToString()))
                    typeids1 = string.IsNullOrEmpty(typeids1) ? rowData["typeid"].ToString() : typeids1 + "," + rowData["typeid"].ToString();
            }
            else
            {
                string sNewType = string.Empty;
                // The list is rebuilt without entries equal to the row's typeid. An empty list
                // splits into one empty entry, which the IsNullOrEmpty check keeps empty.
                String[] spId = typeids1.Split(',');
                for (int i = 0; i < spId.Length; i++)
                {
                    if (rowData["typeid"] != null && spId[i].ToString() != rowData["typeid"].ToString())
                        sNewType = string.IsNullOrEmpty(sNewType) ? spId[i].ToString() : sNewType + "," + spId[i].ToString();

                }
                // The rebuilt string replaces the old list in full.
                typeids1 = sNewType;
            }
        }

        public EshopConfigStockOperatorAction(EshopConfigStockOperatorForm form) : base(form)
        {
        }
        public EshopConfigStockOperatorAction()
        { }

        protected override EshopConfigStockOperatorForm CreateForm()
        {
            return GamlReader.LoadForm<EshopConfigStockOperatorForm>("ShopExchange/EshopConfigStockOperator.gaml");
        }
    }
}
