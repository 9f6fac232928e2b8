// The start: a console host doing the engine's part for the game's one scene. It builds the scene,
// runs its frames and sends the typed commands as the buttons and the game's other scripts would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of each array field of GuiManger, by field name: BuildScene fills GamePanal with
    /// eight objects named GamePanal[0] to GamePanal[7]. An array field missing here makes the
    /// lookup throw KeyNotFoundException.
    /// </summary>
    static Dictionary<string, int> ArraySizes = new Dictionary<string, int> { { "GamePanal", 8 }, { "SaveMEInternalPanal", 2 }, { "OpstcalParticalPrefab", 4 }, { "ballPhysics", 2 }, { "MetalBall", 2 } };
    // What the game shows on an event starts hidden; the rest of the scene starts shown.
    static string[] Hidden = ("GamePanal SaveMEInternalPanal OpstcalParticalPrefab GameOver_panal SaveMePanal saveMePoppu HelpPanal ScorePostPanal "
        + "Aboutuspanal BallChoose_panal ThemesPopup TostmsgPopup debugpanal WallBreakerAni logo1 logo2 play but1 but2 but3 Ball GameBlocks "
        + "levelupPanal InstructionText InstructionText1 moblieDevice StartPartical soundOffButt musicOffButt RadioButtNight").Split(' ');

    /// <summary>
    /// Only the public instance fields declared on GuiManger itself, with inherited ones left out;
    /// BuildScene fills the Unity-object ones and Show prints the primitive and string ones.
    /// </summary>
    static FieldInfo[] Fields = typeof(GuiManger).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    public static void Main()
    {
        // Load builds the scene and runs Start on every behaviour but runs no frame, so the frame
        // at the end of the first command is the scene's first Update.
        Engine.Load(BuildScene);
        string line;
        // Quit is checked before each read, so no further input is taken after a command reaches
        // Application.Quit; end of input also ends the loop.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line.Trim());
        }
    }

    public static void BuildScene()
    {
        // Fields are set only after AddComponent returns, so a behaviour's Awake, run inside
        // AddComponent, sees them empty. Start, which Engine.Build runs after BuildScene, sees
        // them filled.
        GuiManger gui = new GameObject("GuiManger").AddComponent<GuiManger>();
        foreach (FieldInfo field in Fields)
        {
            // Array fields are judged by their element type; numbers, strings and other fields
            // that are not Unity objects keep their initial values.
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (!type.IsSubclassOf(typeof(UnityEngine.Object)))
            {
                continue;
            }
            if (field.FieldType.IsArray)
            {
                // Every element takes the array's hidden flag, so all eight GamePanal entries
                // start inactive, and is named with its index, e.g. OpstcalParticalPrefab[2].
                Array items = Array.CreateInstance(type, ArraySizes[field.Name]);
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Make(type, field.Name + "[" + i + "]", Hidden.Contains(field.Name)), i);
                }
                field.SetValue(gui, items);
            }
            else
            {
                field.SetValue(gui, Make(type, field.Name, Hidden.Contains(field.Name)));
            }
        }
        // Make gives a GameObject field only a bare object, so the ball's body and collider are
        // added here; the material starts at bounciness 0.6, which the tests read back after
        // level-ups and falls.
        gui.Ball.AddComponent<Rigidbody>();
        gui.Ball.AddComponent<Collider>().material = new PhysicMaterial { name = "BallMaterial", bounciness = 0.6f };
        // Each listed panel gets a child holding an Animator, reached as GetChild(0). It is added
        // before the reparenting below, so on SaveMePanal it stays child 0 ahead of the two
        // SaveMEInternalPanal views.
        foreach (GameObject panal in new[] { gui.GamePanal[2], gui.GamePanal[7], gui.HelpPanal, gui.Aboutuspanal, gui.ScorePostPanal, gui.SaveMePanal, gui.ThemesPopup })
        {
            GameObject popup = new GameObject(panal.name + "/Popup");
            popup.transform.parent = panal.transform;
            popup.AddComponent<Animator>();
        }
        // The menu's intro and the continue panel's two views are hidden with their panel.
        foreach (GameObject item in new[] { gui.logo1, gui.logo2, gui.play, gui.but1, gui.but2, gui.but3 })
        {
            // Only the parent changes; these objects keep their own activeSelf, and it is Show's
            // Shown walk that treats them as hidden along with the panel.
            item.transform.parent = gui.GamePanal[0].transform;
        }
        foreach (GameObject item in gui.SaveMEInternalPanal)
        {
            item.transform.parent = gui.SaveMePanal.transform;
        }
        // The tests check isPlaying on these three Animation components after a hit or a bottle.
        gui.ObstracalTextChild.AddComponent<Animation>();
        gui.ObstracalTextChild100.AddComponent<Animation>();
        gui.ObstracalTapTextChild.AddComponent<Animation>();
        // The tests expect this button to become interactable only once play begins.
        gui.Puasebutton.interactable = false;
        SfsManager sfs = new GameObject("SfsManager").AddComponent<SfsManager>();
        // The AudioSource prints the clip's name when it plays, which lets the tests tell the
        // eight clips, OpstcalSound[0] to OpstcalSound[7], apart.
        sfs.sfsmanager = sfs.gameObject.AddComponent<AudioSource>();
        sfs.OpstcalSound = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "OpstcalSound[" + i + "]" }).ToArray();
        // Created only for its Awake, which sets AdsManager.AdManagerInstance; an interstitial
        // request prints a line the tests look for.
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    /// <summary>
    /// A GameObject field gets the new object, a Transform field that object's existing transform
    /// rather than a second one, and any other component type a new component on it. Assets such as
    /// AudioClip or PhysicMaterial are built with their parameterless constructor. The active flag
    /// is set before the component is added.
    /// </summary>
    static object Make(Type type, string name, bool hidden)
    {
        if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)))
        {
            GameObject go = new GameObject(name);
            go.SetActive(!hidden);
            return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }

    /// <summary>
    /// Runs one typed command; all but `wait` and `show` happen in the frame that follows them.
    /// </summary>
    public static void Command(string line)
    {
        // Splits into at most two parts, so the argument keeps its spaces, as in toast Saved game;
        // a command that needs an argument and gets none throws IndexOutOfRangeException.
        string[] word = line.Split(new[] { ' ' }, 2);
        GuiManger gui = GuiManger.GUIManagerInstance;
        switch (word[0])
        {
            // A blank line runs no frame.
            case "":
                return;
            case "show":
                Show(gui);
                return;
            case "wait":
                // Frames are counted in real time: wait 0.5 runs 25 frames of 0.02 s, and at
                // Time.timeScale 0.2 those frames advance game time by only 0.1 s. A quit stops
                // the loop early.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Engine.frameTime); frames > 0 && !Engine.quit; frames--)
                {
                    Engine.Frame();
                }
                return;
            case "escape":
                // The key is only stored; Input.GetKeyDown reports it during the single frame at
                // the end of this method.
                Engine.PressKey(KeyCode.Escape);
                break;
            case "set":
                // set Field value writes a GuiManger control found by field name, e.g. set
                // GameSpeedDebu 1.4: a Slider takes a float, and anything else is cast to Toggle
                // and takes a bool.
                string[] setting = word[1].Split(' ');
                object control = typeof(GuiManger).GetField(setting[0]).GetValue(gui);
                if (control is Slider)
                {
                    ((Slider)control).value = float.Parse(setting[1]);
                }
                else
                {
                    ((Toggle)control).isOn = bool.Parse(setting[1]);
                }
                break;
            case "hit":
                // Builds an obstacle named by the argument, e.g. hit Coin, at the ball's position,
                // with the opstcalMove and Animator the tests read back, and hands it to
                // MatchOpstrcal.
                GameObject obstacle = new GameObject(word[1]);
                obstacle.transform.position = gui.Ball.transform.position;
                obstacle.AddComponent<opstcalMove>();
                obstacle.AddComponent<Animator>();
                gui.MatchOpstrcal(word[1], obstacle);
                break;
            case "fall":
                gui.SavemePanalShowFun();
                break;
            case "toast":
                gui.TostMsg(word[1]);
                break;
            default:
                // Any other line is taken as a button name and passed whole to Action_Button, e.g.
                // PlayButton.
                gui.Action_Button(line);
                break;
        }
        // Every command except blank, show and wait ends with one 0.02 s frame, so PlayButton
        // followed by wait 8 covers 401 frames.
        Engine.Frame();
    }

    static void Show(GuiManger gui)
    {
        // Lists only the objects that Shown finds visible through their whole parent chain, with
        // their text and a mark on disabled buttons.
        foreach (GameObject go in Engine.objects.Where(Shown))
        {
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Console.WriteLine("  " + go.name + (text != null ? ": " + text.text : "") + (button != null && !button.interactable ? " (disabled)" : ""));
        }
        foreach (FieldInfo field in Fields)
        {
            if (field.FieldType.IsPrimitive || field.FieldType == typeof(string))
            {
                Console.WriteLine("  " + field.Name + " = " + field.GetValue(gui));
            }
        }
        Rigidbody ball = gui.Ball.rigidbody;
        Console.WriteLine("  Time.timeScale = " + Time.timeScale + ", Physics.gravity = " + Physics.gravity);
        Console.WriteLine("  Ball: useGravity = " + ball.useGravity + ", isKinematic = " + ball.isKinematic + ", material = " + gui.Ball.collider.material.name + " (bounciness " + gui.Ball.collider.material.bounciness + ")");
    }

    static bool Shown(GameObject go)
    {
        // Recurses up the parents, so an object under an inactive ancestor counts as hidden even
        // if its own activeSelf is true.
        return go.activeSelf && (go.transform.parent == null || Shown(go.transform.parent.gameObject));
    }
}
