// The scenes, built in code as the start's stand-in for Unity's scene files and prefabs. The
// screen is one pixel per world unit around the camera, so a thing is clicked at the x and y
// that show prints for it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Each public method builds one whole scene from code; the private helpers make objects, colliders
/// and persistent event listeners, and the module builders return prefab roots kept under a hidden
/// holder for the shop cells.
/// </summary>
static class scenes
{
    /// <summary>
    /// In common, each name becomes one sound with an empty clip of that same name and a volume and
    /// pitch of 1.
    /// </summary>
    static readonly string[] soundNames = { "modulePick", "moduleSlot", "moduleSlotIn", "synthWin", "synthLoose", "casetteWindUp", "buttonOn", "buttonOff" };
    /// <summary>
    /// Both fields are set by common on every scene build, and sampleScene reads them afterwards,
    /// so common has to run before anything that uses them.
    /// </summary>
    static inputManager inputs;
    static gameLogics logics;

    /// <summary>
    /// A box with two wall points, and two draggable pieces below it at x -5 and 5.
    /// </summary>
    public static void mainMenu()
    {
        common();
        boxLogic box = makeBox("box", new Vector3(0, 1, 0), new Vector3(-2, 0, -1), new Vector3(2, 0, -1));
        // piece returns the drag script, so only the left piece gets play set.
        piece("play", -5, box).play = true;
        piece("quit", 5, box);
    }

    public static void sampleScene()
    {
        common();
        // Six wall points in two rows of three: indices 0 to 2 at y 1.5 and indices 3 to 5 at y
        // -1.5, all at z -1 relative to the box at the origin.
        boxLogic box = makeBox("puzzleBoxBody", new Vector3(-5, 1, 0), new Vector3(-3.5f, 1.5f, -1), new Vector3(0, 1.5f, -1), new Vector3(3.5f, 1.5f, -1),
            new Vector3(-3.5f, -1.5f, -1), new Vector3(0, -1.5f, -1), new Vector3(3.5f, -1.5f, -1));
        box.positionInGame = make("boxInGame", null, 0, 1, 0).transform;
        box.mainLogics = logics;
        // The lower row, indices 3 to 5, is turned 180 degrees about z.
        for (int i = 3; i < 6; i++)
        {
            box.bodyNaStěnách[i].localRotation = Quaternion.Euler(0, 0, 180);
        }
        rotateBox turn = box.gameObject.AddComponent<rotateBox>();
        turn.action = game.input;
        turn.speed = 60;

        // A click at screen (0, -5) hits this module, since its 2.4 wide collider is centred there
        // at z -1.
        GameObject shopModule = clickable("shopModule", null, 0, -5, -1, 2.4f);
        shopModuleInteraction first = shopModule.AddComponent<shopModuleInteraction>();
        first.inst = make("inst", shopModule.transform, 0.8f, 0.8f, -0.5f).transform;
        // camPoint stays hidden and only marks a place 5 units nearer the camera than the module.
        first.camPoint = hidden("camPoint", shopModule.transform, 0, 0, -5);
        on(shopModule.AddComponent<interactable>().onInteraction, first, "focus");
        inputs.shopModule = first;

        switchPanel();
        // Parked under an inactive holder, the module prefabs are not active in the hierarchy, so
        // raycasts and finds skip them and their components are not woken when added.
        Transform holder = hidden("prefabs", null, 0, 0, 20).transform;
        shop(new List<GameObject> { cassette(holder), lockIn(holder), floppy(holder) }, box);
    }

    public static void endGameScene()
    {
        common();
        GameObject quit = clickable("quit", null, 0, 0, -1, 1.5f);
        changeScene change = quit.AddComponent<changeScene>();
        buttonSound sound = quit.AddComponent<buttonSound>();
        interactable click = quit.AddComponent<interactable>();
        // Listeners run in the order they were added, so the button sound plays before the scene
        // swap is asked for.
        on(click.onInteraction, sound, "playOn");
        on(click.onInteraction, change, "swapScenes");
    }

