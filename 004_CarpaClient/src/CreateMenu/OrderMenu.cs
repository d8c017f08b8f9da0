/*
 * Opens a plug-in page from a menu entry. The static webmenuname holds a pipe-separated entry;
 * ExecuteCreatPage splits it into the static pagehash and finds which cached plug-in assembly can
 * build the named class. ExcutePageByXap then checks the lazily fetched validateData and creates
 * the page. It copies the public properties of an optional argument class into the page's
 * PageParams and opens the page as a modal window or an MDI window. Validate separately runs every
 * ValidateAttribute on an assembly and on an object's type. ClassInfo carries per-assembly data,
 * of which only loadedassembly is read here.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Reflection;
using CarpaClient;
using System.Windows.Controls;
using System.Collections.Generic;
using CarpaServer.Plug.Proxy;
using Carpa.Collections;
using CommonAttribute;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 用于自定义菜单处理
    /// </summary>
    public class OrderMenu : BaseMenu
    {
        #region 类属性
        /// <summary>
        /// Backing field for validateData; it stays null until the first read fetches the result
        /// from the service.
        /// </summary>
        static IHashObject _validateData;
        public static IHashObject validateData
        {
            get
            {
                // The service is called on the first read and again after validateData is set to
                // null; any other assigned value is returned as is.
                if (_validateData == null)
                {
                    _validateData = new ValidateHelperServiceProxy().ValidatePlug();
                }
                return _validateData;
            }
            set
            {
                _validateData = value;
            }
        }
        #endregion
        /// <summary>
        /// 菜单构造函数
        /// </summary>
        public OrderMenu()
        {
        }
        /// <summary>
        /// Pipe-separated menu entry that ExecuteCreatPage reads; it must be set before that method
        /// runs.
        /// </summary>
        public static string webmenuname = "";
        /// <summary>
        /// Rebuilt on every ExecuteCreatPage call and read afterwards by ExcutePageByXap, so both
        /// must run on the same call path.
        /// </summary>
        public static IHashObject pagehash = null;

        #region 验证应用程序是否被许可
        /// <summary>
        /// Checks the assembly-level attributes first and then the attributes on the instance's
        /// type. Each ValidateAttribute gets the dog number and customer name, and a false result
        /// passes its message to UIUtils.CheckError.
        /// </summary>
        public void Validate(Assembly assembly, object instance)
        {
            object[] objs = assembly.GetCustomAttributes(false);    
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is ValidateAttribute)
                {
                    ValidateAttribute obj= objs[i] as ValidateAttribute;
                    string message = "";
                    bool flag = obj.Validate(ValidateHelper.GetDogNumber(), ValidateHelper.GetCustomername(), out message);
                    UIUtils.CheckError(!Convert.ToBoolean(flag), message);
                }
            }            
            Type t = instance.GetType();
            object[] objects = t.GetCustomAttributes(false);

            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i] is ValidateAttribute)
                {
                    ValidateAttribute obj = objects[i] as ValidateAttribute;
                    string message = "";
                    bool flag = obj.Validate(ValidateHelper.GetDogNumber(), ValidateHelper.GetCustomername(), out message);
                    UIUtils.CheckError(!Convert.ToBoolean(flag), message);
                }
            }
        }
        #endregion



        #region 菜单继续
        public override void ExecuteCreatPage()
        {
            #region ... 
            // Pages can only be resolved against AssemblyCache after loading finishes, so the
            // method shows a wait message and returns.
            if (!AssemblyCache.IsLoaded)
            {
                MessageBox.Show("应用还未完成装载请稍后...");
                return;
            }
            pagehash = new HashObject();
            // Segment 0 is never read, and index 5 is read, so the entry needs at least six
            // segments. Example: "m|A.dll|NS.Page|NS.Args|1|app.xap" gives class NS.Page, argument
            // type NS.Args and mdi "1".
            string[] title = webmenuname.Split('|');             
            pagehash["assemblyname"] = title[1];            
            pagehash["clientxapname"] = title[5];        
            pagehash["namespaceandclassname"] = title[2];           
            pagehash["arglist"] = title.Length < 4 ? "" : title[3];   
            pagehash["mdi"] = title[4];
            

            // A ClassInfo with a null loadedassembly means no cached assembly could build the
            // class, and then nothing is opened.
            ClassInfo c = GetExistsAssemblyInfo(pagehash.GetValue<string>("namespaceandclassname"));
            if (c.loadedassembly != null)
            {
                ExcutePageByXap(c.loadedassembly);
            }
            #endregion
        }
        #endregion

       #region 动态装载XAP中的窗体
        private void ExcutePageByXap(Assembly assembly)
        {
            #region ...

            // The plug validation result is checked before the page class is instantiated; errmsg
            // is the text passed when passvalidate is false.
            UIUtils.CheckError(!validateData.GetValue<bool>("passvalidate"), validateData.GetValue<string>("errmsg"));
              // Uses the default constructor of the type named in the menu entry, looked up inside
              // this assembly only.
              var instance = assembly.CreateInstance(pagehash.GetValue<string>("namespaceandclassname"));//动态实例化
              PageAction page = instance as PageAction;//窗体要求必须继承PageAction类

            // The argument class is optional; an empty arglist leaves PageParams as the page
            // created it.
            if (!string.IsNullOrEmpty(pagehash.GetValue<string>("arglist")))
            {
                // The argument type is resolved in the same assembly as the page.
                IHashObject pageparams = GetDynamicParams(assembly, assembly.GetType(pagehash.GetValue<string>("arglist")));//获取对象中的属性，要求.cs对象文件中的属性必须有get
                     pageparams.CopyTo(page.PageParams);
             }
             // 0 opens a modal window and 1 an MDI child; any other mdi value creates the page
             // without showing it.
             switch (pagehash.GetValue<int>("mdi"))
             {
                 case 0:
                     page.ExecuteModal();
                     break;
                 case 1:
                     page.ExecuteMDI();
                     break;
             }
            #endregion
         }
        /// <summary>
        /// Builds a fresh instance of the argument type through its default constructor and reads
        /// every public property getter. Example: a class with Id returning 5 yields the entry "Id"
        /// = 5.
        /// </summary>
        private IHashObject GetDynamicParams(Assembly assembly, Type t)
        {
            #region ...

            IHashObject params1 = new HashObject();
            object pageobj = assembly.CreateInstance(t.FullName);
            System.Reflection.PropertyInfo[] propertys = t.GetProperties();//获取参数类的属性
            foreach (PropertyInfo p in propertys)
            {
                params1.Add(p.Name, p.GetValue(pageobj, null));//参数类的属性和值
            }
            return params1;
            #endregion
        }
        #endregion

        #region 根据Menu表中的菜单名称判断
        /// <summary>
        /// Probes each cached assembly by trying to construct the class and keeps the last assembly
        /// where the result is a PageAction. This constructs a throwaway page for every assembly
        /// that defines the class.
        /// </summary>
        private ClassInfo GetExistsAssemblyInfo(string poppageclass)
        {
            #region ...

            ClassInfo currentassembly = new ClassInfo();
            foreach (ClassInfo c in AssemblyCache.PlugClassInfo)
            {
               if (c.loadedassembly.CreateInstance(poppageclass) as PageAction != null)
               {
                   currentassembly = c;
               }
            }
            return currentassembly;
            #endregion
        }
        #endregion
    }
    /// <summary>
    /// Plain holder for data about one loaded plug-in assembly; ExecuteCreatPage and
    /// GetExistsAssemblyInfo use only loadedassembly.
    /// </summary>
    public class ClassInfo
    {
        private Assembly _loadedAssembly;
        private string _nameSpaceandclassname = "";
        private string _assemblyname = "";

       private string _arglist;
        private string _clientxapname;
        private int _mdi;


        public string NameSpaceandclassname
        {
            #region...

            get
            { return _nameSpaceandclassname; }
            set { _nameSpaceandclassname = value; }
            #endregion
        }
        public string Assemblyname
        {
            #region...

            get { return _assemblyname; }
            set { _assemblyname = value; }
            #endregion
        }


        public Assembly loadedassembly
        {
            #region...

            get
            {
                return _loadedAssembly;
            }
            set
            {
                _loadedAssembly = value;
            }
            #endregion
        }
        public string ArgList
        {
            #region...

            get { return _arglist; } set { _arglist = value; }
            #endregion
        }
        public string Clientxapname
        {
            #region...

            get { return _clientxapname; } set { _clientxapname = value; }
            #endregion
        }


        public int mdi
        {
            #region...

            get
            {
                return _mdi;
            }
            set { _mdi = value; }
            #endregion
        }
    }
}
