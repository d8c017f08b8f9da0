using System;
using System.Collections.Generic;
using System.Data;
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerApp.DbPage
{
    /// <summary>
    /// The report pager's check of expression fields when the report is distributed into column
    /// groups: an expression over a distributed (child) field must itself be distributed.
    /// </summary>
    public class DrpPagerExpressionTests
    {
        private class QtyPager : DrpDbPagerDataSource
        {
            public QtyPager() : base("Data Source=none") { }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                DataTable table = new DataTable();
                table.Columns.Add("ktypeid", typeof(string));
                table.Columns.Add("qty", typeof(decimal));
                table.Columns.Add("price", typeof(decimal));
                table.Rows.Add("01", 2m, 3m);
                return table;
            }
        }

        [Fact]
        public void RefusesAnUndistributedExpressionOverADistributedField()
        {
            QtyPager pager = new QtyPager { DistributingField = "ktypeid" };
            pager.AddChildField("QTY");
            pager.AddExpressionField("total", "qty*price");
            InvalidProgramException e = Assert.Throws<InvalidProgramException>(() => pager.GetItemList(0, 10));
            Assert.Contains("表达式字段必须也加入分布", e.Message);
        }

        [Fact]
        public void RefusesAnExpressionOverItsOwnField()
        {
            Assert.Throws<InvalidOperationException>(() => new QtyPager().AddExpressionField("qty", "QTY*price"));
        }

        [Fact]
        public void AGroupsExpressionNamesItsOwnColumnsEvenWhereOneFieldNameHoldsAnother()
        {
            DistributingFieldGroup group = new DistributingFieldGroup
            {
                Key = "01",
                Fields = new Dictionary<string, string> { { "total", "t1" }, { "qty", "q1" }, { "qtyback", "b1" }, { "price", "p1" } }
            };
            Assert.Equal("q1-b1", new ExpressionField("total", "qty-qtyback").Create(group).Expression);
            Assert.Equal("iif(q1>0,p1/q1,0)", new ExpressionField("total", "iif(qty>0,price/qty,0)").Create(group).Expression);
        }
    }
}
