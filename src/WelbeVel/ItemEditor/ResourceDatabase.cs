/*
 * Loads the GameData JSON from Resources once and exposes its missions and barriers. Both
 * repositories call Init before they read, so either one can be used first.
 */
using UnityEngine;

namespace WelbeVel.ItemEditor
{
    public static class ResourceDatabase
    {
        private const string DataFile = "GameData";

        public static MissionData[] Missions { get; private set; }
        public static BarrierData[] Barriers { get; private set; }

        public static void Init()
        {
            // Missions is assigned last and serves as the loaded flag, so later calls return at
            // once.
            if (Missions != null)
                return;

            // A missing GameData asset makes Load return null, and reading its text then throws.
            GameData data = JsonUtility.FromJson<GameData>(Resources.Load<TextAsset>(DataFile).text);
            foreach (MissionData mission in data.Missions)
                mission.MissionIcon = Resources.Load<Sprite>(mission.Icon);

            Barriers = data.Barriers;
            Missions = data.Missions;
        }

        private class GameData
        {
            public MissionData[] Missions;
            public BarrierData[] Barriers;
        }
    }

    public class MissionItemRepository
    {
        public MissionData[] GetAll()
        {
            ResourceDatabase.Init();
            return ResourceDatabase.Missions;
        }
    }

    public class BarrierItemRepository
    {
        public BarrierData[] GetAllBarriers()
        {
            ResourceDatabase.Init();
            return ResourceDatabase.Barriers;
        }
    }
}
