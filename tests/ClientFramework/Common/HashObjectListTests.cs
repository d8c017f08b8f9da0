using System.Collections;
using Carpa.Collections;
using Xunit;

namespace Tests.ClientFramework.Common
{
    public class HashObjectListTests
    {
        [Fact]
        public void AServerRowReadsAsOneClientRowThatStaysInTheList()
        {
            IHashObjectList rows = new HashObjectList();
            rows.Add(new Galbenia.Web.Script.HashObject(new[] { "qty" }, 1));

            IHashObject row = rows[0];
            row.SetValue("qty", 5);

            Assert.Same(row, rows[0]);
            Assert.Same(row, ((IList)rows)[0]);
            Assert.Equal(5, ((IList)rows).Count == 1 ? ((Galbenia.Web.Script.IHashObject)((IList)rows)[0])["qty"] : null);
        }
    }
}
