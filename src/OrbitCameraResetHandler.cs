/*
 * Keeps the sibling CarCameras' IsOrbitResetable flag in step with control-type events, listening
 * only while the component is enabled.
 */
using UnityEngine;
using WelbeVel.Events.Impl;

[RequireComponent(typeof(CarCameras))]
public class OrbitCameraResetHandler : EventController {

    private CarCameras _carCameras;

    public OrbitCameraResetHandler() {
    }

    protected override void OnEnable() {
        base.OnEnable();
        if (_carCameras == null) {
            _carCameras = GetComponent<CarCameras>();
        }
        this.AddListener<ControTypeChangedEvent>(OnControlTypeChanged);
    }

    void OnDisable() {
        this.RemoveListener<ControTypeChangedEvent>(OnControlTypeChanged);
    }

    public void OnControlTypeChanged(ControTypeChangedEvent e) {
        Debug.Log("Hello? " + e.ControlType);
        // A bitwise test, so any combined control type containing the Drivable flag enables orbit
        // reset.
        _carCameras.IsOrbitResetable = (e.ControlType & VehicleControlType.Drivable) == VehicleControlType.Drivable;

    }

    /// <summary>
    /// True when no ID is given or it equals the vehicle type's enum name.
    /// </summary>
    private bool IsVehicleIDCorrect(string id, VehicleType type) {
        return id == null || type.ToString() == id;
    }
}
