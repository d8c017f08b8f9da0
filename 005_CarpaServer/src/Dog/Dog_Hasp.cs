/*
 * Reads and writes the two data files of a HASP key through the Hasp API. Both methods follow the
 * same order: log in with the vendor code as a NotRemote feature, open the Main or License file,
 * read it whole, then log out. A failed step logs out and returns a negative code. The constructor
 * calls ReadGog at once, which fills the inherited dogInfo from fixed character positions and sets
 * intDogSymbol to 1 only when every step succeeds. WriteDog rewrites a file by splicing new text
 * into the bytes just read and writing the full length back.
 */
using System;
using System.Text;
using System.Data;
using CarpaServer.GiveBill;


namespace CarpaServer.Dog
{
    /// <summary>
    /// HASP 硬件加密锁
    /// </summary>
    class Dog_Hasp : Dog_Base
    {
        /// <summary>
        /// Turned into bytes with Encoding.Default and passed to every Login call.
        /// </summary>
        private const string VENDORCODE = "YOUR_HASP_VENDOR_CODE";

        private const string DOG_HEAD = "6108";
        /// <summary>
        /// Byte sizes read and written for the Main and License files; the fields ReadGog takes
        /// from the Main file end exactly at MAIN_LEN.
        /// </summary>
        private const int MAIN_LEN = 48;
        private const int LICENSE_LEN = 64;

