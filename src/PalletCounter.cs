/*
 * Counts placed pallets and shows them as "count/max" in a UI spawned from a prefab under the
 * HUD's AUX child. Placed and removed IDs are tracked in a list, so each ID changes the count at
 * most once per placement.
 */
using UnityEngine;
using WelbeVel.UI;
using System.Collections.Generic;

public class PalletCounter : MonoBehaviour {

    [SerializeField]
    private Transform _palletRoot;

    [SerializeField]
    private GameObject _uiPrefab;

    private GameObject _ui;
    private IDisplayTextSetter _uiText;

    private int _count;

    private int _max;
    [SerializeField]
    private int palletTotal;

    private List<int> _palletIds = new List<int>();

    public PalletCounter() {
    }

    void Awake() {
        if (_palletRoot != null) {
            // With a pallet root, count starts equal to max, e.g. 5 children show "5/5" before any
            // placement.
            _max = _count = _palletRoot.childCount;
        } else {
            // Without a root, the serialized total is the maximum and counting starts from zero.
            _max = palletTotal;
            _count = 0;
        }
    }

    void Start() {
        if (_uiPrefab != null) {
            _ui = Instantiate(_uiPrefab);
            GameObject hud = GameObject.FindGameObjectWithTag("HUD");
            if (hud != null) {
                _ui.transform.SetParent(hud.transform.FindChild("AUX"), false);
            }
            _uiText = _ui.GetComponent<IDisplayTextSetter>();
        }
        SetDisplay();
    }

    private void SetDisplay() {
        if (_uiText != null) {
            _uiText.SetDisplay(_count + "/" + _max);
        }
    }

    public void OnPalletPlaced(int id) {
        Debug.Log("PalletCounter - OnPalletPlaced ID: " + id);
        // A repeated ID is ignored, so the same pallet is never counted twice.
        if (HasPalletID(id)) {
            return;
        }
        Debug.Log("PalletCounter - OnPalletPlaced can add the id");
        ++_count;
        Debug.Log("<color=red>Pallet placed</color>");
        _palletIds.Add(id);
        SetDisplay();
    }

    public void OnPalletRemoved(int id) {
        Debug.Log("PalletCounter - OnPalletRemoved ID: " + id);
        // Removing an ID never placed is ignored, so the count only drops for tracked pallets.
        if (!HasPalletID(id)) {
            return;
        }
        Debug.Log("PalletCounter - OnPalletRemoved can remove the id");
        --_count;
        _palletIds.Remove(id);
        SetDisplay();
    }

    private bool HasPalletID(int id) {
        foreach (int i in _palletIds) {
            if (i == id) {
                return true;
            }
        }
        return false;
    }
}
