/*
 * Hosts a COM-visible Windows Forms dialog that a browser page opens to load an Excel sheet, check
 * it against an XML column config, post it to a server and write the per-row results back into the
 * workbook. A page calls send first. send stores the server address, timeout and request prefixes,
 * reads the XmlConfig and opens the form modally through show. Choosing a file runs LoadExcel,
 * which fills the DataSet ds and the grid and builds requestString. The import button validates ds
 * with FilterData, sends requestString on a worker thread, and then UpdateResult merges the
 * server's JSON reply into a result column at ordinal 0. The export button writes that first grid
 * column back into the source file, and the form fields that carry this state are reset when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Permissions;
using ImportAX.Model;
using System.IO;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using System.Data;
using System.Drawing;
using ImportAX.BLL;
using ImportAX.UnitClass;
using System.Threading;
using NPOI.SS.UserModel;
using Table = ImportAX.Model.Table;

namespace ImportAX
{
    /// <summary>
    /// Exposes the form to COM under a fixed ProgId and CLSID, and implements IObjectSafety so a
    /// host can query and set which scripting and initialization options the control reports.
    /// </summary>
    [ComVisible(true),
    ProgId("ImportAX.ImportActiveX"),
    Guid("0B9BF056-1A9B-4F9F-9DE8-F883B62C4FE8")]
    public class ImportActiveX : Form, IObjectSafety
    {
        #region 实现IObjectSafety类
        /// <summary>
        /// Returned to pages by GetVersion. RegisterClass also opens the InprocServer32 subkey of
        /// this name, so the value has to match the version subkey that registration created.
        /// </summary>
        public const string VersionNumber = "1.0.0.72";        
        //enable ActiveX run on trust and un-trust arrived domain  
        #region Constants
        private const string _IID_IDispatch = "{00020400-0000-0000-C000-000000000046}";
        private const string _IID_IDispatchEx = "{a6ef9860-c720-11d0-9337-00a0c90dcaa9}";
        private const string _IID_IPersistStorage = "{0000010A-0000-0000-C000-000000000046}";
        private const string _IID_IPersistStream = "{00000109-0000-0000-C000-000000000046}";
        private const string _IID_IPersistPropertyBag = "{37D84F60-42CB-11CE-8135-00AA004BB851}";
        /// <summary>
        /// Bit flags combined into pdwSupportedOptions: 1 for untrusted callers and 2 for untrusted
        /// data, so both together give 3.
        /// </summary>
        private const Int32 INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const Int32 INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
        /// <summary>
        /// HRESULT values returned by the two IObjectSafety methods. E_FAIL is the starting value
        /// and remains the result when a SetInterfaceSafetyOptions request does not match.
        /// </summary>
        private const Int32 S_OK = 0;
        private const Int32 E_FAIL = unchecked((Int32)0x80004005);
        private const Int32 E_NOINTERFACE = unchecked((Int32)0x80004002);
        #endregion
        /// <summary>
        /// Both flags start true and nothing in this class assigns them again, so every known
        /// interface ID gets its option bit reported as enabled.
        /// </summary>
        private bool _fSafeForScripting = true;
        private bool _fSafeForInitializing = true;
        #region 注册与反注册
        ///<summary>
        ///注册本文件的一些必须的信息
        ///</summary>
        ///<param name="key">需要注册的应用程序在注册表CLASSES_ROOT\CLSID\{GUID}的GUID</param>
        [ComRegisterFunctionAttribute]
        public static void RegisterClass(string key)
        {
            // The key arrives with the HKEY_CLASSES_ROOT prefix. Stripping it leaves a path
            // relative to Registry.ClassesRoot, such as CLSID\{guid}.
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");
            //打开注册表子项.
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
            //获取默认的组件
            RegistryKey ctrl = regKey.CreateSubKey("Control");
            // The Control subkey is only created, with no values, and then closed at once.
            ctrl.Close();
            //获取包含有关mscoree.dll信息的子项。
            RegistryKey inprocServer32 = regKey.OpenSubKey("InprocServer32", true);
            //指定所有类型的承载环境都可以加载的程序集codebase
            inprocServer32.SetValue("CodeBase", System.Reflection.Assembly.GetExecutingAssembly().CodeBase);

            //获取特定版本的公共语言运行时实现类信息的子项
            RegistryKey verKey = inprocServer32.OpenSubKey(ImportActiveX.VersionNumber, true);
            //指定类的程序集的代码库
            verKey.SetValue("CodeBase", System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            verKey.Close();

            inprocServer32.Close();
            regKey.Close();
        }
        ///<summary>
        ///卸载本文件的一些必须的信息
        ///</summary>
        ///<param name="key">需要卸载的应用程序在注册表CLASSES_ROOT\CLSID\{GUID}的GUID</param>
        [ComUnregisterFunctionAttribute]
        public static void UnregisterClass(string key)
        {
            // Same prefix strip as RegisterClass, so the path resolves under ClassesRoot.
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");

            //打开HKCR\CLSID下的组件注册表子项
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
            //删除命名为Control的注册表子项和"InprocServer32"注册表子项下的所有子项及键值
            regKey.DeleteSubKey("Control", false);
            // DeleteSubKey with false tolerates a missing Control key. DeleteSubKeyTree removes
            // InprocServer32 together with its version subkey and both CodeBase values, and it
            // throws if that key is absent.
            regKey.DeleteSubKeyTree("InprocServer32");
            regKey.Close();
        }
        /// <summary>
        /// Answers for two groups of interfaces: the dispatch interfaces report the
        /// untrusted-caller bit, the persistence interfaces report the untrusted-data bit, and any
        /// other ID gets E_NOINTERFACE. The supported mask is set to both bits (3) before the
        /// switch, so it is filled in even for an unknown ID.
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, ref Int32 pdwSupportedOptions, ref Int32 pdwEnabledOptions)
        {
            Int32 hr = E_FAIL;
            // The "B" format wraps the ID in braces, so it can be compared as a string with the
            // constants above.
            String strGUID = riid.ToString("B");
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

            switch (strGUID)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    hr = S_OK;
                    // Cleared before the bit is set, so only this group's option is reported and
                    // nothing the caller passed in is carried over.
                    pdwEnabledOptions = 0;	//reset, fix a security issue
                    if (_fSafeForScripting)
                        pdwEnabledOptions |= INTERFACESAFE_FOR_UNTRUSTED_CALLER;
                    break;

                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    hr = S_OK;
                    pdwEnabledOptions = 0;	//reset, fix a security issue
                    if (_fSafeForInitializing)
                        pdwEnabledOptions |= INTERFACESAFE_FOR_UNTRUSTED_DATA;
                    break;

                default:
                    hr = E_NOINTERFACE;
                    break;
            }
            return hr;
        }
        /// <summary>
        /// Accepts a request only when the enabled bits, masked by dwOptionSetMask, are exactly the
        /// one bit this group supports. For example, mask 3 with enabled 1 gives 1 and succeeds for
        /// the dispatch group, while enabled 3 gives 3 and leaves E_FAIL.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, Int32 dwOptionSetMask, Int32 dwEnabledOptions)
        {
            Int32 hr = E_FAIL;
            String strGUID = riid.ToString("B");

            switch (strGUID)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_CALLER) &&
                        (_fSafeForScripting == true))
                        hr = S_OK;
                    break;

                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    // For the persistence group the masked value must be exactly 2; asking for
                    // both bits fails here too.
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_DATA) &&
                        (_fSafeForInitializing == true))
                        hr = S_OK;
                    break;

                default:
                    hr = E_NOINTERFACE;
                    break;
            }
            return hr;
        }
        #endregion
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private DataGridView dataGridView1;
        private Button BtnBrowser;
        private Button Excle;
        /// <summary>
        /// Full path of the chosen workbook. BtnBrowser_Click sets it, and the export button
        /// reopens it to write the results back.
        /// </summary>
        public string ExcelPath = String.Empty;
        private Label labelTitle;
        private Button btnImportResult;
        /// <summary>
        /// Cleared when an import starts and set once the results have been written to the
        /// workbook, so export runs once per import.
        /// </summary>
        public bool IsImportResult = false;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a fixed 800x599 layout: a read-only grid whose rows cannot be added, deleted or
        /// resized, Browse at the bottom left, and the template, export-result and import buttons
        /// at the bottom right. The export button starts hidden and is only shown by
        /// form_FormClosed of the progress dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportActiveX));
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.BtnBrowser = new System.Windows.Forms.Button();
            this.Excle = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnImportResult = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(708, 543);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "导入";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(18, 33);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(765, 504);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            // 
            // BtnBrowser
            // 
            this.BtnBrowser.BackColor = System.Drawing.Color.White;
            this.BtnBrowser.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnBrowser.Location = new System.Drawing.Point(10, 543);
            this.BtnBrowser.Name = "BtnBrowser";
            this.BtnBrowser.Size = new System.Drawing.Size(63, 23);
            this.BtnBrowser.TabIndex = 2;
            this.BtnBrowser.Text = "浏览...";
            this.BtnBrowser.UseVisualStyleBackColor = false;
            this.BtnBrowser.Click += new System.EventHandler(this.BtnBrowser_Click);
            // 
            // Excle
            // 
            this.Excle.BackColor = System.Drawing.Color.White;
            this.Excle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Excle.Location = new System.Drawing.Point(612, 543);
            this.Excle.Name = "Excle";
            this.Excle.Size = new System.Drawing.Size(75, 23);
            this.Excle.TabIndex = 3;
            this.Excle.Text = "生成模板";
            this.Excle.UseVisualStyleBackColor = false;
            this.Excle.Click += new System.EventHandler(this.BtnSaveExcle_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.Location = new System.Drawing.Point(14, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(0, 19);
            this.labelTitle.TabIndex = 4;
            // 
            // btnImportResult
            // 
            this.btnImportResult.BackColor = System.Drawing.Color.White;
            this.btnImportResult.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnImportResult.Location = new System.Drawing.Point(486, 543);
            this.btnImportResult.Name = "btnImportResult";
            this.btnImportResult.Size = new System.Drawing.Size(107, 23);
            this.btnImportResult.TabIndex = 6;
            this.btnImportResult.Text = "导出导入结果";
            this.btnImportResult.UseVisualStyleBackColor = false;
            this.btnImportResult.Visible = false;
            this.btnImportResult.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // ImportActiveX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ImportAX.Properties.Resources.background;
            this.ClientSize = new System.Drawing.Size(794, 571);
            this.Controls.Add(this.btnImportResult);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.Excle);
            this.Controls.Add(this.BtnBrowser);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 599);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 599);
            this.Name = "ImportActiveX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据导入工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportActiveX_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ImportActiveX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets a script read VersionNumber.
        /// </summary>
        public String GetVersion()
        {
            return VersionNumber;
        }

        /// <summary>
        /// Resolves fileName against the directory that holds this assembly and rejects any result
        /// outside it. The loop rebuilds the directory by joining every path segment except the
        /// last, each with a trailing separator, so C:\AX\ImportAX.dll gives C:\AX\. A name like
        /// ..\x.xml then normalizes to C:\x.xml, fails the prefix test and throws
        /// ArgumentException.
        /// </summary>
        private string GetConfigPath(string fileName)
        {
            string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string[] parts = location.Split(Path.DirectorySeparatorChar);
            string path = "";
            for (int i = 0; i < parts.Length - 1; i++)
            {
                path = path + parts[i] + Path.DirectorySeparatorChar;
            }
            string basePath = Path.GetFullPath(path);
            string fullPath = Path.GetFullPath(path + fileName);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("配置文件路径无效", "fileName");
            return fullPath;
        }

        /// <summary>
        /// Form-style body sent to the server. ConvertString and ConvertDataTable append to it, so
        /// it is set to null before each rebuild.
        /// </summary>
        private string requestString = null;
        /// <summary>
        /// configString and operParaString start as bare key prefixes. send appends the values, and
        /// the FormClosed handler restores the prefixes so a reopened form does not append twice.
        /// </summary>
        private string configString = "config=";
        private string operParaString = "sqlparams=";
        private string _currentExclePath = null;
        /// <summary>
        /// Characters forbidden in any cell, copied from the config when a file is chosen;
        /// FilterData checks each one separately.
        /// </summary>
        private string _filterString = null;
        private string _xmlName = null;
        DataSet ds = null;
        /// <summary>
        /// Validation text built by FilterData. button1_Click blocks sending whenever it is
        /// non-empty.
        /// </summary>
        string errorMessage = null;
        DALOper dalOper = new DALOper();
        XmlConfig xmlConfig = null;
        List<Table> tables = null;

        /// <summary>
        /// Entry point for the page: stores the server address, timeout and request prefixes,
        /// resolves and reads the XML config, and then blocks in show until the dialog closes.
        /// config is both deserialized as a Browser description for window sizing and appended raw
        /// to configString. An empty postPath only shows a message and opens nothing.
        /// </summary>
        public void send(string config,string xmlName, string postPath, int timeOut, string operPara)
        {
            if(postPath=="")
                MessageBox.Show("请求地址出错");
            else
            {
                dataOper = new DataOper();
                dataOper.uri = postPath;
                Browser b = Newtonsoft.Json.JsonConvert.DeserializeObject<Browser>(config);
                configString += config;
                if (!string.IsNullOrEmpty(operPara))
                    operParaString += operPara;
                // The import thread multiplies this value by 60 before handing it to DataOper, so
                // 10 becomes 600.
                Timeout = timeOut;
                // GetConfigPath throws for a name outside the assembly directory, and that happens
                // before the form is shown.
                _xmlName = GetConfigPath(xmlName);
                ReadXmlConfig();
                show(xmlConfig.ShowTitle, b);
            }
        }
        private int Timeout = 10;        
        /// <summary>
        /// Enlarges the fixed window to 814x614 for some browser user agents and to 810x614 on
        /// Windows 10 or 7, then sets the title and opens the form modally. The OS checks run after
        /// the browser checks, so on Windows 10 the 810 width wins even for IE 11.
        /// </summary>
        public void show(string name,Browser b)
        {            
            #region //判断浏览器版本
            if (b != null)
            {
                //判断IE11
                if (b.useragent != null && b.useragent.Contains("rv 11.0"))
                {
                    Size size = new Size(814, 614); //控件大小
                    this.ClientSize = size;         //设置窗体客户区大小
                    //设置控件大小
                    this.MaximumSize = size;
                    this.MinimumSize = size;
                }
                // Any agent matched by the previous test also contains "11.0", so both blocks can
                // run, each applying the same size.
                if (b.useragent != null && b.useragent.Contains("11.0"))
                {
                    Size size = new Size(814, 614); //控件大小
                    this.ClientSize = size;         //设置窗体客户区大小
                    //设置控件大小
                    this.MaximumSize = size;
                    this.MinimumSize = size;
                }
                // The name comparison is case-insensitive through ToLower, and the 9.0 version
                // test only applies when the name matches.
                if ((b.name != null && b.name.ToLower().Equals("microsoft internet explorer")))
                {
                    this.MaximizeBox = false;      //最大化
                    this.MinimizeBox = false;      //最小化
                    //判断IE9
                    if (b.version!=null && b.version.Equals("9.0"))
                    {
                        Size size = new Size(814, 614); //控件大小
                        this.ClientSize = size;         //设置窗体客户区大小
                        //设置控件大小
                        this.MaximumSize = size;
                        this.MinimumSize = size;
                    }
                }
            }
            //查看系统位数
            OperatingSystem os = Environment.OSVersion;
            string osVersion = os.VersionString;
            RegistryKey ComputerR = Registry.LocalMachine;
            RegistryKey runR = ComputerR.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion");
            // Either the OSVersion string or the ProductName value read from HKLM can identify
            // Windows 10.
            string regS = runR.GetValue("ProductName").ToString();
            runR.Close();
            if (osVersion.Contains("Microsoft Windows NT 10") || regS.Contains("Windows 10"))
            {
                Size size = new Size(810, 614); //控件大小
                this.ClientSize = size;         //设置窗体客户区大小
                //设置控件大小
                this.MaximumSize = size;
                this.MinimumSize = size;
            }
            else if (regS.Contains("Windows 7"))
            {
                Size size = new Size(810, 614); //控件大小
                this.ClientSize = size;         //设置窗体客户区大小
                //设置控件大小
                this.MaximumSize = size;
                this.MinimumSize = size;
            }
            #endregion
            //设置窗体标题
            labelTitle.Text = name;
            // ShowDialog blocks the caller of send until the form closes.
            ShowDialog();
        }

        /// <summary>
        /// Runs on the UI thread after the send: adds a result column, moves it to ordinal 0 and
        /// fills it from the reply, which GetResultData sorts first. Entry i of the sorted list is
        /// written to row i of the copy, so the reply is matched to the rows by position. Empty
        /// errmsg with returnid 0 means success, -1 is an import failure, -2 is a validation
        /// failure, and a message with 0 is shown as it is; any other pair leaves the default.
        /// </summary>
        private void UpdateResult()
        {
            DataColumn col = new DataColumn("导入结果");
            col.DataType = Type.GetType("System.String");
            // Rows that no reply entry maps to keep this two-space text.
            col.DefaultValue = "  ";
            // Adding the column to ds.Tables[0] makes button1_Click treat the data as already
            // imported on the next click.
            ds.Tables[0].Columns.Add(col);            
            List<ResultData> rd = GetResultData(result);
            ds.Tables[0].Columns["导入结果"].SetOrdinal(0);
            // The grid is bound to this copy, and the export button later casts it back to a
            // DataTable and reads column 0.
            DataTable newDS = ds.Tables[0].Copy();
            if (rd!=null && rd.Count > 0)
            {
                for (int i = 0; i < rd.Count; i++)
                {
                    if (rd[i].errmsg == "" && rd[i].returnid == 0)
                        newDS.Rows[i]["导入结果"] = "导入成功";
                    else if (rd[i].errmsg != "" && rd[i].returnid == -1)
                        newDS.Rows[i]["导入结果"] = "导入失败:"+rd[i].errmsg;
                    else if (rd[i].errmsg != "" && rd[i].returnid == 0)
                        newDS.Rows[i]["导入结果"] = rd[i].errmsg;
                    else if (rd[i].errmsg != "" && rd[i].returnid == -2)
                        newDS.Rows[i]["导入结果"] = "验证失败:" + rd[i].errmsg;
                }
                // Unbinding first makes the grid drop the columns of the previous table before the
                // copy is bound.
                dataGridView1.DataSource = null;
                dataGridView1.DataSource = newDS;
                DisOrder();
            }
        }

        /// <summary>
        /// 返回结果集
        /// </summary>
        /// <param name="result">后台返回的结果</param>
        /// <returns></returns>
        private List<ResultData> GetResultData(string result)
        {
            // Sorting with ResultDataComparer puts the entries into the order UpdateResult matches
            // against row indexes.
            List<ResultData> rd = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ResultData>>(result);
            rd.Sort(new ResultDataComparer());
            return rd;
        }
        DataOper dataOper = null;
        /// <summary>
        /// Raw reply filled by the worker thread through SendData's out parameter and read by
        /// UpdateResult after the thread invokes it.
        /// </summary>
        string result = "";

        /// <summary>
        /// Reads the first sheet of the chosen workbook into a new DataTable, checks its column
        /// count against the first configured table, binds it to the grid and rebuilds
        /// requestString. Row 0 supplies the column names. A result column from an earlier export
        /// is dropped and the count is reduced, so a file that already carries results still
        /// matches the template.
        /// </summary>
        private void LoadExcel()
        {
            ds = new DataSet();
            tables = dalOper.GetXmlTabel(_xmlName);
           
            if (dataGridView1.DataSource != null)
                dataGridView1.DataSource = null;
            // Configured columns in order; their Target names are passed to ConvertDataTable
            // together with the loaded table.
            List<ColumnData> columnsData = dalOper.GetXmlColumns(tables[0].Name);
            List<string> columnsTargetName = new List<string>();
            for (int i = 0; i < columnsData.Count;i++ )
            {
                columnsTargetName.Add(columnsData[i].Target);
            }
            //NPOI实现读取Excel 2003    
            FileStream fs = null;              
            IWorkbook wk = null;            
            //通过正常校验后再读取Excel，否则可能导致文件被占用无法正常删除文件
            if (ImportActiveX.IsFileInUse(ExcelPath))
                return;
            // FileShare.None makes the open fail if another process holds the file. The stream is
            // closed right after WorkbookFactory.Create, so the file is not held while the grid is
            // shown.
            fs = new FileStream(_currentExclePath, FileMode.Open, FileAccess.Read, FileShare.None);
            wk = WorkbookFactory.Create(fs);
            fs.Close();      
            ISheet sheet = wk.GetSheetAt(0);
            DataTable dt = new DataTable();
            //循环二: 获得有效列，并设置列头  
            IRow headerRow = sheet.GetRow(0);
            // LastCellNum is one past the last cell index, so it works as the exclusive loop
            // bound; headers in columns A to D give 4.
            int cellCount = headerRow.LastCellNum;
            for (int i = headerRow.FirstCellNum; i < cellCount; i++)
            {
                // Header cells must be text and unique. A numeric header or a repeated name
                // throws, and BtnBrowser_Click turns that into its template message.
                DataColumn column = new DataColumn(headerRow.GetCell(i).StringCellValue);
                dt.Columns.Add(column);
            }
            int numberColumne = sheet.LastRowNum;
            if(dt.Columns.Contains("导入结果"))
            {
                dt.Columns.Remove("导入结果");
                cellCount = cellCount - 1;
            }
            // With a result column present, 6 header cells give a cellCount of 5, which must equal
            // 5 configured columns.
            if (columnsData.Count != cellCount)
            {
                MessageBox.Show("模板不匹配，请不要修改模板样式");
                return;
            }            
            //循环三: 逐行操作，将每行数据插入table   
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;

                DataRow dataRow = dt.NewRow();
                // Starts true and turns false at the first non-blank cell, so only rows with some
                // text are added.
                bool isValue = true;//判断该行是否为空行
                // Cells are stored at their sheet index j, so a row that starts at column B leaves
                // column A empty in the DataRow.
                for (int j = row.FirstCellNum; j < cellCount; j++)
                {
                    if (row.GetCell(j) != null)
                    {
                        dataRow[j] = row.GetCell(j).ToString();
                        if (!string.IsNullOrEmpty(row.GetCell(j).ToString().Trim()))
                        {
                            isValue = false;
                        }
                    }
                }
                if (!isValue)
                {
                    dt.Rows.Add(dataRow);
                }
            }

            wk = null;
            sheet = null;
            // Putting the table into ds lets FilterData, button1_Click and UpdateResult reach it
            // as ds.Tables[0].
            ds.Tables.Add(dt);
            dataGridView1.DataMember = tables[0].Name;            
            dataGridView1.DataSource = dt;
            DisOrder();
            // Cleared so ConvertString and ConvertDataTable start a fresh body instead of
            // appending to the previous file's data.
            requestString = null;
            ConvertDataTable(ds.Tables[0], columnsTargetName, tables[0].StoreName);
            

        }
        /// <summary>
        /// 方法二
        /// </summary>
        private void LoadExcel1()
        {
            // Loads through ExcelOper from a sheet named after the first configured table. It then
            // removes the rows already marked 导入成功, together with a trailing result header, so
            // only pending rows are bound and sent.
            ds = new DataSet();
            tables = dalOper.GetXmlTabel(_xmlName);
            using (ExcelOper excelOper = ExcelOper.OpenExcel(_currentExclePath))
            {
                // A null ExcelOper.current ends the load before anything is bound.
                if (ExcelOper.current == null)
                    return;
                try
                {
                    ds = excelOper.readExcel(tables[0].Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

            }
            if (dataGridView1.DataSource != null)
                dataGridView1.DataSource = null;
            #region 检验数据是否已被导入，删除之前导入成功的数据
            // Spaces are removed before the comparison, so a header written as 导入 结果 also counts.
            string result = ds.Tables[0].Columns[ds.Tables[0].Columns.Count - 1].ColumnName.Replace(" ", "");
            if (result == "导入结果")
            {
                int num = ds.Tables[0].Columns.Count - 1;
                if (num > 0)
                {
                    List<DataRow> rowList = new List<DataRow>();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (ds.Tables[0].Rows[i] != null)
                        {
                            if (ds.Tables[0].Rows[i][num].ToString().Trim() == "导入成功")
                                rowList.Add(ds.Tables[0].Rows[i]);
                        }
                    }
                    // Rows are collected first and removed in a second pass, because removing them
                    // while walking by index would skip the row after each removal.
                    for (int i = 0; i < rowList.Count; i++)
                    {
                        ds.Tables[0].Rows.Remove(rowList[i]);
                    }
                }
                ds.Tables[0].Columns.Remove("导入结果");
            }
            #endregion
            List<ColumnData> columnsName = dalOper.GetXmlColumns(tables[0].Name);
            // Compares the configured count with the columns left after the result column was
            // removed.
            if (isExcelPP(columnsName.Count))
            {
                List<string> column = new List<string>();
                for (int i = 0; i < columnsName.Count; i++)
                {
                    column.Add(columnsName[i].Target);
                }
                dataGridView1.DataSource = null;
                dataGridView1.DataMember = tables[0].Name;
                dataGridView1.DataSource = ds;
                DisOrder();
                requestString = null;
                ConvertDataTable(ds.Tables[0],column,tables[0].StoreName);
            }
            else
            {
                MessageBox.Show("模板不匹配，请不要修改模板样式");
            }
        }
        /// <summary>
        /// Turns off header-click sorting on every column, so the row numbers drawn by RowPostPaint
        /// follow the order of the sheet.
        /// </summary>
        private void DisOrder()
        {
            for (int col = 0; col < dataGridView1.Columns.Count; col++)
            {
                dataGridView1.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Errors are only shown, and xmlConfig keeps whatever value it had before.
        /// </summary>
        private void ReadXmlConfig()
        {
            try
            {
                xmlConfig = dalOper.GetXmlConfig(_xmlName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 过滤数据
        /// </summary>
        /// <returns></returns>
        private bool FilterData()
        {
            // Checks every cell of ds.Tables[0] against the config entry at the same column index:
            // required, byte length under Encoding.Default, parsable type and forbidden
            // characters. Each failure adds one line with a 1-based row number, so an empty
            // required cell at row index 2 reports row 3. With a two-byte code page, MaxLength 4
            // rejects a three-character Chinese value (6 bytes). The checks only run when a filter
            // string is configured.
            StringBuilder errors = new StringBuilder(8000);
            if (!string.IsNullOrEmpty(_filterString))
            {
                char[] str = _filterString.ToCharArray();   //读取非法字符数组
                List<ColumnData> columnData = xmlConfig.Tables[0].ColumnsData;
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        //验证非空
                        if (columnData[i].NotNull != 0)
                            if (String.IsNullOrEmpty((ds.Tables[0].Rows[j][i].ToString())))
                                errors.AppendFormat("第{0}行【{1}】列的数据不允许为空。\n", j + 1, ds.Tables[0].Columns[i].ColumnName);
                        //验证长度
                        if (columnData[i].MaxLength != 0)
                            if (ds.Tables[0].Rows[j][i].ToString() != "" && columnData[i].MaxLength < Encoding.Default.GetBytes(ds.Tables[0].Rows[j][i].ToString()).Length)
                                errors.AppendFormat("第{0}行【{1}】列的数据长度超过了系统允许长度。\n", j + 1, ds.Tables[0].Columns[i].ColumnName);
                        //验证类型
                        if (!String.IsNullOrEmpty(columnData[i].DataType) && ds.Tables[0].Rows[j][i].ToString() != "")
                            if (!isTypePP(columnData[i].DataType, ds.Tables[0].Rows[j][i].ToString()))
                                errors.AppendFormat("第{0}行【{1}】列的数据类型不对。\n", j + 1, ds.Tables[0].Columns[i].ColumnName);
                        //禁用字符验证
                        bool isExist = false;
                        // At most one forbidden-character message per cell: the first hit records
                        // it and the next hit breaks out of the loop.
                        for (int k = 0; k < str.Length; k++)
                        {
                            if (ds.Tables[0].Rows[j][i].ToString().Contains(str[k].ToString()))
                            {
                                if (isExist)
                                    break;
                                else
                                {
                                    isExist = true;
                                    errors.AppendFormat("第{0}行【{1}】列的数据，使用了系统禁用字符。\n", j + 1, ds.Tables[0].Columns[i].ColumnName);
                                }
                            }
                        }
                    }
                }
                errorMessage = errors.ToString();
            }
            // True only when errorMessage is exactly empty.
            return errorMessage == "" ? true : false;
        }

        /// <summary>
        /// True when the configured column count equals the loaded table's column count.
        /// </summary>
        private bool isExcelPP(int columnCount)
        {
            return columnCount == ds.Tables[0].Columns.Count ? true : false;
        }
        /// <summary>
        /// Only the three listed type names are checked; any other DataType value makes every
        /// non-empty cell fail. Parsing uses the current culture. For decimals a comma rejects the
        /// value even when it parses, so 1,000 fails while 1000.5 passes under a culture that uses
        /// a dot as the decimal separator.
        /// </summary>
        private bool isTypePP(string dataType, string data)
        {
            bool sign = false;
            switch (dataType)
            {
                case "System.Int32":
                    int int32;
                    if (Int32.TryParse(data, out int32))
                        sign = true;
                    break;
                case "System.Decimal":
                    decimal dec;
                    if (decimal.TryParse(data, out dec))
                        sign = true;
                    if (data.Contains(","))
                        sign = false;
                    break;
                case "System.DateTime":
                    DateTime date;
                    if (DateTime.TryParse(data, out date))
                        sign = true;
                    break;
            }
            return sign;
        }

        /// <summary>
        /// Restores the bare prefixes and drops the config, table list and connection object, so
        /// the next send starts from the same field state as a new form.
        /// </summary>
        private void ImportActiveX_FormClosed(object sender, FormClosedEventArgs e)
        {
            configString = "config=";
            xmlConfig = null;
            dataOper = null;
            tables = null;
            operParaString = "sqlparams=";
        }

        /// <summary>
        /// Copies the .xls template named in the config from the assembly directory to a place the
        /// user picks, overwriting any existing file there. The suggested name is the template name
        /// without its last extension.
        /// </summary>
        private void BtnSaveExcle_Click(object sender, EventArgs e)
        {
            try
            {
                string excelModel = GetConfigPath(xmlConfig.ExcelName);
                SaveFileDialog saveFlie = new SaveFileDialog(); //实例化一个文件保存类
                saveFlie.AddExtension = true;                   //添加扩展名
                //设置扩展名
                saveFlie.Filter = "Excle files(*.xls)|*.xls";
                saveFlie.FileName = xmlConfig.ExcelName.Substring(0, xmlConfig.ExcelName.LastIndexOf("."));
                string[] fileNamePP = xmlConfig.ExcelName.Split('.');
                // Only the text after the last dot counts and it is lowercased, so X.XLS is
                // accepted but an .xlsx template is not.
                string excelPP = fileNamePP[fileNamePP.Length - 1].ToLower();
                if (excelPP != "xls")
                {
                    MessageBox.Show("未找到有效的Excel模板，请重新安装导入工具！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!System.IO.File.Exists(excelModel))
                {
                    MessageBox.Show("Excel模板不存在，请重新安装导入工具！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (saveFlie.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(excelModel, saveFlie.FileName, true);
                    MessageBox.Show("模板生成成功");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refuses when nothing is loaded or the data already has a result column, asks for
        /// confirmation, validates, and only then sends. The send runs on a new thread while the
        /// modal progress dialog blocks the UI. The thread closes the dialog through Invoke and, on
        /// success, runs UpdateResult on the UI thread.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.DataSource == null || ds.Tables[0].Rows.Count == 0)
                MessageBox.Show("没有可导入的数据");
            else if(ds.Tables[0].Columns.Contains("导入结果"))
                MessageBox.Show("数据已导入。");
            else if (MessageBox.Show("数据导入可能需要几分钟时间，导入过程不能被中断，你确定继续吗？", "导入", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if(FilterData())
                    MessageBox.Show("客户端验证成功");
                // FilterData's return value only decides the success message; the send itself is
                // gated on errorMessage.
                if (!String.IsNullOrEmpty(errorMessage))
                    MessageBox.Show(errorMessage);
                else
                {
                    Thread thread;

                    // Cleared so the results of this import can be exported.
                    IsImportResult = false;
                    //进度条
                    progressBar form = new progressBar();
                    // Closing the progress dialog, by either path of the thread, makes the export
                    // button visible.
                    form.FormClosed += new FormClosedEventHandler(form_FormClosed);
                    thread = new Thread(new ThreadStart(
                        delegate
                        {
                            dataOper.timeOut = 60 * Timeout;
                            try
                            {
                                dataOper.SendData(requestString, out result);
                            }
                            catch (Exception ex)
                            {
                                // form.Close goes through Invoke because the dialog belongs to the
                                // UI thread; the error box is shown from the worker thread.
                                this.Invoke(new Handler(form.Close));
                                MessageBox.Show(ex.Message);
                                return;
                            }
                            finally
                            {
                                // dataOper is disposed after each send, whether or not it threw.
                                dataOper.Dispose();
                            }
                            this.Invoke(new Handler(form.Close));
                            // Invoked after the close, so the result column is filled once the
                            // modal progress dialog has returned.
                            this.Invoke(new Handler(UpdateResult));
                        }));
                    thread.Start();
                    form.ShowDialog();
                }
            }
        }
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            btnImportResult.Visible = true;
        }
     
        /// <summary>
        /// Lets the user pick an .xls or .xlsx file, hides the export button left over from a
        /// previous import, takes the forbidden characters from the config and loads the file. Any
        /// exception during the load only shows the template message.
        /// </summary>
        private void BtnBrowser_Click(object sender, EventArgs e)
        {            
            try
            {
                //打开文件
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excle files(*.xls,*.xlsx)|*.xls;*.xlsx";
                openFileDialog.RestoreDirectory = false;
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    btnImportResult.Visible = false;
                    _currentExclePath = openFileDialog.FileName;
                    _filterString = xmlConfig.Filter;    
                    //获取excel文件的绝对路径
                    ExcelPath = System.IO.Path.GetFullPath(openFileDialog.FileName);
                    LoadExcel();
                }
            }
            catch
            {
                MessageBox.Show("请检查您的模板是否匹配!");
            }
        }      

        #region 转换Datatable为json格式，解析后就是list格式
        /// <summary>
        /// Builds the body. ConvertString first writes the VALID, config and sqlparams parts, and
        /// then a non-empty table adds datatable=&lt;JSON&gt;, procname and useraction=execsql, all
        /// joined by &amp;&amp;. An empty table leaves only the prefix part. The parameter ds is a
        /// DataTable, not the DataSet field of the same name.
        /// </summary>
        private void ConvertDataTable(DataTable ds, List<string> columnsName, string procName)
        {
            ConvertString();
            StringBuilder str = new StringBuilder();
            if (ds != null && ds.Rows.Count > 0)
            {
                str.Append("&&");
                str.Append("datatable=");
                str.Append(ImportAX.UnitClass.JsonConvert.ToJson(ds, columnsName));
                str.Append("&&procname=");
                str.Append(procName);
                str.Append("&&");
                str.Append("useraction=execsql");
            }
            requestString += str.ToString();
        }

        private void ConvertString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("VALID=");
            str.Append(SERVICE_VALID_STR);
            str.Append("&&");
            // In the config part only, + becomes %2B and & becomes %26; the sqlparams part and the
            // JSON are appended unchanged.
            str.Append(configString.Replace("+", "%2B").Replace("&", "%26"));
            str.Append("&&");
            str.Append(operParaString);
            requestString += str.ToString();
        }

        /// <summary>
        /// Writes the same prefix as ConvertDataTable, followed by a second config= part when
        /// config is non-empty.
        /// </summary>
        private void ConvertConfig(string config)
        {
            ConvertString();
            StringBuilder str = new StringBuilder();
            if (config != null && config.Length > 0)
            {
                str.Append("&&");
                str.Append("config=");
                str.Append(config);
            }
            requestString += str.ToString();
        }

        /// <summary>
        /// Sent as the VALID field at the start of every body.
        /// </summary>
        private const string SERVICE_VALID_STR = "ComDataImportValidString";

        #endregion

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {//显示行号 
            // Draws the 1-based row number right-aligned in the row header, inset 4 pixels from
            // the header width, so row index 0 shows 1.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView1.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
            dataGridView1.RowHeadersDefaultCellStyle.Font, rectangle,
            dataGridView1.RowHeadersDefaultCellStyle.ForeColor,
            TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and are skipped. Column 0 holds the result text only
            // after UpdateResult moved it there; before that, the test runs on the first data
            // column.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            if (e.ColumnIndex == 0 && (row.Cells[0].Value.ToString().Contains("导入失败")
                || row.Cells[0].Value.ToString().Contains("验证失败")))
            {
                e.CellStyle.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Writes the table to a new .xls workbook in memory, with captions in row 0 and every
        /// value as text from row 1, and returns the stream rewound to position 0. The table is
        /// disposed at the end of the using block.
        /// </summary>
        public MemoryStream RenderToExcel(DataTable table)
        {
            MemoryStream ms = new MemoryStream();
            using (table)
            {
                IWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet();

                IRow headerRow = sheet.CreateRow(0);

                foreach (DataColumn column in table.Columns)
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption);

                int rowIndex = 1;

                foreach (DataRow row in table.Rows)
                {
                    IRow dataRow = sheet.CreateRow(rowIndex);

                    foreach (DataColumn column in table.Columns)
                    {
                        dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                    }

                    rowIndex++;
                }
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
            }
            return ms;
        }     
        /// <summary>
        /// Replaces fileName with the stream's whole content; ToArray copies every byte, whatever
        /// the current Position.
        /// </summary>
        private static void SaveToFile(MemoryStream ms, string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                byte[] data = ms.ToArray();
                fs.Write(data, 0, data.Length);
                fs.Flush();
                data = null;
            }
        }

        /// <summary>
        /// 点击导出导入结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // Reopens the source workbook, finds the sheet named after the first configured table
            // and puts a 导入结果 header in the last column, either replacing an existing one or
            // appending after the last cell. Each non-empty row after the header then gets column
            // 0 of the next grid row, and the file is overwritten.
            if (IsImportResult)
            {
                MessageBox.Show("已导出导入结果", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!File.Exists(ExcelPath))
            {
                MessageBox.Show("excel文件不存在");
                return;
            }
            //通过正常校验后再读取Excel，否则可能导致文件被占用无法正常删除文件
            if(  ImportActiveX.IsFileInUse(ExcelPath))
               return;
            using (FileStream fs = File.OpenRead(ExcelPath))
            {
                IWorkbook wk = WorkbookFactory.Create(fs);
                String sheetName = xmlConfig.Tables[0].Name;
                ISheet sheet = wk.GetSheet(sheetName);
                if (sheet == null)
                {
                    MessageBox.Show("excel工作表名不匹配");
                    return;
                }
                IRow first = sheet.GetRow(0);
                //检查表头是否存在导入结果
                bool isExist = false;
                for (int i = 0; i < first.Cells.Count; i++)
                {
                    if (first.Cells[i].ToString().Contains("导入结果"))
                    {
                        isExist = true;
                        break;
                    }
                }
                // With results already present, the last cell is replaced: 6 cells give index 5.
                // Without them, the header goes to index 6.
                int cellCount = first.Cells.Count;
                if (!isExist)
                {
                    first.CreateCell(cellCount).SetCellValue("导入结果");
                }
                else
                {
                    cellCount = cellCount - 1;
                    ICell cell = first.GetCell(cellCount);
                    first.RemoveCell(cell);
                    first.CreateCell(cellCount).SetCellValue("导入结果");
                }
                DataTable dt = (DataTable)dataGridView1.DataSource;
                int index = 0;
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // Missing rows and rows with no cells are skipped without advancing index.
                    if (row == null || row.Cells.Count == 0)
                    {
                        continue;
                    }
                    if (row.Cells.Count > 0 && dt.Rows.Count > index)
                    {
                        row.CreateCell(cellCount).SetCellValue(dt.Rows[index][0].ToString());      
                        index++;
                    }
                }
                MemoryStream ms = new MemoryStream();
                wk.Write(ms);
                ms.Flush();
                // SaveToFile overwrites ExcelPath with the rebuilt workbook.
                SaveToFile(ms, ExcelPath);
            }
            MessageBox.Show("导出成功");
            // Marks the export as done, so a second click only shows a notice.
            IsImportResult = true;
        }

        /// <summary>
        /// 通过文件流判断文件占用,保证打开文件在Excel窗口里再生成报表
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string fileName)
        {
            // Tries an exclusive open. Any failure, including a missing file, counts as in use and
            // shows a message. The probe stream is closed in finally, so the check itself does not
            // keep the file locked.
            bool inUse = true;

            FileStream fs = null;
            try
            {

                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);

                inUse = false;
            }
            catch
            {
                MessageBox.Show("Excel文件正在被使用，请关闭后尝试！");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return inUse;//true表示正在使用,false没有使用
        }

        /// <summary>
        /// Parameterless delegate that lets the worker thread pass form.Close and UpdateResult to
        /// Invoke.
        /// </summary>
        private delegate void Handler();
    }
}
