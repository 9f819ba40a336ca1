/*
 * Spins the object about each axis at a set rate in degrees per second, starting from an identity
 * local rotation.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ObjectSpin : MonoBehaviour
{
    public float DegreesX;
    public float DegreesY;
    public float DegreesZ;

    public ObjectSpin() {
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Clearing the rotation first makes the spin begin from the same orientation whatever it
        // was before.
        this.transform.localRotation = Quaternion.identity;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        this.transform.Rotate(
            DegreesX * Time.deltaTime,
            DegreesY * Time.deltaTime,
            DegreesZ * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
