/*
 * A star barrier in the mission menu. Init stores its ID, star requirement, the player's star
 * total and unlocked state, and hides the barrier when it is already unlocked. At its first frame
 * the barrier raises OnCanBeUnlocked if the total covers the requirement. Press reports that
 * check, and Unlock hides the barrier and reports the requirement.
 */
using System;
using UnityEngine;

public class Barrier : MonoBehaviour {

    private int _stars;
    private int _totalStars;
    private bool _isUnlocked;
    private bool _isEndBarrier;

    public int ID { get; private set; }

    public event Action<int, bool> OnButtonPressed;
    public event Action<int> OnCanBeUnlocked;
    public event Action<int, int> OnUnlocked;

    /// <summary>
    /// With 3 stars required and 5 in total this is true; with 2 in total, or once unlocked, it is
    /// false.
    /// </summary>
    private bool CanBeUnlocked {
        get { return !_isUnlocked && _totalStars >= _stars; }
    }

    public void Init(int id, int stars, int totalStars, bool isUnlocked, bool isEndBarrier) {
        ID = id;
        _stars = stars;
        _totalStars = totalStars;
        _isUnlocked = isUnlocked;
        _isEndBarrier = isEndBarrier;
        gameObject.SetActive(!isUnlocked);
    }

    void Start() {
        if (CanBeUnlocked && OnCanBeUnlocked != null) {
            OnCanBeUnlocked(ID);
        }
    }

    public void Press() {
        if (OnButtonPressed != null) {
            OnButtonPressed(ID, CanBeUnlocked);
        }
    }

    /// <summary>
    /// Unlock does not test CanBeUnlocked itself.
    /// </summary>
    public void Unlock() {
        _isUnlocked = true;
        gameObject.SetActive(false);
        if (OnUnlocked != null) {
            OnUnlocked(ID, _stars);
        }
    }
}
