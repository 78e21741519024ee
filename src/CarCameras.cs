/*
 * Plain settings for the orbit camera and its target, which the example reads as fields.
 */
using UnityEngine;

public class CarCameras : MonoBehaviour
{
    public float distance;
    public float height;
    public float yawAngle;
    public float pitchAngle;
    public float rotationDamping;
    public float heightDamping;
    public Transform target;
    public bool IsOrbitResetable;
}
