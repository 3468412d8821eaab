using UnityEngine;
using Xunit;

public class AirplaneTests : SceneTest
{
    [Fact]
    public void FliesInACircleAtItsHeight()
    {
        Airplane plane = new GameObject("Airplane").AddComponent<Airplane>();

        // After 90 simulated seconds the plane must be at (10, 100, 0), to three decimal places.
        Engine.Step(90f);

        Vector3 position = plane.transform.position;
        Assert.Equal(10f, position.x, 3);
        Assert.Equal(100f, position.y, 3);
        Assert.Equal(0f, position.z, 3);
    }

    [Fact]
    public void FirstCrashDropsItAndSecondChangesNothing()
    {
        GameObject go = new GameObject("Airplane");
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Airplane plane = go.AddComponent<Airplane>();
        Engine.Step(1f);

        // SendMessage reaches the plane's OnCollisionEnter, which must leave a spin whose squared
        // length is 1.
        go.SendMessage("OnCollisionEnter", new Collision());
        Vector3 spin = body.angularVelocity;
        Vector3 position = go.transform.position;

        Assert.False(body.isKinematic);
        Assert.False(plane.enabled);
        Assert.Equal(1f, spin.x * spin.x + spin.y * spin.y + spin.z * spin.z, 3);
        // A second crash and ten more seconds must leave spin and position exactly as they were.
        go.SendMessage("OnCollisionEnter", new Collision());
        Engine.Step(10f);
        Assert.Equal(spin, body.angularVelocity);
        Assert.Equal(position, go.transform.position);
    }
}
