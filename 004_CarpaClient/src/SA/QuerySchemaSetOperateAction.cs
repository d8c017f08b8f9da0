/*
 * Drives the dialog that creates, edits or views a merge scheme over up to three account sets
 * (账套). Initialize prepares the form from PageParams according to actionType; DoConnect validates
 * the server login fields and fills gridZtList from the service; DoAdd and DoRemove move rows into
 * and out of gridZtSelected; selectset and ButtonSet keep the rule combo and its two checkboxes in
 * step. DoOk validates the whole form, encodes the chosen rule as ruletype 0 to 3, asks the
 * service how many records would merge, saves through SaveEditData or SaveData, and closes the
 * form. The schemeid field carries the edited scheme's id from Initialize to DoOk.
 */
using SelneFen.SA;
//--------------------------------------------------
// 管理工具 基础设置 0102 账套合并方案操作类
//--------------------------------------------------
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SA
{
    public class QuerySchemaSetOperateAction : PageAction<QuerySchemaSetOperateForm, QuerySchemaSetOperateServiceProxy>
	{
        /// <summary>
        /// The two rule checkboxes start disabled and the port defaults to 1433; an actionType
        /// other than Edit or View leaves this blank new-scheme state as it is.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.chkusercode.IsEnabled = false;
            Form.chkfullname.IsEnabled = false;
            Form.txtport.Value = "1433";
            // Edit keeps the id in schemeid, which DoOk later passes to SaveEditData, and preloads
            // the account sets already chosen for the scheme.
            if (PageParams["actionType"].ToString() == "Edit")
            {
                Form.schemename.Value = PageParams["schemename"].ToString();
                Form.schemeexplain.Value = PageParams["schemeexplain"].ToString();
                ButtonSet(PageParams["ruletype"].ToString());
                schemeid = PageParams["id"].ToString();
                Form.gridZtSelected.DataSource = Service.GetNewZtNameList(schemeid);
            }
            // View mode locks every input and hides the server and operation panels and the OK
            // button, so the dialog can only be read and closed.
            if (PageParams["actionType"].ToString() == "View")
            {
                Form.schemename.Value = PageParams["schemename"].ToString();
                Form.schemeexplain.Value = PageParams["schemeexplain"].ToString();
                ButtonSet(PageParams["ruletype"].ToString());
                Form.combinerule.IsEnabled = false;
                Form.chkfullname.IsEnabled = false;
                Form.chkusercode.IsEnabled = false;

                Form.schemename.IsReadOnly = true;
                Form.schemeexplain.IsReadOnly = true;
                Form.schemename.Width = 300;
                Form.schemeexplain.Width = 300;
                Form.VPServer.IsVisible = false;
                Form.VPOperate.IsVisible = false;

                Form.gridZtSelected.IsEnabled = false;
                Form.btnOk.IsVisible = false;

                // Despite its name, this local holds the scheme id, the same value that Edit mode
                // stores in schemeid.
                string schemename = PageParams["id"].ToString();
                Form.gridZtSelected.DataSource = Service.GetNewZtNameList(schemename);
            }
        }

        /// <summary>
        /// Inverse of the ruletype encoding in DoOk. '0' selects sysrule with both boxes cleared
        /// and disabled; any other value selects myrule and enables the boxes, and '1', '2' or '3'
        /// tick user code, name or both. The branches test PageParams["ruletype"].
        /// </summary>
        public void ButtonSet(string ruletype)
        {
            //方案合并规则设置
            if (PageParams["ruletype"].ToString() == "0") //基本信息合并按系统默认的String规则
            {
                Form.combinerule.Value = "sysrule";
                Form.chkusercode.IsEnabled = false;
                Form.chkfullname.IsEnabled = false;
                Form.chkusercode.IsChecked = false;
                Form.chkfullname.IsChecked = false;
            }
            else //基本信息合并按用户自定义项
            {
                Form.combinerule.Value = "myrule";
                Form.chkusercode.IsEnabled = true;
                Form.chkfullname.IsEnabled = true;
                if (PageParams["ruletype"].ToString() == "1") //选了用户编码
                {
                    Form.chkusercode.IsChecked = true;
                    Form.chkfullname.IsChecked = false;
                }
                else if (PageParams["ruletype"].ToString() == "2")//选了商品名称
                {
                    Form.chkusercode.IsChecked = false;
                    Form.chkfullname.IsChecked = true;
                }
                else if (PageParams["ruletype"].ToString() == "3")//选了用户编码和商品名称
                {
                    Form.chkusercode.IsChecked = true;
                    Form.chkfullname.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Copies the current port and instance name onto the chosen server row, so each selected
        /// account set carries its own connection settings into the lists DoOk sends to the
        /// service.
        /// </summary>
        public void DoAdd(object sender, EventArgs e) //添加账套方法
        {
            IHashObject rowData = Form.gridZtList.SelectedRowData;
            if (rowData == null) return;
            rowData["port"] = Form.txtport.Value; //端口
            rowData["instancename"] = Form.txtInstanceName.Value; //数据库实例名
            IList selectedList = Form.gridZtSelected.SaveData();//已选账套列表

            // An empty server list means DoConnect has produced no rows; once three sets are
            // selected, no more are added.
            if (Form.gridZtList.RowCount == 0)
            {
                MessageBox.Show("请连接数据库服务器");
            }
            else if (selectedList.Count == 3)
            {
                MessageBox.Show("最多选择3个账套");
            }
            else
            {
                // same counts the selected rows that differ from rowData in ip or in ztname, and
                // the row is added only when every selected row differs. For example, with two
                // selected rows of which one has the same ip and ztname, same ends at 1, 1 != 2,
                // so the message is shown and nothing is added.
                int same = 0;
                //判断账套是否重复
                foreach (IHashObject obj in selectedList)
                {
                    if (rowData["ip"].ToString() == obj["ip"].ToString() && rowData["ztname"].ToString() == obj["ztname"].ToString())
                    {
                        MessageBox.Show("选择的帐套已存在于列表,请选择其它");
                    }
                    if (rowData["ip"].ToString() == obj["ip"].ToString() && rowData["ztname"].ToString() != obj["ztname"].ToString())
                    {
                        same++;
                    }
                    if (rowData["ip"].ToString() != obj["ip"].ToString())
                    {
                        same++;
                    }
                }

                if (selectedList.Count == same)
                {
                    selectedList.Add(rowData);
                }
                // The grid is re-bound even when nothing was added, so it always shows
                // selectedList.
                Form.gridZtSelected.DataSource = selectedList;
            }
        }

        /// <summary>
        /// Removes rowData from the list that SaveData returns, using IList.Remove, then re-binds
        /// the grid to that shortened list.
        /// </summary>
        public void DoRemove(object sender, EventArgs e) //删除选择账套方法
        {
            //未选择任何数据
            IHashObject rowData = Form.gridZtSelected.SelectedRowData;
            if (rowData == null) return;

            //删除已选择
            IList selectedList = Form.gridZtSelected.SaveData();
            selectedList.Remove(rowData);
            Form.gridZtSelected.DataSource = selectedList;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: scheme name, a non-empty account
        /// list, exactly one default set, then at least one custom rule box when myrule is chosen.
        /// Nothing is sent to the service until all of them pass.
        /// </summary>
        public void DoOk(object sender, EventArgs e) //确定按钮事件方法
        {
            //方案名称不能为空
            if (((object)Form.schemename.Value).ToString().Trim() == "")
            {
                MessageBox.Show("请填写方案名称");
                Form.schemename.Focus();
            }
            else
            {
                //账套列表不能为空
                IList selectedList = Form.gridZtSelected.SaveData();//账套列表
                if (selectedList.Count == 0)
                {
                    MessageBox.Show("帐套列表为空,请选择帐套");
                }

                else //账套列表和方案名称都不为空
                {
                    selectedList = Form.gridZtSelected.SaveData();
                    //必须勾选"基本信息默认"
                    int isdefaultnuber = 0;
                    // isdefault is compared with 'True', the text of a boolean true, and a missing
                    // key counts as 'false'. The loop returns at the second default, so two or
                    // more defaults never reach the save.
                    foreach (IHashObject obj in selectedList)
                    {
                        if (obj.GetValue<string>("isdefault", "false") == "True")
                        {
                            isdefaultnuber = isdefaultnuber + 1;
                        }

                        if (isdefaultnuber >= 2)
                        {
                            MessageBox.Show("基本信息默认只能有一个是默认的");
                            return;
                        }
                    }

                    if (isdefaultnuber == 0)
                    {
                        MessageBox.Show("请勾选一个基本信息默认");
                    }
                    //自定义规则项不能为空
                    else if (((object)Form.combinerule.Value).ToString() == "myrule" && !(bool)Form.chkusercode.IsChecked && !(bool)Form.chkfullname.IsChecked)
                    {
                        MessageBox.Show("请勾选自定义规则项");
                    }
                    else  //合并方案成功，保存合并方案到数据库中
                    {
                        // This encoding is shared with ButtonSet: 0 is the system rule, 1 user
                        // code only, 2 name only, 3 both. The myrule case with neither box ticked
                        // was rejected above, so myrule always lands on 1, 2 or 3.
                        int ruletype = 0;//方案规则对应方案合并规则
                        if (((object)Form.combinerule.Value).ToString() == "sysrule")
                        {
                            ruletype = 0;
                        }
                        else if (((object)Form.combinerule.Value).ToString() == "myrule")
                        {
                            if ((bool)Form.chkusercode.IsChecked && !(bool)Form.chkfullname.IsChecked) //选了用户编码
                            {
                                ruletype = 1;
                            }
                            else if (!(bool)Form.chkusercode.IsChecked && (bool)Form.chkfullname.IsChecked)//选了商品名称
                            {
                                ruletype = 2;
                            }
                            else if ((bool)Form.chkusercode.IsChecked && (bool)Form.chkfullname.IsChecked)//选了用户编码和商品名称
                            {
                                ruletype = 3;
                            }
                        }


                        // A missing actionType reads as '0', so anything other than Edit is saved
                        // as a new scheme.
                        if (PageParams.GetValue<string>("actionType", "0") == "Edit")
                        {
                            //修改连接数据库信息
                            IHashObject formData = Form.SaveData();
                            IHashObject paramList = new HashObject();
                            paramList["ip"] = formData["ip"].ToString(); //服务IP
                            paramList["conname"] = formData["conname"].ToString(); //用户名
                            paramList["conpwd"] = formData["conpwd"].ToString(); //密码

                            string schemename = ((object)Form.schemename.Value).ToString(); //名称
                            string schemeexplain = ((object)Form.schemeexplain.Value).ToString(); //说明
                            // Only the Edit path sends masterIsdefault, taken from PageParams, and
                            // the schemeid stored by Initialize; the add path sends neither.
                            int masterIsdefault = PageParams.GetValue<int>("isdefault");

                            //自动识别数据库端口
                            Service.checkZtConnection(selectedList);

                            //写入主数据库表之前,检查按当前合并规则,在方案账套中能合并成的数据有几条
                            Service.GetSameNum(selectedList, ruletype, delegate(IHashObject num)
                            {
                                // The tip is built from the GetSameNum result before saving and
                                // shown only once SaveEditData completes, so the user sees the
                                // success message together with the merge counts; Form.DoOk runs
                                // before the form closes.
                                string tip = "当前方案默认账套中有商品" + num["defaultnum"] + "条记录，按照当前选择的合并规则判断，在已选账套中相同的商品只有" + num["samenum"] + "条记录，请选择适合的合并规则！";
                                Service.SaveEditData(schemeid, schemename, schemeexplain, paramList, selectedList, ruletype, masterIsdefault, delegate
                                {
                                    MessageBox.Show("保存成功 ! 注意 : " + tip);
                                    Form.DoOk();
                                    Form.Close();
                                });
                            });
                        }
                        else
                        {
                            IHashObject formData = Form.SaveData();
                            IHashObject paramList = new HashObject();
                            paramList["ip"] = formData["ip"].ToString(); //服务IP
                            paramList["conname"] = formData["conname"].ToString(); //用户名
                            paramList["conpwd"] = formData["conpwd"].ToString(); //密码
                            string schemename = ((object)Form.schemename.Value).ToString(); //方案名称
                            string schemeexplain = ((object)Form.schemeexplain.Value).ToString(); //方案说明

                            //自动识别数据库端口
                            Service.checkZtConnection(selectedList);

                            //方案保存,按当前合并规则,在方案账套中能合并成的数据有几条
                            Service.GetSameNum(selectedList, ruletype, delegate(IHashObject num)
                            {
                                // Same flow as Edit: merge counts first, then SaveData, then the
                                // message, Form.DoOk and Close inside the save callback.
                                string tip = "当前方案默认账套中有商品" + num["defaultnum"] + "条记录，按照当前选择的合并规则判断，在已选账套中相同的商品只有" + num["samenum"] + "条记录，请选择适合的合并规则！";
                                Service.SaveData(schemename, schemeexplain, paramList, selectedList, ruletype, delegate
                                {
                                    MessageBox.Show("保存成功 ! 注意 : " + tip);
                                    Form.DoOk();
                                    Form.Close();
                                });
                            });
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Empty until Initialize runs in Edit mode; DoOk's Edit path passes it to SaveEditData.
        /// </summary>
        private string schemeid = "";

        public QuerySchemaSetOperateAction(QuerySchemaSetOperateForm form) : base(form) { }

        public QuerySchemaSetOperateAction() {}

        public static bool IsIP(string ip)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }

        /// <summary>
        /// The first empty field among server, port, user name and password gets a message and the
        /// focus, and the remaining fields are not checked. A port missing from the saved data
        /// falls back to 1433, and the instance name is read from the instancenametxt key. The list
        /// arrives asynchronously and replaces gridZtList's content, which DoAdd then picks rows
        /// from.
        /// </summary>
        public void DoConnect(object sender, EventArgs e) //连接服务器方法
        {
            if (((object)Form.txtIp.Value).ToString().Trim() == "") //服务器不能为空
            {
                MessageBox.Show("请填写服务器");
                Form.txtIp.Focus();
            }


            else if (((object)Form.txtport.Value).ToString().Trim() == "") //端口不能为空
            {
                MessageBox.Show("请填写端口,数据库默认端口是1433");
                Form.txtport.Focus();
            }

            else if (((object)Form.txtConName.Value).ToString().Trim() == "") //用户名不能为空
            {
                MessageBox.Show("请填写用户名");
                Form.txtConName.Focus();
            }

            else if (((object)Form.txtConPwd.Value).ToString().Trim() == "") //密码不能为空
            {
                MessageBox.Show("请填写密码");
                Form.txtConPwd.Focus();
            }

            else
            {
                IHashObject paraData = Form.SaveData();
                IHashObject paramList = new HashObject();
                paramList["ip"] = paraData["ip"].ToString(); //IP地址
                paramList["port"] = paraData.GetValue<string>("port", "1433"); //端口1433
                paramList["instancename"] = paraData.GetValue<string>("instancenametxt", ""); //数据库实例名
                paramList["conname"] = paraData["conname"].ToString(); //用户名
                paramList["conpwd"] = paraData["conpwd"].ToString(); //密码 

                Service.GetZtList(paramList, delegate(IList result)
                {
                    Form.gridZtList.DataSource = result; //连接SQLServer读取账套表数据
                });
            }
        }

        /// <summary>
        /// Switching to sysrule clears and disables both checkboxes so that a later DoOk computes
        /// ruletype 0; switching to the other rule only re-enables them and leaves their ticks as
        /// they are.
        /// </summary>
        public void selectset(object sender, EventArgs e)
        {
            if (((object)Form.combinerule.Value).ToString() == "sysrule")
            {
                Form.chkusercode.IsEnabled = false;
                Form.chkfullname.IsEnabled = false;
                Form.chkusercode.IsChecked = false;
                Form.chkfullname.IsChecked = false;
            }
            else
            {
                Form.chkusercode.IsEnabled = true;
                Form.chkfullname.IsEnabled = true; ;
            }
        }
        
        /// <summary>
        /// Builds the form from the SA/QuerySchemaSetOperate.gaml layout.
        /// </summary>
        protected override QuerySchemaSetOperateForm CreateForm()
		{	
			//创建GAML对应的Form对象			
			return GamlReader.LoadForm<QuerySchemaSetOperateForm>("SA/QuerySchemaSetOperate.gaml");
		}
        /// <summary>
        /// Binds a server account-set list to gridZtList, the same assignment that DoConnect's
        /// callback makes.
        /// </summary>
        private void ShowZtList(IList result)
        {
            Form.gridZtList.DataSource = result; //连接SQLServer读取账套表数据
        }
    }
}
