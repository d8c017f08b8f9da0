/*
 * Shows price information for one item in a grid and lets the user open an edit dialog for a row
 * or confirm a bulk price update. Initialize fills the header labels from the page parameters,
 * hides the price-type picker when no price list is passed in, and masks the price columns the
 * user may not view. DoFormLoading picks the grid layout from the same "billtype" parameter.
 * DoClick hands the selected row to a separate modify dialog and, when that dialog's Ok fires,
 * saves the result through the service proxy and then reloads the current grid page. DoModiyPrice
 * stores the chosen price type on the form and closes it through DoOk only after the user
 * confirms.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// The two type arguments fix the types of the Form and Service members used throughout this
    /// class.
    /// </summary>
    public class ShowPmPriceInfoAction : PageAction<ShowPmPriceInfoForm, ShowPmPriceInfoServiceProxy>
    {
        public ShowPmPriceInfoAction(ShowPmPriceInfoForm form) : base(form) { }
        public ShowPmPriceInfoAction() { }

        protected override ShowPmPriceInfoForm CreateForm()
        {
            // The form layout is read from the GAML file at this relative path, so control names
            // such as grid, SName and PriceType must match that file.
            return GamlReader.LoadForm<ShowPmPriceInfoForm>("Common/ShowPmPriceInfo.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // These keys are read with no default, so whatever the caller put in PageParams (or
            // nothing) goes straight into the labels.
            Form.SName.Text = PageParams.GetValue<string>("sfullname");
            Form.BName.Text = PageParams.GetValue<string>("btypename");

            // The store name label is shown only when SysData.IfSType is true.
            Form.SName.IsVisible = SysData.IfSType;
            
            // The price list arrives as a single string; when the caller passed none, both the
            // picker and the change-price button are hidden, so DoModiyPrice cannot be reached
            // from that button.
            Form.PriceType.ListItems = PageParams.GetValue<string>("pricelist");
            if (Form.PriceType.ListItems == null)
            { 
                Form.PriceType.IsVisible = false;
                Form.BtnChangePrice.IsVisible = false;
            }
            // Masking runs first; the billtype check below can then hide the "recprice" column
            // entirely, whatever its masking.
            SetGridColumDisplay();
            // Any of these four billtype values hides the "recprice" column; every other value,
            // including a missing one, leaves it visible.
            if (PageParams.GetValue<int>("billtype") == 400 || PageParams.GetValue<int>("billtype") == 402 ||
                PageParams.GetValue<int>("billtype") == 401 || PageParams.GetValue<int>("billtype") == 403)
                Form.grid.FindColumn("recprice").IsVisible = false;
        }

        #region 功能权限控制的列显示或替换为****
        /// <summary>
        /// For each price column whose permission flag is false, ReplaceText is set to "****" so
        /// the column stays in the grid but shows stars instead of values; columns are found by
        /// name, so each name must exist in the grid. Both "recprice" and "buyprice" depend on the
        /// same LIMIT_CHECKRECPRICE flag.
        /// </summary>
        private void SetGridColumDisplay()
        {
            //新成本价
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                Form.grid.Columns["costprice"].ReplaceText = "****";
            }
            //同行单价1
            if (!Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                Form.grid.Columns["presaleprice1"].ReplaceText = "****";
            }
            //同行单价2
            if (!Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                Form.grid.Columns["presaleprice2"].ReplaceText = "****";
            }
            //同行单价3
            if (!Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                Form.grid.Columns["presaleprice3"].ReplaceText = "****";
            }
            //同行单价4
            if (!Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                Form.grid.Columns["presaleprice4"].ReplaceText = "****";
            }
            //同行单价5
            if (!Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                Form.grid.Columns["presaleprice5"].ReplaceText = "****";
            }
            //同行单价6
            if (!Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                Form.grid.Columns["presaleprice6"].ReplaceText = "****";
            }
            //同行单价7
            if (!Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                Form.grid.Columns["presaleprice7"].ReplaceText = "****";
            }
            //同行单价8
            if (!Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                Form.grid.Columns["presaleprice8"].ReplaceText = "****";
            }
            //同行单价9
            if (!Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                Form.grid.Columns["presaleprice9"].ReplaceText = "****";
            }
            //同行单价10
            if (!Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                Form.grid.Columns["presaleprice10"].ReplaceText = "****";
            }
            //同行进价1
            if (!Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                Form.grid.Columns["prebuyprice1"].ReplaceText = "****";
            }
            //同行进价2
            if (!Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                Form.grid.Columns["prebuyprice2"].ReplaceText = "****";
            }
            //同行进价3
            if (!Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                Form.grid.Columns["prebuyprice3"].ReplaceText = "****";
            }
            //同行进价4
            if (!Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                Form.grid.Columns["prebuyprice4"].ReplaceText = "****";
            }
            //同行进价5
            if (!Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                Form.grid.Columns["prebuyprice5"].ReplaceText = "****";
            }
            //进价上限
            if (!Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                Form.grid.Columns["topbuyprice"].ReplaceText = "****";
            }
            //零售价
            if (!Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                Form.grid.Columns["retailprice"].ReplaceText = "****";
            }
            //售价上限
            if (!Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                Form.grid.Columns["topsaleprice"].ReplaceText = "****";
            }
            //售价下限
            if (!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                Form.grid.Columns["lowsaleprice"].ReplaceText = "****";
            }
            //核算进价
            if (!Limit.LIMIT_CHECKRECPRICE)
            {
                Form.grid.Columns["recprice"].ReplaceText = "****";
            }
            //进货价
            if (!Limit.LIMIT_CHECKRECPRICE)
            {
                Form.grid.Columns["buyprice"].ReplaceText = "****";
            }
            //参考价
            if (!Limit.LIMIT_REFERENCE_COSTPRICE)
            {
                Form.grid.Columns["referprice"].ReplaceText = "****";
            }  
        }
        #endregion

        public void DoFormLoading(object sender, EventArgs e)
        {
            // The grid layout configuration follows billtype, with 0 when the parameter is absent.
            Form.grid.ConfigID = PageParams.GetValue<int>("billtype", 0);
        }

        public void DoClick(object sender, EventArgs e)
        {
            // stypeid, sfullname and editprice = 1 are written into the selected row object, and
            // the whole row is then copied into the dialog's page parameters.
            IHashObject rowdata = Form.grid.SelectedRowData;
            rowdata["stypeid"] = PageParams["stypeid"];
            rowdata["sfullname"] = PageParams["sfullname"];
            rowdata["editprice"] = 1;
            // The modify dialog's action is built by type through ObjectFactory rather than with
            // new.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.PmPriceInfoModifyAction));
          
            rowdata.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // On Ok the dialog's entered values are collected and the row's ptypeid is added
                // as a string so the server knows which item to update.
                IHashObject obj = action.Form.SaveData();
                obj["ptypeid"] = rowdata["ptypeid"].ToString();
                Service.ShowWaiting(Form, "请稍候...");
                Service.SavePTypeInfo(obj, delegate(int r)
                {
                    // A result of 0 raises the error message through CheckError(true, ...); any
                    // other value shows success, and the grid page reloads only after that message
                    // box is closed.
                    if (r == 0) UIUtils.CheckError(true, "数据修改失败！");
                    else MessageBox.Show("数据修改成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                });
            };
        }

        public void DoModiyPrice(object sender, EventArgs e)
        {
            // The noun in the prompt depends on the product name: "QP" selects the first word, any
            // other value the second.
            string modelName = AppUtilsClient.produceName == "QP" ? "配件" : "商品";
            // The selected price type is copied into PriceText before asking, and DoOk runs only
            // if the user confirms the message.
            Form.PriceText.Value = Form.PriceType.Text; 
            MessageBoxConfirm.ConfirmOk(string.Format("是否用{0}更新表体{1}单价？", Form.PriceType.SelectedText, modelName), Form.DoOk);
        }
    }

}
