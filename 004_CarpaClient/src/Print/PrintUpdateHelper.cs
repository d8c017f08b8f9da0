/*
 * Decides whether a browser-hosted print component and its report support need installing,
 * remembers for each version whether the user silenced the update prompt, and sends the browser to
 * the setup download. IsRepotNeedUpdate first probes for the ActiveX component through
 * IsSetupPrint, and only then asks the nested BelnoRelAction whether reports are installed. The
 * prompt state lives in one line of isolated storage that IsShowPrintUpdateMsg and writeConfig
 * both read through ReadConfig. That line holds records of five semicolon-terminated fields:
 * product name, full version, m-version, isTop and the show-again flag.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Collections;
using CarpaServer.Proxy;


namespace CarpaClient.Print
{
    public class PrintUpdateHelper
    {
        public static bool IsRepotNeedUpdate()
        {
            // Without the component this returns false, so a missing print component is not
            // reported as a report update; only an installed component with no report install
            // yields true.
            if (IsSetupPrint())
            {
                BelnoRelAction print = ObjFty.NewT<BelnoRelAction>();
                return !print.IsInstallReport(); 
            }
            return false;
        }

        /// <summary>
        /// 检查是否显示出更新提示框
        /// </summary>
        public static bool IsShowPrintUpdateMsg(IHashObject data)
        {
            string configStr = ReadConfig();
            // ReadConfig returns an empty string when the file can't be opened or read, so a first
            // run shows the prompt.
            if (configStr == "") return true;
            string[] dataArr = configStr.Split(';');
            string productName, fullVersion, mVersion, isTop, isshow;
            // Steps five fields per record. A stored line 'P;9;2;1;false;' splits into six items,
            // the last one empty after the trailing ';', so Length-1 is 5 and only i=0 is visited.
            for (int i = 0; i < dataArr.Length-1; i += 5)
            {
                productName = dataArr[i];
                fullVersion = dataArr[i + 1];
                mVersion = dataArr[i + 2];
                isTop = dataArr[i + 3];
                isshow = dataArr[i + 4];
                // A record matches only when all four keys equal the incoming values as strings;
                // its stored flag then decides, and 'false' in any letter case means show the
                // prompt while anything else means hide it.
                if (productName == data["productName"].ToString() &&
                    fullVersion == data["fullversion"].ToString() &&
                    mVersion == data["mversion"].ToString() &&
                    isTop == data["isTop"].ToString())
                    return isshow.ToLower() == "false";
            }
            // No matching record means this version was never answered, so the prompt is shown.
            return true;
        }

        /// <summary>
        /// Rebuilds the whole line: the record whose four keys match data is replaced in place by
        /// writeItem, the others are copied unchanged, and a new record is appended when none
        /// matched.
        /// </summary>
        public static void writeConfig(IHashObject data)
        {
            // Stays true until a matching record is replaced; still true after the loop means
            // writeItem has to be appended.
            bool hasData = true;
            // Uses the same five-field layout that IsShowPrintUpdateMsg parses; isShowAgain is
            // read through GetValue, the four keys through the indexer.
            string writeItem = data["productName"].ToString() + ";" +
                                      data["fullversion"].ToString() + ";" +
                                      data["mversion"].ToString() + ";" +
                                      data["isTop"].ToString() + ";" +
                                      data.GetValue<string>("isShowAgain") + ";";

            string configStr = ReadConfig();
            string writeConfigStr = string.Empty;

            if (!string.IsNullOrEmpty(configStr))
            {
                string[] dataArr = configStr.Split(';');
                string productName, fullVersion, mVersion, isTop;

                for (int i = 0; i < dataArr.Length - 1; i += 5)
                {
                    productName = dataArr[i];
                    fullVersion = dataArr[i + 1];
                    mVersion = dataArr[i + 2];
                    isTop = dataArr[i + 3];
                    if (productName == data["productName"].ToString() &&
                        fullVersion == data["fullversion"].ToString() &&
                        mVersion == data["mversion"].ToString() &&
                        isTop == data["isTop"].ToString())
                    {
                        writeConfigStr += writeItem;
                        hasData = false;
                    }
                    else
                        writeConfigStr += productName + ";" +
                                          fullVersion + ";" +
                                          mVersion + ";" +
                                          isTop + ";" +
                                          dataArr[i + 4] + ";";
                }

                if (hasData)
                    writeConfigStr += writeItem;
            }
            else
                writeConfigStr = writeItem;

            System.IO.IsolatedStorage.IsolatedStorageFile userStore = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication();
            // FileMode.Create truncates any existing file, so the rebuilt line replaces the old
            // content entirely.
            System.IO.Stream writeStream = new System.IO.IsolatedStorage.IsolatedStorageFileStream("updatePrintConfig.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write, userStore);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(writeStream);
            // Written as a single line because ReadConfig reads back only the first line.
            writer.WriteLine(writeConfigStr);
            writer.Close();
            writeStream.Close();
        }
        
        /// <summary>
        /// The target is resolved against Application.Current.Host.Source, so '../setup/' points to
        /// a setup folder one level above the folder holding the application package. With showmsg
        /// set, navigation waits until the user confirms the dialog.
        /// </summary>
        public static void DownloadPrint(bool showmsg)
        {
            if (showmsg)
                MessageBoxConfirm.ConfirmOk("打印管理器下载\n", delegate() { 
                       HtmlPage.Window.Navigate(new Uri(Application.Current.Host.Source, "../setup/任我行终极打印.exe")); 
                });
            else
                HtmlPage.Window.Navigate(new Uri(Application.Current.Host.Source, "../setup/任我行终极打印.exe")); 
        }

        /// <summary>
        /// Any exception, such as the file not existing yet, is swallowed and turned into an empty
        /// string, which callers treat as having no stored records.
        /// </summary>
        private static string ReadConfig()
        {
            try
            {
                System.IO.IsolatedStorage.IsolatedStorageFile userStore = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication();
                System.IO.Stream readStream = new System.IO.IsolatedStorage.IsolatedStorageFileStream("updatePrintConfig.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read, userStore);
                System.IO.TextReader reader = new System.IO.StreamReader(readStream);
                string config = reader.ReadLine();
                reader.Close();
                readStream.Close();
                return config;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Exposes ReportAction's install check to the static helpers; IsInstallReport runs
        /// DoInitialize itself before asking the base, so an instance fresh from ObjFty.NewT can be
        /// queried directly.
        /// </summary>
        public class BelnoRelAction : ReportAction
        {
            protected override void DoInitialize()
            {
                base.DoInitialize();
            }

            public bool IsInstallReport()
            {
                DoInitialize();
                return base.IsInstallReport();
            }
        }

        public static HtmlElement CreateOcx(string clsid)
        {
            return Galbenia.Windows.Controls.BrowserUtils.CreateOcx(clsid);
        }

        /// <summary>
        /// Creates the ActiveX object for the given class id and treats a non-null Version property
        /// as proof that the component is installed.
        /// </summary>
        public static bool IsSetupPrint()
        {
            ScriptObject o = CreateOcx("803B18D2-97FA-4346-B82A-775F65D09A4D");
            return o.GetProperty("Version") != null;
        }
    }
}
