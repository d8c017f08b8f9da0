/*
 * Lets the user type a list of codes for one kind of record and checks each code against the
 * database through the service. The page parameter mode chooses which kind of record is checked.
 * When every code exists, the quoted codes are kept in sCode and the dialog closes as accepted.
 * Otherwise the same form switches to an error view that lists the missing codes, and its
 * relabelled button switches back to the edit view with the original input restored. nMode, aCode
 * and sCode carry state between the two views, and Form_Loaded redraws the labels for whichever
 * view nMode selects.
 */
using CarpaServer.Other.SelveLio.Proxy;
using System;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Other.SelveLio;


namespace CarpaClient.Other.SelveLio
{
    public class SelectCodeAction : PageAction<SelectCodeForm,SelectCodeServiceProxy>
    {
        public int nMode = 0;  //0：提示框界面   ，10：错误编号显示界面  
        public int FMode = 0;  //1：商品，2：仓库；3：账户，4：职员 5,操作员
        public string sCode = "";//返回的编码字符串(编码界面)
        public string aCode = "";//传入的编码字符串(编码界面)

        public SelectCodeAction(SelectCodeForm form)
            : base(form)
        {
        }

        public SelectCodeAction()
        {
        }

        protected override SelectCodeForm CreateForm()
        {
            return GamlReader.LoadForm<SelectCodeForm>("Other/SelveLio/SelectCode.gaml");
        }

        #region 窗体过程
        
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion 窗体过程

        internal void DoFormLoading(object sender, EventArgs e)
        {
            // FMode is read before the form is shown because Form_Loaded builds the title from it;
            // a missing mode leaves 0, which gives a title with no record kind in it.
            FMode = PageParams.GetValue<int>("mode", 0);            
            Form.Loaded += new EventHandler(Form_Loaded);
            Form.LableNote.TextColor = "blue";
        }

        //消息窗体加载
        private void Form_Loaded(object sender, EventArgs e)
        {
            // DoOK also calls Form_Loaded directly after setting nMode, so this branch redraws the
            // labels after a failed check and leaves the OK button label to the caller.
            if (nMode == 10)  //错误编号显示
            {
                Form.Title = "提示";
                Form.TitleLab.Text = "以下编号不存在，请核对。";
                Form.LableNote.IsVisible = false;
                return;                
            }

            string s = "";
            switch (FMode)
            {
                case 1: s = "商品";
                    break;
                case 2: s = "仓库";
                    break;
                case 3: s = "账户";
                    break;
                case 4: s = "职员";
                    break;
                case 5: s = "操作员";
                    break;
            }

            Form.Title = "请输入" + s + "编号";
            Form.TitleLab.Text = Form.Title;
            Form.OkBtn.IsVisible = true;
            Form.LableNote.IsVisible = true;
        }

        internal void DoOK(object sender, EventArgs e)
        {
            string sTable = "";
            string sSonnum = "";
            string susercode = "";
            string sql = "";
            string sWOEC = "";
            // sql1 takes the table, the sSonnum column, the code column and the code, in that
            // order; only rows that are not deleted and have 0 in the sSonnum column count as
            // existing.
            string sql1 = "select 1 from {0} where deleted = 0 and {1} = 0 and {2} = '{3}'";
            // In operator mode a code counts only if it belongs to an employee that also has a row
            // in loginuser, with the same deleted and esonnum rules.
            string sqlU = "SELECT 1 FROM employee e,loginuser l WHERE e.etypeid = l.etypeid and e.deleted = 0 and e.esonnum = 0 and e.eusercode = '{0}'";

            if (string.IsNullOrEmpty(Form.Mmo1.Text.Trim()))
            {
                UIUtils.CheckError(true, "请输入基本信息编号！");
            }            

            //确定按钮事件
            if (Form.OkBtn.Text == "确定")  
            {
                switch (FMode)
                {
                    case 1: sTable = "ptype"; sSonnum = "psonnum"; susercode = "pusercode";
                        break;
                    case 2: sTable = "stock"; sSonnum = "ksonnum"; susercode = "kusercode";
                        break;
                    case 3: sTable = "atype"; sSonnum = "asonnum"; susercode = "ausercode";
                        break;
                    case 4: sTable = "Employee"; sSonnum = "esonnum"; susercode = "eusercode";
                        break;
                    case 5: sTable = "Employee"; sSonnum = "esonnum"; susercode = "eusercode";
                        break;
                }
                // Both the ASCII comma and the full-width comma separate codes, and entries that
                // are blank after trimming are skipped.
                string[] snames = Form.Mmo1.Text.Split(new char[] { ',', '，' });
                foreach (string rawName in snames)
                {
                    string sname = rawName.Trim();
                    if (!string.IsNullOrEmpty(sname))
                    {
                        // aCode keeps every entered code, whether it exists or not, joined with ⊿,
                        // so the edit view can be refilled later.
                        aCode = aCode + "⊿" + sname;
                        // Doubling single quotes keeps a quote inside the code within the SQL
                        // string literal.
                        string safeName = sname.Replace("'", "''");
                        sql = FMode == 5 ? string.Format(sqlU, safeName) : string.Format(sql1, sTable, sSonnum, susercode, safeName);
                        IList objList = Service.ExecSql(sql);
                        if (objList.Count > 0)
                        {
                            // Example: for the input "A01，B02" with both codes found, sCode
                            // becomes ",'A01','B02'", and the trim below turns it into
                            // "'A01','B02'".
                            sCode = sCode + ",'" + safeName + "'";
                        }
                        else
                        {
                            sWOEC = sWOEC + "⊿" + sname;  //错误记录                            
                        }
                    }
                }
                sCode = sCode.TrimStart(new char[] { ',' });
                aCode = aCode.TrimStart(new char[] { '⊿' });
                if (!string.IsNullOrEmpty(sWOEC))
                {
                    sWOEC = sWOEC.TrimStart(new char[] { '⊿' });
                    Form.Mmo1.Text = "";
                    Form.Mmo1.IsReadOnly = true;
                    nMode = 10;
                    // nMode must be 10 before this call so that the error titles are shown; the
                    // missing codes then replace the input in the read-only box.
                    Form_Loaded(null, null);
                    Form.Mmo1.Text = sWOEC.Replace("⊿", ",");
                    Form.OkBtn.Text = "返回";
                    return;
                }
                
                Form.DoOk();                
            }
            else
            {
                //返回按钮事件处理
                Form.Mmo1.Text = "";
                Form.Mmo1.IsReadOnly = false;
                nMode = 0;
                Form_Loaded(null, null);
                Form.Mmo1.Text = aCode.Replace("⊿", ",");
                Form.OkBtn.Text = "确定";
                sCode = "";
                aCode = "";
            }
        }

    }
}
