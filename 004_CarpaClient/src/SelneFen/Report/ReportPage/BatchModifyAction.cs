/*
 * Lets the user pick one field and set a single value on a whole list of goods or business units
 * at once. The mode field selects goods ("P") or units ("B"), and idlist holds the records to
 * change. Initialize fills the field picker for the mode and calls DoChange, which shows only the
 * editor for the chosen field. DoOK validates through CheckReplace and builds a parameter set from
 * the chosen field. It then sends the quoted record ids to the service in batches through Update
 * and refreshes the client cache. The picker's item order, the switch cases in DoChange and the
 * switch cases in DoOK must stay aligned by index.
 */
using CarpaServer.Report.ReportPage.Proxy;
using CarpaClient;
using CarpaClient.Report;
using CarpaServer.Bill.OtherBill.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using SelneFen;
using System.Text;
using CarpaServer.Base.Proxy;
using CarpaClient.Report.ReportPage;

namespace SelneFen.Report.ReportPage
{
    public class BatchModifyAction : PageAction<BatchModifyForm, BatchModifyServiceProxy>
    {
        /// <summary>
        /// Selects goods ("P") or units ("B"). Initialize fills the picker only for these two
        /// values, but DoChange and DoOK treat any value other than "P" as the units branch.
        /// </summary>
        public string mode = "P";
        /// <summary>
        /// Each entry is read as an IHashObject keyed by "ptypeid" or "btypeid", plus "ptypetype"
        /// for goods. DoOK reads idlist[0] directly, so the list must hold at least one entry
        /// before OK is pressed.
        /// </summary>
        public IList idlist = new ArrayList();
        
        public BatchModifyAction(BatchModifyForm form)
            : base(form)
        { }

        public BatchModifyAction()
        { }
        
        protected override BatchModifyForm CreateForm()
        {
            return GamlReader.LoadForm<BatchModifyForm>("Report/ReportPage/BatchModify.gaml");
        }

        /// <summary>
        /// Mode must be set before this runs, because the title and the picker items both depend on
        /// it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Title = mode == "P" ? "商品信息批量修改" : "单位信息批量修改";
            // The order of these items fixes the SelectedIndex values used in DoChange and DoOK.
            // For example, the fifth item added here is index 4, the replacement-goods case.
            // Inserting or reordering items means renumbering both switches.
            if (mode == "P")
            {
                var lstitem1 = new ListItem { Text = "规格" };
                Form.ColumnName.Items.Add(lstitem1);

              
                var lstitem2 = new ListItem { Text = "型号" };
                Form.ColumnName.Items.Add(lstitem2);

                
                var lstitem3 = new ListItem { Text = "产地" };
                Form.ColumnName.Items.Add(lstitem3);

                var lstitem5 = new ListItem { Text = "有效期（天）" };
                Form.ColumnName.Items.Add(lstitem5);

                var lstitem6 = new ListItem { Text = "替换品" };
                Form.ColumnName.Items.Add(lstitem6);

                var lstitem7 = new ListItem { Text = "品牌" };
                Form.ColumnName.Items.Add(lstitem7);

                var lstitem8 = new ListItem { Text = "称重商品" };
                Form.ColumnName.Items.Add(lstitem8);

                var lstitem9 = new ListItem { Text = "备注" };
                Form.ColumnName.Items.Add(lstitem9);

            }

            if (mode == "B")
            {
                var lstitem10 = new ListItem { Text = "默认经手人" };
                Form.ColumnName.Items.Add(lstitem10);

                var lstitem11 = new ListItem {  Text = "地区全名" };
                Form.ColumnName.Items.Add(lstitem11);

                var lstitem12 = new ListItem {  Text = "结算期限(天)" };
                Form.ColumnName.Items.Add(lstitem12);

                var lstitem13 = new ListItem {  Text = "换货期限(天)" };
                Form.ColumnName.Items.Add(lstitem13);

                var lstitem14 = new ListItem {  Text = "换货比例(%)" };
                Form.ColumnName.Items.Add(lstitem14);

                var lstitem15 = new ListItem {  Text = "适用价格" };
                Form.ColumnName.Items.Add(lstitem15);

            }
            // Runs the visibility logic once so the editors shown at startup match the picker's
            // current selection.
            DoChange(null, null);
        }

