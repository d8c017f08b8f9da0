/*
 * Holds plugin metadata and scans plugin assemblies. RegisterAssembly walks the exported types
 * twice. The first pass creates object builders and runs initialize hooks. The second pass
 * registers class-map types with ObjectFactory and registers page attributes as bills. Static
 * lists of class info and assemblies are shared across the process, and SetData replaces the class
 * info list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using Carpa.Collections;
using CommonAttribute;
using CarpaClient.Common;

namespace CarpaClient.Plug
{
    public class AssemblyCache
    {
		private static bool _IsLoaded;
		
    	public static List<ClassInfo> PlugClassInfo
        {
			get { return _classinfo; }
        }

        public static Assembly GetLoadedAssembly(string assemblyname)
        {
        	if(PlugClassInfo==null)	return null;
        	foreach (var item in _assembly) {
				// Only the simple name is compared, with ".dll" appended. For example, a full name
				// starting "Plug.A," matches "Plug.A.dll".
				if(item.FullName.Split(',')[0]+".dll"==assemblyname) return item;
			}
        	return null;
        }

		public static bool IsLoaded
		{
			get { return _IsLoaded; }
			
			set { _IsLoaded = value; }
		}
		
		public static List<Assembly> PlugAssemblys
        {
			get { return _assembly; }
        }
    	
        public void SetData(Object value)
        {
        	if(!(value is List<ClassInfo>))
        	{
        		throw new Exception(string.Format("不可预期的缓存值"));
        	}
        	_classinfo = value as List<ClassInfo>;
        }

        static List<ClassInfo> _classinfo = new List<ClassInfo>();
        static List<Assembly> _assembly = new List<Assembly>();
        
		public static void RegisterAssembly(Assembly e)
		{
			Type[] types = e.GetExportedTypes();
			// ob keeps the last builder found in the first pass. Every class map in this assembly
			// is then registered with that builder, or with null when there is none.
			IObjectBuilder ob = null;
			for (int i = 0; i < types.Length; i++)
			{
				TypeDelegator eo = new TypeDelegator(types[i]);
				if (eo.GetInterface(typeof (CommonAttribute.IObjectBuilder).FullName, true) != null&&!types[i].IsAbstract&&!types[i].IsInterface)
				{
					ob = Activator.CreateInstance(types[i]) as IObjectBuilder;
				}
				//类初始化钩子  
				if(eo.GetInterface(typeof(CommonAttribute.IPlugInitialize).FullName, true)!=null&&!types[i].IsAbstract&&!types[i].IsInterface)
				{
					IPlugInitialize Cla=Activator.CreateInstance(types[i]) as IPlugInitialize;
					// The hook runs immediately during the scan, before any class map from the
					// same assembly is registered.
					if(Cla!=null)Cla.Initialize();
				}
				
			}

			for (int i = 0; i < types.Length; i++)
			{
				object[] attrs = types[i].GetCustomAttributes(typeof (CommonAttribute.ClassMapAttribute), false);
				if (attrs != null && attrs.Length > 0)
				{
					CommonAttribute.ClassMapAttribute att = attrs[0] as CommonAttribute.ClassMapAttribute;
					// Only the first ClassMap attribute counts; the mapped type's full name is the
					// key and this type's full name is the value.
					ObjectFactory.Register(att.MapType.FullName, types[i].FullName, e, ob);
				}
				object[] ShowPageAttributes = types[i].GetCustomAttributes(typeof (CommonAttribute.ShowPageAttribute), false);
				if (ShowPageAttributes != null && ShowPageAttributes.Length > 0)
				{
					string assemblyname = types[i].Assembly.FullName.Split(',')[0];
					CommonAttribute.ShowPageAttribute att = ShowPageAttributes[0] as CommonAttribute.ShowPageAttribute;
					IHashObject columns = new HashObject();
					columns["url"] = assemblyname + "/" + att.Url;
					// A size is stored only when both width and height are positive; otherwise the
					// bill has only url and billname.
					if(att.width>0 &&att.height>0)
					{
						columns["width"]=att.width;
						columns["height"]=att.height;
					}
					columns["billname"] = att.BillName;
					CommonUtils.RegisterBill(att.BillType,columns);
				}
			}
		}
    }
}
