/*
 * Reads licence information from a hardware key into a shared DogInfo: key number, type, user and
 * account counts, customer name, region and dates. The two-argument constructor first builds three
 * lookup dictionaries keyed by product number, then calls IniDog, which takes one of two paths.
 * For non-top editions it probes each product number registered for the current product name and
 * normalizes the date strings the key returns. For the top edition it logs into a security library
 * and copies that library's product and register data. GetClientRegion converts between region
 * code and region name, and GetLinkString joins the collected fields into one delimited string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using CarpaServer.Common;
using Galbenia.Logging;

namespace CarpaServer.Dog
{
    /// <summary>
    /// 读写dog加密锁类
    /// </summary>
    class ReadWriteDog
    {
        #region 变量定义

     
        /// <summary>
        /// Only the top-edition path of IniDog assigns this, so on the other path it stays
        /// UpGradeValid.NULL.
        /// </summary>
        public UpGradeValid upGradeValid = UpGradeValid.NULL;

        //软件到期剩余天数
        public int leaveDays = 0;

        //加密锁信息
        public DogInfo dogInfo;
        //产品编码
        private string _strProductName;
        //数据库名称
        private string _strDBName;


        //产品编码@密码的对应词典
        private Dictionary<string, string> _HPNpd;
        //加密锁产品类型代码对应词典@加密锁类型代码
        private Dictionary<string, int> _HPNrts;

        // Haspkey 产品编码@产品关键字
        private Dictionary<string, string> _HPNProduct;

        //指向具体加密狗操作对象的引用        
        private Dog_Base dog;
        #endregion

        #region 检测加密锁

        /// <summary>
        /// 检测加密锁
        /// </summary>
        private void IniDog()
        {
            // Non-top editions read the key through a Dog_Base object chosen by FindDog; the top
            // edition uses the login library in the else branch.
            if (!AppUtils.IsTopEdition())
            {
                // FindDog returns 0 when no registered product number produced a key. If no
                // product number is registered for the current product name, dog is never assigned
                // at all.
                int i = FindDog();

                //读不到加密锁
                if (i == 0)
                {
                    // The constructor's later -1 check then reads intDogSymbol from this freshly
                    // created DogInfo.
                    dogInfo = new DogInfo();
                    return;
                }

                //加密锁信息
                dogInfo = dog.dogInfo;

                //注册地区
                GetClientRegion(ref dogInfo.strDogRegionCode, ref dogInfo.strDogRegionName);

                //判断是否为sqlServer2005，并且加密锁第一次使用的判断
                if (dogInfo.strFirstUseDate.IndexOf("T") == -1)
                {
                    // A first-use date without a "T" marker is treated as the key's first use:
                    // today's date is formatted as yyyy-MM-dd and written back to the key.
                    dogInfo.strFirstUseDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                    // WriteDogFirstUseDate writes only for one product name and dog symbol pair;
                    // for any other pair the new date is kept in memory only.
                    WriteDogFirstUseDate(dogInfo.strFirstUseDate, dogInfo.intDogSymbol);
                }
                else
                {
                    // When the marker is present, the ten characters after it are taken as the
                    // yyyy-MM-dd date. A string shorter than eleven characters makes Substring
                    // throw, and the exception is not caught on this path.
                    dogInfo.strFirstUseDate = dogInfo.strFirstUseDate.Substring(1, 10);
                }


                //判断是否为sqlServer2005
                if (dogInfo.strRegDate.IndexOf("T") == -1)
                {
                    // Without the "T" marker the registration date is treated as absent and
                    // cleared to an empty string.
                    dogInfo.strRegDate = "";
                }
                else
                {
                    // Uses the same ten-character extraction after the marker as the first-use
                    // date.
                    dogInfo.strRegDate = dogInfo.strRegDate.Substring(1, 10);
                }



            }
            else //旗舰版
            {
                // Starts from a blank DogInfo so that any early return leaves empty fields rather
                // than values from an earlier read.
                dogInfo = new DogInfo();
                //跨年判断
                int lastDays = -1;
                // Any exception from the security library is logged and swallowed. dogInfo then
                // keeps whatever fields were set before the failure.
                try
                {
                    //login服务器验证 必须成功在往下执行
                    QuanoLia.ProductInfo productInfo = new QuanoLia.ProductInfo();
                    productInfo.ProductSeries = "511";                            //产品序列号
                    // A failed login returns at once, leaving the blank DogInfo and the default
                    // upGradeValid and leaveDays.
                    bool b = QuanoLia.GSecurityLib.Login(ref productInfo, "<DOG_LOGIN_PASSWORD>");
                    if (!b)
                        return;

                    //读取注册信息
                    QuanoLia.RegisterData reg = new QuanoLia.RegisterData();
                    int num = QuanoLia.GSecurityLib.ReadRegisterData2(ref reg);

                    if (b)
                    {

                        string lbCountry = string.Empty;
                        string subInfo = string.Empty;

                        // This path always sets the key kind to 5, whatever the library reports.
                        dogInfo.intDogSymbol = 5;                        //加密狗类型
                        dogInfo.intDogUserCount = productInfo.UserNumber;          //用户数
                        dogInfo.intAccountNumber = productInfo.AccountNumber;   //多帐套数

                        dogInfo.strDogID = productInfo.DogNO;                         //加密锁号
                        dogInfo.strDogType = productInfo.ProductNO;                         //加密狗类型


                        dogInfo.strRegClientName = reg.CorpName;                    //注册单位名称
                        dogInfo.strRegFlag = reg.RegFlag.ToString();                       //用户类型
                        dogInfo.strFirstUseDate = reg.FirstUseDate;                 //开始使用日期
                        subInfo = reg.Area;                         //地区中


                        // subInfo holds the area code and lbCountry is empty, so GetClientRegion
                        // takes its code-to-name branch and puts the region name into lbCountry.
                        GetClientRegion(ref subInfo, ref lbCountry);
                        dogInfo.strDogRegionName = lbCountry;                        //注册地区(名称)
                        dogInfo.strDogRegionCode = reg.Area;                 //地区

                        dogInfo.strUserCardNo = reg.UserCardNo;                     //USBkey卡号
                        dogInfo.strRegDate = reg.RegDate;                           //注册日期
                        // The certificate code is copied only when the library returns certificate
                        // data for index 0.
                        QuanoLia.CertInfo? certInfo = QuanoLia.GSecurityLib.GetCertInfo(0);
                        if (certInfo.HasValue)
                            dogInfo.CentificateNo = certInfo.Value.CertCode;        //证书号


                        //升级判断
                        dogInfo.validFlag = QuanoLia.GSecurityLib.CheckUPdateValid(SystemDefine.CheckUPdateValid, ref lastDays);
                        // The check is made with the same arguments as the line above. Its result
                        // is cast to UpGradeValid, and the lastDays value it sets becomes
                        // leaveDays; leaveDays stays -1 if the call leaves lastDays unchanged.
                        upGradeValid =
                            (UpGradeValid)(QuanoLia.GSecurityLib.CheckUPdateValid(SystemDefine.CheckUPdateValid, ref lastDays));//0,1,2,3,4,
                        leaveDays = lastDays;

                    }
                }
                catch (Exception err)
                {
                    // Logging is the only trace of the failure; callers receive no error.
                    Log.Error("软件狗验证错误==" + err.Message);
                }
            }
        }
        /// <summary>
        /// HaspProNew
        /// </summary>
        /// <returns></returns>
        private int FindDogForHaspProNew()
        {
            // Only product numbers whose keyword in _HPNProduct equals _strProductName are probed,
            // in dictionary key order.
            List<string> productNoList = GetProductNoList();
            foreach (string p in productNoList)
            {
                
                // Each probe builds a new key object with that product's password. An intDogSymbol
                // of -1 after construction counts as a failed probe, and the loop moves on.
                dog = new Dog_HaspProNew(p, GetPW(p));
                if (dog.dogInfo.intDogSymbol != -1)
                {
                    if (CompareDogType(p) == false)
                        continue;
                    // On success, the symbol read from the key is replaced by the code mapped to
                    // the product number, so "501" yields 201.
                    dog.dogInfo.intDogSymbol = _HPNrts[p];
                    return dog.dogInfo.intDogSymbol;
                }
            }
            // 0 tells FindDog that no product number produced a key.
            return 0;
        }

        /// <summary>
        /// 创建加密狗，存储加密狗序列号
        /// </summary>
        /// <returns>0为不成功，否则为加密狗类型代码</returns>
        private int FindDog()
        {
            // On a match this returns the mapped symbol already stored on dog; otherwise it
            // returns 0.
            if(FindDogForHaspProNew() != 0) return  dog.dogInfo.intDogSymbol;
          
            return 0;
        }
        #endregion

        #region 其他服务


        


        /// <summary>
        /// 转换地区
        /// </summary>
        /// <param name="strRegionNo"></param>
        /// <param name="strRegionName"></param>
        private void GetClientRegion(ref string strRegionNo, ref string strRegionName)
        {
            // Both values are trimmed and written back through ref. A null value makes Trim throw,
            // and when both are empty the method returns without a lookup.
            strRegionNo = strRegionNo.Trim();
            strRegionName = strRegionName.Trim();

            if (strRegionName == "" && strRegionNo == "")
                return;

            // Rows 1 to 32 hold two-digit code and name pairs. Row 0 and rows 33 to 39 stay null,
            // so they never match a non-null input.
            string[,] value = new string[40, 2];
            value[1, 0] = "01";
            value[1, 1] = "四川";
            value[2, 0] = "02";
            value[2, 1] = "重庆";
            value[3, 0] = "03";
            value[3, 1] = "广东";
            value[4, 0] = "04";
            value[4, 1] = "广西";
            value[5, 0] = "05";
            value[5, 1] = "海南";
            value[6, 0] = "06";
            value[6, 1] = "福建";
            value[7, 0] = "07";
            value[7, 1] = "湖北";
            value[8, 0] = "08";
            value[8, 1] = "哈尔滨";
            value[9, 0] = "09";
            value[9, 1] = "辽宁";
            value[10, 0] = "10";
            value[10, 1] = "吉林";
            value[11, 0] = "11";
            value[11, 1] = "黑龙江";
            value[12, 0] = "12";
            value[12, 1] = "北京";
            value[13, 0] = "13";
            value[13, 1] = "天津";
            value[14, 0] = "14";
            value[14, 1] = "河北";
            value[15, 0] = "15";
            value[15, 1] = "内蒙古";
            value[16, 0] = "16";
            value[16, 1] = "山东";
            value[17, 0] = "17";
            value[17, 1] = "江苏";
            value[18, 0] = "18";
            value[18, 1] = "浙江";
            value[19, 0] = "19";
            value[19, 1] = "上海";
            value[20, 0] = "20";
            value[20, 1] = "安徽";
            value[21, 0] = "21";
            value[21, 1] = "江西";
            value[22, 0] = "22";
            value[22, 1] = "河南";
            value[23, 0] = "23";
            value[23, 1] = "湖南";
            value[24, 0] = "24";
            value[24, 1] = "云南";
            value[25, 0] = "25";
            value[25, 1] = "贵州";
            value[26, 0] = "26";
            value[26, 1] = "青海";
            value[27, 0] = "27";
            value[27, 1] = "西藏";
            value[28, 0] = "28";
            value[28, 1] = "新疆";
            value[29, 0] = "29";
            value[29, 1] = "陕西";
            value[30, 0] = "30";
            value[30, 1] = "甘肃";
            value[31, 0] = "31";
            value[31, 1] = "宁夏";
            value[32, 0] = "32";
            value[32, 1] = "山西";


            int i;
            // An empty code means the name is looked up and its code filled in; otherwise the code
            // is looked up and its name filled in. For example, "03" matches row 3 and sets the
            // name to "广东". If nothing matches, the other value is left as it was.
            if (strRegionNo == "")
            {
                for (i = 1; i < 40; i++)
                {
                    if (value[i, 1] == strRegionName)
                    {
                        strRegionNo = value[i, 0];
                        return;
                    }

                }
            }
            else
            {
                for (i = 1; i < 40; i++)
                {
                    if (value[i, 0] == strRegionNo)
                    {
                        strRegionName = value[i, 1];
                        return;
                    }
                }

            }
        }


        #endregion


        #region IDBInfo的实现


        /// <summary>
        /// The body is empty, so the constructor's call to it has no effect.
        /// </summary>
        private void IniDBInfo()
        {
        }

        #endregion


        /// <summary>
        /// Joins twelve DogInfo fields with the "яя" separator in a fixed order. That order defines
        /// the position of each field for whatever splits the string, and a null dogInfo makes this
        /// throw.
        /// </summary>
        private string GetLinkString()
        {
            string strLinkString;
            string tempTopStr = AppUtils.IsTopEdition() ? "1" : "TR";

            // The registration flag is compared with "1" in the top edition and with "TR"
            // otherwise; a match gives "01" and anything else gives "00".
            string tempstr = (this.dogInfo.strRegFlag == tempTopStr) ? "01" : "00";
            strLinkString = dogInfo.strDogID + "яя";

            strLinkString = strLinkString + dogInfo.strDogType + "яя";
            strLinkString = strLinkString + dogInfo.strDogRegionCode + "яя";
            strLinkString = strLinkString + dogInfo.strIpLimit + "яя";
            strLinkString = strLinkString + dogInfo.strRegClientName + "яя";
            // Every "T" is removed from both dates, so a marker that was never stripped does not
            // reach the string.
            strLinkString = strLinkString + dogInfo.strFirstUseDate.Replace("T", "") + "яя";
            strLinkString = strLinkString + dogInfo.strRegDate.Replace("T", "") + "яя";
            strLinkString = strLinkString + tempstr + "яя";
            strLinkString = strLinkString + dogInfo.strUserCardNo + "яя";
            strLinkString = strLinkString + dogInfo.strBrainPower + "яя";
            strLinkString = strLinkString + dogInfo.intDogUserCount.ToString() + "яя";
            // The last field has no trailing separator.
            strLinkString += dogInfo.intAccountNumber.ToString();

            return strLinkString;
        }



        private void WriteDogFirstUseDate(string strNowDate, int intDogSymbol)
        {
            Dog_Base dogTemp = null;
            // Writes only for product name "fznet2" with symbol 201; every other combination does
            // nothing. dogTemp is passed as null and replaced inside the callee.
            if (_strProductName == "fznet2")
            {
                switch (intDogSymbol)
                {
                    case 201:
                        WriteFirstUseDateForHaspProNew(strNowDate, intDogSymbol, dogTemp);
                        break;
                    default:
                        break;
                }
            }
        }
        private void WriteFirstUseDateForHaspProNew(string strNowDate, int intDogSymbol, Dog_Base dogTemp)
        {


            // Maps the symbol back to its product number. An unmapped symbol gives "", and GetPW
            // then throws KeyNotFoundException.
            string pno = GetProductNo(intDogSymbol);
            // Opens a fresh key object for the write instead of reusing dog. It writes "1"
            // followed by the date, with 82 as the second argument.
            dogTemp = new Dog_HaspProNew(pno,GetPW(pno));
            (dogTemp as Dog_HaspProNew).WriteDog(string.Format("1{0}", strNowDate), 82);
        }

        /// <summary>
        /// xiwa2加密狗验证
        /// </summary>
        /// <returns></returns>
        public DogInfo GetXIWA2Dog()
        {
            // Returns the key information only when the symbol is 102 and returns null otherwise.
            // dog must already be set, or this line throws.
            if (dog.dogInfo.intDogSymbol == 102)  //Hasp New
            {
                return dog.dogInfo;
            }

            return null;
        }

        public void test()
        {
        }
        #region 增加BPL-WQ的加密狗

         /// <summary>
         /// Each dictionary holds one entry under product number "501": a password, type code 201
         /// and product keyword "fznet2". All three must share the same keys, because the lookups
         /// below index them with each other's keys.
         /// </summary>
         private void iniHPNDictionary()
        {
            //产品编码@密码的对应词典
            _HPNpd = new Dictionary<string, string>();
            _HPNpd.Add("501", "<DOG_PASSWORD>");

            //加密锁类型代码对应词典@加密锁类型代码
            _HPNrts = new Dictionary<string, int>();
            _HPNrts.Add("501", 201);//Hasp Pro New

            //Haspkey 产品编码@产品关键字
            _HPNProduct = new Dictionary<string, string>();
            _HPNProduct.Add("501", "fznet2");
        }
        /// <summary>
        /// 通过productNo取得密码
        /// </summary>
        /// <param name="ProductNo"></param>
        /// <returns></returns>
        private string GetPW(string ProductNo)
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered product
            // number.
            return _HPNpd[ProductNo];
        }
        /// <summary>
        /// 通过dogSymbol获得ProductNo
        /// </summary>
        /// <param name="dogsymbol"></param>
        /// <returns></returns>
        private string GetProductNo(int dogsymbol)
        {
            // Linear search by value that returns the first key whose code matches, or "" when
            // none does.
            foreach (string s in _HPNrts.Keys)
            {
                if (_HPNrts[s] == dogsymbol)
                {
                    return s;
                }
            }
            return "";
        }
        /// <summary>
        /// 获得产品编码列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetProductNoList()
        {
            List<string> list = new List<string>();
            foreach (string s in _HPNrts.Keys)
            {
                // Every key in _HPNrts must also be in _HPNProduct, or the indexer throws.
                if (_HPNProduct[s] == _strProductName)
                {
                    list.Add(s);
                }
            }
            return list;

        }
        private bool CompareDogType(string ProductNo)
        {
            if (ProductNo == "501")
                return true;
            return true;
        }

        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReadWriteDog(string strProductName, string strDBName)
        {
            //产品代码
            _strProductName = strProductName;
            //数据库名称
            _strDBName = strDBName;

            //for HaspProNew
            iniHPNDictionary();

            // IniDog depends on the dictionaries built just above.
            IniDog();

            // IniDBInfo runs only when the key symbol is not -1.
            if (dogInfo.intDogSymbol != -1)
            {
                IniDBInfo();
            }
        }

        /// <summary>
        /// Builds the dictionaries but never reads a key, so dogInfo and dog stay null.
        /// GetLinkString and GetXIWA2Dog then throw on this instance.
        /// </summary>
        public ReadWriteDog()
        {
            _strProductName = "";
            _strDBName = "";
            iniHPNDictionary();
        }

        #endregion
    }
}
