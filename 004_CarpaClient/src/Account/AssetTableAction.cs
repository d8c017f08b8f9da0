/*
 * Backs the asset and liability table page. Initialize sets up the branch selector according to
 * operator type. doConfirm and ShowHistory both require a chosen branch, then ask the service
 * whether that branch is past its opening period before they fill the grid. ShowHistory also takes
 * a period from a month picker and queries with it. Detail opens a ledger detail page for the left
 * or right account of the selected row, using the grid's current query parameters.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account {
	public class AssetTableAction : PageAction<AssetTableForm, CarpaServer.Account.Proxy.AssetTableServiceProxy> {

        XWSelectorEdit Branch;
        private CarpaClient.Selector.BCGroupControl _BCGroup;

        private string cPub;

        public override void Initialize(){
            base.Initialize();

            cPub = PageParams["cMode"].ToString();
            // This is a cloned snapshot of the form values; ctypeid and cfullname become the fixed
            // defaults when a branch operator is logged in.
            var headData = Form.SaveData().Clone();
            string ctypeid = headData.GetValue<string>("ctypeid");
            string cfullname = headData.GetValue<string>("cfullname");

            _BCGroup = new CarpaClient.Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            if (!AppUtils.IsJmOperator) {
                // 总公司操作，默认为总公司
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                //查询条件默认为非自助
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            } else {
                // 营业部操作
                _BCGroup.RdoControl_SetIsEnabled(false);
                // A branch operator cannot change the radio choice or the selector at index 1, so
                // every query stays on the operator's own ctypeid.
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
            }

        }

        /// <summary>
        /// 查看历史
        /// </summary>
        internal void ShowHistory(object sender, EventArgs e) {
			
			
			// An empty Text or a missing or empty Branch.Value counts as no branch.
			if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "") {
				MessageBox.Show("请先选择分支机构后再查询！");

                Branch.Focus();
				return;
			}

            var data = Form.SaveData().Clone();
			// The answer arrives in a callback: true lets the query run, and false clears the grid
			// and reports that the opening period is still open.
			Service.GetBranchIniOver(data.GetValue<string>("ctypeid")
                , delegate(bool re) {
				if (re) {
					//进入历史查看界面
					MonthInfoDateAction SelectMonthInfo = new MonthInfoDateAction();
					SelectMonthInfo.ExecuteModal();
					// When the picker's Ok fires, the query uses the picker's fbtPeriod together
					// with the current Branch value as ctypeid, not the whole form snapshot.
					SelectMonthInfo.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1) {
						MonthInfoDateForm spendingcalendar = SelectMonthInfo.Form;
                        var head = new Carpa.Collections.HashObject();
                        head["fbtPeriod"] = spendingcalendar.GetControl<Galbenia.Windows.Controls.HiddenField>("fbtPeriod").Value.ToString();
                        head["ctypeid"] = Branch.Value.ToString();
                        Form.AssetGrid.Pager.Refresh(head);                        
					};
				} else {
					Form.AssetGrid.DataSource = null;
					MessageBox.Show("尚在期初，开账前不能查看！");
				}
			});
		}


        internal void doConfirm(object sender, EventArgs e)
        {
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");

                Branch.Focus();
                return;
            }
            var data = Form.SaveData().Clone();
            Service.GetBranchIniOver(data.GetValue<string>("ctypeid"), delegate(bool re)
            {
                if (re)
                {
                    // The full cloned form data becomes the pager's query parameters, so every
                    // filter on the form applies.
                    Form.AssetGrid.Pager.Refresh(data);

                }
                else
                {
                    Form.AssetGrid.DataSource = null;
                    MessageBox.Show("尚在期初，开账前不能查看！");
                }
            });
        
        }

        internal void Detail(object sender, EventArgs e) {
			// With no records or no selected row, nothing happens.
			if (Form.AssetGrid.RecordCount < 1)return;
			IHashObject data=Form.AssetGrid.SelectedRowData;
            if (data == null) return;
			string atypeid="";
			int sonnum=0;
			// OK picks the left, debit side (typeidl, sonnuml), and Cancel picks the right side
			// (typeidr, sonnumr).
			if (UIUtils.Confirm("确定查看左边资产类科目明细，取消查看右边负债及权益类科目明细")) {//左侧 表示借方，右侧表示贷方
				atypeid=data["typeidl"].ToString();
				sonnum=data.GetValue<int>("sonnuml");
			} else {
				atypeid=data["typeidr"].ToString();
				sonnum=data.GetValue<int>("sonnumr");
			}
            UIUtils.CheckError(atypeid == "", "请选择具体的科目");
			// A nonzero sonnum shows the no-detail message first. For example, sonnum 2 with a
			// valid atypeid still stops here, and the three specific ids below are only checked
			// when sonnum is 0.
			if (sonnum != 0) {
				MessageBox.Show("无当前条目明细信息！");
            } else if (atypeid == "") {
                MessageBox.Show("无当前条目明细信息！");
            } else if (atypeid == "0000500002") {
                MessageBox.Show("利润科目没有明细账！");
            } else if (atypeid == "0000200001") {
                MessageBox.Show("此科目只能和单位的应付结合查询！");
            } else if (atypeid == "0000100005") {
                MessageBox.Show("此科目只能和单位的应收结合查询！");
            }
            else {
                string szMode = "ZCFZB";
                PageAction PageAction_table = new CashBankAccountDetailAction();
                // The grid's current query parameters gain szMode "ZCFZB" and the chosen atypeid,
                // and are then handed to the detail page, which opens as an MDI child.
                IHashObject data1 = Form.AssetGrid.Pager.QueryParams;
                data1["szMode"] = szMode;
                data1["atypeid"] = atypeid;
                PageAction_table.PageParams = data1;
                PageAction_table.ExecuteMDI();
			}
		}

        public AssetTableAction(AssetTableForm form) : base(form) {
        }

        public AssetTableAction() {
        }

        protected override AssetTableForm CreateForm() {
            // The controls the form binds to come from this gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AssetTableForm>("Account/AssetTable.gaml");
        }
	}
}
