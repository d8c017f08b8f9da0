/*
 * Proxy for RestoreDataService that groups the calls around a data restore. It lists databases,
 * reads the local data name, checks a database, file path or directory, checks and clears SQL
 * processes, and runs ReStoreData. Every call has two forms: one passes onSuccess with null as the
 * last argument, and the other returns Invoke's result directly. Both forms of a call send the
 * same HashObject. Calls without parameters still send an empty HashObject.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Drawing;
using Carpa.Net;
using Carpa.Styles;
using System.Windows.Controls;

namespace CarpaServer.Tray.Proxy
{
	using Carpa.Net;


	public class RestoreDataServiceProxy : PageServiceProxy
	{
		public RestoreDataServiceProxy() : base("CarpaServer/CarpaServer.Tray.RestoreDataService.ajax")
		{
		}

		public void DataBases(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// This call takes no arguments, so the request carries an empty HashObject, and the
			// reply is read as an IList.
			Invoke<IList>("DataBases", new HashObject(
			), onSuccess, null);
		}

		public IList DataBases()
		{
			return Invoke<IList>("DataBases", new HashObject(
			));
		}

		public void IsWebHostSepre(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Takes nothing and yields a bool. The string "IsWebHostSepre" is the remote method
			// name, so it must stay spelled as is.
			Invoke<bool>("IsWebHostSepre", new HashObject(
			), onSuccess, null);
		}

		public bool IsWebHostSepre()
		{
			return Invoke<bool>("IsWebHostSepre", new HashObject(
			));
		}

		public void ReStoreData(IHashObject pdata, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The restore settings travel as one hash under "pdata". Whatever keys the caller puts
			// in pdata are passed on by this proxy without being read or altered.
			Invoke<bool>("ReStoreData", new HashObject(new String[]{"pdata"}, new Object[]{pdata}), onSuccess, null);
		}

		public bool ReStoreData(IHashObject pdata)
		{
			return Invoke<bool>("ReStoreData", new HashObject(new String[]{"pdata"}, new Object[]{pdata}));
		}

		public void LocalDataName(WebServiceSucceedEventHandler<String> onSuccess)
		{
			Invoke<String>("LocalDataName", new HashObject(
			), onSuccess, null);
		}

		public String LocalDataName()
		{
			return Invoke<String>("LocalDataName", new HashObject(
			));
		}

		public void IsCorrectDatabase(String database, WebServiceSucceedEventHandler<String> onSuccess)
		{
			// Unlike the other checks here, IsCorrectDatabase is typed to return a String, not a
			// bool.
			Invoke<String>("IsCorrectDatabase", new HashObject(new String[]{"database"}, new Object[]{database}), onSuccess, null);
		}

		public String IsCorrectDatabase(String database)
		{
			return Invoke<String>("IsCorrectDatabase", new HashObject(new String[]{"database"}, new Object[]{database}));
		}

		public void PathExists(String datFileName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// PathExists, DirectoryExists and Test all send their argument under the same key
			// "datFileName". Only the remote method name differs.
			Invoke<bool>("PathExists", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}), onSuccess, null);
		}

		public bool PathExists(String datFileName)
		{
			return Invoke<bool>("PathExists", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}));
		}

		public void DirectoryExists(String datFileName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("DirectoryExists", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}), onSuccess, null);
		}

		public bool DirectoryExists(String datFileName)
		{
			return Invoke<bool>("DirectoryExists", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}));
		}

		public void Test(String datFileName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Test", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}), onSuccess, null);
		}

		public bool Test(String datFileName)
		{
			return Invoke<bool>("Test", new HashObject(new String[]{"datFileName"}, new Object[]{datFileName}));
		}

		public void CheckSqlProcess(String DataName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The key "DataName" is capitalised to match the parameter. CheckSqlProcess and
			// ClearSqlProcess build identical requests apart from the method name.
			Invoke<bool>("CheckSqlProcess", new HashObject(new String[]{"DataName"}, new Object[]{DataName}), onSuccess, null);
		}

		public bool CheckSqlProcess(String DataName)
		{
			return Invoke<bool>("CheckSqlProcess", new HashObject(new String[]{"DataName"}, new Object[]{DataName}));
		}

		public void ClearSqlProcess(String DataName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("ClearSqlProcess", new HashObject(new String[]{"DataName"}, new Object[]{DataName}), onSuccess, null);
		}

		public bool ClearSqlProcess(String DataName)
		{
			return Invoke<bool>("ClearSqlProcess", new HashObject(new String[]{"DataName"}, new Object[]{DataName}));
		}
	}
}