        /// <summary>
        /// Handler for a change of selected field. It hides every control in ValuePanel except the
        /// picker, then shows the one editor for the selected index and any hint for it. An index
        /// with no case leaves every editor hidden.
        /// </summary>
        internal void DoChange(object sender, EventArgs e)
        {
            Form.LabHint.Text = "";
            foreach (var o in Form.ValuePanel.Items)
            {
                if (o is Control)
                {
                    if (((Control)o).Name != "ColumnName")
                    {
                        ((Control)o).IsVisible = false;
                    }
                }
            }
            // Hidden here on its own because the loop above only reaches controls inside
            // ValuePanel.
            Form.cbWeightp.IsVisible = false;
            if (mode == "P")
            {
                switch (Form.ColumnName.SelectedIndex)
                {
                    case 0:
                        Form.Standard.IsVisible = true;
                        break;
                    case 1:
                        Form.Model.IsVisible = true;
                        break;
                    case 2:
                        Form.Area.IsVisible = true;
                        break;
                    case 3:
                        Form.Usefullifeday.IsVisible = true;
                        break;
                    case 4:
                        Form.ReplacePtype.IsVisible = true;
                        Form.LabHint.Text = "此操作，只对非本身或商品属性相同的商品执行。";
                        break;
                    case 5:
                        Form.PPtype.IsVisible = true;
                        break;
                    case 6:
                        Form.cbWeightp.IsVisible = true;
                        Form.LabHint.Text = "此操作，只对商品属性为库存商品的商品执行。";
                        break;
                    case 7:
                        Form.Comment.IsVisible = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (Form.ColumnName.SelectedIndex)
                {
                    case 0:
                        Form.Handlers.IsVisible = true;
                        break;
                    case 1:
                        Form.AreaFullname.IsVisible = true;
                        break;
                    case 2:
                        Form.SettlementDate.IsVisible = true;
                        break;
                    case 3:
                        Form.BarterDate.IsVisible = true;
                        break;
                    case 4:
                        Form.BarterRate.IsVisible = true;
                        break;
                    case 5:
                        Form.SuitPrice.IsVisible = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one parameter set and reuses it for every batch. Only "idlist" changes between
        /// calls, so value, column, isnum, mode, operatorid and length are identical in each Update
        /// call.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // Defaults to "0" (text). Only the numeric columns below overwrite it with "1".
            param["isnum"] = "0";

            if (mode == "P")
            {
                switch (Form.ColumnName.SelectedIndex)
                {
                    case 0:
                        param["value"] = Form.Standard.Text;
                        param["column"] = "Standard";
                        break;
                    case 1:
                        param["value"] = Form.Model.Text;
                        param["column"] = "Type";
                        break;
                    case 2:
                        param["value"] = Form.Area.Text;
                        param["column"] = "Area";
                        break;
                    case 3:
                        param["value"] = Form.Usefullifeday.Value;
                        param["column"] = "Usefullifeday";
                        param["isnum"] = "1";
                        break;
                    case 4:
                        param["value"] = Form.ReplacePtype.Value;
                        param["column"] = "RepPtypeid";
                        break;
                    case 5:
                        param["value"] = Form.PPtype.Value;
                        param["column"] = "pptypeid";
                        break;
                    case 6:
                        // The checkbox state is stored as the integer 1 or 0 rather than as a
                        // bool.
                        param["value"] = (Int32)(Form.cbWeight.IsChecked ? 1 : 0);
                        param["column"] = "isWeight";
                        param["isnum"] = "1";
                        break;
                    case 7:
                        param["value"] = Form.Comment.Text;
                        param["column"] = "pcomment";
                        break;
                }
            }
            else
            {
                switch (Form.ColumnName.SelectedIndex)
                {
                    case 0:
                        param["value"] = Form.Handlers.Value;
                        param["column"] = "DefInput";
                        break;
                    case 1:
                        param["value"] = Form.AreaFullname.Value;
                        param["column"] = "AreaTypeID";
                        break;
                    case 2:
                        param["value"] = Form.SettlementDate.Value;
                        param["column"] = "SKQX";
                        param["isnum"] = "1";
                        break;
                    case 3:
                        param["value"] = Form.BarterDate.Value;
                        param["column"] = "ChangeDay";
                        param["isnum"] = "1";
                        break;
                    case 4:
                        param["value"] = Form.BarterRate.Value;
                        param["column"] = "ChangeRate";
                        param["isnum"] = "1";
                        break;
                    case 5:
                        param["value"] = Form.SuitPrice.Value;
                        param["column"] = "PRTypeid";
                        break;
                }
            }
                
            param["mode"] = mode;
            param["operatorid"] = UserInfo.UserID;
                
            var strid = new StringBuilder();
            string idcolumn = mode == "P" ? "ptypeid" : "btypeid";
            // Taken from the first record only. With an empty idlist this indexing throws before
            // any update is made.
            param["length"] = ((IHashObject)idlist[0]).GetValue<string>(idcolumn, "").Length;

            // Runs the validation before any update is sent, so every check in CheckReplace
            // happens ahead of the first batch.
            CheckReplace();

            //替换品专用变量
            string repid = "";
            string typetype = "";
            //允许修改替换品
            bool allowUpdateReplace = mode == "P" && Form.ColumnName.SelectedIndex == 4 && !string.IsNullOrEmpty(Form.ReplacePtype.Value.ToString());
            if( allowUpdateReplace)
            {
                repid = Form.ReplacePtype.Value.ToString();
                typetype = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", repid, "ptypetype").ToString();
            }

            foreach (IHashObject id in idlist)
            {
                // Two kinds of record are skipped here: the replacement item itself, and any
                // record whose ptypetype differs from the replacement's type. For example, if the
                // replacement has type "0", a record with type "1" is left unchanged.
                if (allowUpdateReplace)
                {
                    var itemid = id.GetValue<string>("ptypeid", "");
                    //替换品本身跳过。
                    if(repid == itemid)
                    {
                        continue;
                    }
                    //和被替换品的类型相同才允许修改
                    var itemtype = id.GetValue<string>("ptypetype", "");
                    if(typetype != itemtype)
                    {
                        continue;
                    }
                }

                // For the weighing field, records whose ptypetype is "1" are skipped and get no
                // update.
                if (mode == "P" && Form.ColumnName.SelectedIndex == 6) 
                {
                    var ptypetype = id.GetValue<string>("ptypetype", "");
                    if (ptypetype == "1")
                    {
                        continue;    
                    }
                }

                // Each id is wrapped in single quotes, with any embedded quote doubled, and
                // followed by a comma. For example, ab'c becomes 'ab''c', and three ids become
                // 'a','b','c', once the trailing comma is trimmed.
                strid.Append("'" + id.GetValue<string>(idcolumn, "").Replace("'", "''") + "'");
                strid.Append(",");

                //当长度达到7000时提交
                if (strid.Length >= 7000)
                {
                    param["idlist"] = strid.ToString().TrimEnd(',');
                    Update(param);
                    strid.Clear();    
                    param["idlist"] = "";
                }
            }
            
            // Reached when every record was skipped, or when the last record filled a batch that
            // was already sent. Either way nothing remains to send, and the return also skips the
            // cache refresh below.
            if (strid.ToString().TrimEnd(',') == "")
            {
                return;
            }
            param["idlist"] = strid.ToString().TrimEnd(',');
            Update(param);

            //刷新缓存
            XWClientBaseInfoCache.InvalidateBaseInfoCache(mode == "P" ? "ptype" : "btype", "00000");
            XWClientBaseInfoCache.UpdateCache(mode == "P" ? "ptype" : "btype", "ptypeid", "00000");

            GetBasicInformation.RefLoadE();
        }

        /// <summary>
        /// Validates the chosen value against server state before DoOK sends any update. Most
        /// branches stop early with return when no value is selected, leaving the empty value to be
        /// sent as it is.
        /// </summary>
        public void CheckReplace()
        {
            //商品基本信息设置的时候
            if (mode == "P")
            {
                // This value is read in goods mode for every selected index, not only for the
                // replacement field.
                var id = Form.ReplacePtype.Value.ToString();
                if (Form.ColumnName.SelectedIndex == 4 && !String.IsNullOrEmpty(id))
                {
                    var name = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", id, "pfullname").ToString();
                    var promoService = new BillPromoServiceProxy();
                    //替换品已经归类
                    if (promoService.Ischeckcalss("P", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为替换品！");
                    }
                   
                    if (promoService.Ischeckdel("P", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为替换品！");
                    }

                }

                // Brand validation: an empty brand passes unchecked. Otherwise the brand must
                // exist, and its "ppsonnum" count must not be greater than 0.
                if (Form.ColumnName.SelectedIndex == 5)
                {
                    var brand = Form.PPtype.Value.ToString();
                    if (String.IsNullOrEmpty(brand))
                    {
                        return;
                    }
                    var ptypeserver = new PtypeEditServiceProxy();
                    UIUtils.CheckError(!String.IsNullOrEmpty(brand) && !ptypeserver.CheckPPTypeExist(brand), "品牌信息不存在,请重新选择!");
                    UIUtils.CheckError(!String.IsNullOrEmpty(brand) && ptypeserver.GetPPtypeInfo(brand).GetValue<Int32>("ppsonnum", 0) > 0, "【" + Form.PPtype.Text + "】已经删除或分类，不能作为品牌");
                }
            }
           
            //往来单位的时候
            if (mode == "B")
            {
                // Default handler validation, applying the same class and delete checks against
                // the "E" type.
                if (Form.ColumnName.SelectedIndex == 0)
                {
                    var id = Form.Handlers.Value.ToString();
                    if (String.IsNullOrEmpty(id))
                    {
                        return;
                    }
                    var name = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", id, "efullname").ToString();
                    var promoService = new BillPromoServiceProxy();
                    //默认经手人
                    if (promoService.Ischeckcalss("E", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为默认经手人！");
                    }

                    //是否已经删除
                    if (promoService.Ischeckdel("E", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为默认经手人！");
                        // Only this delete check is followed by an explicit return, which ends the
                        // method straight after the error call.
                        return;
                    }
                }

                // Area validation, applying the same class and delete checks against the "R" type,
                // using the id from the area picker.
                if (Form.ColumnName.SelectedIndex == 1)
                {
                    var id = Form.AreaFullname.Value.ToString();
                    if (String.IsNullOrEmpty(id))
                    {
                        return;
                    }
                    var name = AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", id, "rfullname").ToString();
                    var promoService = new BillPromoServiceProxy();
                    //所属地区
                    if (promoService.Ischeckcalss("R", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为单位所属地区！");
                    }

                    //是否已经删除
                    if (promoService.Ischeckdel("R", id))
                    {
                        UIUtils.CheckError(true, name + "已经删除或分类，不能作为单位所属地区！");
                    }
                }
            }
        }
        
        /// <summary>
        /// Sends one batch by passing the shared parameter set to the service. DoOK calls it once
        /// per full batch and once more for the remainder.
        /// </summary>
        public void Update(IHashObject param)
        {
            Service.BatchModify(param);
        }

    }
}
