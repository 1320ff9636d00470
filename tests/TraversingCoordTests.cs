/*
 * Moves TraversingCoord through two quarter turns and checks its origin to nine decimal places.
 */
using System;
using BVBSViewer;
using Xunit;

namespace BVBSViewer.Tests
{
    public class TraversingCoordTests
    {
        [Fact]
        public void QuarterTurnsAddUpAndMovesFollowTheHeading()
        {
            var coord = new TraversingCoord();

            coord.TraverseAlongLocalX(100);
            coord.Rotate(Math.PI / 2);
            coord.TraverseAlongLocalX(50);
            Assert.Equal(100, coord.LocalOrigin[0], 9);
            Assert.Equal(50, coord.LocalOrigin[1], 9);

            // Two quarter turns point the heading along negative x, so moving 30 takes x from 100
            // to 70.
            coord.Rotate(Math.PI / 2);
            coord.TraverseAlongLocalX(30);
            Assert.Equal(70, coord.LocalOrigin[0], 9);
            Assert.Equal(50, coord.LocalOrigin[1], 9);
        }
    }
}
