/*
 * Repeatedly spawns copies of the FXLoop prefab at random offsets around this object and destroys
 * each copy after killtime seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class PrefabLooping : MonoBehaviour
{
    public GameObject FXLoop;
    public float intervalMin;
    public float intervalMax;
    public float positionFactor;
    public float killtime;

    public PrefabLooping() {
    }

    // Use this for initialization
    public virtual void Start()
    {
        // The interval is drawn only once, so every later burst repeats at that same interval; the
        // first burst fires immediately.
        InvokeRepeating("Burst", 0, UnityEngine.Random.Range(intervalMin, intervalMax));
    }

    public virtual void Burst()
    {
        if (!this.gameObject.active)
        {
            return;
        }
        Vector3 _tmpPos = this.transform.position;
        // Each axis is offset independently within plus or minus positionFactor, so copies land
        // inside a cube centred on this object.
        _tmpPos.x += UnityEngine.Random.Range(-positionFactor, positionFactor);
        _tmpPos.y += UnityEngine.Random.Range(-positionFactor, positionFactor);
        _tmpPos.z += UnityEngine.Random.Range(-positionFactor, positionFactor);
        GameObject _go = (GameObject)UnityEngine.Object.Instantiate(FXLoop, _tmpPos, this.transform.rotation);
        UnityEngine.Object.Destroy(_go.gameObject, killtime);
    }

    public virtual void Main()
    {
    }
}
