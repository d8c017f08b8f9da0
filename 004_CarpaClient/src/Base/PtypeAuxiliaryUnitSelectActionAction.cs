/*
 * Selection dialog over auxiliary unit rows: doConfirm stores the grid's selected row in
 * ReturnData and closes with DoOk, which the caller then reads. With no row selected the dialog
 * stays open and ReturnData keeps its previous value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;
using CommonAttribute;

namespace CarpaClient.Base
{
    [ExtendMapAttribute]
	public class PtypeAuxiliaryUnitSelectActionAction : PageAction<PtypeAuxiliaryUnitSelectActionForm, ZalmeZa.Base.Proxy.PtypeAuxiliaryUnitSelectActionServiceProxy> 
	{
        /// <summary>
        /// Backing field for ReturnData; null until a row is confirmed.
        /// </summary>
        Carpa.Collections.IHashObject returnData;
        /// <summary>
        /// 返回数据
        /// </summary>
        public Carpa.Collections.IHashObject ReturnData
        {
            get { return returnData; }
            set { returnData = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        public void  doConfirm(object sender, EventArgs e)
        {
            // A null selection returns early, so the dialog neither closes nor changes ReturnData.
            var sel = Form.grid.SelectedRowData;
            if (sel == null) return;
            ReturnData = Form.grid.SelectedRowData;
            Form.DoOk();
        }
        public PtypeAuxiliaryUnitSelectActionAction(PtypeAuxiliaryUnitSelectActionForm form)
            : base(form)
        {
        }
        public PtypeAuxiliaryUnitSelectActionAction()
        {
        }
        protected override PtypeAuxiliaryUnitSelectActionForm CreateForm()
        {
             return GamlReader.LoadForm<PtypeAuxiliaryUnitSelectActionForm>("Base/PtypeAuxiliaryUnitSelectAction.gaml");
        }
	}
}
