/*
 * Edits one payment-account settings record (code, name, PID, APPID, keyword and branch) together
 * with a grid of linked POS terminals. Initialize sets what is visible and editable from the
 * product version, the edit permission and the POS setting, and it also records the current
 * branch. beforeStypeChange and doStypeChange compare the old and new branch lists. Depending on
 * operatetype and on whether saved POS links exist, a confirmed change clears the grid or the
 * server-side links, and a declined change puts the old branch back. doPOSChange drops grid rows
 * that are incomplete or whose POS is linked elsewhere, and doOk validates, joins the POS ids into
 * posidlist and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using CarpaClient.Common;


namespace CarpaClient.Service
{
	public class AllInPayAction : PageAction<AllInPayForm,AllInPayServiceProxy>
	{
        /// <summary>
        /// The branch value and text from before the current edit, as comma-separated ids. They are
        /// restored when the user declines the change and compared against the new value in
        /// doStypeChange.
        /// </summary>
        string stypeid = string.Empty;
        string sfullname = string.Empty;
        /// <summary>
        /// Set to 1 once the server-side POS links were cleared, so later branch changes on this
        /// form do not take that server-clearing path again.
        /// </summary>
        int clearflag = 0;
        /// <summary>
        /// True only when the A8 version found a non-empty AllInPayPOSDataSource in the server
        /// context at load. It becomes false after the server links are cleared.
        /// </summary>
        bool haspos = false;
       

		public override void Initialize()
		{
            base.Initialize();

            this.Form.Subsite.IsVisible = AppUtilsClient.produceName == "A8" ? true : false;

            Galbenia.Windows.Common.CarpaBrowser.RegisterHotKeyMethod(this.Form,
               Shortcut.CtrlS, DoCtrlS);

            // The branch is recorded here only on the A8 version; on other versions stypeid stays
            // empty until beforeStypeChange runs.
            if (AppUtilsClient.IsA8Version())
            {
                stypeid = this.Form.Subsite.Value.ToString();
                sfullname = this.Form.Subsite.Text.ToString();
                clearflag = 0;

                if (this.ServerContext["AllInPayPOSDataSource"] != null)
                {
                    IList pos = (IList)this.ServerContext["AllInPayPOSDataSource"];

                    haspos = pos.Count > 0 ? true : false;
                }

            }

            // Without the edit permission, both the inputs and OK are disabled, and Ctrl+S does
            // nothing because DoCtrlS checks btnOk.IsEnabled.
            if (!Limit.LIMIT_ALLINPAYSET_EDIT)
            {
                this.Form.Subsite.IsEnabled = false;
                this.Form.PID.IsEnabled = false;
                this.Form.AppID.IsEnabled = false;
                this.Form.KeyWord.IsEnabled = false;
                this.Form.btnOk.IsEnabled = false;
                this.Form.aligrid.IsEnabled = false;
            }

            if (!UserConfig.IsPosStart)
            {
                this.Form.setPOSInfo.IsVisible = false;
            }

		}

        

        public void doOk(object sender, EventArgs e)
        {
            // Field and duplicate checks run before the model is read, so they come ahead of the
            // PID and APPID checks below.
            doValidate();

            IHashObject model = this.Form.SaveData(false);

            if (model == null)
            {
                UIUtils.CheckAlert(true, "请先录入天通PAY支付信息后重试!");
                return;
            }
            else
            {
                if (string.IsNullOrEmpty(model.GetValue("pid", string.Empty)))
                {
                    UIUtils.CheckAlert(true, "请先录入天通PAY登录账号(商户号)!");
                    return;
                }

                if (string.IsNullOrEmpty(model.GetValue("appid", string.Empty)))
                {
                    UIUtils.CheckAlert(true, "请先录入天通PAY应用ID(APPID)!");
                    return;
                }
                
            }

            // Only rows whose posid is not -1 are collected. For example, ids 5 and 9 build
            // ",5,9", and the leading comma is cut to give "5,9".
            IList posinfo = this.Form.aligrid.SaveData(false);

            string posids=string.Empty;
            foreach (IHashObject o in posinfo)
            {
                if (o.GetValue<int>("posid", -1) != -1)
                {
                    posids += "," + o.GetValue<int>("posid", -1).ToString();
                }
            }
            if (!string.IsNullOrEmpty(posids))
            {
                posids = posids.Remove(0, 1);
                // Remove and then Add replaces any posidlist the form already produced. When no
                // row has a posid, the model's posidlist is left as the form gave it.
                model.Remove("posidlist");
                model.Add("posidlist", posids);
            }

            // The success message and the form close happen only in the save callback, so the form
            // stays open until the service answers.
            Service.Save(model, delegate()
            {
                MessageBox.Show("天通PAY设置成功!");

                this.Form.Close();

            });
        }

        void DoCtrlS()
        {
            // The click is queued on the form's dispatcher and only when OK is enabled, so the
            // shortcut goes through the same doOk path as the button.
            if (this.Form.btnOk.IsEnabled)
                this.Form.Dispatcher.BeginInvoke(delegate()
                {
                    this.Form.btnOk.DoClick();

                });
        }


        internal void beforeStypeChange(object sender, EventArgs e)
        {
            // Records the branch before the change so doStypeChange can compare against it and
            // restore it.
            stypeid = this.Form.Subsite.Value.ToString();
            sfullname = this.Form.Subsite.Text.ToString();
        }

        internal void doStypeChange(object sender, EventArgs e)
        {

            string atype = this.Form.operatetype.Value.ToString();
            string afterstype = this.Form.Subsite.Value.ToString();
            // RemoveEmptyEntries makes an empty branch value give an empty array, which is what
            // the Count() == 0 checks below detect.
            string[] beforestype = stypeid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] aftertype = afterstype.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // flagstype is true when the two id sets differ in either direction, and order is
            // ignored. Before "3,5" and after "5,3" gives false; after "5" gives true because 3 is
            // missing.
            bool flagstype = (aftertype.Where(n => !beforestype.Contains(n)).ToList().Count > 0 ||
                beforestype.Where(n => !aftertype.Contains(n)).ToList().Count > 0) ? true : false;


            // For operatetype "1" only the local grid is affected. The user is asked to confirm
            // when the set changed or was emptied, POS is enabled and the grid has rows.
            if (atype == "1")
            {
                if ((flagstype || aftertype.Count() == 0) && UserConfig.IsPosStart
                    && this.Form.aligrid.SaveData().Count > 0)
                {
                    MessageBox.Confirm("更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？",
                        delegate(bool result)
                        {
                            if (result)
                                this.Form.aligrid.Clear();
                            else
                            {
                                // Declining puts back both the value and the text recorded before
                                // the change.
                                this.Form.Subsite.Value = stypeid;
                                this.Form.Subsite.Text = sfullname;
                            }
                        });
                }
            }
            else
            {
                // Saved links exist that were not cleared yet, so confirming removes them on the
                // server by this record's id. Only the callback empties the grid and resets
                // clearflag and haspos.
                if (flagstype && clearflag == 0 && haspos && UserConfig.IsPosStart)
                {
                    MessageBox.Confirm("更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？",
                      delegate(bool result)
                      {
                          if (result)
                          {
                              // The id field value is converted to a string and passed to the
                              // server to identify which record's POS links to clear.
                              Service.ClearPosConfigInfo(this.Form.id.Value.ToString(),
                                  delegate()
                                  {
                                      MessageBox.Show(string.Format("清除关联POS终端成功！"));
                                      this.Form.aligrid.Clear();
                                      clearflag = 1;
                                      haspos = false;

                                  });
                          }
                          else
                          {
                              // Declining leaves the server links in place and restores the
                              // earlier branch value and text.
                              this.Form.Subsite.Value = stypeid;
                              this.Form.Subsite.Text = sfullname;
                          }
                      });
                }
                else if ((flagstype || aftertype.Count() == 0) && (haspos == false && UserConfig.IsPosStart)
                    && this.Form.aligrid.SaveData().Count > 0)
                {
                    // No saved links are involved here, so confirming only empties the local grid,
                    // just as in the operatetype "1" case.
                    MessageBox.Confirm("更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？",
                        delegate(bool result)
                        {
                            if (result)
                                this.Form.aligrid.Clear();
                            else
                            {
                                this.Form.Subsite.Value = stypeid;
                                this.Form.Subsite.Text = sfullname;
                            }
                        });
                }
            }

        }

        internal void doPOSChange(object sender, ColumnChangeEventArgs e)
        {
            // When branches are in use (SysData.IfSType), choosing a POS requires a branch to be
            // chosen first.
            UIUtils.CheckError(SysData.IfSType &&
                string.IsNullOrEmpty(this.Form.Subsite.Text),
                "请先选择分支机构再选择POS终端！");

            IHashObject pos = this.Form.aligrid.SelectedRowData;

            // A row with an empty usercode or fullname is removed instead of being kept
            // half-filled.
            if (string.IsNullOrEmpty(pos.GetValue<string>("usercode"))
                || string.IsNullOrEmpty(pos.GetValue<string>("fullname")))
            {
                this.Form.aligrid.DeleteRow(e.RowIndex);
                return;
            }

            if (pos.GetValue<int>("posid", -1) != -1)
            {
                // The chosen POS is checked on the server for an existing payment-account
                // relation, passing its posid and the argument 3.
                IHashObject hash = Service.CheckPosPayRelation(pos.GetValue<int>("posid", -1), 3);

                // A conflict exists in two cases. For operatetype "1", any returned fullname
                // counts. For "2", a returned id different from this form's id counts. In either
                // case the row is deleted and the user is shown which merchant holds the POS.
                if (hash != null && hash.Count > 0 &&
                    ((!string.IsNullOrEmpty(hash.GetValue<string>("fullname", string.Empty))
                    && this.Form.operatetype.Value.ToString() == "1") || (hash.GetValue<int>("id", -1) !=Convert.ToInt32(this.Form.id.Value)
                    && this.Form.operatetype.Value.ToString() == "2")))
                {

                    this.Form.aligrid.DeleteRow(e.RowIndex);
                    MessageBox.Show(string.Format("该POS已经关联天通PAY商户号{0}，请删除关联再重试！", hash.GetValue<string>("fullname", string.Empty)));
                    return;
                }

            }


        }

        public void doValidate()
        {
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.AllInPayCode.Value.ToString()), "编号不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.AllInPayName.Value.ToString()), "全名不能为空！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(this.Form.Subsite.Value.ToString()), "分支机构不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.PID.Value.ToString()), "天通PAY-商户号(PID)不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.AppID.Value.ToString()), "天通PAY-应用ID(APPID)不能为空！");


            IList posinfo = this.Form.aligrid.SaveData(false);

            // The duplicate check needs at least two rows, and rows with posid <= 0 are ignored.
            // For example, posids 4, 4 and 7 give a count of 2 for 4, and the error names that
            // row's usercode.
            if (posinfo != null && posinfo.Count >1)
            {
                List<HashObject> pos = (from item in posinfo.Cast<IHashObject>()
                                     select new HashObject(new string[]{"posid","usercode"},new object[]{
                                     item.GetValue<int>("posid", -1),
                                     item.GetValue<string>("usercode",string.Empty)
                                     })).Where(item => item.GetValue<int>("posid", -1) > 0).ToList();
                foreach (HashObject p in pos) {
                    int count = posinfo.Cast<IHashObject>().Where(item => item.GetValue<int>("posid", -1) > 0 && item.GetValue<int>("posid", -1) == p.GetValue<int>("posid", -1)).ToList().Count;
                    UIUtils.CheckError(count > 1, string.Format("多次关联POS终端{0}！",p.GetValue<string>("usercode", string.Empty)));
                }

            }

            // allusercode holds the other records' codes separated by commas. An exact match with
            // this code is reported as a duplicate, and full names are checked the same way below.
            string allusercode = this.Form.allusercode.Value.ToString();

            if (!string.IsNullOrEmpty(allusercode))
            {
                List<string> allcodes = allusercode.Split(',').ToList<string>();

                if (allcodes.Contains(this.Form.AllInPayCode.Value.ToString()))
                {
                    UIUtils.CheckError(true, "编号不能重复！");
                }
            }

            string allfullname = this.Form.allfullname.Value.ToString();

            if (!string.IsNullOrEmpty(allfullname))
            {
                List<string> fullnames = allfullname.Split(',').ToList<string>();

                if (fullnames.Contains(this.Form.AllInPayName.Value.ToString()))
                {
                    UIUtils.CheckError(true, "全名不能重复！");
                }
            }

        }

        internal void doAtypeChange(object sender, EventArgs e)
        {

        }

		public AllInPayAction(AllInPayForm form)
			: base(form)
		{
		}

		public AllInPayAction() { }

        protected override AllInPayForm CreateForm()
		{
            return GamlReader.LoadForm<AllInPayForm>("Service/AllInPay.gaml");
		}

	}



}
