/*
 * Edits one employee's navigation rights. Setup titles the window with the employee's name, locks
 * the cygncd box, and shows zzgl only when the accounting-system flag is on. On confirm each
 * checkbox is turned into a "1"/"0" field, and the radio choice and employee id are added. The
 * result is saved through the service, and the form closes after the success message is dismissed.
 */
using Carpa.Collections;
using System;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public partial class UserNavSetAction : PageAction<UserNavSetForm, UserNavSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize ();
            // The title falls back to an empty name when fullname is not passed in.
            Form.Title = string.Format("导航权限设置：{0}",PageParams.GetValue<string>("fullname", ""));
            Form.cygncd .IsEnabled =false;           
            Form.zzgl.IsVisible=SysData.isuseacsystem;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject formdata = this.Form.SaveData(false,true);
            // radjd defaults to 1 and becomes 2 when rad2 is true; if both are set, rad2 wins
            // because it is checked last.
            int radjd=1;
            if(System.Convert.ToBoolean(formdata["rad1"]))
                radjd=1;
            if(System.Convert.ToBoolean(formdata["rad2"]))
                radjd=2;
            // Each flag is copied to a key with a v suffix as "1" or "0"; grgzt true gives grgztv
            // = "1".
            formdata["grgztv"]= System.Convert.ToBoolean(formdata["grgzt"])  ? "1" : "0";
            formdata["xsglv"]= System.Convert.ToBoolean(formdata["xsgl"])  ? "1" : "0";
            formdata["cgglv"]= System.Convert.ToBoolean(formdata["cggl"])  ? "1" : "0";
            formdata["ccysv"]=System.Convert.ToBoolean(formdata["ccys"])  ? "1" : "0";
                                            
            formdata["wlglv"]= System.Convert.ToBoolean(formdata["wlgl"])  ? "1" : "0";
            formdata["cbfyv"]=System.Convert.ToBoolean(formdata["cbfy"])  ? "1" : "0";         
            formdata["zzglv"]= System.Convert.ToBoolean(formdata["zzgl"])  ? "1" : "0";
            formdata["xtglv"]= System.Convert.ToBoolean(formdata["xtgl"])  ? "1" : "0";

            formdata["yyzxv"]=System.Convert.ToBoolean(formdata["yyzx"])  ? "1" : "0";      
            formdata["cygncdv"]=System.Convert.ToBoolean(formdata["cygncd"])  ? "1" : "0";
            formdata["jyqkv"]=System.Convert.ToBoolean(formdata["jyqk"])  ? "1" : "0";
            formdata["bjbv"]=System.Convert.ToBoolean(formdata["bjb"])  ? "1" : "0";
            formdata["cygncdv"]=System.Convert.ToBoolean(formdata["cygncd"])  ? "1" : "0";
            formdata["jyqkv"]=System.Convert.ToBoolean(formdata["jyqk"])  ? "1" : "0";
            formdata["bjbv"]=System.Convert.ToBoolean(formdata["bjb"])  ? "1" : "0";


            // The kshbb keys are overwritten in place instead of getting a v suffix, so they
            // change from booleans to "1"/"0" strings.
            formdata["kshbb1"]=System.Convert.ToBoolean(formdata["kshbb1"])  ? "1" : "0";
            formdata["kshbb2"]=System.Convert.ToBoolean(formdata["kshbb2"])  ? "1" : "0";
            formdata["kshbb3"]=System.Convert.ToBoolean(formdata["kshbb3"])  ? "1" : "0";
            formdata["radv"]=radjd;
            // The target employee comes from the page parameters, or an empty id if none was
            // passed.
            formdata["etypeid"] = PageParams.GetValue<string>("etypeid", "");
            // The waiting indicator goes up before the save, and the form closes only after the
            // success message is dismissed.
            Service.ShowWaiting(Form,"正在保存数据，请等待...");
            Service.SaveConfig(formdata,delegate{
                MessageBox.Show("数据保存成功！", delegate { 
                    Form.Close();
                });
            });

            
        }
     }
}
