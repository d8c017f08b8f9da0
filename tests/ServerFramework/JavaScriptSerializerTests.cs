using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerFramework
{
    public class JavaScriptSerializerTests
    {
        [Fact]
        public void HashObjectsRoundTripWithListsDatesAndNumbers()
        {
            DateTime when = new DateTime(2024, 3, 5, 13, 4, 0, DateTimeKind.Local);
            HashObjectList rows = new HashObjectList { new HashObject(new[] { "id", "name" }, 1, "甲") };
            HashObject data = new HashObject(new[] { "rows", "when", "price", "big", "none" }, rows, when, 12.5m, 5000000000L, null);

            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            string json = serializer.Serialize(data);
            HashObject back = serializer.Deserialize<HashObject>(json);

            Assert.Contains("\"\\/Date(", json);
            Assert.Equal(when, back.GetValue<DateTime>("when"));
            Assert.Equal(12.5m, back["price"]);
            Assert.Equal(5000000000L, back["big"]);
            Assert.Null(back["none"]);
            HashObjectList backRows = back.GetValue<HashObjectList>("rows");
            Assert.Equal("甲", backRows[0].GetValue<string>("name"));
            Assert.Equal(1, backRows[0]["id"]);
        }

        [Fact]
        public void UntypedReadGivesHashObjectsAndObjectArrays()
        {
            object value = JavaScriptSerializer.CreateInstance().DeserializeObject("{\"a\":[1,\"x\",{\"b\":true}]}");

            object[] a = (object[])((HashObject)value)["a"];
            Assert.Equal(1, a[0]);
            Assert.Equal("x", a[1]);
            Assert.True(((IHashObject)a[2]).GetValue<bool>("b"));
        }

        [Fact]
        public void GetValueConvertsAndDefaultsMissingKeys()
        {
            HashObject h = new HashObject(new[] { "n", "s", "flag" }, "42", 7, "1");

            Assert.Equal(42, h.GetValue<int>("n"));
            Assert.Equal("7", h.GetValue<string>("s"));
            Assert.True(h.GetValue<bool>("flag"));
            Assert.Equal(-1, h.GetValue<int>("missing", -1));
            Assert.Null(h["missing"]);
        }

        [Fact]
        public void BadJsonIsRejected()
        {
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            Assert.ThrowsAny<Exception>(() => serializer.DeserializeObject("{\"a\":"));
            Assert.ThrowsAny<Exception>(() => serializer.DeserializeObject("{} {}"));
        }
    }
}
