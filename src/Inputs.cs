/*
 * Turns raw device input into clamped steering and throttle values each time Main runs, and pushes
 * key toggles and brake state onto the CarController it is given.
 */
using UnityEngine;

[System.Serializable]
public class Inputs
{
    [HideInInspector]
    public float xAxis;
    [HideInInspector]
    public float yAxis;
    [HideInInspector]
    public float direction;
    public bool BreakPress;

    /// <summary>
    /// Must run once per frame, because GetKeyDown reports a key only on the frame it goes down. On
    /// Android with neither steering wheel nor tilt enabled, xAxis keeps its previous value.
    /// </summary>
    public void Main(CarController controller)
    {
        if (Application.platform != RuntimePlatform.Android)
            xAxis = Input.GetAxis("Horizontal");
        if (Constants.isSteeringWheel)
        {
            xAxis = SteeringWheelScript.GetClampedValue();
        }
        else
        if (Constants.isSteertilt)
        {
            xAxis = Input.acceleration.x;
        }

        xAxis = Mathf.Clamp(xAxis, -1f, 1f);
        // yAxis is never read from input here; it is only clamped, so its value comes from whoever
        // sets the public field.
        yAxis = Mathf.Clamp(yAxis, -1f, 1f);

        // Reduces throttle to its sign: for example yAxis 0.4 gives 1, 0 gives 0 and -0.2 gives
        // -1.
        if (yAxis > 0)
            direction = 1;
        else if (yAxis == 0)
            direction = 0;
        else
            direction = -1;
        if (Input.GetKeyDown(KeyCode.Q))
        {
            controller.awd = !controller.awd;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            controller.abs = !controller.abs;
        }
        // The brake is all or nothing: full maxBrakeTorque while held, zero torque otherwise.
        if (BreakPress)
        {
            controller.brake = true;
            controller.brakeTorque = controller.maxBrakeTorque;
        }
        else
        {
            controller.brake = false;
            controller.brakeTorque = 0;
        }
    }
}
