/*
 * Backs a dialog that edits one product's opening quantity or physical count. Initialize sets
 * which controls are shown or editable, based on SysData.TraDevVersion and the management codes in
 * PageParams. The confirm button checks the form's saved values, copies quantity, total and
 * package count back into PageParams, and only then closes the form with Ok. The detail-code
 * button opens one of three modal sub-dialogs, chosen by TraDevVersion; their Ok handlers write
 * results back into PageParams and the Qty box. PageParams and KwTypeDetailSource are the state
 * shared between this action, its sub-dialogs and the caller.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClient;
using CarpaServer.Report.Proxy;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    /// <summary>
    ///     修改期初数量/物理盘点
    /// </summary>
    public class ModifyInitQtyPhysicalAction : PageAction<ModifyInitQtyPhysicalForm, ModifyInitQtyPhysicalServiceProxy>
    {
        /// <summary>
        /// Holds the text a NumberEdit had when it got focus; DoGotFocus sets it.
        /// </summary>
        private string szBak = string.Empty;
        public string returnValue = null;

        #region KwTypeDetailSource属性及其变更事件的定义

        /// <summary>
        /// List handed to KwTypeDetailAction and replaced with that dialog's list whenever it
        /// confirms, so reopening the dialog starts from the last confirmed entries.
        /// </summary>
        public IList KwTypeDetailSource { get; set; }

        #endregion

        #region ICommandExecutable 成员

        /// <summary>
        /// The base runs first so Form and PageParams are ready before InitForm reads and changes
        /// them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }

        /// <summary>
        /// Later checks override earlier ones, so the order matters. For example, with
        /// TraDevVersion 2 and pgmancode 2, DetailCode is first shown (pgmancode is not 0) and then
        /// hidden again by the pgmancode 2 block, which shows PgQty instead.
        /// </summary>
        private void InitForm()
        {
            // Qty can be typed only when pgmancode is not 1.
            Form.Qty.IsEnabled = PageParams.GetValue<int>("pgmancode") != 1; //将数量编辑框设置为非数值管理时候可输入
            if (SysData.TraDevVersion == 2)
            {
                Form.DetailCode.Text = "明细码";
                Form.DetailCode.IsVisible = PageParams.GetValue<int>("pgmancode") != 0; //启用明细码录入
                Form.AuxiliaryQty.IsVisible = false; //将辅助单位数量隐藏
            }
            if (SysData.TraDevVersion == 3)
            {
                Form.DetailCode.Text = "序列号";
                Form.DetailCode.IsVisible = true;
                // With snmancode 1 the quantity is locked, and the auxiliary-quantity button is
                // hidden as well.
                Form.Qty.IsEnabled = !(PageParams.GetValue<int>("snmancode") == 1); //序列管理禁掉数量
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    Form.AuxiliaryQty.IsVisible = false;
                }
            }

            // In version 4 the controls change only when kwmancode is 1: DetailCode takes its
            // label from SysData.KwTypeName and Qty is locked.
            if (SysData.TraDevVersion==4)//上架
            {
                if (PageParams.GetValue<int>("kwmancode") == 1)
                {
                    Form.DetailCode.Text = SysData.KwTypeName;
                    Form.DetailCode.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                    Form.AuxiliaryQty.IsVisible = false;
                }
            }
            // Number formats are set for every version, after the visibility rules.
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
            Form.PgQty.NumberType = NumberType.Int32;
            Form.PgQty.MinValue = decimal.Zero;
            Form.Qty.DecimalPrecision = 18;
            // CFlag 1 hides DetailCode in every version except 4.
            if (SysData.TraDevVersion != 4 && PageParams.GetValue<int>("CFlag") == 1)
            {
                Form.DetailCode.IsVisible = false;
            }

            // The product's cost model is cast to int and compared as text with "0"; any other
            // cost model hides DetailCode.
            if (((int)AppUtilsClient.GetCostModel(PageParams.GetValue<string>("tempptypeid"))).ToString() != "0")
            {
                Form.DetailCode.IsVisible = false;
            }
            // pgmancode 2 switches the dialog to package-count entry: PgQty is shown, while
            // DetailCode and AuxiliaryQty are hidden.
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                Form.DetailCode.IsVisible = false;
                Form.AuxiliaryQty.IsVisible = false;
                Form.PgQty.IsVisible = true;
            }
            // PgQty starts from the dholinqty page parameter, after FormatData.FormatQty.
            Form.PgQty.Value = FormatData.FormatQty(PageParams.GetValue<decimal>("dholinqty"));
            Form.AuxiliaryQty.IsTabStop = false;
            Form.DetailCode.IsTabStop = false;
        }

        /// <summary>
        /// Once the form loads, input starts in the Qty box.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            Form.ActiveControl = "Qty";
        }


        /// <summary>
        /// Opens BillPtypeQtyAction with the product id and the current Qty text. On Ok its
        /// ReturnQty is formatted into Qty, DoQtyLostFocus is run with this click's arguments, and
        /// focus goes back to Qty.
        /// </summary>
        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            var action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] =  PageParams["tempptypeid"];
            action.PageParams["qty"] = Form.Qty.Text;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                              {
                                  decimal qty = FormatData.FormatQty(action.ReturnQty);
                                  Form.Qty.Value = qty;
                                  DoQtyLostFocus(sender, e);
                                  Form.Qty.Focus();
                              };
        }


        /// <summary>
        /// Checks run in order, and each failing alert returns before CopyData, so PageParams keeps
        /// its old values. For example, qty 50000 and price 30000 give 1.5e9, which is above 1e9,
        /// so the "超大" alert is shown and nothing is saved.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // Called with the condition that the system value iniover is "1".
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");

            if (data.GetValue<double>("price") < 0)
            {
                UIUtils.CheckAlert(true, "单价不能小于零!");
                return;
            }

            if (data.GetValue<double>("qty")*data.GetValue<double>("price") > 1000000000)
            {
                UIUtils.CheckAlert(true, "单价*数量超大!");
                return;
            }

            // For pgmancode 1 or snManCode 1, a negative total is rejected.
            if (PageParams.GetValue<int>("pgmancode") == 1 || PageParams.GetValue<int>("snManCode") == 1)
            {
                if (data.GetValue<double>("total") < 0)
                {
                    UIUtils.CheckAlert(true, "库存金额不能小于零!");
                    return;
                }
            }

            // For package management a negative qty is reset to 0 and rejected, and a nonzero qty
            // with zero pgqty is rejected as well.
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                if (data.GetValue<double>("qty") < 0)
                {
                    UIUtils.CheckAlert(true, "数量不能小于零!");
                    Form.Qty.Value = 0;
                    return;
                }

                if (data.GetValue<double>("qty") != 0 && data.GetValue<double>("pgqty") == 0)
                {
                    UIUtils.CheckAlert(true, "总件数不能等于零!");
                    return;
                }
            }

            // In version 2 the product's "prec" value is read from the base-info cache and passed
            // with pgmancode to ReportCommon.CheckPtypeMode; a false result stops the confirm.
            if (SysData.TraDevVersion == 2)
            {
               string Qtyprec = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("tempptypeid"), "prec").ToString();

                if (!ReportCommon.CheckPtypeMode(1, PageParams.GetValue<string>("pgmancode"), Qtyprec))
                     return;
            }

            // Values are copied before DoOk so that the caller's Ok handling reads the new
            // figures.
            CopyData(data);
            Form.DoOk();
        }

        /// <summary>
        /// Writes qty to dQtyBak and total to dTotalBak. Package count goes to bholInqty only when
        /// pgmancode is 2; MxmInput also writes that key.
        /// </summary>
        private void CopyData(IHashObject data)
        {
            PageParams["dQtyBak"] = data.GetValue<double>("qty");
            PageParams["dTotalBak"] = data.GetValue<double>("total");
            if (PageParams.GetValue<int>("pgmancode") == 2)
            {
                PageParams["bholInqty"] = data.GetValue<double>("pgqty");
            }
        }


        internal void DoQtyChanged(object sender, EventArgs e)
        {
        }

        internal void DoQtyLostFocus(object sender, EventArgs e)
        {
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {
        }

        internal void DoPriceLostFocus(object sender, EventArgs e)
        {
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {
        }

        internal void DoTotalFoucseChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only Enter is handled. If DetailCode or AuxiliaryQty is visible, focus moves to Confirm;
        /// otherwise this handler leaves focus where it is.
        /// </summary>
        internal void DoTotalKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key != System.Windows.Input.Key.Enter)
            {
                return;
            }

            if (Form.DetailCode.IsVisible)
            {
                Form.Confirm.Focus(true);
                return;
            }

            if (Form.AuxiliaryQty.IsVisible)
            {
                Form.Confirm.Focus(true);
            }
        }

        /// <summary>
        /// Version 2 calls MxmInput and version 3 calls SnInput; any other version, 4 included,
        /// calls KwInput.
        /// </summary>
        internal void DoDetailCodeClick(object sender, EventArgs e)
        {
            if (SysData.TraDevVersion == 2)
            {
                MxmInput();
            }
            else if (SysData.TraDevVersion == 3)
            {
    
                SnInput();
            }
            else
            {
                KwInput();
            }
        }


        /// <summary>
        /// If no mxm is stored yet and dholqty is 0, ReportCommon.MxmGenerate fills mxm and the
        /// quantities by ref, and the generated Qty is saved as dholqty. Otherwise the stored
        /// dholqty is passed on. The dialog gets both the stored holqty and the live Qty box value
        /// as dholqty.
        /// </summary>
        internal void MxmInput() //明细码录入
        {
            decimal Qty = 0, holQty = 0, PgQty = 0;
            var data1 = new HashObject();
            data1["ptypeid"] = PageParams.GetValue<string>("tempptypeid");

            //如果是先输入计划品，后输入明细码时，就需要按序生成明细码，即为第一个明细码
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("mxm")) && PageParams.GetValue<decimal>("dholqty") == 0)
            {
                string mxm = PageParams.GetValue<string>("mxm");

                ReportCommon.MxmGenerate(ref mxm
                    , PageParams.GetValue<string>("tempptypeid"), PageParams.GetValue<string>("ktypeid")
                    , PageParams.GetValue<decimal>("costprice", 0)
                    , PageParams.GetValue<string>("blockno", string.Empty)
                    , PageParams.GetValue<string>("prodate", string.Empty)
                    , PageParams.GetValue<string>("usefulenddate", string.Empty)
                    , 0
                    , ref Qty, ref holQty, ref PgQty);

                data1["holqty"] = Qty;
                PageParams["dholqty"] = Qty;
                PageParams["mxm"] = mxm;
            }
            else
            {
                data1["holqty"] = PageParams.GetValue<decimal>("dholqty");
            }

            // Built from PageParams "mxm", so it uses a value generated just above, if there is
            // one.
            data1["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(PageParams.GetValue<string>("mxm"), 3, "");
            data1["pgmancode"] = PageParams.GetValue<string>("pgmancode"); //多包装管理
            data1["dholqty"] = Form.Qty.Value; //单位数量             
            data1["holinqty"] = PageParams.GetValue<decimal>("dholinqty"); //包装数量
            var action = new MxmInputAction();
            // Copies the parameters first; pgdetailstr is then added directly on the action.
            data1.CopyTo(action.PageParams);
            action.PageParams["pgdetailstr"] = PageParams.GetValue<string>("mxm");

            // Subscribed before ExecuteModal. On Ok the code string, unit and package quantities
            // go to PageParams and the returned Qty goes into the box.
            action.Form.Ok += (sender1, e1) =>
                              {
                                  PageParams["mxm"] = action.returnValue;
                                  PageParams["dholqty"] = action.HolQty;
                                  PageParams["bholInqty"] = action.PgQty;
                                  Form.Qty.Value = action.Qty;
                              };
            action.ExecuteModal();
        }

        /// <summary>
        /// view is "V" once SysData.IniOver is 1, otherwise "W". The current sndetails list, or
        /// null when there is none, is passed so earlier entries reappear.
        /// </summary>
        internal void SnInput() //序列码录入
        {
            var data1 = new HashObject();
            data1["view"] = SysData.IniOver == 1 ? "V" : "W";
            data1["mode"] = "K";
            data1["ptypeid"] = PageParams.GetValue<string>("tempptypeid");
            data1["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            data1["type"] = "0";
            data1["sndetails"] = PageParams.GetValue<IList>("sndetails", null);
            var action = new GetSnEditAction();
            data1.CopyTo(action.PageParams);
            // Qty is replaced only under serial management (snmancode 1), but sndetails is
            // replaced on every Ok.
            action.Form.Ok += (sender1, e1) =>
                              {
                                  if (PageParams.GetValue<int>("snmancode") == 1)
                                  {
                                      Form.Qty.Value = action.ReturnQty;
                                  }

                                  PageParams["sndetails"] = action.ReturnData;
                              };
            action.ExecuteModal();
        }

        /// <summary>
        /// goodsorderid is passed only when the cost model is 0; otherwise it is 0. When stock
        /// locations are in use and the warehouse qualifies, a location selector opens first and
        /// the detail dialog opens from its Ok handler; otherwise the detail dialog opens directly.
        /// </summary>
        internal void KwInput() //上架录入
        {
           string ptypeid = PageParams.GetValue<string>("tempptypeid") ;
           int costModle = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            int goodsorderid = (costModle == 0) ? PageParams.GetValue<int>("goodsorderid", 0) : 0;
            string cmode = "IP";

            var data1 = new HashObject();
            data1["goodsorderid"] = goodsorderid;
            data1["ptypeid"] = ptypeid;
            data1["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            data1["cmode"] = cmode;
            data1["szkwstr"] = PageParams.GetValue<string>("szkwstr", string.Empty);
            data1["writeState"] = "W";
            data1["pdmode"] = "PY";
            
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
            {
                data1["isordermode"] = true;
                var actionTC = new TcBasePageAction();
                var form = new GraspXWSelectorEdit();
                form.TypeName = "sltype";
                SelectorMode t;
                // The "sltype" selector without its Code unit, limited to the current ktypeid,
                // with the ptypeid page parameter as a filter.
                t = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                t.Units.Remove(SelectorUnit.Code); //"编码" 
                t.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                t.Param["ptypeid"] = PageParams.GetValue<string>("ptypeid", string.Empty);
                form.Mode = t;
                actionTC.Form.Tag = form;
                actionTC.PageParams["basetype"] = "sl";


                actionTC.Form.Ok += (sender1, e1) =>
                                    {
                                        // Only the first selected row is used; its sltypeid is
                                        // kept in PageParams and sent on to the detail dialog.
                                        IHashObjectList selectedDatas = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                                        PageParams["sltypeid"] = selectedDatas[0].GetValue<string>("sltypeid").ToString();
                                        data1["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);

                                        // With no location chosen the detail dialog opens with
                                        // writeState "R", plus whether the warehouse uses
                                        // locations.
                                        if (PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
                                        {
                                            data1["writeState"] = "R";
                                            data1["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                                        }
                                        ShowKwDetail(data1);
                                    };
                actionTC.ExecuteModal();
            }
            else
            {
                ShowKwDetail(data1);
            }
        }

        /// <summary>
        /// The dialog gets the prepared parameters and the current KwTypeDetailSource. On Ok under
        /// kwmancode 1, Qty and szkwstr take its results, and on every Ok the source list is
        /// replaced. On Cancel only szkwstr is updated, under kwmancode 1, so the quantity is left
        /// unchanged.
        /// </summary>
        private void ShowKwDetail(IHashObject data)
        {
            var action = new KwTypeDetailAction();
            data.CopyTo(action.PageParams);

            action.KwTypeDetailSource = KwTypeDetailSource;

            action.Form.Ok += (sender1, e1) =>
                              {
                                  if (PageParams.GetValue<int>("kwmancode") == 1)
                                  {
                                      Form.Qty.Value = action.ReturnQty;
                                      PageParams["szkwstr"] = action.ReturnKwIDQtys;
                                  }
                                  KwTypeDetailSource = action.KwTypeDetailSource;
                              };
            action.Form.Cancel += (sender1, e1) =>
                                  {
                                      if (PageParams.GetValue<int>("kwmancode") == 1)
                                      {
                                          PageParams["szkwstr"] = action.ReturnKwIDQtys;
                                      }
                                  };
            action.ExecuteModal();
        }

        /// <summary>
        /// The sender is cast with "as" to NumberEdit, and its text is kept in szBak.
        /// </summary>
        internal void DoGotFocus(object sender, EventArgs e)
        {
            szBak = (sender as NumberEdit).Text;
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Hands an existing form to the base action.
        /// </summary>
        public ModifyInitQtyPhysicalAction(ModifyInitQtyPhysicalForm form)
            : base(form)
        {
        }

        public ModifyInitQtyPhysicalAction()
        {
        }

        #endregion

        /// <summary>
        /// Builds the form from the GAML definition at "Init/ModifyInitQtyPhysical.gaml" through
        /// GamlReader.
        /// </summary>
        protected override ModifyInitQtyPhysicalForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyInitQtyPhysicalForm>("Init/ModifyInitQtyPhysical.gaml");
        }
    }
}
