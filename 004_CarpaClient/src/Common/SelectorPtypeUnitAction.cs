/*
 * Backs a unit-selection dialog whose grid rows carry price and qty values. Editing price or qty
 * is blocked on rows with no data. Confirming checks the grid, keeps only rows that have a
 * quantity, stores them in SelectPtypeUnitDataRow and closes the dialog through DoOk.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Common
{
    /// <summary>
    /// 用来模块扩展的适配器类
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class SelectorPtypeUnitAction : PageAction<SelectorPtypeUnitForm, SelectorPtypeUnitServiceProxy>
    {
        /// <summary>
        /// Set only by doConfirm, and replaced as a whole on each confirm.
        /// </summary>
        IHashObjectList selectPtypeUnitDataRow;
        public IHashObjectList SelectPtypeUnitDataRow
        {
            get { return selectPtypeUnitDataRow; }
            set { selectPtypeUnitDataRow = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Cancels the edit when a price or qty cell belongs to a row whose data is null; other
        /// columns stay editable.
        /// </summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) 
        {
			string fieldname = e.Column.DataField;
            if (fieldname == "price" || fieldname == "qty") 
            {
                HashObject itemData = (HashObject)e.RowData;
                if (itemData == null) e.Cancel = true;
            }
        }
        public void doConfirm(object sender, EventArgs e)
        {
            var gridselectdata = Form.grid.SaveData();
            IHashObjectList selectPtypeUnitDataRow = new HashObjectList();
            for (var i = 0; i < gridselectdata.Count; i++)
            {                
                HashObject hashObject = gridselectdata[i] as HashObject;

                // A row with a price but no quantity is reported by its 1-based number, so the
                // third grid row (i = 2) is named as row 3.
                UIUtils.CheckError(!string.IsNullOrEmpty(hashObject.GetValue<string>("price", string.Empty)) && string.IsNullOrEmpty(hashObject.GetValue<string>("qty", string.Empty)), "第" + (i + 1) + "行没有填写数量！");

                // Rows with an empty qty are left out of the result, whatever their price.
                if (!string.IsNullOrEmpty(hashObject.GetValue<string>("qty", string.Empty)))
                    selectPtypeUnitDataRow.Add(hashObject);
             }
            SelectPtypeUnitDataRow = selectPtypeUnitDataRow;
            Form.DoOk();
        }

        public SelectorPtypeUnitAction(SelectorPtypeUnitForm form)
            : base(form)
        { }
        public SelectorPtypeUnitAction()
            : base()
        { }

        protected override SelectorPtypeUnitForm CreateForm()
        {
            return GamlReader.LoadForm<SelectorPtypeUnitForm>("Common/SelectorPtypeUnit.gaml");
        }

    }
}
