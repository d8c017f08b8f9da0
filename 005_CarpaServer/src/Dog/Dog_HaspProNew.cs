/*
 * Reads a HASP dongle through AladdinDogClient on construction and parses fixed byte ranges of its
 * read-only and read-write strings into the inherited dogInfo, whose intDogSymbol ends as 5 on
 * success and -1 on an early return. WriteDog splices new content into the cached read-write
 * string at a byte offset and writes the whole string back. Every read and write opens a fresh
 * client with the stored product type and password, so those two fields must be set before ReadGog
 * runs.
 */
using System;
using Carpa.Manage.Dog;

namespace CarpaServer.Dog
{
    #region HASPPRO加密狗
    /// <summary>
    /// HASPPRO加密狗
    /// </summary>
    internal class Dog_HaspProNew : Dog_Base, IDisposable
    {
        /// <summary>
        /// Product type and password passed to every AladdinDogClient this class creates.
        /// </summary>
        private string _ProductType;
        private string _ProductPassword;

        /// <summary>
        /// Trimmed dongle contents from the last ReadGog; WriteDog splices into _ReadWriteString
        /// but does not store the result back into it.
        /// </summary>
        private string _ReadOnlyString;
        private string _ReadWriteString;

        // ------------------------------------------------------------------------
        // 通过Key写数据到狗
        public int WriteDog(String Content, int Offset)
        {
            if (_ReadWriteString == "")
            {
                return -1;
            }
            string strReadWrite;
            // Byte-based splice that keeps the length: with a 120-byte string, Offset 62 and a
            // 20-byte Content, bytes 0-61 are kept, the 20 new bytes follow, and the tail starts
            // at byte 82 with 120-20-62 = 38 bytes, giving 120 bytes again.
            strReadWrite = AppUtils.SubstringByByte(_ReadWriteString, 0, Offset) + Content + AppUtils.SubstringByByte(_ReadWriteString, Offset + AppUtils.StrLengthByByte(Content), AppUtils.StrLengthByByte(_ReadWriteString) - AppUtils.StrLengthByByte(Content) - Offset);
            // 写加密狗
            DogWriteRWByProductType(strReadWrite);
            return 0;
        }

        protected override int ReadGog()
        {
            // Set first so an early return leaves the info marked as not read.
            dogInfo.intDogSymbol = -1;
            try
            {
                ///  读加密狗,数据存放于ReadOnlyString及ReadWriteString
                _ReadOnlyString = DogReadROByProductType().Trim();
                _ReadWriteString = DogReadRWByProductType().Trim();
            }
            catch (Exception)
            {
                return -1;
            }
            // Either part being empty counts as a failed read.
            if (_ReadOnlyString == "" || _ReadWriteString == "")
            {
                return -1;
            }
            // Read-only layout: ID at bytes 12-21, type at 30-31, user count at 4-7, allowed
            // logins at 50-51; NUL padding is stripped, and the ID passes through Int64 so leading
            // zeros drop, e.g. "0000012345" becomes "12345". These conversions sit outside the
            // try, so a non-numeric field throws to the caller.
            dogInfo.strDogID = System.Convert.ToInt64(AppUtils.SubstringByByte(_ReadOnlyString, 12, 10).Replace("\0", "")).ToString();
            dogInfo.strDogType = AppUtils.SubstringByByte(_ReadOnlyString, 30, 2).Replace("\0", "");
            dogInfo.intDogUserCount = System.Convert.ToInt32(AppUtils.SubstringByByte(_ReadOnlyString, 4, 4).Replace("\0", ""));
            dogInfo.intAccountNumber = System.Convert.ToInt32(AppUtils.SubstringByByte(_ReadOnlyString, 50, 2).Replace("\0", ""));
            // Read-write layout: client name 0-59, region code 60-61, card number 62-81, first-use
            // date 83-92, registration flag 93-94, registration date 95-104.
            dogInfo.strUserCardNo = AppUtils.SubstringByByte(_ReadWriteString, 62, 20).Replace("\0", "");
            dogInfo.strFirstUseDate = AppUtils.SubstringByByte(_ReadWriteString, 83, 10).Replace("\0", "");

            // The "T" prefix is added only to a non-empty date, so an unset date stays "".
            if (dogInfo.strFirstUseDate != "")
            {
                dogInfo.strFirstUseDate = String.Format("T{0}", dogInfo.strFirstUseDate);
            }
            dogInfo.strRegClientName = AppUtils.SubstringByByte(_ReadWriteString, 0, 60).Replace("\0", "");
            dogInfo.strRegDate = AppUtils.SubstringByByte(_ReadWriteString, 95, 10).Replace("\0", "");
            if (dogInfo.strRegDate != "")
            {
                dogInfo.strRegDate = String.Format("T{0}", dogInfo.strRegDate);
            }

            dogInfo.strDogRegionCode = AppUtils.SubstringByByte(_ReadWriteString, 60, 2).Replace("\0", "");
            dogInfo.strRegFlag = AppUtils.SubstringByByte(_ReadWriteString, 93, 2).Replace("\0", "");
            dogInfo.intDogSymbol = 5; //5 表示正常加密狗
            return 0;
        }

