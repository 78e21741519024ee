/*
 * Copies this vehicle's camera settings onto the main camera's CarCameras component when a
 * control-type change event names this vehicle. The listener is added in OnEnable and removed in
 * OnDisable, so only enabled vehicles react, and SetCameraData can also be called directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using WelbeVel.Events.Api;
using WelbeVel.Events.Impl;
using AdmobAdLib;

public class CarCamerasConfig : EventController
{
    public Transform cameraPos;
    public float yawAngle;
    public float pitchAngle;
    public float distance = 10f;
    public float height = 5f;
    public float rotationDamping = 3f;
    public float heightDamping = 2f;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnEnable()
    {
        AddListener<ChangeControlTypeEvent>(OnControlTypeChanged);
    }

    void OnDisable()
    {
        RemoveListener<ChangeControlTypeEvent>(OnControlTypeChanged);
    }

    protected virtual void OnControlTypeChanged(ChangeControlTypeEvent e)
    {
        // The vehicle type's enum name must equal the event ID string, and television control
        // leaves the camera alone.
        if (GetComponent<VehicleControllerBase>().VehicleType.ToString()==e.ID && e.ControlType != ControlType.television)
        {
            SetCameraData();
        }
    }

    public virtual void SetCameraData()
    {
        var camera = Camera.main;

        if (!camera)
        {
            return;
        }

        var cameraControl = camera.GetComponent<CarCameras>();

        if (cameraControl != null)
        {
            // Snaps the camera to the cameraPos anchor before the follow settings apply, so
            // cameraPos must be assigned.
            cameraControl.transform.position = cameraPos.position;
            cameraControl.transform.rotation = cameraPos.rotation;

            cameraControl.distance = this.distance;
            cameraControl.height = this.height;

            cameraControl.yawAngle = this.yawAngle;
            cameraControl.pitchAngle = this.pitchAngle;

            cameraControl.rotationDamping = this.rotationDamping;
            cameraControl.heightDamping = this.heightDamping;

            // The camera then follows this component's own transform.
            cameraControl.target = transform;
        }
    }
}
