/*
 * Raises control-type events through the dispatcher in a freshly loaded scene and checks the
 * camera rig. A driving change for the Forklift id moves the rig to z -8 with distance 10, height
 * damping 2 and the forklift as target. Another id, the television type or an inactive forklift
 * leave the target null and the distance 0. The orbit-reset flag follows whether the Drivable bit
 * is set.
 */
using WelbeVel.Events.Impl;
using Xunit;

public class CameraTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own loaded scene.
    /// </summary>
    private readonly GameScene _scene = LoadScene();

    [Fact]
    public void ControlTypeChangeMovesTheMainCameraToThisVehicle()
    {
        EventDispatcher.Raise(new ChangeControlTypeEvent { ID = "Forklift", ControlType = ControlType.driving });

        Assert.Equal(-8f, _scene.Cameras.transform.position.z);
        Assert.Equal(10f, _scene.Cameras.distance);
        Assert.Equal(2f, _scene.Cameras.heightDamping);
        Assert.Same(_scene.Forklift.transform, _scene.Cameras.target);
    }

    [Fact]
    public void OtherVehicleTelevisionOrDisabledConfigLeaveTheCamera()
    {
        EventDispatcher.Raise(new ChangeControlTypeEvent { ID = "Car", ControlType = ControlType.driving });
        EventDispatcher.Raise(new ChangeControlTypeEvent { ID = "Forklift", ControlType = ControlType.television });
        // With the id and type now matching, only the inactive forklift is left to keep the camera
        // in place.
        _scene.Forklift.gameObject.SetActive(false);
        EventDispatcher.Raise(new ChangeControlTypeEvent { ID = "Forklift", ControlType = ControlType.driving });

        Assert.Null(_scene.Cameras.target);
        Assert.Equal(0f, _scene.Cameras.distance);
    }

    [Theory]
    [InlineData(VehicleControlType.Drivable, true)]
    [InlineData(VehicleControlType.Drivable | VehicleControlType.Liftable, true)]
    [InlineData(VehicleControlType.Liftable, false)]
    public void OrbitResetIsAllowedOnlyWithTheDrivableFlag(VehicleControlType controlType, bool resetable)
    {
        // Starting from the opposite value proves that the event wrote the flag, rather than it
        // keeping its start value.
        _scene.Cameras.IsOrbitResetable = !resetable;

        EventDispatcher.Raise(new ControTypeChangedEvent { ControlType = controlType });

        Assert.Equal(resetable, _scene.Cameras.IsOrbitResetable);
    }
}
