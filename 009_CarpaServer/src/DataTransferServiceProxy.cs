/*
 * Client proxy that forwards data-transfer checks and actions to the service named by the ajax
 * path given to the base constructor. Every method builds a HashObject whose string keys are the
 * parameter names the server receives, with the argument values written in matching order, and
 * hands it, together with the method name as a string, to the inherited Invoke. Most calls come in
 * pairs: a callback form that passes onSuccess and null and returns nothing, and a blocking form
 * that returns Invoke's typed result. The class declares no fields, so it keeps no state of its
 * own between calls.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Tray.Proxy{

    public class DataTransferServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// The base constructor receives the ajax path. This class sets no other address, so every
        /// method below relies on whatever the base class keeps from it.
        /// </summary>
        public DataTransferServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.DataTransferService.ajax")
        {
        }
        /// <summary>
        /// Callback form. It sends an empty HashObject, so no named arguments go out, and passes
        /// null as the fourth Invoke argument. The string result reaches the caller only through
        /// onSuccess.
        /// </summary>
        public void CheckDataBefore(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckDataBefore",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Blocking form of the same call. It returns the string that Invoke yields instead of
        /// using a callback.
        /// </summary>
        public string CheckDataBefore()
        {
            return this.Invoke<string>("CheckDataBefore",new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// The caller's object is sent as the single value under the key "data". Only a callback
        /// form exists in this class, so callers that need the int result must read it in
        /// onSuccess.
        /// </summary>
        public void DoDataTransfer(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("DoDataTransfer",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Sends no arguments and, like DoDataTransfer, has no blocking overload here. The int
        /// result arrives through onSuccess.
        /// </summary>
        public void ClearStartOk(Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("ClearStartOk",new Carpa.Collections.HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The date string is sent unchanged under the key "date". This proxy does no parsing or
        /// checking of it.
        /// </summary>
        public void CheckDate(string date, Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("CheckDate",new Carpa.Collections.HashObject(new string[]{"date"}, new object[]{date}), onSuccess, null);
        }
        /// <summary>
        /// Blocking counterpart that returns the int from Invoke directly.
        /// </summary>
        public int CheckDate(string date)
        {
            return this.Invoke<int>("CheckDate",new Carpa.Collections.HashObject(new string[]{"date"}, new object[]{date}));
        }

        /// <summary>
        /// Sends an empty HashObject and delivers a bool. The overload below returns the same value
        /// without a callback.
        /// </summary>
        public void IsWebHostSepre(Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("IsWebHostSepre",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public bool IsWebHostSepre()
        {
            return this.Invoke<bool>("IsWebHostSepre",new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// The lower-case literal "backupData" is what Invoke receives. It must stay as written
        /// even if the C# method is renamed, and the reverse also holds.
        /// </summary>
        public void backupData(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("backupData",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string backupData()
        {
            return this.Invoke<string>("backupData",new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// Both keys are string literals, so renaming the C# parameters leaves the sent keys
        /// unchanged, while editing the literals changes what is sent.
        /// </summary>
        public void CheckWlBill(int clearNoNompleteOnshelves, int clearNoCompletePickAndTransport, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckWlBill",new Carpa.Collections.HashObject(new string[]{"clearNoNompleteOnshelves","clearNoCompletePickAndTransport"}, new object[]{clearNoNompleteOnshelves,clearNoCompletePickAndTransport}), onSuccess, null);
        }
        public string CheckWlBill(int clearNoNompleteOnshelves, int clearNoCompletePickAndTransport)
        {
            return this.Invoke<string>("CheckWlBill",new Carpa.Collections.HashObject(new string[]{"clearNoNompleteOnshelves","clearNoCompletePickAndTransport"}, new object[]{clearNoNompleteOnshelves,clearNoCompletePickAndTransport}));
        }

        public void CheckAccountCredenceBill(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckAccountCredenceBill",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckAccountCredenceBill()
        {
            return this.Invoke<string>("CheckAccountCredenceBill",new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// The single int is sent under the key CareFinanceDataCheck, and the resulting string is
        /// passed on exactly as Invoke gives it.
        /// </summary>
        public void CheckAllowTransfer(int CareFinanceDataCheck, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckAllowTransfer",new Carpa.Collections.HashObject(new string[]{"CareFinanceDataCheck"}, new object[]{CareFinanceDataCheck}), onSuccess, null);
        }
        public string CheckAllowTransfer(int CareFinanceDataCheck)
        {
            return this.Invoke<string>("CheckAllowTransfer",new Carpa.Collections.HashObject(new string[]{"CareFinanceDataCheck"}, new object[]{CareFinanceDataCheck}));
        }

        /// <summary>
        /// Sends the flag of CheckAllowTransfer and the two flags of CheckWlBill, plus
        /// YearendDatetime as a string. The key and value arrays are written in matching order: for
        /// example, the fourth key, YearendDatetime, sits beside the fourth value. Reordering one
        /// array without the other would mismatch them.
        /// </summary>
        public void CheckAllowTransferForYearendDatetime(int CareFinanceDataCheck, int clearNoNompleteOnshelves, int clearNoCompletePickAndTransport, string YearendDatetime, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckAllowTransferForYearendDatetime",new Carpa.Collections.HashObject(new string[]{"CareFinanceDataCheck","clearNoNompleteOnshelves","clearNoCompletePickAndTransport","YearendDatetime"}, new object[]{CareFinanceDataCheck,clearNoNompleteOnshelves,clearNoCompletePickAndTransport,YearendDatetime}), onSuccess, null);
        }
        public string CheckAllowTransferForYearendDatetime(int CareFinanceDataCheck, int clearNoNompleteOnshelves, int clearNoCompletePickAndTransport, string YearendDatetime)
        {
            return this.Invoke<string>("CheckAllowTransferForYearendDatetime",new Carpa.Collections.HashObject(new string[]{"CareFinanceDataCheck","clearNoNompleteOnshelves","clearNoCompletePickAndTransport","YearendDatetime"}, new object[]{CareFinanceDataCheck,clearNoNompleteOnshelves,clearNoCompletePickAndTransport,YearendDatetime}));
        }

        /// <summary>
        /// This check and the parameterless checks that follow it, down to CheckCurrentPeriodData,
        /// all send an empty HashObject and yield a string. They differ only in the method name
        /// literal.
        /// </summary>
        public void CheckVoucher(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckVoucher",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckVoucher()
        {
            return this.Invoke<string>("CheckVoucher",new Carpa.Collections.HashObject());
        }

        public void CheckBuisnessAccountPeriod(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckBuisnessAccountPeriod",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckBuisnessAccountPeriod()
        {
            return this.Invoke<string>("CheckBuisnessAccountPeriod",new Carpa.Collections.HashObject());
        }

        public void CheckTellerPeriod(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckTellerPeriod",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckTellerPeriod()
        {
            return this.Invoke<string>("CheckTellerPeriod",new Carpa.Collections.HashObject());
        }

        public void CheckAccountTellerPeriod(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckAccountTellerPeriod",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckAccountTellerPeriod()
        {
            return this.Invoke<string>("CheckAccountTellerPeriod",new Carpa.Collections.HashObject());
        }

        public void CheckCapitalTransferBill(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckCapitalTransferBill",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckCapitalTransferBill()
        {
            return this.Invoke<string>("CheckCapitalTransferBill",new Carpa.Collections.HashObject());
        }

        public void CheckSTypePeriod(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckSTypePeriod",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckSTypePeriod()
        {
            return this.Invoke<string>("CheckSTypePeriod",new Carpa.Collections.HashObject());
        }

        public void CheckAssetsRecord(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckAssetsRecord",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckAssetsRecord()
        {
            return this.Invoke<string>("CheckAssetsRecord",new Carpa.Collections.HashObject());
        }

        public void CheckCurrentPeriodData(Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("CheckCurrentPeriodData",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public string CheckCurrentPeriodData()
        {
            return this.Invoke<string>("CheckCurrentPeriodData",new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// Unlike the checks above it, this one yields a bool, through the callback or as the
        /// return value of the blocking overload.
        /// </summary>
        public void CheckExistUnfinished(Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("CheckExistUnfinished",new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public bool CheckExistUnfinished()
        {
            return this.Invoke<bool>("CheckExistUnfinished",new Carpa.Collections.HashObject());
        }


    }}
