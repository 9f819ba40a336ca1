/*
 * Gives the object a random whole-number yaw from 0 to 359 degrees once at start.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateItem : MonoBehaviour
{
    public RotateItem() {
    }

    public virtual void Start()
    {
        this.transform.Rotate(Vector3.up * UnityEngine.Random.Range(0, 360));
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
