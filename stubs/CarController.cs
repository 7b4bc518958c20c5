// Stand-in for the vehicle-physics asset: no physics, only the state that the project's Inputs
// and Lighting read and write, run each frame as the asset runs them.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public class Transmission
    {
        public int gear;
    }

    public bool awd;
    public bool abs;
    public bool brake;
    public float brakeTorque;
    public float maxBrakeTorque = 1500;
    public Transmission transmission = new Transmission();
    public Inputs inputs = new Inputs();
    public Lighting lighting = new Lighting();

    void Update()
    {
        inputs.Main(this);
        transmission.gear = (int)inputs.direction;
        lighting.Main(this);
    }
}
