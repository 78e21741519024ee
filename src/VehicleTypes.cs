/*
 * Enums for control modes and vehicle kinds; VehicleControlType is a flag set, so Drivable |
 * Liftable is 3.
 */
using System;

public enum ControlType
{
    driving,
    television
}

[Flags]
public enum VehicleControlType
{
    Drivable = 1,
    Liftable = 2
}

public enum VehicleType
{
    Car,
    Forklift
}