        /// <summary>
        /// Part 0 targets the Main file and any other value the License file. Returns 0 on success,
        /// -1 when login fails or any exception is thrown, -2 when the file is not logged in, -3 on
        /// a failed read and -4 on a failed write.
        /// </summary>
        public int WriteDog(string Content, int Offset, int Part)
        {
            try
            {
                HaspFeature feature = HaspFeature.ProgNumDefault;
                FeatureOptions fopt = FeatureOptions.NotRemote;

                feature.SetOptions(fopt, FeatureOptions.Default);
                feature.HasOption(fopt);

                Hasp hasp = new Hasp(feature);

                byte[] vendorCode = System.Text.Encoding.Default.GetBytes(VENDORCODE);

                HaspStatus status = hasp.Login(vendorCode);
                if (status != HaspStatus.StatusOk)
                    return -1;

                HaspFile haspFile;
                if (Part == 0)
                {
                    haspFile = hasp.GetFile(HaspFileId.Main);
                    if (haspFile.IsLoggedIn() == false)
                    {
                        hasp.Logout();
                        return -2;
                    }

                    byte[] readBuf = new byte[MAIN_LEN];

                    status = haspFile.Read(readBuf, 0, MAIN_LEN);
                    if (status != HaspStatus.StatusOk)
                    {
                        hasp.Logout();
                        return -3;
                    }

                    string read = System.Text.Encoding.Default.GetString(readBuf);
                    // Keeps the text around the target range and overwrites Content.Length
                    // characters. For example, Offset 20 and Content "0005" keep characters 0 to
                    // 19, insert four, and keep the 24 characters from 24 to 47, so the length
                    // stays 48. If Offset plus Content.Length exceeds 48, Substring throws and the
                    // outer catch returns -1.
                    read = read.Substring(0, Offset) + Content + read.Substring(Offset + Content.Length, MAIN_LEN - Offset - Content.Length);
                    readBuf = System.Text.Encoding.Default.GetBytes(read);

                    // Writes back the whole file rather than only the changed range.
                    status = haspFile.Write(readBuf, 0, MAIN_LEN);
                    if (status != HaspStatus.StatusOk)
                    {
                        hasp.Logout();
                        return -4;
                    }
                }
                else
                {
                    haspFile = hasp.GetFile(HaspFileId.License);
                    if (haspFile.IsLoggedIn() == false)
                    {
                        hasp.Logout();
                        return -2;
                    }

                    byte[] readBuf = new byte[LICENSE_LEN];

                    status = haspFile.Read(readBuf, 0, LICENSE_LEN);
                    if (status != HaspStatus.StatusOk)
                    {
                        hasp.Logout();
                        return -3;
                    }

                    string read = System.Text.Encoding.Default.GetString(readBuf);
                    // Same splice as the Main branch, bounded by LICENSE_LEN.
                    read = read.Substring(0, Offset) + Content + read.Substring(Offset + Content.Length, LICENSE_LEN - Offset - Content.Length);
                    readBuf = System.Text.Encoding.Default.GetBytes(read);

                    status = haspFile.Write(readBuf, 0, LICENSE_LEN);
                    if (status != HaspStatus.StatusOk)
                    {
                        hasp.Logout();
                        return -4;
                    }
                }

                // Errors from Logout are ignored, so a successful write still returns 0.
                try
                {
                    hasp.Logout();
                }
                catch
                { 
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 and sets intDogSymbol to 1 only after both files were read and parsed. Every
        /// failure returns -1 and leaves intDogSymbol at the -1 set on entry.
        /// </summary>
        protected override int ReadGog()
        {
            dogInfo.intDogSymbol = -1;
            try
            {
                HaspFeature feature = HaspFeature.ProgNumDefault;
                FeatureOptions fopt = FeatureOptions.NotRemote;

                feature.SetOptions(fopt, FeatureOptions.Default);
                feature.HasOption(fopt);

                Hasp hasp = new Hasp(feature);

                byte[] vendorCode = System.Text.Encoding.Default.GetBytes(VENDORCODE);

                HaspStatus status = hasp.Login(vendorCode);
                if (status != HaspStatus.StatusOk)
                    return -1;

                string sessionInfo = null;//获得加密锁相关信息
                // The key info is fetched only as a check, and a failure here ends the read.
                status = hasp.GetSessionInfo(Hasp.KeyInfo, ref sessionInfo);
                if (status != HaspStatus.StatusOk)
                {
                    hasp.Logout();
                    return -1;
                }

                HaspFile haspFile = hasp.GetFile(HaspFileId.Main);
                if (haspFile.IsLoggedIn() == false)
                {
                    hasp.Logout();
                    return -1;
                }

                byte[] readBuf = new byte[MAIN_LEN];

                status = haspFile.Read(readBuf, 0, MAIN_LEN);
                if (status != HaspStatus.StatusOk)
                {
                    hasp.Logout();
                    return -1;
                }

                string read = System.Text.Encoding.Default.GetString(readBuf);

                // Positions count characters of the decoded text: 4 to 11 are the ID, 12 to 13 the
                // type, 20 to 23 the use count, 24 to 36 the card number, and 37 to 47 the
                // first-use date, which ends at MAIN_LEN. Characters 0 to 3 and 14 to 19 are not
                // read here. A non-numeric count makes ToInt32 throw, which the catch turns into
                // -1.
                dogInfo.strDogID = read.Substring(4, 8);                            //加密锁ID            8位
                dogInfo.strDogType = read.Substring(12, 2);                         //加密锁类型          2位
                dogInfo.intDogUserCount = System.Convert.ToInt32(read.Substring(20, 4));//加密锁总共使用次数  4位
                dogInfo.strUserCardNo = read.Substring(24, 13);                     //用户卡号            13位
                dogInfo.strFirstUseDate = read.Substring(37, 11);                   //加密锁首次使用时间  11位

                // The registration date is not read from the key and is always left empty.
                dogInfo.strRegDate = "";

                haspFile = hasp.GetFile(HaspFileId.License);
                if (haspFile.IsLoggedIn() == false)
                {
                    hasp.Logout();
                    return -1;
                }

                readBuf = new byte[LICENSE_LEN];

                status = haspFile.Read(readBuf, 0, LICENSE_LEN);
                if (status != HaspStatus.StatusOk)
                {
                    hasp.Logout();
                    return -1;
                }

                read = System.Text.Encoding.Default.GetString(readBuf);

                // The client name is everything before the last four characters; with a
                // 64-character decode that is characters 0 to 59, the region is 60 to 61 and the
                // flag 62 to 63.
                dogInfo.strRegClientName = read.Substring(0, read.Length - 4);      //客户全称   不定长
                dogInfo.strDogRegionCode = read.Substring(read.Length - 4, 2);      //加密锁区域 2位
                dogInfo.strRegFlag = read.Substring(read.Length - 2, 2);            //加密锁标志 2位

                try
                {
                    hasp.Logout();
                }
                catch
                {
                }
            }
            catch
            {
                return -1;
            }

            dogInfo.intDogSymbol = 1;
            return 0;
        }
        /// <summary>
        /// Reading happens during construction and its return code is discarded, so callers learn
        /// the result from dogInfo.intDogSymbol.
        /// </summary>
        public Dog_Hasp()
        {
            dogInfo = new DogInfo();
            ReadGog();
        } 
      
        private enum RegionId
        {
            None = 0,
            Main = 65520,
            License = 65522,
            ReadWrite = 65524,
            ReadOnly = 65525,
        }

    }
}
