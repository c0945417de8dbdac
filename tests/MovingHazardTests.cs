using UnityEngine;
using Xunit;

public class MovingHazardTests : GameTest
{
    [Fact]
    public void RotatorSpinsAtItsRate()
    {
        var rotator = Make<Rotator>();
        rotator.y = 90;
        rotator.Rotaion_speed = 1;
        Engine.Step(50);
        Assert.Equal(1f, rotator.transform.forward.x, 3);
    }
}
