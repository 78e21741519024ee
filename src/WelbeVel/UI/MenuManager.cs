/*
 * Runs one message box. MessageBox sets the text, shows the cancel button for every type except
 * Ok, and keeps both callbacks. Confirm or Cancel hides the panel and runs the matching callback.
 * The last MenuManager to wake becomes Instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI
{
    public enum MessageType
    {
        Ok,
        OKCANCEL,
        YESNO
    }

    public class MenuManager : MonoBehaviour
    {
        public GameObject MessagePanel;
        public Text MessageText;
        public GameObject CancelButton;

        private Action _onConfirm;
        private Action _onCancel;

        public static MenuManager Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        public void MessageBox(string text, MessageType type, Action onConfirm, Action onCancel)
        {
            MessageText.text = text;
            CancelButton.SetActive(type != MessageType.Ok);
            _onConfirm = onConfirm;
            _onCancel = onCancel;
            MessagePanel.SetActive(true);
        }

        public void Confirm()
        {
            Close(_onConfirm);
        }

        public void Cancel()
        {
            Close(_onCancel);
        }

        private void Close(Action callback)
        {
            // Hiding the panel before the callback lets the callback open a new message box that
            // stays shown. The callbacks are not cleared, so a second Confirm runs onConfirm
            // again.
            MessagePanel.SetActive(false);
            if (callback != null)
                callback();
        }
    }
}
