/*
 * Turns one JSON request from the server into one JSON reply and hands that reply to the DGSend
 * delegate. GetResponse reads the identifier, dispatches on the upper-cased command to a new
 * ClientDAL, tags the result with errCode, errMsg and the identifier, then invokes the delegate
 * with the text and a return header. The instance is a lazily created singleton, so the delegate
 * from the first CreateInstance call serves every later caller. Failures inside the dispatch
 * become an errCode 2 reply instead of an exception.
 */
using System;
using IOTClient.DAL;
using IOTClient.Bean;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IOTClient.Biz
{
    class HandleServerRequest
    {
        /// <summary>
        /// Set once by the private constructor; every reply from GetResponse goes out through it.
        /// </summary>
        private DGSend send = null;

        private HandleServerRequest(DGSend send)
        {
            this.send = send;
        }

        #region 创建HandleServerRequest实例
        //volatile-禁止指令重排序优化-保证内存可见性
        private static volatile HandleServerRequest _instance = null;
        //lockHelper-加锁时保证同步-写指令之前插入写屏障;读指令之前插入读屏障-保证多线程环境下 实例的内存可见性
        private static readonly object lockHelper = new object();

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test stops two
        /// threads that both saw null from each creating an instance. The send argument of any call
        /// after the first is ignored.
        /// </summary>
        public static HandleServerRequest CreateInstance(DGSend send)
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null) _instance = new HandleServerRequest(send);
                }
            }
            return _instance;
        }
        #endregion

        
        /// <summary>
        /// Prefixes requestMsg with tsTag and the splitter; for example ("abc", "|", "T1") gives
        /// "T1|abc".
        /// </summary>
        private string GenEcrytString(string requestMsg, string specialSplitter, string tsTag)
        {
            return tsTag + specialSplitter + requestMsg;
        }

        /// <summary>
        /// returnHeader is a local copy. LOGIN_ERP overwrites it with "$LOGIN_RESULT$" for its own
        /// reply only, and every other command replies with the header the caller passed in.
        /// </summary>
        public void GetResponse( string requestMsg, string returnHeader)
        {
            // These two steps run before the try. If requestMsg is not a JSON object or has no
            // identifier, the exception reaches the caller and no reply is sent.
            JObject reqObj = (JObject)JsonConvert.DeserializeObject(requestMsg);
            string identifier = reqObj["identifier"].ToString();
            JObject reqMsg = null;
            string resMsg = null;
            try
            {
                // The ToUpper makes command matching case-insensitive. A missing command field
                // throws and leads to the errCode 2 reply. An unknown name matches no case and
                // leaves reqMsg null.
                switch (reqObj["command"].ToString().ToUpper())
                {
                    case "LOGIN_ERP":
                        {
                            LOGIN_PARAMS login = JsonConvert.DeserializeObject<LOGIN_PARAMS>(reqObj["parameters"].ToString());                          
                            resMsg = new ClientDAL().Login(login) ? "ok" : "error";
                            reqMsg = new JObject();
                            reqMsg.Add("loginResult", resMsg);
                            // The parameters are added as a JSON string, not a nested object, so
                            // the receiver has to parse them again.
                            reqMsg.Add("loginInfo", reqObj["parameters"].ToString());
                            returnHeader = "$LOGIN_RESULT$";
                            break;
                        }
                    case "CHECK_LOGIN":
                        {
                            CHECK_LOGIN_PARAMS login = JsonConvert.DeserializeObject<CHECK_LOGIN_PARAMS>(reqObj["parameters"].ToString());
                            bool checkresult = new ClientDAL().Check_Login(login);
                            JObject res = new JObject();
                            // erp_userid is filled only when the check passed. An empty value
                            // covers both a failed check and a query that threw, because
                            // Check_Login returns false in both cases.
                            res.Add("erp_userid", checkresult ? login.Erp_userid : string.Empty);                           
                            reqMsg = new JObject();
                            // res is converted to text first, so resMsg holds a JSON string rather
                            // than a nested object.
                            reqMsg.Add("resMsg", res.ToString());
                            res = null;                            
                            break;
                        }
                    case "GET_ERPDB":
                        {
                            // The raw parameters pass straight through. Get_ERPDB parses them
                            // itself and returns the serialized table, or an empty string on any
                            // error.
                            resMsg = new ClientDAL().Get_ERPDB(reqObj["parameters"].ToString());                                                 
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);                                                      
                            break;
                        }
                    case "GET_KTYPE":
                        {                                                      
                            // Uses the single-string overload, which reads dbname and userid from
                            // the parameters JSON.
                            resMsg = new ClientDAL().Get_KTYPE(reqObj["parameters"].ToString());                            
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);                          
                            break;
                        }
                    case "GET_STYPE":
                        {
                            resMsg = new ClientDAL().Get_STYPE(reqObj["parameters"].ToString());
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_QUERYSALERANKING":
                        {
                            // This case and the ones after it share one shape: deserialize the
                            // parameters into the command's bean, call the matching ClientDAL
                            // method, and put its JSON text (empty on failure) under resMsg.
                            WEB_QUERYSALERANKING_PARAMS par = JsonConvert.DeserializeObject<WEB_QUERYSALERANKING_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().Web_QuerySaleRanking(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_CONTACTSQUERY":
                        {
                            WEB_CONTACTSQUERY_PARAMS par = JsonConvert.DeserializeObject<WEB_CONTACTSQUERY_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().Web_ContactsQuery(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_INCOMESTATEMENT":
                        {
                            WEB_INCOMESTATEMENT_PARAMS par = JsonConvert.DeserializeObject<WEB_INCOMESTATEMENT_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().Web_IncomeStatement(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_INCOMESTATEMENTDETAIL":
                        {
                            WEB_INCOMESTATEMENTDETAIL_PARAMS par = JsonConvert.DeserializeObject<WEB_INCOMESTATEMENTDETAIL_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().Web_IncomeStatementDetail(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_QUERY_GOODS_STOCK_RANK":
                        {
                            WEB_QUERY_GOODS_STOCK_RANK_PARAMS par = JsonConvert.DeserializeObject<WEB_QUERY_GOODS_STOCK_RANK_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().Web_Query_Goods_Stock_Rank(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }
                    case "WEB_QUERY_OADATA":
                        {
                            WEB_QUERY_OADATA_PARAMS par = JsonConvert.DeserializeObject<WEB_QUERY_OADATA_PARAMS>(reqObj["parameters"].ToString());
                            resMsg = new ClientDAL().WEB_QUERY_OADATA(par);
                            reqMsg = new JObject();
                            reqMsg.Add("resMsg", resMsg);
                            break;
                        }

                }
                // A non-null reqMsg only means some case ran. Even an empty resMsg from a failed
                // query is therefore reported as errCode 0 "ok"; only an unmatched command gives
                // errCode 1.
                if (reqMsg != null)
                {
                    reqMsg.Add("errCode", 0);
                    reqMsg.Add("errMsg", "ok");
                }
                else
                {
                    reqMsg = new JObject();
                    reqMsg.Add("errCode", 1);
                    reqMsg.Add("errMsg", "invalid_command");
                }

                // Every reply, whether success or error, carries the request's identifier.
                reqMsg.Add("identifier", identifier);
                send(reqMsg.ToString(), returnHeader);

            }
            catch (Exception ex)
            {
                // Any exception inside the try ends here with errCode 2. That includes bad
                // parameters, a failed deserialization, or send itself throwing after a successful
                // dispatch, which then leads to a second send. If send throws again here, that
                // exception leaves GetResponse.
                reqMsg = new JObject();
                reqMsg.Add("errCode", 2);
                reqMsg.Add("errMsg", "unexpected_error");
                reqMsg.Add("identifier", identifier);

                send(reqMsg.ToString(), returnHeader);
            }
        }
    }
}
