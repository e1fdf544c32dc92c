/*
 * Checks that a game started without a server runs in local play with a hospital and shows only
 * the main screen's two button groups.
 */
using System.Linq;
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
            // no panel shows at start but the main screen's buttons
            Play.Seconds(0.1f);
            // Names are sorted so the check does not depend on the order FindObjectsOfType
            // returns.
            Assert.Equal(new[] { "main_left_buttons", "main_right_buttons" }, Object.FindObjectsOfType<DoozyUI.UIElement>().Where(e => e.isVisible).Select(e => e.elementName).OrderBy(n => n));
        }
    }
}
