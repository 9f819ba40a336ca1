/*
 * Orbits the camera around the target at a fixed distance, easing its height toward 1.25 and its
 * position toward the orbit point each frame, then aiming at the target's point on the ground.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CarCamAround : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float heightDamping;
    public float rotationDamping;
    public float rot;
    public float wantedRotationAngle;
    public Vector3 lastPos;
    public Vector3 currentVelocity;

    public CarCamAround() {
        this.distance = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
        this.lastPos = Vector3.zero;
        this.currentVelocity = Vector3.zero;
    }

    public virtual void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        var _vel = (target.position - lastPos) / Time.deltaTime;
        _vel.y = 0;
        lastPos = target.position;
        rot += Time.deltaTime;
        // The angle starts at -45 degrees and falls 30 degrees per second of accumulated time, so
        // after 3 seconds it is -135.
        wantedRotationAngle = -45 - rot * 30;
        float _wantedHeight = 1.25f;
        float _currentHeight = this.transform.position.y;
        _currentHeight = Mathf.Lerp(_currentHeight, _wantedHeight, heightDamping * Time.deltaTime);
        Quaternion _currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
        Vector3 _pos = target.position;
        // Steps back from the target along the yaw-only orbit direction, so the camera sits
        // distance units away horizontally.
        _pos -= _currentRotation * Vector3.forward * distance;
        _pos.y = _currentHeight;
        // A factor of deltaTime times 10 closes about a sixth of the remaining gap per frame at 60
        // frames per second.
        this.transform.position = Vector3.Lerp(this.transform.position, _pos, Time.deltaTime * 10);
        Vector3 _aimTarget = target.position;
        _aimTarget.y = 0;
        this.transform.LookAt(_aimTarget);
    }

    public virtual void Main()
    {
    }
}
