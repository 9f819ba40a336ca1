/*
 * Spins the object around its local up axis at one full turn per second, regardless of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateItemAlways : MonoBehaviour
{
    public RotateItemAlways() {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Rotate(Vector3.up * Time.deltaTime * 360);
    }

    public virtual void Main()
    {
    }
}
