/*
 * One entry in the mission menu. The setters write the stars, name, image and selected marker into
 * the linked objects, and Click raises OnClicked with the index given to SetIndex.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionSelectionButton : MonoBehaviour {

    public GameObject[] Stars;
    public Text MissionName;
    public Image MissionImage;
    public GameObject SelectedMarker;

    /// <summary>
    /// Stays 0 until SetIndex runs.
    /// </summary>
    private int _index;

    public event Action<int> OnClicked;

    public void Click() {
        if (OnClicked != null) {
            OnClicked(_index);
        }
    }

    public void SetIndex(int index) {
        _index = index;
    }

    /// <summary>
    /// star indexes Stars, so it must lie between 0 and Stars.Length - 1.
    /// </summary>
    public void SetStarsState(int star, bool isOn) {
        Stars[star].SetActive(isOn);
    }

    public void SetMissionName(string missionName) {
        MissionName.text = missionName;
    }

    public void SetMissionImage(Sprite image) {
        MissionImage.sprite = image;
    }

    public void SetSelectedState(bool isSelected) {
        SelectedMarker.SetActive(isSelected);
    }
}
