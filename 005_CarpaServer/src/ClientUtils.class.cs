/*
 * Sends the data built by AppUtils.uData to a remote web service, then passes a status code and
 * the parsed reply fields to BuyUtils.updateSysdata. When the call cannot be made, status "2" is
 * recorded without contacting the service, and a failed call records "4".
 */
using System;
using CarpaServer.Base;
using CarpaServer.AC;
using EvteVex.SysUtils;
public class ClientUtils
{
    public static void upLogInfo()
    {
        string status = string.Empty;
        string info = string.Empty;
        string wsd = CarpaServer.SysData.wsd;
        string extra = string.Empty;
        // The call is skipped when ZCFlag is not "1", when DogNo is empty, or when the host lookup
        // returns no address.
        if (CarpaServer.SysData1.ZCFlag != "1" || string.IsNullOrEmpty(CarpaServer.SysData1.DogNo)||string.IsNullOrEmpty(CarpaServer.AppUtils.getIpFromDomain("www.vendor.example")))
        {
            CarpaServer.Buy.BuyUtils.updateSysdata("2", info,
                                               CarpaServer.AC.AcUtils.getReIp(), extra);
            return;
        }
        try
        {
            object response = WebServiceHelper.InvokeWebService(string.Format("{0}{1}{2}", "http://",
                        AcUtils.getReIp(), "/CalmebexWebServer/GWS.asmx"), "upCustomerData1", CarpaServer.AppUtils.uData());
            // The reply is lowercased and any "system.exception: " prefix is removed before the
            // fields are read.
            string reply = response.ToString().ToLower().Replace("system.exception: ", "");
            // The reply is split on 'я' into status, info, wsd and extra; a first field of "e"
            // maps to status "5", and any other value passes through lowercased.
            status = reply.Split('я')[0].ToString().ToUpper() == "E" ? "5" : reply.Split('я')[0].ToString();
            info = reply.Split('я')[1].ToString();
            wsd = reply.Split('я')[2].ToString();
            extra = reply.Split('я')[3].ToString();
        }
        catch
        {
            // Any exception, including a reply with fewer than four fields or a null response,
            // sets status "4"; fields parsed before the failure keep their values.
            status = "4";
        }
        finally
        {
            // Runs on every path after the call, so a result is recorded whether the call
            // succeeded or failed.
            CarpaServer.Buy.BuyUtils.updateSysdata(status,
                                               info, wsd, extra);
        }
    }
}
