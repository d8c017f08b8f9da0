/*
 * Client for a data-restore service. Most of its calls come in pairs: one overload passes the
 * result to onSuccess, and a same-named overload returns it from Invoke. Each pair builds an
 * identical HashObject, so a change to a key or method string means editing both. The calls list
 * databases, check paths and directories, check and clear SqlProcess state for a DataName, run
 * ReStoreData with a data object, read restore info as an Int32 code, and run UpdateGraspCwzt with
 * no result.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Tray.Proxy
{
    public class RestoreDataServiceProxy : PageServiceProxy
    {
        public RestoreDataServiceProxy() : base("CarpaServer/CarpaServer.Tray.RestoreDataService.ajax") { }     
        /// <summary>
        /// Parameterless calls like this one still pass a new, empty HashObject to Invoke rather
        /// than null.
        /// </summary>
        public void DataBases(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("DataBases",new HashObject(), onSuccess);
        }
        /// <summary>
        /// Direct form: the IList comes back as the return value of this call instead of through a
        /// callback.
        /// </summary>
        public IList DataBases()
        {
            return Invoke<IList>("DataBases",new HashObject());
        }
        /// <summary>
        /// IsWebHostSepre takes no arguments and yields a Boolean, in both a callback form and a
        /// direct form.
        /// </summary>
        public void IsWebHostSepre(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("IsWebHostSepre",new HashObject(), onSuccess);
        }
        public System.Boolean IsWebHostSepre()
        {
            return Invoke<System.Boolean>("IsWebHostSepre",new HashObject());
        }
        /// <summary>
        /// The whole pdata object goes under the single key "pdata"; this proxy does not inspect or
        /// check its contents.
        /// </summary>
        public void ReStoreData(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("ReStoreData", new HashObject(new string[]{"pdata"}, new object[]{pdata}), onSuccess);
        }
        public System.Boolean ReStoreData(IHashObject pdata)
        {
            return Invoke<System.Boolean>("ReStoreData", new HashObject(new string[]{"pdata"}, new object[]{pdata}));
        }
        /// <summary>
        /// LocalDataName sends no arguments and yields a string, delivered to the callback here or
        /// returned by the overload below.
        /// </summary>
        public void LocalDataName(WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("LocalDataName",new HashObject(), onSuccess);
        }
        public System.String LocalDataName()
        {
            return Invoke<System.String>("LocalDataName",new HashObject());
        }
        /// <summary>
        /// Unlike the other checks in this class, IsCorrectDatabase yields a string rather than a
        /// Boolean, so callers have to test the text.
        /// </summary>
        public void IsCorrectDatabase(System.String database, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("IsCorrectDatabase", new HashObject(new string[]{"database"}, new object[]{database}), onSuccess);
        }
        public System.String IsCorrectDatabase(System.String database)
        {
            return Invoke<System.String>("IsCorrectDatabase", new HashObject(new string[]{"database"}, new object[]{database}));
        }
        /// <summary>
        /// PathExists, DirectoryExists and Test all use the key "datFileName" and a Boolean result,
        /// so they differ only in the method string.
        /// </summary>
        public void PathExists(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("PathExists", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}), onSuccess);
        }
        public System.Boolean PathExists(System.String datFileName)
        {
            return Invoke<System.Boolean>("PathExists", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}));
        }
        public void DirectoryExists(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("DirectoryExists", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}), onSuccess);
        }
        public System.Boolean DirectoryExists(System.String datFileName)
        {
            return Invoke<System.Boolean>("DirectoryExists", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}));
        }
        public void Test(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("Test", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}), onSuccess);
        }
        public System.Boolean Test(System.String datFileName)
        {
            return Invoke<System.Boolean>("Test", new HashObject(new string[]{"datFileName"}, new object[]{datFileName}));
        }
        /// <summary>
        /// CheckSqlProcess and ClearSqlProcess send the name under the capitalised key "DataName",
        /// unlike the lower-case keys elsewhere in this class.
        /// </summary>
        public void CheckSqlProcess(System.String DataName, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("CheckSqlProcess", new HashObject(new string[]{"DataName"}, new object[]{DataName}), onSuccess);
        }
        public System.Boolean CheckSqlProcess(System.String DataName)
        {
            return Invoke<System.Boolean>("CheckSqlProcess", new HashObject(new string[]{"DataName"}, new object[]{DataName}));
        }
        public void ClearSqlProcess(System.String DataName, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("ClearSqlProcess", new HashObject(new string[]{"DataName"}, new object[]{DataName}), onSuccess);
        }
        public System.Boolean ClearSqlProcess(System.String DataName)
        {
            return Invoke<System.Boolean>("ClearSqlProcess", new HashObject(new string[]{"DataName"}, new object[]{DataName}));
        }
        public void RestorDataBaseInfo(System.String path, WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {
            // The result is a code: 0 restored; the restore page names the others.
            Invoke<System.Int32>("RestorDataBaseInfo", new HashObject(new string[]{"path"}, new object[]{path}), onSuccess);
        }
        /// <summary>
        /// Direct form of the same call: it returns the Int32 code rather than passing it to
        /// onSuccess.
        /// </summary>
        public System.Int32 RestorDataBaseInfo(System.String path)
        {
            return Invoke<System.Int32>("RestorDataBaseInfo", new HashObject(new string[]{"path"}, new object[]{path}));
        }
        /// <summary>
        /// UpdateGraspCwzt uses the untyped Invoke, so neither overload gets a result value; this
        /// form can only report completion through onSuccess.
        /// </summary>
        public void UpdateGraspCwzt(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("UpdateGraspCwzt", new HashObject(), onSuccess);
        }
        /// <summary>
        /// The direct form returns nothing, so the caller learns only that the Invoke call came
        /// back.
        /// </summary>
        public void UpdateGraspCwzt()
        {
            Invoke("UpdateGraspCwzt", new HashObject());
        }

    }
}
