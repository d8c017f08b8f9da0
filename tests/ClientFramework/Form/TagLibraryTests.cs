using Galbenia.Windows.Gaml;
using Xunit;

namespace Tests.ClientFramework.Form
{
    public class ScoreGauge
    {
    }

    public class RankGrid
    {
    }

    sealed class ScoreTagLibrary : TagLibrary
    {
        public ScoreTagLibrary()
            : base("score")
        {
            RegisterTag(typeof(ScoreGauge));
            RegisterTag("RankGrid", new TagInfo { ServerContextPropName = "PagerDataSource", IsUIObjectContainer = true });
        }
    }

    /// <summary>
    /// The tags that views name under a library's prefix, as the application registers its
    /// libraries at start.
    /// </summary>
    public class TagLibraryTests
    {
        [Fact]
        public void ARegisteredLibrarysTagsAreItsTypesOrTheTypesOfItsNamespace()
        {
            TagLibrary.Register(new ScoreTagLibrary());

            Assert.Equal(typeof(ScoreGauge), TagLibrary.FindTag("score", "ScoreGauge").Type);
            TagInfo rank = TagLibrary.FindTag("score", "RankGrid");
            Assert.Equal(typeof(RankGrid), rank.Type);
            Assert.Equal("PagerDataSource", rank.ServerContextPropName);
            Assert.Null(TagLibrary.FindTag("score", "Missing"));
            Assert.Null(TagLibrary.FindTag("other", "ScoreGauge"));
        }
    }
}
