/*
 * Keeps the player's progress in save.json under persistentDataPath. Init either loads that file
 * or builds fresh progress from ResourceDatabase's missions. Every other member reads or changes
 * the loaded _save, so Init has to run first, and each change rewrites the whole file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WelbeVel.ItemEditor;

public class MissionProgressData
{
    public bool IsUnlocked;
    public bool FirstStarUnlocked;
    public bool SecondStarUnlocked;
    public bool ThirdStarUnlocked;
}

public static class SaveSystem
{
    private const string FileName = "save.json";

    private static SaveFile _save;

    private static string FilePath {
        get { return Path.Combine(Application.persistentDataPath, FileName); }
    }

    public static void Init() {
        // A loaded save skips ResourceDatabase.Init, so the mission data is not loaded on this
        // path.
        if (File.Exists(FilePath)) {
            _save = JsonUtility.FromJson<SaveFile>(File.ReadAllText(FilePath));
            return;
        }
        ResourceDatabase.Init();
        _save = new SaveFile();
        _save.Missions = new MissionProgressData[ResourceDatabase.Missions.Length];
        for (int i = 0; i < _save.Missions.Length; i++) {
            // Only the unlocked state comes from the game data; all three stars start off, and
            // TotalStars starts at 0.
            _save.Missions[i] = new MissionProgressData { IsUnlocked = ResourceDatabase.Missions[i].IsUnlocked };
        }
    }

    public static MissionProgressData[] GetAllMissions() {
        return _save.Missions;
    }

    public static int GetTotalStars() {
        return _save.TotalStars;
    }

    public static void SubtractStars(int stars) {
        // For example, 5 stars less 3 leaves 2, and that value is written at once.
        _save.TotalStars -= stars;
        Write();
    }

    public static void UnlockBarrierByID(int id) {
        // An id added twice is stored twice; IsBarrierUnlocked still only answers whether the id
        // is present.
        _save.UnlockedBarriers.Add(id);
        Write();
    }

    public static bool IsBarrierUnlocked(int id) {
        return _save.UnlockedBarriers.Contains(id);
    }

    private static void Write() {
        File.WriteAllText(FilePath, JsonUtility.ToJson(_save));
    }

    private class SaveFile {
        public int TotalStars;
        public MissionProgressData[] Missions;
        public List<int> UnlockedBarriers = new List<int>();
    }
}
