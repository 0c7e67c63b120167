// The engine's part: builds the scene, sends Start, then runs the typed commands (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The player object carries both the camera and pick-up scripts, so each message sent to it below
// reaches both.
var player = new GameObject("player");
var cameraChange = player.AddComponent<MainCameraChange>();
// The camera is assigned before Start is sent, and each frame's report reads its activeSelf, so it
// must not be left null.
cameraChange.newCamera = new GameObject("newCamera");
player.AddComponent<PlayerPickUp>();

var menuObject = new GameObject("menu");
var menu = menuObject.AddComponent<levelselection>();
// Each of the eight styles is named after its own index, so a printed line such as "Button
// customStyles[6]" tells which style a button was drawn with.
menu.mySkin = new GUISkin { customStyles = new GUIStyle[8] };
for (int i = 0; i < 8; i++)
    menu.mySkin.customStyles[i] = new GUIStyle { name = $"customStyles[{i}]" };
// Each public Texture field gets a texture named after the field, so a DrawTexture line names the
// field that was drawn.
foreach (var field in typeof(levelselection).GetFields())
    if (field.FieldType == typeof(Texture))
        field.SetValue(menu, new Texture { name = field.Name });

player.SendMessage("Start");
menuObject.SendMessage("Start");

var items = new Dictionary<string, Collider>();
// Colliders are cached by name, so entering and then leaving "A" passes the same Collider both
// times; a new name creates its object on first use.
Collider Item(string name) =>
    items.TryGetValue(name, out var item) ? item : items[name] = new GameObject(name).AddComponent<Collider>();
// Parsing with the invariant culture reads "1.5" the same in any locale; a malformed number throws
// FormatException, which the loop reports as not a command.
float F(string word) => float.Parse(word, CultureInfo.InvariantCulture);
Vector3 Point(string[] w) => new Vector3(F(w[1]), F(w[2]), F(w[3]));

string line;
while ((line = Console.ReadLine()) != null)
{
    // Dropping empty entries lets extra spaces pass; a blank line gives no words, which switches
    // on "" and falls to default.
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        // Each case also checks its word count, so "move 1 2" falls to default and is printed back
        // as not a command.
        switch (w.Length > 0 ? w[0] : "")
        {
            case "pref" when w.Length == 3:
                PlayerPrefs.SetInt(w[1], int.Parse(w[2], CultureInfo.InvariantCulture));
                break;
            case "wall" when w.Length == 4:
                // A wall stays in the scene for the rest of the run, since nothing here
                // deactivates it.
                new GameObject("Wall") { tag = "Wall" }.transform.position = Point(w);
                break;
            case "move" when w.Length == 4:
                player.transform.position = Point(w);
                break;
            case "enter" when w.Length == 2:
                player.SendMessage("OnTriggerEnter", Item(w[1]));
                break;
            case "exit" when w.Length == 2:
                player.SendMessage("OnTriggerExit", Item(w[1]));
                break;
            case "click" when w.Length == 3:
                // The click waits for the next frame, where the first button whose rect holds it
                // uses it up.
                GUI.click = (F(w[1]), F(w[2]));
                break;
            case "frame" when w.Length == 1:
                // Both Update calls come before either OnGUI, in the engine's order.
                player.SendMessage("Update");
                menuObject.SendMessage("Update");
                player.SendMessage("OnGUI");
                menuObject.SendMessage("OnGUI");
                // An unused click is dropped after the frame, so it cannot press a button a frame
                // later.
                GUI.click = null;
                Console.WriteLine($"newCamera active: {cameraChange.newCamera.activeSelf}, " +
                    $"targetPointer_Bool: {MainCameraChange.targetPointer_Bool}");
                break;
            default:
                throw new FormatException();
        }
    }
    catch (FormatException)
    {
        Console.WriteLine($"not a command: {line}");
    }
}
