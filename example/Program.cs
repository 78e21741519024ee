// The program's start: it does what Unity would do. It loads the scene, steps frames, sends what a
// player and the game's controls would cause, and prints what each script changed.
using System;
using System.Threading;
using static System.Console;
using UnityEngine;
using WelbeVel.Audio;
using WelbeVel.Common;
using WelbeVel.Events.Impl;
using WelbeVel.UI;

// Reading persistentDataPath creates the folder. SaveSystem keeps save.json there, and an existing
// file is loaded again on the next run.
WriteLine("== Mission menu opens (save: " + Application.persistentDataPath + "/save.json)");
GameScene scene = new GameScene();
scene.Timer.OnTimerFormattedElapsedTime.AddListener(text => WriteLine("Timer shows " + text));
// The first step runs Start on each active, enabled component and then Update, so whatever the
// scripts do in Start is done before the menu is printed.
Time.StepFrame(0.1f);

void PrintMenu() {
    // A button's stars are counted as the number of its star objects that are active.
    foreach (MissionSelectionButton b in scene.Buttons)
        WriteLine(b.name + ": " + b.MissionName.text + ", image " + b.MissionImage.sprite.name + ", stars "
            + Array.FindAll(b.Stars, s => s.activeSelf).Length + (b.SelectedMarker.activeSelf ? ", selected" : ""));
    WriteLine("Scroll " + scene.MissionList.ScrollView.horizontalNormalizedPosition + ", stars " + scene.MissionList.StarsLabel.text
        + ", barriers shown " + scene.Barriers[0].gameObject.activeSelf + "/" + scene.Barriers[1].gameObject.activeSelf);
}
void AnswerMessage() {
    MenuManager menu = scene.Menu;
    if (!menu.MessagePanel.activeSelf) return;
    WriteLine("Message: " + menu.MessageText.text + (menu.CancelButton.activeSelf ? " [OK] [Cancel]" : " [OK]") + ": OK");
    // Confirm hides the panel first and then runs the callback given to MessageBox.
    menu.Confirm();
}
PrintMenu();
AnswerMessage();
WriteLine("== First shown barrier pressed");
// Array.Find gives null when every barrier is hidden, and ?. then skips the press. Press hands the
// barrier's ID, and whether the star total covers its requirement, to OnButtonPressed.
Array.Find(scene.Barriers, b => b.gameObject.activeSelf)?.Press();
AnswerMessage();
WriteLine("== Mission button 2 clicked");
scene.Buttons[2].Click();
PrintMenu();

WriteLine("== Control-type events");
CarCameras cameras = scene.Cameras;
// Only listeners registered for exactly ChangeControlTypeEvent receive it; with none registered,
// Raise does nothing.
EventDispatcher.Raise(new ChangeControlTypeEvent { ID = "Forklift", ControlType = ControlType.driving });
WriteLine("Camera at " + cameras.transform.position + ", distance " + cameras.distance + ", target " + cameras.target.name);
// The two flags combine to the value 3.
EventDispatcher.Raise(new ControTypeChangedEvent { ControlType = VehicleControlType.Drivable | VehicleControlType.Liftable });
WriteLine("Orbit resetable: " + cameras.IsOrbitResetable);

WriteLine("== Player enters the trap");
// SendMessage calls OnTriggerEnter on each of the trap's components that has that method, passing
// the player's new collider.
scene.Trap.gameObject.SendMessage("OnTriggerEnter", scene.Player.AddComponent<Collider>());
// The bool cast is false once the trap's object has been destroyed.
WriteLine("Trap still there: " + (bool)scene.Trap);

WriteLine("== Frames");
// Time.time was 0.1 after the first frame, so these lines print 0.2, 0.3 and 0.4.
for (int i = 0; i < 3; i++) {
    Time.StepFrame(0.1f);
    WriteLine("Time " + Time.time.ToString("0.0") + ": GIF shows " + scene.GifImage.sprite.name);
}
// Instance returns the scene's AudioManager or makes one; its AudioSource exists because
// AudioManager requires that component.
AudioSource music = Singleton<AudioManager>.Instance.GetComponent<AudioSource>();
WriteLine("Music: " + music.clip.name + ", playing " + music.isPlaying + ", loop " + music.loop + ", volume " + music.volume);

WriteLine("== Objective active, then complete");
scene.Objective.ObjectiveStateChanged(MissionObjectiveState.Active);
Time.StepFrame(0.1f);
WriteLine("Line on " + scene.Line.enabled + " from " + scene.Line.GetPosition(0) + " to " + scene.Line.GetPosition(1));
scene.Objective.ObjectiveStateChanged(MissionObjectiveState.Complete);
Time.StepFrame(0.1f);
WriteLine("Line on " + scene.Line.enabled);

WriteLine("== Pallets placed 1, 2, 1 again, removed 7 (unknown) and 2");
WriteLine("Pallets " + scene.PalletText.text);
// A negative entry removes the pallet with the positive id, so -7 removes 7 and -2 removes 2.
foreach (int id in new[] { 1, 2, 1, -7, -2 }) {
    if (id > 0) scene.Pallets.OnPalletPlaced(id); else scene.Pallets.OnPalletRemoved(-id);
    WriteLine("Pallets " + scene.PalletText.text);
}

WriteLine("== Timer started, paused after 1.1 s, resumed for 1.1 s, reset");
scene.Timer.StartTimer();
// Sleep lets real time pass; StepFrame then advances Time by 0.1 s and runs one Update.
Thread.Sleep(1100);
Time.StepFrame(0.1f);
scene.Timer.StartTimer();
WriteLine("Timer paused at " + scene.Timer.CurrentElapsedTime);
scene.Timer.StartTimer();
Thread.Sleep(1100);
Time.StepFrame(0.1f);
scene.Timer.ResetTimer();
WriteLine("Timer after reset: " + scene.Timer.CurrentElapsedTime);

WriteLine("== Ad button and store button pressed");
scene.Ad.Test();
UIButton storeButton = scene.Store.GetComponent<UIButton>();
WriteLine("Store: " + scene.Store.TitleText.text + " - " + scene.Store.DescriptionText.text + " " + scene.Store.PriceText.text
    + ", interactable " + storeButton.Interactable);
// Purchase calls FailPurchaseProduct when Store.Purchase returns false.
scene.Store.Purchase();
WriteLine("Interactable after the refused purchase: " + storeButton.Interactable);
