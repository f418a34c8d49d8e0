using Xunit;
namespace CodeGenAPI451.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Builds() { Assert.Equal(".aspx", MyConstants.WordDotAspx); }
    }
}
