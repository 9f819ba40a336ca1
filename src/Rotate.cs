/*
 * Rotates the object at a constant speed per axis in degrees per second, after a random starting
 * fraction of one second's rotation.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Rotate : MonoBehaviour
{
    public Vector3 speed;

    public Rotate() {
    }

    public virtual void Start()
    {
        this.transform.Rotate(speed * UnityEngine.Random.Range(0f, 1f));
    }

    public virtual void Update()
    {
        this.transform.Rotate(speed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
