/*
 * Builds a colour-by-size quantity matrix at run time from the colour and size lists and a detail
 * object supplied in the server context, and keeps its totals current. Initialize lays out a
 * header row of size names, then one row per colour. Each colour row has a NumberEdit per size,
 * bound to the field "colorId_sizeId", followed by a row total. A last row holds per-size totals
 * and a grand total. Each quantity edit's Change event calls OnColorSizeChanged, which recomputes
 * the affected totals from the form data. Initialize must run first because the handler reuses the
 * two lists it stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class InitColorSizeAction : PageAction<InitColorSizeForm, InitColorSizeServiceProxy>
    {
        /// <summary>
        /// Filled in Initialize and read again by OnColorSizeChanged to walk every colour and size
        /// cell.
        /// </summary>
        private IList ColorIdList;
        private IList SizeIdList;
        public override void Initialize()
        {
            base.Initialize();
            ColorIdList = (IList)base.ServerContext["ColorIdList"];
            SizeIdList = (IList)base.ServerContext["SizeIdList"];
            // Starting quantities keyed by "colorId_sizeId"; only keys present with a non-null
            // value are prefilled.
            IHashObject paraObj = (HashObject)base.ServerContext["CSDetail"];
            // Shared width for every cell so header, colour rows and total row line up in columns.
            int controlWidth=40;

            VBlock vb = base.Form.FindControl<VBlock>("vBlock");
            HBlock hb = new HBlock();

            TextEdit txt = new TextEdit();
            txt.Width = controlWidth;

            // Blank corner cell over the colour-name column.
            txt.Text="";
            txt.TextAlign = System.Windows.TextAlignment.Center;
            txt.IsReadOnly = false;
            txt.IsEnabled = true;
            hb.Items.Add(txt);
            // One header cell per size, in SizeIdList order; the value cells below follow the same
            // order.
            foreach (IHashObject size in SizeIdList)
            {
                txt = new TextEdit();
                txt.Width = controlWidth;

                txt.Text = size["sizename"].ToString();
                txt.TextAlign = System.Windows.TextAlignment.Center;
                txt.IsReadOnly = false;
                txt.IsEnabled = true;
                hb.Items.Add(txt);
            }
            //add the sum edit
            txt = new TextEdit();
            txt.Width = controlWidth;

            txt.Text = "合计";
            txt.TextAlign = System.Windows.TextAlignment.Center;
            txt.IsReadOnly = false;
            txt.IsEnabled = true;
            hb.Items.Add(txt);
            vb.Items.Add(hb);

            // dataObj accumulates each colour's row total and sumObj each size's column total; sum
            // is the grand total.
            IHashObject dataObj = new HashObject();
            //initial sum object
            IHashObject sumObj = new HashObject();
            decimal sum = 0;
            decimal value = 0;

            int sizeIndex = 0;
            int colorIndex = 0;

            foreach (IHashObject color in ColorIdList)
            {
                sizeIndex = 0;
                hb = new HBlock();
                txt = new TextEdit();
                txt.Width = controlWidth;

                txt.Text = color["colorname"].ToString();
                txt.TextAlign = System.Windows.TextAlignment.Center;
                txt.IsReadOnly = false;
                txt.IsEnabled = true;
                hb.Items.Add(txt);

                string colorId=color["colorid"].ToString();
                // Seeding the colour's total with 0 lets its row-sum edit show 0 when no quantity
                // is given for that colour.
                if (!dataObj.ContainsKey(colorId) || dataObj[colorId] == null) dataObj[colorId] = 0;
                NumberEdit num;
                foreach (IHashObject size in SizeIdList)
                {
                    string sizeId = size["sizeid"].ToString();
                    string dt = colorId +"_"+sizeId;

                    num = new NumberEdit();
                    num.Width = controlWidth;
                    // The DataField key ties the edit to its form data entry; OnColorSizeChanged
                    // splits it at '_' to find the row and column to update.
                    num.DataField = dt;
                    // Name joins the colour and size positions, for example colour 0 and size 3
                    // give "03".
                    num.Name = colorIndex.ToString() + sizeIndex.ToString();
                    num.ShowCalculator = false;
                    num.Change+=OnColorSizeChanged;
                    // Each prefilled value adds to three totals. For example, with R_S=2, R_M=3
                    // and B_S=4, the rows are R=5 and B=4, the columns are S=6 and M=3, and the
                    // total is 9.
                    if (paraObj.ContainsKey(dt) && paraObj[dt] != null)
                    {
                        value = Convert.ToDecimal(paraObj[dt].ToString());
                        num.Value = value;
                        if (!sumObj.ContainsKey(sizeId) || sumObj[sizeId] == null) sumObj[sizeId] = 0;
                        dataObj[colorId] = Convert.ToDecimal(dataObj[colorId].ToString()) + value;
                        sumObj[sizeId] = Convert.ToDecimal(sumObj[sizeId].ToString()) + value;
                        sum = sum + value;
                    }
                    hb.Items.Add(num);
                    ++sizeIndex;
                }
                //add the sum edit
                num = new NumberEdit();
                num.Width = controlWidth;
                // Named "CSum_" plus the colour id so OnColorSizeChanged can find and update this
                // row total.
                num.Name = "CSum_" + colorId;
                num.Value = dataObj[colorId];
                num.IsReadOnly = false;
                num.IsEnabled = true;
                hb.Items.Add(num);
                vb.Items.Add(hb);
                ++colorIndex;
            }

            //add the sum line edit
            hb = new HBlock();
            txt = new TextEdit();
            txt.Width = controlWidth;

            txt.Text = "合计";
            txt.TextAlign = System.Windows.TextAlignment.Center;
            txt.IsReadOnly = false;
            txt.IsEnabled = true;
            hb.Items.Add(txt);
            foreach (IHashObject size in SizeIdList)
            {
                string sizeId = size["sizeid"].ToString();

                NumberEdit num = new NumberEdit();
                num.Width = controlWidth;

                // Column totals are named "SSum_" plus the size id and the grand total "CSSum";
                // these names must match the lookups in OnColorSizeChanged.
                num.Name = "SSum_" + sizeId;
                num.Value = (sumObj.ContainsKey(sizeId) && sumObj[sizeId]!=null) ? sumObj[sizeId] : 0;
                num.IsReadOnly = false;
                num.IsEnabled = true;
                hb.Items.Add(num);
            }
            //add the sum total edit
            NumberEdit num1 = new NumberEdit();
            num1.Width = controlWidth;

            num1.Name = "CSSum";
            num1.Value = sum;
            num1.IsReadOnly = false;
            num1.IsEnabled = true;
            hb.Items.Add(num1);
            vb.Items.Add(hb);
        }

        public void OnColorSizeChanged(object sender, EventArgs e)
        {
            string colorId, sizeId;
            // The changed edit's DataField gives the colour id before '_' and the size id after
            // it.
            string dataField = ((sender as NumberEdit).DataField);


            colorId = dataField.Split('_')[0];
            sizeId = dataField.Split('_')[1];

            decimal value = 0;
            decimal sumRow = 0;
            decimal sumLine = 0;
            decimal sumTotal = 0;
            // All totals are rebuilt from the current form data rather than adjusted by a
            // difference, so the result does not depend on the edit's previous value.
            IHashObject dataObj =base.Form.SaveData();

            foreach (IHashObject color in ColorIdList)
            {
                foreach (IHashObject size in SizeIdList)
                {
                    // A missing or null cell counts as 0. A non-null value is unboxed directly as
                    // decimal.
                    value = dataObj[color["colorid"].ToString() + "_" + size["sizeid"].ToString()] != null ? (decimal)dataObj[color["colorid"].ToString() + "_" + size["sizeid"].ToString()] : 0;
                    sumTotal += value;
                    // Only the changed cell's row and column totals are recomputed, along with the
                    // grand total; other rows and columns keep their values.
                    if (color["colorid"].ToString() == colorId) { sumRow += value; }
                    if (size["sizeid"].ToString() == sizeId) { sumLine += value; }
                }
            }
            (base.Form.FindControl<NumberEdit>("CSum_" + colorId)).Value = sumRow;
            (base.Form.FindControl<NumberEdit>("SSum_" + sizeId)).Value = sumLine;
            (base.Form.FindControl<NumberEdit>("CSSum")).Value = sumTotal;
        }

        public void OnOkClick(object sender, EventArgs e)
        {
            // Confirms the form through DoOk.
            base.Form.DoOk();
        }

        public InitColorSizeAction(InitColorSizeForm form)
            : base(form)
        {
        }

        public InitColorSizeAction() : base() { }
        protected override InitColorSizeForm CreateForm()
        {
            // The form layout comes from this GAML file.
            return GamlReader.LoadForm<InitColorSizeForm>("Service/InitColorSize.gaml");
        }
    }
}
