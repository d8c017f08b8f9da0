/*
 * Looks up five hidden fields, three number editors, two panels, a text editor and an OK button,
 * then connects four of them to StockFingerStarEditAction. Each of Ptypqty, Ptypprice and
 * Ptyptotal raises Change into its own handler, and btnOk calls doOk.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Stock;

namespace SelneFen.Service
{
    /// <summary>
    ///    Class Description: 期初库存批号修改视图类
    /// </summary>
    public class StockFingerStarEditForm : Form
    {
        /// <summary>
        /// These hidden fields and the two panels get no handlers here. As internal fields, they
        /// can be read or changed by any code in the same assembly.
        /// </summary>
        internal HiddenField ptypeid;
        internal HiddenField ktypeid;
        internal HiddenField goodsOrder;
        internal HiddenField type;
        internal HiddenField allowNegativeStock;
        internal NumberEdit Ptypqty;
        internal NumberEdit Ptypprice;
        internal NumberEdit Ptyptotal;
        internal HPanel producedatePannel;
        internal HPanel validdatePannel;
        internal TextEdit goodsnumber;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            ptypeid = GetControl<HiddenField>("ptypeid");
            ktypeid = GetControl<HiddenField>("ktypeid");
            goodsOrder = GetControl<HiddenField>("goodsOrder");
            type = GetControl<HiddenField>("type");
            allowNegativeStock = GetControl<HiddenField>("allowNegativeStock");
            Ptypqty = GetControl<NumberEdit>("Ptypqty");
            Ptypprice = GetControl<NumberEdit>("Ptypprice");
            Ptyptotal = GetControl<NumberEdit>("Ptyptotal");
            producedatePannel = GetControl<HPanel>("producedatePannel");
            validdatePannel = GetControl<HPanel>("validdatePannel");
            goodsnumber = GetControl<TextEdit>("goodsnumber");
            btnOk = GetControl<Button>("btnOk");
            StockFingerStarEditAction action = (StockFingerStarEditAction)Action;
            // This method only routes the three Change events to separate handlers and computes no
            // values. Any link between quantity, price and total is made by the handlers, not
            // here.
            Ptypqty.Change += action.doQtyChange;
            Ptypprice.Change += action.doPriceChange;
            Ptyptotal.Change += action.doTotalChange;
            btnOk.Click += action.doOk;
        }
    }
}
