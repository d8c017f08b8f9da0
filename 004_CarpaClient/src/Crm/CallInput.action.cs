/*
 * Drives an announcement entry dialog with three modes, read from the page's "Params" hash: "A"
 * adds, "M" edits and "V" only views. SetForm fills the form from those parameters. For M and V it
 * also asks the service for the body text by the "MID" key and receives it asynchronously. Saving
 * runs from DoSaveClick into SaveData, which checks that the subject and body are filled and then
 * sends one hash to the service, with flag 0 for an add or 1 for an edit. After a successful add
 * the form is cleared for the next entry; in any other mode it closes.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;

namespace CarpaClient.Crm
{
    public class CallInputAction : PageAction<CallInputForm,CallInputServiceProxy>
    {
        /// <summary>
        /// Holds the page's "Params" hash once SetForm has run. DoSaveClick and SaveData read
        /// "cMode" from it, so SetForm must run before either of them.
        /// </summary>
        private IHashObject objparam = new HashObject();

        #region 构造函数

        public CallInputAction(CallInputForm form)
            : base(form)
        {
        }
        public CallInputAction()
        {

        }
        #endregion 构造函数

        protected override CallInputForm CreateForm()
        {
            return GamlReader.LoadForm<CallInputForm>("Crm/CallInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            SetForm();
            
            
        }
        public  void SetForm()
        {
            // The parameters are read again on every call, so calling SetForm after a save puts
            // the form back into its starting state for the same mode.
            objparam = PageParams.GetValue<IHashObject>("Params");
            string  s_Typeid  = objparam.GetValue<string>("Typeid");
            // A new entry clears the fields and stamps the current local time and user name. When
            // "Typeid" is not empty this block is skipped and the fields keep their values.
            if (objparam.GetValue<string>("cMode") == "A" && s_Typeid =="")
            {
                Form.lbID.IsVisible = false;
                Form.RelTime.Text = System.DateTime.Now.ToString();
                Form.Writer.Text = CarpaClient.UserInfo.UserName;
                Form.lbAffid.Text = "";
                Form.Theme.Text = "";
                Form.memAfftext.Text ="";
                Form.Theme.Focus();
            }
            if (objparam.GetValue<string>("cMode") =="M")
            {   
                Form.lbID.IsVisible = true;
                Form.lbAffid.Text = objparam.GetValue<string>("MID");
                Form.Theme.Text = objparam.GetValue<string>("subject");
                Form.RelTime.Text =  objparam.GetValue<string>("senddate");
                Form.Writer.Text = objparam.GetValue<string>("senderer");

                // The body arrives through a callback, so the text box keeps its earlier value
                // until the service answers.
                Service.GetMemAfftext( objparam.GetValue<string>("MID"),
                    (memAfftext) =>
                    {
                        Form.memAfftext.Text = memAfftext ;
                      
                    }
                );
            }
            if (objparam.GetValue<string>("cMode") == "V")
            { 
                Form.lbID.IsVisible = true;
                Form.lbAffid.Text = objparam.GetValue<string>("MID");
                Form.Theme.Text = objparam.GetValue<string>("subject");
                Form.RelTime.Text = objparam.GetValue<string>("senddate");
                Form.Writer.Text = objparam.GetValue<string>("senderer");

                Service.GetMemAfftext(objparam.GetValue<string>("MID"),
                    (memAfftext) =>
                    {
                        Form.memAfftext.Text = memAfftext; 
                   }
               );
                // View mode makes the subject and body read-only and hides the save button.
                Form.Theme.IsReadOnly = true;
                Form.memAfftext.IsReadOnly = true;
                Form.SaveBtn.IsVisible = false;
            }
        }
        internal void DoSaveClick(object sender, System.EventArgs e)
        {
            // False means a validation message has already been shown or the service reported a
            // failure, so the dialog stays open for correction.
            if ( !SaveData())
                return;
            // In add mode the dialog stays open, and SetForm clears it for the next entry instead
            // of closing it.
            if (objparam.GetValue<string>("cMode") == "A")
            {
                SetForm();
                return;
            }
            Form.Close();
            return ;
        }
        public bool SaveData()
        {
            if (Form.Theme.Text.Trim() == "")
            {
                CarpaClient.GraspMessageBox.Show("主题不能为空！");
                Form.Theme.Focus();
                return false;
            }
            if (Form.memAfftext.Text.Trim() == "")
            {
                CarpaClient.GraspMessageBox.Show("公告内容不能为空！");
                Form.memAfftext.Focus();
                return false;
            }

            // Only modes "A" and "M" reach the service. Any other mode passes validation and
            // returns true without saving anything.
            int result; 
            if (objparam.GetValue<string>("cMode") == "A")
            {   
                IHashObject newData = new HashObject();
                // Flag 0 marks an insert with an empty "affrid". The edit branch below sends flag
                // 1 with the "MID" key so that the existing record is targeted.
                newData["flag"] = 0;
                newData["affrid"] = "";
                newData["senderid"] = CarpaClient.UserInfo.UserID;
                newData["createdate"] = Form.RelTime.Text ;
                newData["subject"] = Form.Theme.Text;
                newData["afftext"] = Form.memAfftext.Text;
                newData["ser"] = "";
                result = Service.SaveData(newData);
                // Any non-zero result counts as a failure and is reported with a retry message.
                if (result != 0)
                {
                    CarpaClient.GraspMessageBox.Show("数据库操作失败，请稍后重试！");
                    return false;
                }

             }

            if (objparam.GetValue<string>("cMode") == "M")
            {
                IHashObject newData = new HashObject();
                newData["flag"] = 1;
                newData["affrid"] = objparam.GetValue<string>("MID");
                newData["senderid"] = CarpaClient.UserInfo.UserID;
                newData["createdate"] = Form.RelTime.Text;
                newData["subject"] = Form.Theme.Text;
                newData["afftext"] = Form.memAfftext.Text;
                newData["ser"] = "";

                result = Service.SaveData(newData);
                if (result != 0)
                {
                    CarpaClient.GraspMessageBox.Show("数据库操作失败，请稍后重试！");
                    return false;
                }
            }

            return true;
        }
    }
    
}
