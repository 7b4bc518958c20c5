/*
 * Builds bare objects with the look-at, camera-facing, rotate and scroll behaviours, runs the
 * engine for one second and checks where each one faces and the scroll's texture offset.
 */
using UnityEngine;
using Xunit;

// Scene behaviours.
public class BehaviourTests : Play
{
    /// <summary>
    /// Turns the forward axis by the object's rotation and requires it within 0.001 of the expected
    /// direction, printing the actual one on failure.
    /// </summary>
    static void Facing(Vector3 direction, Transform transform)
    {
        Assert.True((transform.rotation * Vector3.forward - direction).magnitude < 1e-3, (transform.rotation * Vector3.forward).ToString());
    }

    [Fact]
    public void BehavioursFaceTheirTargetsSpinAndScroll()
    {
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(10, 0, 0);
        LookAtBehaviour look = new GameObject("look").AddComponent<LookAtBehaviour>();
        look.Target = target;
        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 50, -10);
        LookAtCameraBehaviour sign = new GameObject("sign").AddComponent<LookAtCameraBehaviour>();
        RotateBehaviour spin = new GameObject("spin").AddComponent<RotateBehaviour>();
        spin.RotationAmount = new Vector3(0, 90, 0);
        ScrollBehaviour scroll = new GameObject("belt").AddComponent<ScrollBehaviour>();
        Renderer belt = scroll.gameObject.AddComponent<Renderer>();
        belt.materials = new[] { new Material() };

        Engine.Run(1);
        Facing(new Vector3(1, 0, 0), look.transform);
        Facing(new Vector3(0, 0, -1), sign.transform);
        // A RotationAmount of 90 degrees about y over one second turns forward from (0, 0, 1) to
        // (1, 0, 0).
        Facing(new Vector3(1, 0, 0), spin.transform);
        Assert.Equal(1, belt.materials[0].GetTextureOffset("_MainTex").x, 3);
        belt.enabled = false;
        Engine.Run(1);
        // The offset reached in the first second stays at 1 for a further second once the renderer
        // is disabled.
        Assert.Equal(1, belt.materials[0].GetTextureOffset("_MainTex").x, 3);
    }
}
