using UnityEngine;
using Xunit;

namespace Hossim.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithoutServerIntoLocalPlayAndRunsTheHospital()
        {
            Play.Start();

            Assert.True(GameStateManager.LocalPlay);
            Assert.NotNull(Hospital.Instance);
        }
    }
}
