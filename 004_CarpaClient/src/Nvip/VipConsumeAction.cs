/*
 * A report page of member-card consumption. Search and filter dialogs turn their values into pager
 * parameters, the sort options go to SortNormalTraveler, and buttons open detail, consumption-bill
 * and points-bill pages. Clearing points uses a tick selection kept in three fields: checkFlag,
 * preCheckFlag and vipcodeList, a list of card codes in which each code is preceded by a comma.
 * doCheckChange, doCheckChangeAll and doBindHistoryData keep that list in step with the grid when
 * a row is ticked, when all rows are toggled and when a page is rebound. DoClear sends the flags
 * and the list to GetSelectionInfo, clears points for the returned codes, then resets the
 * selection and reloads the page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient.Plug;
using CarpaServer.Nvip;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Nvip
{
    [CommonAttribute.ExtendMap]
    public class VipConsumeAction : ReportBasePager<VipConsumeForm, CarpaServer.Nvip.Proxy.VipConsumeServiceProxy>
    {
        public VipConsumeAction(VipConsumeForm form) : base(form)
        {
        }
        public VipConsumeAction()
        {
        }
        protected override VipConsumeForm CreateForm()
        {
            return GamlReader.LoadForm<VipConsumeForm>("Nvip/VipConsume.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            // Exporting is allowed only when this consumption-manage export permission flag is
            // set.
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT;
        }

        public void doSearch(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeSearchAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject data = action.Form.SaveData();

                // lx and zt of 99999 become empty strings, a missing je or jf becomes -99999999,
                // and an empty etypeFullName becomes 00001; lx, zt and etypeFullName must be
                // non-null because ToString is called on them.
                data["lx"] = data["lx"].ToString() == "99999" ? "" : data["lx"];
                data["zt"] = data["zt"].ToString() == "99999" ? "" : data["zt"];
                data["je"] = data["je"] == null ? "-99999999" : data["je"];
                data["jf"] = data["jf"] == null ? "-99999999" : data["jf"];
                data["etypeid"] = data["etypeFullName"].ToString() == "" ? "00001" : data["etypeFullName"].ToString();

                //处理【选择会员便不显示积分】 
                bool hidejf = data.GetValue<bool>("hidejf", false);
                // If hidejf is set and jf reads as negative, jf is sent as 0; for example, a
                // missing jf first becomes -99999999 and then 0.
                decimal jf = data.GetValue<decimal>("jf", -9999);
                if (hidejf && jf < 0)
                    data["jf"] = 0;

                // A new search replaces the rows, so the tick state, the code list and the
                // select-all box are reset before refreshing.
                checkFlag = "0";
                vipcodeList = "";
                Form.ChooseAll.IsChecked = false;
                Form.grid.Pager.Refresh(data);

            };
        }
        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeFilterAction));
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject data = action.Form.SaveData();
                // Uses the same value mapping as doSearch, but kh, ckr and bz are blanked and the
                // tick state is left as it was.
                data["lx"] = data["lx"].ToString() == "99999" ? "" : data["lx"];
                data["zt"] = data["zt"].ToString() == "99999" ? "" : data["zt"];
                data["je"] = data["je"] == null ? "-99999999" : data["je"];
                data["jf"] = data["jf"] == null ? "-99999999" : data["jf"];
                data["etypeid"] = data["etypeFullName"].ToString() == "" ? "00001" : data["etypeFullName"].ToString();
                data["kh"] = "";
                data["ckr"] = "";
                data["bz"] = "";
                Form.grid.Pager.Refresh(data);
            };
        }

        //排序
        public void doSort(object sender, EventArgs e)
        {
            // Captions, field names and tags are paired by their comma position, so a new option
            // needs an entry in all three lists.
            String captions = "按会员卡号排序,按持卡人排序,按累计消费金额排序,按累计消费积分排序";  
            String fieldNames = "s.vipcardcode,s.bname,s.ljtotal,s.ljjf";
            String tags = "0,1,2,3";
            String title ="选中即按升序排列（缺省）";
            String order = "1";
            new SortNormalTraveler(captions, fieldNames, tags, title, order).Sort(Form.grid);
        }

        //消费明细
        public void doViewMx(object sender, EventArgs e)
        {
            IHashObject current = Form.grid.SelectedRowData;
            if (current == null)
                return;
            //消费明细
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeMxAction));

            // The selected row's values become the detail page's parameters.
            current.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }
        //消费新单据
        public void doXf(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipXftzBillAction));
            action.PageParams["nid"] = "0";
            action.PageParams["ntype"] = "1";
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);

        }
        //积分新单
        public void doJf(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));
            action.PageParams["nid"] = "0";
            action.PageParams["ntype"] = "2";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject data = action.Form.SaveData();
                // When issend is true, the saved bill data opens a GiveBillAction page with
                // explain set to the fixed text plus the bill code; otherwise the grid page is
                // reloaded.
                if (Convert.ToBoolean(data["issend"]))
                {
                    var billcode = data["billcode"];

                    PageAction action1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.GiveBillAction));
                    data["explain"] = "积分调整单" + billcode;
                    data.CopyTo(action1.PageParams);
                    action1.ExecuteMDI();
                }
                else
                    Form.grid.Pager.RefreshPage();
            };
        }

        //积分清零
        public void DoClear(object sender, EventArgs e)
        {
            IHashObject current = Form.grid.SelectedRowData;
            // The focused row must itself be ticked; ticks on other rows alone do not let the
            // command go on.
            if (current == null || current.GetValue<bool>("check", false) == false)
            {
                MessageBox.Show("请选择要积分清零的会员卡！");
                return;
            }
            MessageBoxConfirm.ConfirmOk("您确定要清除所选会员卡的积分？", delegate()
            {
                IHashObject c = PageParams.Clone();
                // GetSelectionInfo receives the previous and current flags and the code list, and
                // returns in vList the cards to clear; an empty vList stops with an error.
                Service.GetSelectionInfo(c, preCheckFlag, checkFlag, vipcodeList, delegate(IHashObject result)
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("vList")), "请选择要积分清零的会员卡！");
                    IHashObject current2 = Form.grid.SelectedRowData;
                    if (current2 == null)
                    {
                        MessageBox.Show("当前没有会员卡，不能执行该操作！");
                    }
                    else
                    {
                        string cvipcardcode = result.GetValue<string>("vList");
                        // The point amount is read from the focused row's ljjf, not summed over
                        // the selection.
                        Decimal cjf = Convert.ToDecimal(current2["ljjf"]);
                        string cczy = string.Empty;
                        cczy = UserInfo.UserName;
                        // Whether the call succeeds or fails, the tick state is reset and the
                        // current page reloads after the message.
                        Service.ClearPoint(cvipcardcode, cczy, cjf, delegate(bool v)
                        {
                            MessageBox.Show(v ? "积分清零成功!" : "操作失败!");
                            checkFlag = "0";
                            vipcodeList = "";
                            Form.grid.Pager.RefreshPage();
                        });
                        result["vList"] = "";
                        vipcodeList = "";
                    }
                });

            });
        }

        /// <summary>
        /// Only "0" and "2" are assigned in this class; "2" makes doBindHistoryData tick every row
        /// of a newly bound page.
        /// </summary>
        private String checkFlag = "0"; //"0" - 未选中;=1 首次非全选;=2 首次全选
        /// <summary>
        /// Holds checkFlag as it was before the latest row tick, so the server sees both the
        /// earlier and the current mode.
        /// </summary>
        private String preCheckFlag = "0";
        private String vipcodeList="";
        //当行选择值改变时
        internal void doCheckChange(object sender, ColumnChangeEventArgs e)
        {
            System.Collections.IList array = (System.Collections.IList)Form.grid.DataSource;
            preCheckFlag = checkFlag;
            // Ticking any single row leaves select-all mode.
            checkFlag = "0";
            // Only rows on the current page are re-evaluated, so codes ticked on other pages stay;
            // for example, ",A,B" with page rows A unticked and C ticked becomes ",B,C".
            for (int i = 0; i < array.Count; i++)
            {
                IHashObject obj = (IHashObject)array[i];
                string rowCode = obj.GetValue<string>("vipcardcode", "");
                vipcodeList = RemoveCode(vipcodeList, rowCode);
                // Every row must have a check value; it is compared with true without regard to
                // case.
                if (obj.GetValue<string>("check").ToLower() == "true")
                {
                    // Each row's code is taken out first and added back only if the row is ticked.
                    vipcodeList += "," + rowCode;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list without empty entries and without any copy of code, keeping the
        /// leading-comma form; RemoveCode(",A,B,A", "A") gives ",B" and an empty list gives "".
        /// </summary>
        private static string RemoveCode(string list, string code)
        {
            string kept = "";
            foreach (string s in list.Split(','))
            {
                if (s != "" && s != code)
                    kept += "," + s;
            }
            return kept;
        }

        //重新绑数据时
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            System.Collections.IList array = (System.Collections.IList)Form.grid.DataSource;

            // In select-all mode every row of the new page is ticked and its code is added to the
            // list.
            if (checkFlag == "2")
            {
                for (int i = 0; i < array.Count; i++)
                {
                    IHashObject obj = (IHashObject)array[i];
                    obj["check"] = true;
                    Form.grid.ModifyRowData(i, obj, true);
                    if (obj.GetValue<string>("check").ToLower() == "true")
                    {
                        vipcodeList += "," + obj.GetValue<string>("vipcardcode", "");
                    }
                }
            }
            else
            {
                // Otherwise a row is ticked only if its code is already in vipcodeList, so ticks
                // carry across pages; a row that matches has its code appended again.
                for (int i = 0; i < array.Count; i++)
                {
                    IHashObject obj = (IHashObject)array[i];

                    string vipcardval = obj.GetValue<string>("vipcardcode", "");
                    string[] vipds = vipcodeList.Split(',');

                    bool t = false;

                    // Because the list starts with a comma, the first split entry is empty, so a
                    // row whose vipcardcode is missing or empty also matches and is ticked.
                    for (int j = 0; j < vipds.Length; j++)
                    {
                        if (vipds[j] == vipcardval)
                        {
                            t = true;
                            break;
                        }

                    }

                    obj["check"] = t;
                    Form.grid.ModifyRowData(i, obj, true);

                    if (obj.GetValue<string>("check").ToLower() == "true")
                    {
                        vipcodeList += "," + obj.GetValue<string>("vipcardcode", "");
                    }
                }
            }


        }


        //选择所有值
        internal void doCheckChangeAll(object sender, EventArgs e)
        {

            System.Collections.IList array = (System.Collections.IList)Form.grid.DataSource;
            // The list is rebuilt from scratch, so select-all records only the current page's
            // codes, and clearing select-all sets the flag to 0 and leaves the list empty.
            vipcodeList = "";

            if (Form.ChooseAll.IsChecked)
            {
                checkFlag = "2";
                for (int i = 0; i < array.Count; i++)
                {
                    IHashObject obj = (IHashObject)array[i];
                    obj["check"] = true;
                    Form.grid.ModifyRowData(i, obj, true);
                    if (obj.GetValue<string>("check").ToLower() == "true")
                    {
                        vipcodeList += "," + obj.GetValue<string>("vipcardcode", "");
                    }
                }
            }
            else
            {
                checkFlag = "0";
                for (int i = 0; i < array.Count; i++)
                {
                    IHashObject obj = (IHashObject)array[i];
                    obj["check"] = false;
                    Form.grid.ModifyRowData(i, obj, true);
                    vipcodeList = "";
                }
            }


        }
        internal void doCheckClickAll(object sender, EventArgs e)
        {
        }


    }


}