    /// <summary>
    /// The camera comes first so that Camera.main can find it later, as the shop button does.
    /// </summary>
    static void common()
    {
        // At z -10 with no rotation the camera looks along +z, so a click at screen (x, y) casts a
        // ray from (x, y, -10) and hits the nearest collider in front.
        make("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
        make("audioManager", null, 0, 0, 0).AddComponent<audioManager>().sounds = soundNames
            .Select(n => new sound { nane = n, clip = new AudioClip { name = n }, volume = 1, pitch = 1 }).ToArray();
        logics = make("gameManager", null, 0, 0, 0).AddComponent<gameLogics>();
        inputs = make("inputManager", null, 0, 0, 0).AddComponent<inputManager>();
        inputs.InputActionMap = game.input;
    }

    /// <summary>
    /// SetParent keeps the world pose, so the position is set afterwards to make x, y and z local
    /// to the parent; with no parent they are world values.
    /// </summary>
    static GameObject make(string name, Transform parent, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// The object is made active and then turned off, so components added to it later are not woken
    /// until it is activated.
    /// </summary>
    static GameObject hidden(string name, Transform parent, float x, float y, float z)
    {
        GameObject o = make(name, parent, x, y, z);
        o.SetActive(false);
        return o;
    }

    static GameObject clickable(string name, Transform parent, float x, float y, float z, float size)
    {
        return collider(make(name, parent, x, y, z), size);
    }

    /// <summary>
    /// The collider is as wide and as tall as size but only 0.2 deep in z, centred on the object.
    /// </summary>
    static GameObject collider(GameObject o, float size)
    {
        o.AddComponent<BoxCollider>().size = new Vector3(size, size, 0.2f);
        return o;
    }

    /// <summary>
    /// Invoke later takes the first public method of the target with this name and with as many
    /// parameters as arguments given, so the name must match a public method exactly; otherwise the
    /// call throws.
    /// </summary>
    static void on(UnityEvent e, Object target, string method, params object[] arguments)
    {
        e.addPersistentListener(target, method, arguments);
    }

    /// <summary>
    /// A box at its shop position, with wall points under a child "walls".
    /// </summary>
    static boxLogic makeBox(string name, Vector3 shopPosition, params Vector3[] points)
    {
        // The box root sits at the origin, and its shop place is a separate root object, not a
        // child.
        boxLogic box = make(name, null, 0, 0, 0).AddComponent<boxLogic>();
        box.positionInShop = make(name + "InShop", null, shopPosition.x, shopPosition.y, shopPosition.z).transform;
        box.inShop = true;
        Transform walls = make("walls", box.transform, 0, 0, 0).transform;
        foreach (Vector3 p in points)
        {
            // The count taken before adding numbers the points from 1, so the first point is
            // point1 at index 0 in bodyNaStěnách.
            GameObject point = make("point" + (box.bodyNaStěnách.Count + 1), walls, p.x, p.y, p.z);
            point.AddComponent<pointScript>();
            box.bodyNaStěnách.Add(point.transform);
        }
        return box;
    }

    static mainMenuShopDrag piece(string name, float x, boxLogic box)
    {
        // A 1.5 unit clickable at (x, -4, -1); a click runs onClick and a cancel runs totalSnap on
        // the drag script.
        GameObject o = clickable(name, null, x, -4, -1, 1.5f);
        mainMenuShopDrag drag = o.AddComponent<mainMenuShopDrag>();
        drag.dragAction = game.input;
        drag.boxLogic = box;
        interactable click = o.AddComponent<interactable>();
        on(click.onInteraction, drag, "onClick");
        on(click.onCancel, drag, "totalSnap");
        return drag;
    }

    static void switchPanel()
    {
        switchIntelligence chain = make("switchPanel", null, -8, -6, 0).AddComponent<switchIntelligence>();
        chain.coolDown = 2;
        for (int i = 0; i < 3; i++)
        {
            // Local x is -1.5, 0 and 1.5 under a panel at (-8, -6, 0), so the three switches are
            // clicked at world x -9.5, -8 and -6.5 and y -6.
            GameObject o = clickable("switch" + (i + 1), chain.transform, 1.5f * i - 1.5f, 0, -1, 1);
            switchLogics s = o.AddComponent<switchLogics>();
            // Both indicators start hidden, 0.6 above and 0.6 below the switch.
            s.onIndicator = hidden("on", o.transform, 0, 0.6f, 0);
            s.cueIndicator = hidden("cue", o.transform, 0, -0.6f, 0);
            on(o.AddComponent<interactable>().onInteraction, s, "switchOn");
            chain.mySwitches.Add(s);
        }
    }

    static void shop(List<GameObject> prefabs, boxLogic box)
    {
        shopManager manager = make("shop", null, 6, 0, 0).AddComponent<shopManager>();
        Transform cells = make("cells", manager.transform, 0, 0, 0).transform;
        for (int i = 0; i < 3; i++)
        {
            // Cells go at local y 3.5, 0.5 and -2.5 under the shop at (6, 0, 0), so they land at
            // world (6, 3.5, -1), (6, 0.5, -1) and (6, -2.5, -1).
            shopCell cell = make("cell" + (i + 1), cells, 0, 3.5f - 3 * i, -1).AddComponent<shopCell>();
            cell.gameObject.AddComponent<pointScript>();
            // Each cell gets its own copy of the list, so changing one cell's list leaves the
            // others alone.
            cell.listNaVýběr = prefabs.ToList();
            cell.shopManager = manager;
            manager.shopSpots.Add(cell);
        }
        GameObject o = clickable("shopButton", manager.transform, 0, -5.5f, -1, 1);
        button shopButton = o.AddComponent<button>();
        shopButton.actionMap = game.input;
        shopButton.gameBox = box;
        // Camera.main is looked up here, so this relies on common having made the camera already.
        shopButton.cam = Camera.main;
        buttonSound sound = o.AddComponent<buttonSound>();
        // One callShop plays the sound, then runs destroyShop, then spawnShop, in the order added.
        on(shopButton.callShop, sound, "playOn");
        on(shopButton.callShop, manager, "destroyShop");
        on(shopButton.callShop, manager, "spawnShop");
    }

    /// <summary>
    /// The parts every module prefab shares; its clue is the inactive child "clue".
    /// </summary>
    static InterakceBehaviour module(string name, Transform holder)
    {
        // The root sits at the holder's origin with a 2.4 unit collider.
        GameObject root = clickable(name, holder, 0, 0, 0, 2.4f);
        InterakceBehaviour m = root.AddComponent<InterakceBehaviour>();
        // mainMap is not public, so it is set by reflection and the field name must stay as
        // written; if no such field is found, GetField gives null and SetValue fails.
        typeof(InterakceBehaviour).GetField("mainMap", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, game.input);
        m.snapDistance = 1.5f;
        m.myClues = hidden("clue", root.transform, 0, 0, -0.5f);
        m.smoothTransition = hidden("view", root.transform, 0, 0, -5);
        interactable click = root.AddComponent<interactable>();
        on(click.onInteraction, m, "OnClick");
        on(click.onCancel, m, "onClickCancel");
        // clueLogics and detectWin are added here so the module builders below can fetch them with
        // GetComponent after this returns.
        clueLogics clue = root.AddComponent<clueLogics>();
        clue.myParent = m;
        clue.spawnCluepoint = make("cluePoint", root.transform, 0.8f, 0.8f, -0.5f).transform;
        root.AddComponent<detectWin>();
        colorGuide colors = root.AddComponent<colorGuide>();
        // The rim renderer goes on the root and the clue rim on the clue child.
        colors.rim = root.AddComponent<SpriteRenderer>();
        colors.clueRim = m.myClues.AddComponent<SpriteRenderer>();
        return m;
    }

    /// <summary>
    /// A part of a module: clickable, nearer the camera, disabled until the module is focused.
    /// </summary>
    static interactable part(InterakceBehaviour m, string name, float x, float y)
    {
        // At local z -0.5, the part's collider lies in front of the root's, which spans z -0.1 to
        // 0.1, so a ray from the camera enters the part first and the part takes the click.
        interactable click = clickable(name, m.transform, x, y, -0.5f, 0.5f).AddComponent<interactable>();
        click.enabled = false;
        // Append builds a new array on each call, so the parts keep the order in which they were
        // made.
        m.mySolveComponents = m.mySolveComponents.Append(click).ToArray();
        return click;
    }

    /// <summary>
    /// Every reset ends by deleting the module's clue and giving it a new colour.
    /// </summary>
    static GameObject finish(InterakceBehaviour m)
    {
        on(m.stuffToReset, m.GetComponent<clueLogics>(), "deleteClue");
        on(m.stuffToReset, m.GetComponent<colorGuide>(), "setLight");
        return m.gameObject;
    }

    static GameObject cassette(Transform holder)
    {
        InterakceBehaviour m = module("cassette", holder);
        cassetteModule tape = m.gameObject.AddComponent<cassetteModule>();
        tape.rangeBothSides = 0.1f;
        tape.pitchSpeed = 0.6f;
        tape.myAudioEmiter = m.gameObject.AddComponent<AudioSource>();
        // Both clips are empty and only named, one for the tape and one for the clue.
        tape.myAudioEmiter.clip = new AudioClip { name = "cassette" };
        tape.myClue = m.myClues.AddComponent<AudioSource>();
        tape.myClue.clip = new AudioClip { name = "clueTape" };
        // The clue child gets a 0.5 collider, and clicking it calls the parameterless Play on the
        // clue AudioSource.
        on(collider(m.myClues, 0.5f).AddComponent<interactable>().onInteraction, tape.myClue, "Play");
        tape.clueLog = m.GetComponent<clueLogics>();
        tape.winDetection = m.GetComponent<detectWin>();
        interactable up = part(m, "up", -0.8f, 0.6f), down = part(m, "down", -0.8f, -0.6f);
        // The fixed true or false is passed as the one argument, so one method serves both
        // directions; a cancel on either part calls stopEdit.
        on(up.onInteraction, tape, "StartEditingPitch", true);
        on(up.onCancel, tape, "stopEdit");
        on(down.onInteraction, tape, "StartEditingPitch", false);
        on(down.onCancel, tape, "stopEdit");
        on(part(m, "play", 0.2f, -0.6f).onInteraction, tape, "checkPitch");
        // A reset reboots the tape before finish adds the clue and colour steps, and turning the
        // module off stops any edit.
        on(m.stuffToReset, tape, "rebootModule");
        on(m.stuffSetOff, tape, "stopEdit");
        return finish(m);
    }

    static GameObject lockIn(Transform holder)
    {
        InterakceBehaviour m = module("lockIn", holder);
        diodeManager cycle = m.gameObject.AddComponent<diodeManager>();
        cycle.switchTimer = 1;
        positionLockIn code = m.gameObject.AddComponent<positionLockIn>();
        cycle.positionLockIn = code;
        code.clueLog = m.GetComponent<clueLogics>();
        code.win = m.GetComponent<detectWin>();
        code.myModule = m;
        // A reset runs rebootModule, then newCode, then each spot's setClue, then the clue and
        // colour steps from finish, in that order.
        on(m.stuffToReset, code, "rebootModule");
        on(m.stuffToReset, code, "newCode");
        for (int i = 0; i < 4; i++)
        {
            // x runs -0.9, -0.45, 0 and 0.45, so each diode sits 0.6 above its slot at the same x.
            float x = 0.45f * i - 0.9f;
            diode d = make("diode" + (i + 1), m.transform, x, 0.3f, -0.5f).AddComponent<diode>();
            d.myLight = hidden("light", d.transform, 0, 0, -0.1f);
            cycle.diodes.Add(d);
            code.myDiodes.Add(d.gameObject);
            code.myLockInPositions.Add(make("slot" + (i + 1), m.transform, x, -0.3f, -0.5f).transform);
            // Clue spots go at x -0.45, -0.15, 0.15 and 0.45 and are numbered 1 to 4, while the
            // lists index them 0 to 3.
            clueSpot spot = make("spot" + (i + 1), m.myClues.transform, 0.3f * i - 0.45f, 0, 0).AddComponent<clueSpot>();
            spot.myLockIn = code;
            spot.myPositionInClue = i + 1;
            on(m.stuffToReset, spot, "setClue");
        }
        on(part(m, "lock", 0.6f, -0.8f).onInteraction, cycle, "lockInColor");
        return finish(m);
    }

    static GameObject floppy(Transform holder)
    {
        InterakceBehaviour m = module("floppy", holder);
        floppyDiskOverAllLogics logic = m.gameObject.AddComponent<floppyDiskOverAllLogics>();
        // Both bool arrays hold three entries, one per disk.
        logic.targetBools = new bool[3];
        logic.enteredBools = new bool[3];
        logic.win = m.GetComponent<detectWin>();
        logic.myParent = m;
        logic.clueSpawn = m.GetComponent<clueLogics>();
        for (int i = 0; i < 3; i++)
        {
            // The disks sit at x -0.8, -0.1 and 0.6.
            interactable click = part(m, "disk" + (i + 1), 0.7f * i - 0.8f, -0.3f);
            Transform disk = click.transform;
            floppyDiskModule d = click.gameObject.AddComponent<floppyDiskModule>();
            on(click.onInteraction, d, "switchMe");
            // The top starts at the same place as posOff, and only lightOff is shown.
            d.myTop = make("top", disk, 0, -0.2f, -0.1f).transform;
            d.posOn = make("posOn", disk, 0, 0.2f, -0.1f).transform;
            d.posOff = make("posOff", disk, 0, -0.2f, -0.1f).transform;
            d.myLightOn = hidden("lightOn", disk, 0, 0.6f, 0);
            d.myLightOff = make("lightOff", disk, 0, 0.6f, 0);
            d.mainModuleLog = logic;
            logic.modules = logic.modules.Append(d).ToArray();
            // The bits at x -0.3, 0 and 0.3 hold positions 1 to 3, each starting with its on light
            // hidden and its off light shown.
            boolClueBehaviour bit = make("bit" + (i + 1), m.myClues.transform, 0.3f * i - 0.3f, 0, 0).AddComponent<boolClueBehaviour>();
            bit.myPosition = i + 1;
            bit.Light = hidden("on", bit.transform, 0, 0.1f, 0);
            bit.LightOff = make("off", bit.transform, 0, 0.1f, 0);
            logic.myClueSpots = logic.myClueSpots.Append(bit).ToArray();
        }
        // moduleGen runs on reset before the clue and colour steps that finish adds.
        on(m.stuffToReset, logic, "moduleGen");
        return finish(m);
    }
}
