using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time, each leaving no wall, click or saved value behind.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests : IDisposable
{
    const float NextX = 1200, BackX = 50, ArrowY = 450, CloseX = 1100, CloseY = 80, LevelX = 640, LevelY = 400;

    /// <summary>
    /// The real console is kept so that Dispose can put it back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // xUnit builds a new instance for each test, so each test starts with empty output.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // The scene list never shrinks; deactivating the walls keeps them out of later
        // FindGameObjectsWithTag results, which skip inactive objects.
        foreach (var wall in GameObject.FindGameObjectsWithTag("Wall"))
            wall.SetActive(false);
        GUI.click = null;
        // Zero is also what GetInt returns for a key never set.
        foreach (var key in new[] { "Level1", "leveltwo", "levelthree", "levelfour" })
            PlayerPrefs.SetInt(key, 0);
    }

    static GameObject Wall(float x, float y, float z)
    {
        var wall = new GameObject("Wall") { tag = "Wall" };
        wall.transform.position = new Vector3(x, y, z);
        return wall;
    }

    // The menu as the start builds it: styles and textures named after what they are.
    static GameObject Menu()
    {
        var menuObject = new GameObject("menu");
        var menu = menuObject.AddComponent<levelselection>();
        menu.mySkin = new GUISkin
        {
            customStyles = Enumerable.Range(0, 8).Select(i => new GUIStyle { name = $"customStyles[{i}]" }).ToArray()
        };
        foreach (var field in typeof(levelselection).GetFields())
            if (field.FieldType == typeof(Texture))
                field.SetValue(menu, new Texture { name = field.Name });
        menuObject.SendMessage("Start");
        return menuObject;
    }

    // One frame of the menu, with a click at (x, y) when given: what it printed, without the rects.
    string[] Frame(GameObject menu, float x = -1, float y = -1)
    {
        // A negative x, the default, means no click in this frame.
        if (x >= 0)
            GUI.click = (x, y);
        menu.SendMessage("Update");
        menu.SendMessage("OnGUI");
        GUI.click = null;
        var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        // Clearing the buffer makes the next Frame return only its own lines.
        output.GetStringBuilder().Clear();
        // Cutting at " (" drops the rect that Rect.ToString appends, so "Button customStyles[1]
        // (…)" becomes "Button customStyles[1]".
        return lines.Select(line => line.Split(" (")[0]).ToArray();
    }

    [Fact]
    public void NearestWallSwitchesTheCamera()
    {
        var player = new GameObject("player");
        player.transform.position = new Vector3(1, 1, 1);
        var cameraChange = player.AddComponent<MainCameraChange>();
        cameraChange.newCamera = new GameObject("newCamera");
        (bool, bool) State() => (cameraChange.newCamera.activeSelf, MainCameraChange.targetPointer_Bool);

        // Seen from (1, 1, 1), the far wall's squared distance is 49 and the near wall's is 4 + 4
        // + 4 = 12.
        var far = Wall(8, 1, 1);
        var near = Wall(3, 3, 3);
        Assert.Same(near, cameraChange.FindClosestWall());
        Assert.Equal((true, true), State());

        // At z 3.1 the near wall's squared distance becomes 12.41, and the test expects this
        // Update to turn both values off.
        near.transform.position = new Vector3(3, 3, 3.1f);
        player.SendMessage("Update");
        Assert.Equal((false, false), State());

        // The far wall is now at squared distance 1, the nearest, and the test expects both values
        // back on.
        far.transform.position = new Vector3(2, 1, 1);
        player.SendMessage("Update");
        Assert.Equal((true, true), State());

        // With no active wall left, the test expects the state to stay as it was.
        far.SetActive(false);
        near.SetActive(false);
        player.SendMessage("Update");
        Assert.Equal((true, true), State());
    }

    [Fact]
    public void LeavingAnyTriggerClearsTheFlagAndKeepsTheLastItem()
    {
        var player = new GameObject("player");
        var pickUp = player.AddComponent<PlayerPickUp>();
        var a = new GameObject("A").AddComponent<Collider>();
        var b = new GameObject("B").AddComponent<Collider>();
        object Field(string name) =>
            typeof(PlayerPickUp).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pickUp);

        player.SendMessage("OnTriggerEnter", a);
        player.SendMessage("OnTriggerEnter", b);
        Assert.Equal((true, b.transform), (Field("inTrigger"), Field("item")));
        // Leaving A, though B was entered last, clears the flag but keeps B as the item.
        player.SendMessage("OnTriggerExit", a);
        Assert.Equal((false, b.transform), (Field("inTrigger"), Field("item")));
    }

    [Fact]
    public void FirstPageLoadsLevelThreeBehindTheIndicator()
    {
        var menu = Menu();
        Assert.Equal(new[] { "DrawTexture levelbg", "Button customStyles[1]", "Button customStyles[6]" }, Frame(menu));
        // The indicator and LoadLevel lines come before the second button, so they are printed
        // within the level button's pass.
        Assert.Equal(new[]
        {
            "DrawTexture levelbg", "Button customStyles[1]", "SetActivityIndicatorStyle InversedSmall",
            "StartActivityIndicator", "LoadLevel 3", "Button customStyles[6]"
        }, Frame(menu, LevelX, LevelY));
    }

    [Theory]
    [InlineData("next two, back one, next two, next three, back two, next three, next four, back three, next four, close ")]
    [InlineData("next two, next three, close ")]
    public void PagesFollowNextBackAndClose(string steps)
    {
        var menu = Menu();
        // Each page is known by a line only it prints; the expected word is the list of matching
        // markers joined with "+", so "two" means exactly the page two marker was seen.
        var markers = new[]
        {
            ("Button customStyles[1]", "one"), ("DrawTexture frame", "two"),
            ("DrawTexture frame1", "three"), ("DrawTexture frame2", "four")
        };
        foreach (var step in steps.Split(", "))
        {
            var words = step.Split(' ');
            if (words[0] == "close")
                Frame(menu, CloseX, CloseY);
            else
                Frame(menu, words[0] == "next" ? NextX : BackX, ArrowY);
            // A click frame prints the page it was clicked on; this second frame, with no click,
            // shows where the click led.
            var lines = Frame(menu);
            Assert.Equal(words[1], string.Join("+", markers.Where(m => lines.Contains(m.Item1)).Select(m => m.Item2)));
        }
    }

    [Fact]
    public void SavedProgressLocksAndHidesPages()
    {
        var menu = Menu();
        Frame(menu, NextX, ArrowY);
        // On page two with nothing saved, a lock is drawn and the level does not load.
        var lines = Frame(menu, LevelX, LevelY);
        Assert.Contains("DrawTexture LockTex", lines);
        Assert.DoesNotContain(lines, line => line.StartsWith("LoadLevel"));

        PlayerPrefs.SetInt("Level1", 1);
        lines = Frame(menu, LevelX, LevelY);
        Assert.Contains("LoadLevel 4", lines);
        Assert.DoesNotContain("DrawTexture LockTex", lines);

        PlayerPrefs.SetInt("leveltwo", 1);
        // With leveltwo saved, page two draws none of the marker textures and shows styles 6 and 7
        // instead.
        Assert.Equal(new[] { "DrawTexture levelbg", "Button customStyles[6]", "Button customStyles[7]" }, Frame(menu));

        PlayerPrefs.SetInt("leveltwo", 0);
        Frame(menu, NextX, ArrowY);
        PlayerPrefs.SetInt("levelthree", 1);
        // Clearing leveltwo and clicking next reaches page three, where saving levelthree leaves
        // style 0 and a lock.
        Assert.Equal(new[] { "DrawTexture levelbg", "Button customStyles[0]", "DrawTexture LockTex" }, Frame(menu));

        PlayerPrefs.SetInt("levelthree", 0);
        Frame(menu, NextX, ArrowY);
        PlayerPrefs.SetInt("levelfour", 1);
        Assert.Equal(new[]
        {
            "DrawTexture levelbg", "Button customStyles[7]", "Button customStyles[0]", "Button customStyles[7]"
        }, Frame(menu));
    }
}
