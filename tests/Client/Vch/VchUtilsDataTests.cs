using System.Collections;
using Carpa.Collections;
using CarpaClient.vch;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The bill pages' list look-up: the index of the first row whose key holds a value.
    /// </summary>
    public class VchUtilsDataTests
    {
        [Fact]
        public void ARowWhoseValueCannotBeReadIsPassedOver()
        {
            IList rows = new ArrayList { new HashObject("name", null), new HashObject("name", "Cash") };
            Assert.Equal(1, VchUtils_Data.GetListIndex(rows, "name", "Cash"));
        }
    }
}