        /// <summary>
        /// 读取加密狗信息
        /// </summary>
        /// <param name="ProductType"></param>
        /// <param name="ProductPassword"></param>
        public Dog_HaspProNew(string ProductType, string ProductPassword)
        {
            this._ProductType = ProductType;
            this._ProductPassword = ProductPassword;
            // dogInfo must exist before ReadGog writes into it, and the credentials above must
            // already be stored because ReadGog opens clients with them.
            dogInfo = new DogInfo();
            this.ReadGog();
        }
        #region IDisposable 成员

        void IDisposable.Dispose()
        {
        }

        #endregion
        /// <summary>
        /// 写加密狗数据
        /// </summary>
        /// <param name="content"></param>
        private void DogWriteRWByProductType(string content)
        {
            AladdinBase.AladdinDogClient ak = new AladdinBase.AladdinDogClient(_ProductType, _ProductPassword);
            ak.WriteRW(content);
        }

        /// <summary>
        /// 读加密狗数据
        /// </summary>
        /// <returns></returns>
        private string DogReadRWByProductType()
        {
            AladdinBase.AladdinDogClient ak = new AladdinBase.AladdinDogClient(_ProductType, _ProductPassword);
            return ak.ReadRW();

        }

        /// <summary>
        /// 读加密狗数据
        /// </summary>
        /// <returns></returns>
        private string DogReadROByProductType()
        {
            AladdinBase.AladdinDogClient ak = new AladdinBase.AladdinDogClient(_ProductType, _ProductPassword);
            return ak.ReadRO();
        }
    }
    /// <summary>
    /// 加密狗信息类。
    /// </summary>
    public class DogInfo : ICloneable
    {
        public string strDogRegionName;
        public string strDogRegionCode;

        public string strDogID;

        public string strDogType;

        public string strFirstUseDate;
        public string strRegDate;

        public string strUserCardNo;
        /// <summary>
        /// 证书号（授权库证书信息的 CertCode）
        /// </summary>
        public string CentificateNo;
        /// <summary>
        /// 字符串处理使用null和""表示
        /// </summary>
        public string strRegClientName;

        public string strRegFlag;
        public string strBrainPower;
        public string strIpLimit;

        /// <summary>
        /// 允许登录个数
        /// </summary>
        public int intAccountNumber;
        public int intDogUserCount;
        /// <summary>
        /// intDogSymbol的合法性检验
        /// 5 正常加密狗
        /// 6 过期加密狗
        /// 7 非法加密狗
        /// </summary>
        public int intDogSymbol;

        public int validFlag;



        /// <summary>
        /// 构造函数
        /// </summary>
        public DogInfo()
        {
            strDogID = "";
            strDogType = "";
            strUserCardNo = "";
            CentificateNo = "";

            strRegClientName = "";

            strRegFlag = "";

            strDogRegionName = "";
            strDogRegionCode = "";

            strFirstUseDate = "";

            strRegDate = "";

            strBrainPower = "00";
            strIpLimit = "01";

            intAccountNumber = 2;
            intDogUserCount = 0;
            // -1 means no successful read yet; ReadGog sets 5 after parsing.
            intDogSymbol = -1;
        }

        #region ICloneable 成员

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public DogInfo Clone()
        {
            // A shallow copy suffices here: every field is a string or an int, so the clone shares
            // nothing mutable with the original.
            return (DogInfo)this.MemberwiseClone();
        }

        #endregion
    }
    #endregion
}
