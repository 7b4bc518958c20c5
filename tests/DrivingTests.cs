/*
 * Drives one CarController frame by frame through Engine with keyboard axes, key presses, phone
 * tilt and an on-screen wheel, and checks the steering input, gear, brake torque, tail-light
 * intensity and the AWD and ABS toggles.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Driving input and tail lights, as the vehicle asset runs Inputs and Lighting each frame.
public class DrivingTests : Play
{
    [Fact]
    public void InputsSteerBrakeAndLightTheTail()
    {
        CarController car = new GameObject("dumper").AddComponent<CarController>();
        car.lighting.rearLeft = new GameObject("rearLeft").AddComponent<Light>();
        car.lighting.rearRight = new GameObject("rearRight").AddComponent<Light>();
        // A keyboard axis of 3 comes out as a steering input of 1.
        Input.axes["Horizontal"] = 3;
        car.inputs.yAxis = 1;
        Engine.Frame();
        Assert.Equal(1, car.inputs.xAxis);
        Assert.Equal(1, car.transmission.gear);
        // Driving forward leaves the tail lights at 4; braking raises them to 8, and so does
        // reversing in gear -1.
        Assert.Equal(4, car.lighting.rearLeft.intensity);
        car.inputs.BreakPress = true;
        Engine.Frame();
        Assert.Equal(car.maxBrakeTorque, car.brakeTorque);
        Assert.Equal(8, car.lighting.rearRight.intensity);
        car.inputs.BreakPress = false;
        car.inputs.yAxis = -1;
        Engine.Frame();
        Assert.Equal(0, car.brakeTorque);
        Assert.Equal(-1, car.transmission.gear);
        Assert.Equal(8, car.lighting.rearLeft.intensity);
        // A keystroke lasting several frames toggles once.
        Engine.Press(KeyCode.Q, 4);
        Engine.Press(KeyCode.E, 4);
        Assert.True(car.awd && car.abs);

        Application.platform = RuntimePlatform.Android;
        Input.axes["Horizontal"] = -1;
        Engine.Frame();
        // On Android the keyboard axis is not read, so the input keeps the 1 from before; with
        // tilt steering on, a sideways acceleration of -2 gives -1.
        Assert.Equal(1, car.inputs.xAxis);
        Constants.isSteertilt = true;
        Input.acceleration = new Vector3(-2, 0, 0);
        Engine.Frame();
        Assert.Equal(-1, car.inputs.xAxis);

        Constants.isSteeringWheel = true;
        SteeringWheelScript wheel = new GameObject("SteeringWheel").AddComponent<SteeringWheelScript>();
        // Pressing at (0, 100) and dragging to (100, 0) gives a steering input of 0.45; one second
        // after release the wheel has brought it back to 0.
        wheel.OnPointerDown(new PointerEventData { position = new Vector2(0, 100) });
        wheel.OnDrag(new PointerEventData { position = new Vector2(100, 0) });
        Engine.Frame();
        Assert.Equal(0.45f, car.inputs.xAxis, 3);
        wheel.OnPointerUp(new PointerEventData());
        Engine.Run(1);
        Assert.Equal(0, car.inputs.xAxis);
    }
}
