/// <summary>
/// The states a mission objective can be in; None is the enum's default value.
/// </summary>
public enum MissionObjectiveState
{
    None,
    Active,
    Complete
}
