/*
 * Saves and restores a barcode scale setup: an identification code, a product code, and two fields
 * (sale amount and weight) whose order and widths become a position type "1" to "4". OnLoaded
 * turns the stored position type and widths back into the two mode selectors and two item values.
 * DoSave checks the form, writes each value with SysData.SetSysData, and derives the position type
 * from the two selected modes before closing the form.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Other;
using CarpaClient;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
    public class BarCodeScaleConfigAction : PageAction<BarCodeScaleConfigForm, BarCodeScaleConfigServiceProxy>
    {

        #region Override方法
        public override void Initialize()
        {
            base.Initialize();
         
        }
        #endregion
        #region 页面方法

        /// <summary>
        /// Nothing is written until both checks pass. UIUtils.CheckError is given a true condition
        /// on failure, so the first check rejects an empty identification code and the second
        /// rejects two equal mode values.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            UIUtils.CheckError(CustomString.Empty(data.GetValue<string>("identcode", string.Empty)), "识别码不能为空，而且只能录入正整数。");
            int nFirstMode = data.GetValue<int>("firstmode", 0);
            int nSecondMode = data.GetValue<int>("secondmode", 0);
            UIUtils.CheckError(nFirstMode == nSecondMode, "金额位数和重量位数不能同时选择相同。");

            string strMode = string.Empty;
            SysData.SetSysData("identcode", data.GetValue<string>("identcode", string.Empty));
            // The stored width of the identification code is the character count of what was
            // typed. For example, "22" is stored as "2".
            SysData.SetSysData("barident", data.GetValue<string>("identcode", string.Empty).Length.ToString());
            SysData.SetSysData("ptypebar", data.GetValue<string>("ptypebar", string.Empty));
            // The first mode decides which field comes first. When it is 1, FirstItem holds the
            // amount width; otherwise it holds the weight width. A non-zero second mode makes
            // SecondItem the other field's width. A zero second mode writes a fixed width ("4" for
            // weight, "2" for amount). Tracing firstmode 1 and secondmode 0 gives barpostype "1"
            // and ptypeweight "4".
            if (nFirstMode == 1)
            {
                string strFirstMode = FormatData.ObjToString(Form.FirstItem.Value);
                string strSecondMode = FormatData.ObjToString(Form.SecondItem.Value);
                SysData.SetSysData("saletotal", strFirstMode);
                if (nSecondMode != 0)
                {
                    strMode = "3";
                    SysData.SetSysData("ptypeweight", strSecondMode);
                }
                else
                {
                    strMode = "1";
                    SysData.SetSysData("ptypeweight", "4");
                }
            }
            else
            {
                string strFirstMode = FormatData.ObjToString(Form.FirstItem.Value);
                string strSecondMode = FormatData.ObjToString(Form.SecondItem.Value);
                SysData.SetSysData("ptypeweight", strFirstMode);
                if (nSecondMode != 0)
                {
                    strMode = "4";
                    SysData.SetSysData("saletotal", strSecondMode);
                }
                else
                {
                    strMode = "2";
                    SysData.SetSysData("saletotal", "2");
                }
            }
            SysData.SetSysData("barpostype", strMode);
            SysCon.SetSysCon(49, data.GetValue<bool>("useelec", false));
            Form.DoOk();
        }

        /// <summary>
        /// Reverses DoSave. Each stored position type picks the two selector indexes, and the
        /// stored widths go back into FirstItem and SecondItem in that type's order. An unknown or
        /// empty type clears both selectors and sets both items to 1.
        /// </summary>
        internal void OnLoaded(object sender, EventArgs e)
        {
            switch (FormatData.ObjToString(Form.BarPosType.Value))
            {
                case "1":
                    Form.FirstMode.SelectedIndex = 0;
                    Form.SecondMode.SelectedIndex = 0;
                    Form.FirstItem.Value = FormatData.ObjToInt32(Form.SaleTotal.Value);
                    Form.SecondItem.Value = FormatData.ObjToInt32(Form.PtypeWeight.Value);
                    break;
                case "2":
                    Form.FirstMode.SelectedIndex = 1;
                    Form.SecondMode.SelectedIndex = 0;
                    Form.FirstItem.Value = FormatData.ObjToInt32(Form.PtypeWeight.Value);
                    Form.SecondItem.Value = FormatData.ObjToInt32(Form.SaleTotal.Value);
                    break;
                case "3":
                    Form.FirstMode.SelectedIndex = 0;
                    Form.SecondMode.SelectedIndex = 2;
                    Form.FirstItem.Value = FormatData.ObjToInt32(Form.SaleTotal.Value);
                    Form.SecondItem.Value = FormatData.ObjToInt32(Form.PtypeWeight.Value);
                    break;
                case "4":
                    Form.FirstMode.SelectedIndex = 1;
                    Form.SecondMode.SelectedIndex = 1;
                    Form.FirstItem.Value = FormatData.ObjToInt32(Form.PtypeWeight.Value);
                    Form.SecondItem.Value = FormatData.ObjToInt32(Form.SaleTotal.Value);
                    break;
                default:
                    Form.FirstMode.SelectedIndex = -1;
                    Form.SecondMode.SelectedIndex = -1;
                    Form.FirstItem.Value = 1;
                    Form.SecondItem.Value = 1;
                    break;
            }
        }
        #endregion

        public BarCodeScaleConfigAction(BarCodeScaleConfigForm form) : base(form) { }

        public BarCodeScaleConfigAction() { }

        /// <summary>
        /// Loads the page layout from its gaml file, so the controls named on Form come from that
        /// file.
        /// </summary>
        protected override BarCodeScaleConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BarCodeScaleConfigForm>("Bill/RetailBill/BarCodeScaleConfig.gaml");
        }
    }
}
