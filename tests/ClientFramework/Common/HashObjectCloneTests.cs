using System.Collections.Generic;
using Carpa.Collections;
using Xunit;

namespace Tests.ClientFramework.Common
{
    public class HashObjectCloneTests
    {
        [Fact]
        public void ADeepCloneCopiesNestedObjectsAndListsAShallowOneSharesThem()
        {
            IHashObject balance = new HashObject("total", 10m);
            List<object> details = new List<object> { new HashObject("qty", 1) };
            IHashObject data = new HashObject("balance", balance, "details", details);

            IHashObject deep = data.Clone(true);
            deep.GetValue<IHashObject>("balance")["total"] = 20m;
            ((IHashObject)deep.GetValue<List<object>>("details")[0])["qty"] = 5;
            deep.GetValue<List<object>>("details").Add(new HashObject());

            Assert.Equal(10m, balance["total"]);
            Assert.Equal(1, ((IHashObject)details[0])["qty"]);
            Assert.Single(details);
            Assert.Same(balance, data.Clone(false)["balance"]);
        }
    }
}
