/*
 * Lists products in a multi-select grid, filters them by query text built from the form's fields,
 * and uploads the ticked ones through the service. DoLoading adds the grid columns, and DoUpload
 * later reads the fields those columns bind, such as "selected", "ptypeid" and "preprice4".
 * DoSerach sends the service a string of " and …" clauses and refreshes the grid, keeping the row
 * the user was on. DoUpload checks each ticked product and packs it into a record. It disables the
 * form while the asynchronous UpdatePtype call runs and re-enables it in the callback, which
 * reports each failed item and closes the form only when every item succeeded.
 */
using CarpaServer.Other.EShop.Proxy;
namespace CarpaClient.Other.EShop
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Input;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Controls;

    public class EshopUpdatePtypeAction : PageAction<EshopUpdatePtypeForm, EshopUpdatePtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoAllSelect(object sender, EventArgs e)
        {
            // Select-all acts only when a row is currently selected and SaveData returns at least
            // one row; otherwise no row changes.
            IHashObject rowData = base.Form.Grid.SelectedRowData as IHashObject;
            if (rowData != null)
            {
                IList saveData = base.Form.Grid.SaveData();
                if (saveData.Count != 0)
                {
                    // Marks every row from 0 to RowCount-1 as selected, whatever its previous
                    // state.
                    for (int i = 0; i < base.Form.Grid.RowCount; i++)
                    {
                        base.Form.Grid.SetRowSelected(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// Works like DoAllSelect under the same two conditions, but clears the selected flag on
        /// every row.
        /// </summary>
        internal void DoCancelSelect(object sender, EventArgs e)
        {
            IHashObject rowData = base.Form.Grid.SelectedRowData as IHashObject;
            if (rowData != null)
            {
                IList saveData = base.Form.Grid.SaveData();
                if (saveData.Count != 0)
                {
                    for (int i = 0; i < base.Form.Grid.RowCount; i++)
                    {
                        base.Form.Grid.SetRowSelected(i, false);
                    }
                }
            }
        }

        //上传
        internal void DoUpload(object sender, EventArgs e)
        {
            // Each row's "selected" value is the tick from the multi-select column added in
            // DoLoading.
            IList list = base.Form.Grid.SaveData();
            IList list2 = new HashObjectList();
            foreach (IHashObject obj2 in list)
            {
                string ptypeID = obj2.GetValue<string>("ptypeid", string.Empty);
                bool bool1 = obj2.GetValue<bool>("selected");
                // A row is uploaded only when it is ticked and has a non-empty ptypeid; all other
                // rows are skipped without a message.
                if (bool1 && (!string.IsNullOrEmpty(ptypeID)))
                {
                    string pFullName = obj2.GetValue<string>("pfullname", string.Empty);
                    // The service checks each product before it is packed, and the message names
                    // the product by its full name.
                    UIUtils.CheckError(base.Service.CheckBaseInfo(ptypeID), string.Format("商品【{0}】被分类或是被删除，请重新选择！", pFullName));
                    string ufullname = obj2.GetValue<string>("pusercode", string.Empty);
                    // isdelete is 0 when the row's "deleted" field holds any text and 1 when it is
                    // empty; for example "deleted" = "1" gives 0.
                    int index = !string.IsNullOrEmpty(obj2.GetValue<string>("deleted", string.Empty)) ? 0 : 1;
                    IHashObject obj3 = new HashObject();
                    obj3["typeid"] = ptypeID;
                    obj3["outerid"] = ufullname;
                    obj3["fullname"] = pFullName;
                    obj3["name"] = obj2.GetValue<string>("pname", string.Empty);
                    obj3["price"] = obj2.GetValue<string>("preprice4", string.Empty);
                    obj3["type"] = obj2.GetValue<string>("type", string.Empty);
                    obj3["standard"] = obj2.GetValue<string>("standard", string.Empty);
                    obj3["area"] = obj2.GetValue<string>("area", string.Empty);
                    // The unit names and unit rates come from the client base-info cache for this
                    // ptypeID, not from the grid row.
                    obj3["unit"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "unit1");
                    obj3["unit1"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "uassname1");
                    obj3["unit2"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "uassname2");
                    obj3["unitrate1"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "uassrate1");
                    obj3["unitrate2"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "uassrate2");
                    obj3["isStop"] = obj2.GetValue<string>("isstop", string.Empty);
                    obj3["isdelete"] = index;
                    // skus is always sent as an empty object.
                    obj3["skus"] = new HashObject();
                    list2.Add(obj3);
                }
            }
            // When no row qualified, the upload stops here with a "no data to upload" message,
            // before the form is disabled.
            UIUtils.CheckError(list2.Count == 0, "没有可以上传的数据！");
            // The form stays disabled until the UpdatePtype callback runs and sets IsEnabled back
            // to true.
            base.Form.IsEnabled = false;
            base.Service.UpdatePtype(list2, delegate(IHashObject retundata)
            {
                base.Form.IsEnabled = true;
                int num2 = 0;
                // A reply without "isResult" counts as success, because the default is true; only
                // an explicit false reports the whole upload as failed, with the reply's msg.
                UIUtils.CheckError(!retundata.GetValue<bool>("isResult", true), string.Format("同步商品信息失败！失败原因：{0}", retundata.GetValue<string>("msg", string.Empty)));
                IList list3 = retundata.GetValue<IList>("PtypeResponseList", new HashObjectList());
                foreach (IHashObject obj2 in list3)
                {
                    // Any response entry whose code is not 0 raises an alert with that product's
                    // FullName and msg and is counted in num2.
                    if (FormatData.GetHashObject<int>(obj2, "code", 0) != 0)
                    {
                        string str1 = obj2.GetValue<string>("FullName", string.Empty);
                        string str2 = obj2.GetValue<string>("msg", string.Empty);
                        UIUtils.CheckAlert(true, string.Format("同步商品【{0}】时失败！\n失败原因：{1}", str1, str2));
                        num2++;
                    }
                }
                // The form shows the success message and closes after it only when num2 is 0,
                // which includes an empty response list.
                if (num2 == 0)
                {
                    string msg = "同步商品信息成功!";
                    MessageBoxShowClosedHandler handler1 = null;
                    if (handler1 == null)
                    {
                        handler1 = delegate
                        {
                            base.Form.Close();
                        };
                    }
                    GraspMessageBox.Show(msg, handler1);
                }
                else
                {
                    // When any item failed, a final summary error follows the per-item alerts and
                    // the form stays open.
                    UIUtils.CheckError(true, "同步商品信息完成，有部分商品上传失败！");
                }
            });
        }

        //查询
        internal void DoSerach(object sender, EventArgs e)
        {
            // Each clause begins with " and " so it can be added to a condition the service
            // already has. Single quotes are doubled, so the code text O'K becomes pusercode like
            // '%O''K%'.
            StringBuilder builder = new StringBuilder();
            // Stopped products are left out unless the checkbox is ticked.
            if (!base.Form.PtypeIsStop.IsChecked)
            {
                builder.Append(" and Isstop = 0 ");
            }
            if (!string.IsNullOrEmpty(base.Form.PtypeUserCode.Text))
            {
                builder.AppendFormat(" and pusercode like '%{0}%' ", base.Form.PtypeUserCode.Text.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(base.Form.PtypeFullName.Text))
            {
                builder.AppendFormat(" and pfullname like '%{0}%' ", base.Form.PtypeFullName.Text.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(base.Form.PtypeBarCode.Text))
            {
                builder.AppendFormat(" and barcode like '%{0}%' ", base.Form.PtypeBarCode.Text.Replace("'", "''"));
            }
            //查询后保持当前行
            int rowindex = base.Form.Grid.SelectedRowIndex;
            base.Service.GetGridDataSource(builder.ToString(), delegate(IList List)
            {
                base.Form.Grid.Refresh(List);
                ReportCommon.SelectOldIndex(base.Form.Grid, rowindex);
            });
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // The selection column binds "selected", the field DoUpload and the select-all
            // handlers work with.
            base.Form.Grid.Columns.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true, false));
            base.Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,pname,basebarcode", "", "ptypeid", true, true, "*@#$%8", false));
            // The price shown is preprice4, the same field DoUpload sends as "price".
            base.Form.Grid.Columns.Add(HHColumn.PriceColumn("商品价格", "preprice4", true, true));
            base.Form.Grid.Columns.Add(HHColumn.PtypeColumn("type,standard,area", "", "ptypeid", true, true, "*@#$%8", false));
        }

        public EshopUpdatePtypeAction(EshopUpdatePtypeForm form) : base(form)
        {
        }

        public EshopUpdatePtypeAction()
        {
        }

        /// <summary>
        /// The form layout is read from the gaml resource at this path whenever the base class asks
        /// for a form.
        /// </summary>
        protected override EshopUpdatePtypeForm CreateForm()
        {
            return GamlReader.LoadForm<EshopUpdatePtypeForm>("Other/EShop/EshopUpdatePtype.gaml");
        }
    }
}
