/*
 * Runs ralnotro.exe with a version and a help collection name, and checks the Document Explorer
 * command it starts, or that it starts none.
 */
using Xunit;

namespace ObroVik.Tests
{
    public class HelpLauncherTests
    {
        [Fact]
        public void OpensTheCollectionInTheRegisteredDocumentExplorer()
        {
            // Reading Host.VisualStudio registers dexplore.exe before the run.
            string unused = Host.VisualStudio;
            Assert.Contains("dexplore.exe /HelpCol ms-help://MS.VSIPCC.v90", Host.Run("ralnotro.exe", "2008 MS.VSIPCC.v90").Item2);
        }

        [Theory]
        [InlineData("2008")]
        [InlineData("2010 MS.VSIPCC.v90")]
        public void StartsNothingOnAMistake(string arguments)
        {
            string unused = Host.VisualStudio;
            Assert.Equal("", Host.Run("ralnotro.exe", arguments).Item2);
        }
    }
}
