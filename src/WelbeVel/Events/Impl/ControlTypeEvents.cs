/*
 * Event payloads for EventDispatcher: one carries a vehicle ID with a ControlType, and the other
 * carries a set of VehicleControlType flags.
 */
using WelbeVel.Events.Api;

namespace WelbeVel.Events.Impl
{
    public class ChangeControlTypeEvent : GameEvent
    {
        public string ID;
        public ControlType ControlType;
    }

    public class ControTypeChangedEvent : GameEvent
    {
        public VehicleControlType ControlType;
    }
}
