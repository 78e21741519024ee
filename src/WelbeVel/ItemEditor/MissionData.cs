/*
 * Plain data for missions and barriers, read from the game data file. A barrier's unlocked state
 * is not stored here but asked of SaveSystem by ID each time, so SaveSystem.Init must have run
 * first.
 */
using UnityEngine;

namespace WelbeVel.ItemEditor
{
    public class MissionData
    {
        public string MissionName;
        public bool IsBonus;
        public bool IsUnlocked;
        public string Icon;
        public Sprite MissionIcon;
    }

    public class BarrierData
    {
        public int ID;
        public int Stars;
        public bool IsEndBarrier;

        public bool IsUnlocked
        {
            get { return SaveSystem.IsBarrierUnlocked(ID); }
        }
    }
}
