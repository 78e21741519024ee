/*
 * Holds every mission from the mission repository and drives a mission-select screen in which a
 * row of buttons mirrors those missions and barrier buttons gate progress behind stars. Awake
 * loads the missions once; each OnEnable resets save and resource data, copies saved progress onto
 * missions and buttons by position, sets up barriers with the current star total, subscribes to
 * events and selects the latest unlocked mission. Barrier presses open message boxes whose confirm
 * callback calls UnlockBarrier; the barriers' OnUnlocked event then deducts stars, saves and
 * refreshes the label. OnDisable removes the same subscriptions, so repeated enables never stack
 * handlers.
 */
using UnityEngine;
using WelbeVel.UI.Container;
using WelbeVel.ItemEditor;
using WelbeVel.UI;
using UnityEngine.UI;

public class MissionSelectionList : GenericContainerBase<MissionData> {

    public const string BarrierNotEnoughStarsMessage = "You don't have enough stars to unlock the barrier";
    public const string BarrierEnoughStarsMessage = "Do you want to unlock this barrier";
    public const string CanUnlockBarrierMessage = "You have enough stars to unlock the barrier";
    public MissionSelectionButton[] Buttons;
    public Text StarsLabel;

    public Barrier[] BarrierButtons;

    public ScrollRect ScrollView;

    private MissionItemRepository _repository;

    private BarrierItemRepository _barrierRepository;
    private BarrierData[] _barriers;
    private float _lastScrollPos;

    public MissionSelectionList() {
    }

    /// <summary>
    /// Missions are added only here, so the container's order is the repository's order, and that
    /// order must match Buttons and the saved progress array index for index.
    /// </summary>
    void Awake() {
        if (_repository == null) {
            _repository = new MissionItemRepository();
        }
        MissionData[] items = _repository.GetAll();

        foreach (MissionData md in items) {
            Add(md);
        }
    }

    void OnEnable() {
        // Must run first: it fills _barriers and sets each button's index before the loops below
        // read them.
        Init();

        if (Buttons != null) {
            foreach (MissionSelectionButton b in Buttons) {
                b.OnClicked += SetCurrentIndex;
            }
        }

        MissionProgressData[] data = SaveSystem.GetAllMissions();
		UpdateStarsLabel();

        int totalStars = SaveSystem.GetTotalStars();

        // Barriers and their buttons are paired by position, so BarrierButtons needs at least as
        // many entries as _barriers.
        if (_barriers != null && BarrierButtons != null) {
            for (int i = 0; i < _barriers.Length; i++) {
                Barrier b = BarrierButtons[i];
                BarrierData barrier = _barriers[i];
                if (barrier != null && b != null) {
                    b.Init(barrier.ID, barrier.Stars, totalStars, barrier.IsUnlocked, barrier.IsEndBarrier);
                }
            }
        }
        print(data.Length);
        print(Buttons.Length);

        // The loop length comes from the save data, while _collection and Buttons are read with
        // the same index, so each needs at least data.Length entries.
        for (int i = 0; i < data.Length; i++) {
            MissionData mData = _collection[i];
            MissionProgressData mpData = data[i];
            MissionSelectionButton btn = Buttons[i];

            if (mData != null && mpData != null) {
                // Saved progress can only unlock a mission here, never lock it again.
                if (mpData.IsUnlocked) {
                    mData.IsUnlocked = true;
                }

                if (btn != null) {
                    btn.SetStarsState(0, mpData.FirstStarUnlocked);
                    btn.SetStarsState(1, mpData.SecondStarUnlocked);
                    btn.SetStarsState(2, mpData.ThirdStarUnlocked);
                    // Bonus missions keep whatever name and image their button already shows.
                    if (!mData.IsBonus) {
                        btn.SetMissionName(mData.MissionName);
                        btn.SetMissionImage(mData.MissionIcon);
                    }
                }
            }
        }

        foreach (Barrier b in BarrierButtons) {
            b.OnUnlocked += Barrier_OnUnlocked;
            b.OnCanBeUnlocked += Barrier_OnCanBeUnlocked;
            b.OnButtonPressed += Barrier_OnButtonPressed;
        }
        SelectCurrent();
    }

