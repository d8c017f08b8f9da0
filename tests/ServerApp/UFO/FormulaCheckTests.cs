using System.IO;
using System.Web;
using CarpaServer.UFO;
using Xunit;

namespace Tests.ServerApp.UFO
{
    /// <summary>
    /// The report designer's formula check, as its page calls the handler: "true" or "false".
    /// </summary>
    public class FormulaCheckTests
    {
        static string Check(string query)
        {
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/UFO/FormulaCheck.ashx", query), new HttpResponse(output));
            new FormulaCheck().ProcessRequest(context);
            return output.ToString();
        }

        static string CheckFormula(string formula)
        {
            return Check("s=1&formulaText=" + HttpUtility.UrlEncode(formula));
        }

        [Fact]
        public void AcceptsAFormulaOfWellFormedTerms()
        {
            Assert.Equal("true", CheckFormula("QM(\"1\",\"2\",\"3\",\"4\",\"5\",\"6\")+2"));
        }

        [Theory]
        [InlineData("-5")]
        [InlineData("QM(\"1\",\"2\")")]
        [InlineData("QM(\"1\",\"2\")+SUM(A1)")]
        [InlineData("TYear()+2")]
        public void RefusesAMalformedFormula(string formula)
        {
            Assert.Equal("false", CheckFormula(formula));
        }

        [Fact]
        public void TakesEveryRangeBetweenEqualsAndPercent()
        {
            Assert.Equal(new[] { "1", "2", "3", "4" }, FormulaCheck.getChange("=1%=2%=3%=4%"));
        }

        [Fact]
        public void AnswersNothingWithoutTheCheckFlag()
        {
            Assert.Equal("", Check("formulaText=2"));
        }
    }
}
