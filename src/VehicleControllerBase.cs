/*
 * Records only which VehicleType a vehicle is; GameScene sets the forklift's type.
 */
using UnityEngine;

public class VehicleControllerBase : MonoBehaviour
{
    public VehicleType VehicleType;
}
