/*
 * Runs a paged report of opening quantities whose grid is filtered by btypeid, ktypeid and a stype
 * value held in Form.Stypeid. Edit and add open one of two modal edit actions, chosen by a service
 * check or by SysData.IsFreeItem, and reload the current grid page when that form closes. Rows
 * whose sonnum is above 0 cannot be edited and are blocked from serial entry. Other handlers pick
 * the stype, send an import configuration, show a fixed notice, and open serial entry with
 * ifborrow set to 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.ImportOCX;
using CarpaClient.Account;

using CarpaServer.LendBorrow.Proxy;

namespace CarpaClient.LendBorrow
{
    /// <summary>
    /// 记录借欠期初数
    /// </summary>
    [SetObjectField(Alias = "借欠期初数")]
    public class Js_LendStarBaseAction : ReportBasePager<Js_LendStarBaseForm, Js_LendStarBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Defaults to "" when the caller passes no stypeid, so Form.Stypeid.Value starts out
            // as a string.
            Form.Stypeid.Value = PageParams.GetValue<string>("stypeid", "");

            SetImportLimit();
        }
        private void SetImportLimit()
        {
            Form.btnImport.IsVisible = Limit.LIMIT_LENDSTAR_REPORINT;
            Form.btnImport.IsVisible = false;
        }
        #region doEdit
        public void doEdit(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject DRow = Form.grid.SelectedRowData;
            // With no row selected, nothing happens.
            if (DRow == null) return;
            //如果是大类，不让编辑

            if (DRow.GetValue<int>("sonnum") > 0) return;
            // The service reports through a callback whether goods numbers are enabled for this
            // item, and the branch taken decides which edit action opens and how many row values
            // it receives.
            Service.GoodsNumItemEnable(DRow.GetValue<string>("typeid"), delegate(bool v)
            {
                if (v)
                {
                    //启用商品编号编辑期初
                    PageAction item = ObjectFactory.Create<PageAction>(typeof(LendStartEdit1Action));
                    // The grid row's typeid is passed on as ptypeid to the edit page.
                    item.PageParams["ptypeid"] = DRow["typeid"];
                    item.PageParams["btypeid"] = DRow["btypeid"];
                    item.PageParams["ktypeid"] = DRow["ktypeid"];
                    item.PageParams["kfullname"] = Form.ktypeid.Text;
                    item.PageParams["bfullname"] = Form.btypeid.Text;
                    item.PageParams["pfullname"] = DRow["pfullname"];
                    // Stypeid.Value is written as a string with a "" default in Initialize and
                    // doStypeSelect, so ToString() gets a value here.
                    item.PageParams["stypeid"] = Form.Stypeid.Value.ToString();
                    item.PageParams["mode"] = "edit";
                    item.ExecuteModal();
                    // When the edit form closes, the grid's current page reloads so the saved
                    // opening values show up.
                    item.Form.Closed += delegate(object ss, EventArgs ee)
                    {
                        Form.grid.Pager.RefreshPage();
                    };
                }
                else
                {
                    //未启用商品编号编辑期初
                    PageAction item = ObjectFactory.Create<PageAction>(typeof(LendStartEditAction));

                    item.PageParams["ptypeid"] = DRow["typeid"];
                    item.PageParams["btypeid"] = DRow["btypeid"];
                    item.PageParams["ktypeid"] = DRow["ktypeid"];
                    item.PageParams["kfullname"] = Form.ktypeid.Text;
                    item.PageParams["bfullname"] = Form.btypeid.Text;
                    item.PageParams["pfullname"] = DRow["pfullname"];
                    // Unlike the goods-number branch, this edit page also gets the row's borrow
                    // and lend amounts and quantities, plus typeid under its own key.
                    item.PageParams["borrow"] = DRow["borrow"];
                    item.PageParams["borrownqty"] = DRow["borrownqty"];
                    item.PageParams["lend"] = DRow["lend"];
                    item.PageParams["lendnqty"] = DRow["lendnqty"];
                    item.PageParams["stypeid"] = Form.Stypeid.Value.ToString();
                    item.PageParams["mode"] = "edit";
                    item.PageParams["typeid"] = DRow["typeid"];
                    item.ExecuteModal();
                    item.Form.Closed += delegate(object sender2, EventArgs e2)
                    {
                        Form.grid.Pager.RefreshPage();
                    };
                }
            });
        }
        #endregion

        //新增
        public void doAdd(object sender, EventArgs e)
        {
            // With SysData.IsFreeItem set, LendStartEdit1Action opens with no page parameters at
            // all.
            if (SysData.IsFreeItem)
            {
                PageAction item = ObjectFactory.Create<PageAction>(typeof(LendStartEdit1Action));
                item.ExecuteModal();
                item.Form.Closed += delegate(object ss, EventArgs ee)
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
            else
            {
                PageAction item = ObjectFactory.Create<PageAction>(typeof(LendStartEditAction));
                item.PageParams["ptypeid"] = "";
                // A new entry starts with empty ptypeid and ktypeid, a fixed btypeid, the current
                // stype and mode "ins", which separates it from the "edit" calls in doEdit.
                item.PageParams["btypeid"] = "315";
                item.PageParams["ktypeid"] = "";
                item.PageParams["stypeid"] = Form.Stypeid.Value.ToString();
                item.PageParams["mode"] = "ins";
                item.ExecuteModal();
                item.Form.Closed += delegate(object sender2, EventArgs e2)
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
        }
        #region  ExportLimit
        public override bool ExportLimit()
        {
            return Limit.LIMIT_LENDSTAR_REPORT;
        }
        #endregion

        #region  PrintLimit
        public override bool PrintLimit()
        {
            return Limit.LIMIT_LENDSTAR_PRINT;
        }
        #endregion

        #region 提示
        public void doTishi(object sender, EventArgs e)
        {
            // Shows a fixed notice through UIUtils.CheckAlert with a literal true as the
            // condition. It says lend/borrow records sit outside book inventory, so their opening
            // quantities are entered separately from the inventory opening figures.
            UIUtils.CheckAlert(true, "▋▋▋ 系统重要提示 ▋▋▋\n\n ★ 1、本系统中借欠账目记账外库存,与账面库存没有直接关系,故“库存期初数量”与“借欠期初数量”没有任何加减关系,需分开分别录入。 \n\n ★ 2、委托代销属已出库性质,故“委托代销期初数量”与“库存期初”无关。\n\n ★ 3、受托代销在库的商品，需在库存期初手动增加对应数量、成本和相关信息；同时在受托期初中录入未结算的受托代销商品数量和金额。\n\n★★★ 以上所述,在期初录入时敬请注意！");
        }
        #endregion

        #region   stypeSelect
        public void doStypeSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));

            // The Ok handler is attached before the dialog runs. It reads the dialog's saved data,
            // stores stypeid with a "" default, and reloads the current grid page.
            action.Form.Ok += delegate(object obj, System.ComponentModel.CancelEventArgs cancel)
            {
                IHashObject rst = action.Form.SaveData();
                Form.Stypeid.Value = rst.GetValue<string>("stypeid", "");
                Form.grid.Pager.RefreshPage();
            };

            action.ExecuteModal();
        }
        #endregion

        #region  doImport
        public void doImport(object sender, EventArgs e)
        {
            // The import settings are a hash keyed by ConfigKeyData constants: the user id and
            // four feature flags from the user and system configuration.
            Carpa.Collections.IHashObject item = new Carpa.Collections.HashObject();
            item.Add(ConfigKeyData.UserID, UserInfo.UserID);
            item.Add(ConfigKeyData.IsCargoEnabled, UserConfig.mngcargospace);
            item.Add(ConfigKeyData.IsFreeItemEnable, SysData.IsFreeItem);
            item.Add(ConfigKeyData.IsGoodsNumberEnabled, UserConfig.IfUseGoodsNumber);
            item.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            // ImportUtils.Add turns the hash into a string, which is sent together with the name
            // of the import template for this report.
            string config = ImportUtils.Add(item);
            ImportUtils.SendConfigData("借欠期初模板.xml", config);
            // The grid reloads afterwards with its existing query parameters.
            Form.grid.Pager.Refresh();
        }
        #endregion
        #region doFormLoaded
        public void doFormLoaded(object sender, EventArgs e)
        {
        }
        #endregion
        #region 查询改变
        public void ChangeSearch(object sender, EventArgs e)
        {
            // Convert.ToString turns null into "", so the query changes only when both btypeid and
            // ktypeid hold a value.
            if (string.IsNullOrEmpty(Convert.ToString(Form.btypeid.Value))
                || string.IsNullOrEmpty(Convert.ToString(Form.ktypeid.Value)))
            { return; }
            // Starts from the pager's current parameters so stype and other filters stay, and
            // overwrites only btypeid and ktypeid.
            Carpa.Collections.IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["btypeid"] = Form.btypeid.Value;
            param["ktypeid"] = Form.ktypeid.Value;
            Form.grid.Pager.Refresh(param);
        }
        #endregion
        #region 填写序列号
        /// <summary>
        ///  借 出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEditSerial(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject rst = Form.grid.SelectedRowData;
            if (rst != null)
            {
                // Rows whose sonnum is above 0 are checked with an error message before the serial
                // page is created.
                UIUtils.CheckError(rst.GetValue<int>("sonnum") > 0, "大类商品不允许录入序列号！！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(LendSerialStartAction));
                // The empty querySerial is written into the selected row's own data and then
                // copied with every other row field into the serial page's parameters.
                rst["querySerial"] = "";
                rst.CopyTo(action.PageParams);
                action.PageParams["ptypeid"] = rst["typeid"];
                // ifborrow 0 marks lend-out serials; BorrowEditSerial differs only in passing 1.
                action.PageParams["ifborrow"] = 0;
                action.ExecuteModal();
            }
        }
        /// <summary>
        ///  借 入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BorrowEditSerial(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject rst = Form.grid.SelectedRowData;
            if (rst != null)
            {
                // Same guard as doEditSerial: rows whose sonnum is above 0 are checked with an
                // error message.
                UIUtils.CheckError(rst.GetValue<int>("sonnum") > 0, "大类商品不允许录入序列号！！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(LendSerialStartAction));
                rst["querySerial"] = "";
                rst.CopyTo(action.PageParams);
                action.PageParams["ptypeid"] = rst["typeid"];
                // ifborrow 1 is the only value that separates this path from doEditSerial.
                action.PageParams["ifborrow"] = 1;
                action.ExecuteModal();
            }

        }
        #endregion
        public Js_LendStarBaseAction(Js_LendStarBaseForm form)
            : base(form)
        {
        }

        public Js_LendStarBaseAction()
        {
        }
        protected override Js_LendStarBaseForm CreateForm()
        {
            // The form comes from the GAML layout under LendBorrow.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Js_LendStarBaseForm>("LendBorrow/Js_LendStarBase.gaml");
        }
    }
}
