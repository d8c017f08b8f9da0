using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Xunit;

namespace Tests.ClientFramework.Common
{
    /// <summary>
    /// The caches a page service returns with a form's server data ("__Caches": { Version, Data }
    /// by name) reach the holders the application registered, and the client reports the versions
    /// it holds on its next request.
    /// </summary>
    public class ClientCacheTests
    {
        sealed class Holder : IClientCacheConsumer
        {
            public readonly List<object> Received = new List<object>();

            public void SetData(object value)
            {
                Received.Add(value);
            }
        }

        [Fact]
        public void AReturnedCacheGoesToItsHolderAndItsVersionIsReportedNextTime()
        {
            Holder holder = new Holder();
            ClientSettings.RegisterClientCacheConsumer("tests.digits", holder);
            IHashObject digits = new HashObject("qty", 2);
            Assert.False(ClientSettings.GetClientCacheVersions().ContainsKey("tests.digits"));

            ClientSettings.SetClientCaches(new HashObject(
                "tests.digits", new HashObject("Version", 3, "Data", digits),
                "tests.unregistered", new HashObject("Version", 1, "Data", "x")));

            Assert.Equal(new object[] { digits }, holder.Received);
            Assert.Equal(3, ClientSettings.GetClientCacheVersions().GetValue<int>("tests.digits"));
            Assert.False(ClientSettings.GetClientCacheVersions().ContainsKey("tests.unregistered"));
        }
    }
}
