/*
 * Collects a registration form and submits it. ChangeProvince loads the cities for the selected
 * province and caches them per province ID. Submit validates the postcode, landline and email,
 * then copies the form data into a DogRegisterInfo. It serializes that object to JSON and sends it
 * asynchronously. The service's result either closes the page or shows a message explaining the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CarpaClient.Utils;
using CarpaServer.Tray.Proxy;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Web.Ajax;
using DogOnlineSaleSystem.Model;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Tray
{
    public class RegisterPageAction : PageAction<RegisterPageForm, RegisterPageServiceProxy>
    {

        /// <summary>
        /// Maps a province areaid to its city list. Only non-empty lists are stored, so a province
        /// with no cities is queried again each time it is selected.
        /// </summary>
        private IDictionary<int, ArrayList> cityCache = new Dictionary<int, ArrayList>();
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void ChangeProvince(object sender, EventArgs e)
        {
            // An empty selection returns early and leaves the city list and its read-only state
            // unchanged.
            IHashObject province = (HashObject)((DropDownEdit)sender).SelectedItem;
            if (province == null) return;
            int provinceID = province.GetValue<int>("areaid");
            if (cityCache.ContainsKey(provinceID))
            {
                Form.City.DataSource = cityCache[provinceID];
            }
            else
            {
                ArrayList cities = (ArrayList)Service.GetCityData(provinceID);
                if (cities.Count > 0)
                    cityCache.Add(provinceID, cities);
                Form.City.DataSource = cities;
            }

            // The city box becomes editable only after a province has supplied its list.
            Form.City.IsReadOnly = false;
        }
        public void Submit(object sender, EventArgs e)
        {
            // Validation reads from the saved form data, but on each failure focus goes back to
            // the matching control.
            IHashObject data = Form.SaveData();
            Regex r;
            //省份为其它地区时不验证邮编
            if (Form.Province.Text != "其它地区")
            {
                // Accepts digits only; because * allows zero repetitions, an empty postcode also
                // passes.
                r = new Regex("^[0-9]*$");
                if (!r.IsMatch(data.GetValue<string>("postcode", "")))
                {
                    Form.txtPostCode.Focus();
                    MessageBox.Show("请填写正确的邮编！");
                    return;
                }
                string tel = data.GetValue<string>("tel");
                // Requires a leading 0, a 2–3 digit area code and a 7–8 digit number, e.g.
                // 01012345678 (0, 10, 12345678) is 11 characters and passes.
                r = new Regex("^0\\d{2,3}\\d{7,8}$");
                if (!r.IsMatch(tel) || tel.Length > 12)
                {
                    Form.txtTel.Focus();
                    MessageBox.Show("请填写正确的固定电话1！");
                    return;
                }
            }
            r = new Regex(@"\w@\w*\.\w");
            if (!r.IsMatch(data.GetValue<string>("email", "")))
            {
                Form.txtEmail.Focus();
                MessageBox.Show("请填写正确的邮箱地址！");
                return;
            }

            // Numeric fields are read as int and the rest as strings; each key is the lower-cased
            // property name.
            DogRegisterInfo dogRegisterInfo = new DogRegisterInfo
            {
                Address = data.GetValue<string>("address"),
                AgentCode = data.GetValue<string>("agentcode"),
                AgentName = data.GetValue<string>("agentname"),
                AreaID = data.GetValue<int>("areaid"),
                CityID = data.GetValue<int>("cityid"),
                CompanyName = data.GetValue<string>("companyname"),
                ComputersCount = data.GetValue<int>("computerscount"),
                CustResource = data.GetValue<int>("custresource"),
                DogNo = data.GetValue<string>("dogno"),
                Email = data.GetValue<string>("email"),
                homeTel = data.GetValue<string>("hometel"),
                IndustryID = data.GetValue<int>("industryid"),
                IsExistBranchs = data.GetValue<int>("isexistbranchs"),
                IsInternetConnected = data.GetValue<int>("isinternetconnected"),
                IsWWW = data.GetValue<int>("iswww"),
                linkManPosition = data.GetValue<int>("linkmanposition"),
                MobileTel = data.GetValue<string>("mobiletel"),
                PostCode = data.GetValue<string>("postcode"),
                Tel = data.GetValue<string>("tel"),
                Tel2 = data.GetValue<string>("tel2"),
                Tel3 = data.GetValue<string>("tel3"),
                UserName = data.GetValue<string>("username"),
                VerificaCode = data.GetValue<string>("verificacode")
            };
            // The registration object is sent to the service as a JSON string, not as a hash
            // object.
            JavaScriptSerializer jsonSerializer = JavaScriptSerializer.CreateInstance();
            string jsonInfo = jsonSerializer.Serialize(dogRegisterInfo);
            // SubmitRegister returns through this callback, and the page stays open until a
            // success message is dismissed.
            Service.SubmitRegister(jsonInfo, delegate(IHashObject result)
                                                 {
                                                     if (result.GetValue<bool>("result"))
                                                     {
                                                         MessageBox.Show("注册信息已提交，请等待审核通过！", () => { Form.Close(); });
                                                     }
                                                     else
                                                     {
                                                         string error = result.GetValue<string>("error");
                                                         // Errors are classified by their text.
                                                         // Serialization-namespace or missing-file messages
                                                         // ask for reinstallation, and messages naming FIPS
                                                         // show registry steps for the FIPS algorithm policy.
                                                         // Anything else is shown verbatim after a prefix.
                                                         if (error.Contains("System.Web.Script.Serialization")
                                                             || error.Contains("系统找不到指定的文件"))
                                                         {
                                                             MessageBox.Show("系统异常安装，请重新安装！");
                                                         }
                                                         else if (error.Contains("FIPS"))
                                                         {
                                                             MessageBox.Show("windows加密权限未开启！\\n" +
                                                                             "设置步骤例：按Win+R（或点击开始-运行），并输入regedit后确定，启动注册表编辑器。\\n" +
                                                                             "浏览到HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Lsa\\FipsAlgorithmPolicy，将Enabled的值改为0");
                                                         }
                                                         else
                                                         {
                                                             MessageBox.Show("注册异常：" + error);
                                                         }
                                                     }
                                                 });
        }

        public RegisterPageAction(RegisterPageForm form)
            : base(form)
        {
        }
        public RegisterPageAction()
        {
        }
        protected override RegisterPageForm CreateForm()
        {
            return GamlReader.LoadForm<RegisterPageForm>("Tray/RegisterPage.gaml");
        }
    }
}
