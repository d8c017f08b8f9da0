using System.Collections.Generic;
using IOTClient.Biz;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Tools
{
    /// <summary>
    /// The cloud server's requests as SocketClient hands them to HandleServerRequest. No SQL Server
    /// is here, so each request that reaches ClientDAL ends at the connection.
    /// </summary>
    public class HandleServerRequestTests
    {
        private static readonly List<string[]> sent = new List<string[]>();

        private static JObject Handle(string request, out string header)
        {
            lock (sent)
            {
                sent.Clear();
                HandleServerRequest.CreateInstance((msg, h) => sent.Add(new[] { msg, h })).GetResponse(request, "$QUERY_RESULT$");
                Assert.Single(sent);
                header = sent[0][1];
                return JObject.Parse(sent[0][0]);
            }
        }

        [Fact]
        public void LoginErpAnswersUnderTheLoginHeaderWithTheDatabasesVerdict()
        {
            string header;
            JObject reply = Handle("{\"identifier\":\"7\",\"command\":\"LOGIN_ERP\",\"parameters\":{\"apptype\":\"FX\",\"erp_userid\":\"admin\",\"erp_user_password\":\"\",\"dbname\":\"erp\"}}", out header);
            Assert.Equal("$LOGIN_RESULT$", header);
            Assert.Equal("error", (string)reply["loginResult"]);
            Assert.Equal("admin", (string)JObject.Parse((string)reply["loginInfo"])["erp_userid"]);
            Assert.Equal(0, (int)reply["errCode"]);
            Assert.Equal("7", (string)reply["identifier"]);
        }

        [Fact]
        public void QueriesAnswerUnderTheCallersHeaderAndCommandsIgnoreCase()
        {
            string header;
            JObject reply = Handle("{\"identifier\":\"8\",\"command\":\"web_contactsquery\",\"parameters\":{\"dbname\":\"erp\",\"userid\":\"00001\"}}", out header);
            Assert.Equal("$QUERY_RESULT$", header);
            Assert.Equal("", (string)reply["resMsg"]);
            Assert.Equal("ok", (string)reply["errMsg"]);
        }

        [Fact]
        public void UnknownCommandsAndBadParametersAreAnsweredWithAnError()
        {
            string header;
            JObject reply = Handle("{\"identifier\":\"9\",\"command\":\"NO_SUCH\",\"parameters\":{}}", out header);
            Assert.Equal(1, (int)reply["errCode"]);
            Assert.Equal("invalid_command", (string)reply["errMsg"]);
            Assert.Equal("9", (string)reply["identifier"]);

            reply = Handle("{\"identifier\":\"10\",\"command\":\"LOGIN_ERP\",\"parameters\":[1]}", out header);
            Assert.Equal(2, (int)reply["errCode"]);
            Assert.Equal("unexpected_error", (string)reply["errMsg"]);
            Assert.Equal("10", (string)reply["identifier"]);
        }
    }
}