    void OnDisable() {
        if (Buttons != null) {
            foreach (MissionSelectionButton b in Buttons) {
                b.OnClicked -= SetCurrentIndex;
            }
        }

        foreach (Barrier b in BarrierButtons) {
            b.OnUnlocked -= Barrier_OnUnlocked;
            b.OnCanBeUnlocked -= Barrier_OnCanBeUnlocked;
            b.OnButtonPressed -= Barrier_OnButtonPressed;
        }
    }

    /// <summary>
    /// Exactly one message box appears: a confirm dialog that unlocks on OK, or an OK-only notice
    /// that does nothing.
    /// </summary>
    void Barrier_OnButtonPressed(int id, bool canBeUnlocked) {
        Debug.Log("Barrier_OnButtonPressed - id : " + id + " canBeUnlocked : " + canBeUnlocked);
        if (canBeUnlocked) {
            MenuManager.Instance.MessageBox(
                BarrierEnoughStarsMessage,
                MessageType.OKCANCEL,
                delegate {
                    UnlockBarrier(id);
                },
                null
                );
        }
        if (!canBeUnlocked) {
            MenuManager.Instance.MessageBox(
                    BarrierNotEnoughStarsMessage,
                    MessageType.Ok,
                    null,
                    null
                );
        }
    }

    void Barrier_OnCanBeUnlocked(int id) {
        MenuManager.Instance.MessageBox(
                CanUnlockBarrierMessage,
                MessageType.YESNO,
                delegate {
                    UnlockBarrier(id);
                },
                null);
    }

    /// <summary>
    /// Every barrier button whose ID matches is unlocked, not just the first.
    /// </summary>
    void UnlockBarrier(int id) {
        Debug.Log("Unlock barrier - id : " + id);
        foreach (Barrier b in BarrierButtons) {
            if (b.ID == id) {
                b.Unlock();
            }
        }
    }

    /// <summary>
    /// Handles each barrier's OnUnlocked: stars are spent and the unlock saved before the label is
    /// refreshed, so it shows the new total.
    /// </summary>
    void Barrier_OnUnlocked(int id, int stars) {
        SaveSystem.SubtractStars(stars);
        SaveSystem.UnlockBarrierByID(id);
        UpdateStarsLabel();
    }

    /// <summary>
    /// Base logic runs first so _index is current; every button is deselected before the one at
    /// _index is selected, leaving exactly one highlighted.
    /// </summary>
    protected override void ChangeIndex() {
        base.ChangeIndex();
        if (Buttons == null || Buttons.Length == 0) {
            return;
        }

        MissionSelectionButton item = Buttons[_index];

        foreach (MissionSelectionButton b in Buttons) {
            b.SetSelectedState(false);
        }

        item.SetSelectedState(true);
        ScrollToSelectedItem();
    }

    private void Init() {
        ResourceDatabase.Init();
        SaveSystem.Init();
        print(Buttons.Length + "lenght");
        for (int i = 0; i < Buttons.Length; i++) {
            Buttons[i].SetIndex(i);
        }

        if (_barrierRepository == null) {
            _barrierRepository = new BarrierItemRepository();
        }
        if (_barriers == null) {
            _barriers = _barrierRepository.GetAllBarriers();
        }
    }

    /// <summary>
    /// Without a break, the last mission with a matching name wins; null when none match.
    /// </summary>
    private MissionData GetByName(string name) {
        MissionData ret = null;
        foreach (MissionData md in _collection) {
            if (md.MissionName == name) {
                ret = md;
            }
        }
        return ret;
    }

    private void UpdateStarsLabel() {
        if (StarsLabel != null) {
            StarsLabel.text = SaveSystem.GetTotalStars().ToString();
        }
    }

    /// <summary>
    /// Picks the mission just before the first locked one. Example: unlocked, unlocked, locked
    /// gives index 1; if the first is locked, -1 is clamped to 0; if none are locked, the loop
    /// never breaks and 0 stays.
    /// </summary>
    private void SelectCurrent() {
        int current = 0;
        // We get the current mission
        for (int i = 0; i < _collection.Count; i++) {
            MissionData item = _collection[i];

            if (!item.IsUnlocked) {
                current = i - 1;
                break;
            }
        }
        if (current < 0) {
            current = 0;
        }

        SetCurrentIndex(current);
        ChangeIndex();
    }

    void ScrollToSelectedItem() {
        // The float cast avoids integer division. Example: index 3 of 10 missions gives 0.3; the
        // last item gives 0.9, so the view never reaches the far end.
        ScrollView.horizontalNormalizedPosition = (float)_index / _collection.Count;

    }

}
