/*
 * Keeps an Inspector Rigidbody reference; Start and Update do nothing.
 */
using UnityEngine;

public class LookSpeed : MonoBehaviour
{
    public Rigidbody rig;
    void Start()
    {
        
	}
	
	void Update()
    {
 
	}
}
