using CarpaServer.Vch;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerApp.Vch
{
    /// <summary>
    /// The choices the repair bills' pages get (RepairBillUtils): their codes are the ones the
    /// repair bills' save checks test (PassWxSend: RepairMode IN (0,2) "空或送修", State IN (0,2,4)).
    /// </summary>
    public class RepairBillChoicesTests
    {
        private static string Text(IHashObjectList list, int value)
        {
            foreach (IHashObject item in list)
                if (item.GetValue<int>("value") == value) return item.GetValue<string>("text");
            return null;
        }

        [Fact]
        public void TheChoicesNameTheCodesThatTheSaveChecksAccept()
        {
            IHashObjectList modes = RepairBillUtils.GetRepairMode();
            Assert.Equal(new[] { "空", "送修" }, new[] { Text(modes, 0), Text(modes, 2) });

            IHashObjectList states = RepairBillUtils.GetState();
            Assert.Equal(new[] { "待修理", "维修完成", "已送修返回" }, new[] { Text(states, 0), Text(states, 2), Text(states, 4) });
            Assert.Equal("待上门维修", Text(RepairBillUtils.GetCallState(), 0));
        }
    }
}
