/*
 * Builds a farm scene in code, gives each script the objects, components and private fields it
 * reads, then advances it frame by frame from typed commands and reports its state as text. The
 * constructor must run first: it clears the scene, fixes the random seed and creates the farmer,
 * the mayor, the HUD, inventory and mayor menus, seed pickups, world objects, the day-night cycle
 * and four tilemaps for the season swaps. Run turns one command into Hold, Press, Click or Frames,
 * which set input or call a handler and then step Scene.Frame. Status reads sliders, texts,
 * animator values, canvases, sprites and tiles back into nine lines of text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: builds the scene in code, wiring the scripts' fields as the Inspector would, runs
/// frames with typed input and tells what the screen shows. Art is blank: sprites and tiles are
/// named placeholders.
/// </summary>
public class FarmScene
{
    /// <summary>
    /// The 27 tile kinds that have a form in every season. Each season's set prefixes them with its
    /// name, so index i is the same kind in every set, and the Take(27) and Skip(27) calls at the
    /// end of the constructor count on exactly these 27.
    /// </summary>
    static readonly string[] TileKinds = { "Grass", "Water Corner Top Left", "Water Top Center", "Water Corner Top Right",
        "Water Center Right", "Water Corner Bottom Right", "Water Center Bottom", "Water Corner Bottom Left", "Water Center Left",
        "Right Cliff Edge", "Cliff Edge", "Left Cliff Edge", "Dirt Corner Top Left", "Dirt Center Top", "Dirt Corner Top Right",
        "Dirt Center Right", "Dirt Corner Bottom Right", "Dirt Center Bottom", "Dirt Corner Bottom Left", "Dirt Center Left",
        "Dirt Patch", "Dirt Speck", "Grass 2", "Dirt Patch 2", "Poppy", "Blue Flower", "Daisy" };
    /// <summary>
    /// Appended only to the summer/spring set, at indexes 27 to 31, so that set has 32 tiles
    /// against autumn's 27.
    /// </summary>
    static readonly string[] PlainTiles = { "Cliff Face Right Edge", "Cliff Face", "Cliff Face Left Edge", "Water", "Concrete" };
    /// <summary>
    /// Appended only to the winter set, at the same indexes 27 to 31 as PlainTiles, which gives
    /// winter 32 tiles matched one to one with summer/spring.
    /// </summary>
    static readonly string[] WinterOnlyTiles = { "Winter Cliff Right Face Edge", "Winter Cliff Face", "Winter Cliff Left Face Edge", "Winter Water", "Winter Concrete" };

    /// <summary>
    /// Handles to the built objects and components, set once by the constructor and read afterwards
    /// by Click and Status.
    /// </summary>
    public GameObject Farmer, Mayor, HUD, Grass, PineTree, FarmHouse, Boulder;
    public PlayerController Player;
    public PlayerStats Stats;
    public PlayerCurrency Currency;
    public PlayerInteractionsHandler Interactions;
    public PlayerPermits Permits;
    public MayorAI MayorAI;
    public CameraScript Camera;
    public Slider[] Sliders;
    public TMP_Text GoldText, InteractText;
    public Canvas InventoryCanvas, PauseCanvas, MayorCanvas;
    public MAyorButtonManager MayorButtons;
    public List<SlotCode> HotBarSlots;
    public List<GameObject> Seeds = new List<GameObject>();
    public DayToNight1 DayNight;
    public Seasons_Manager Seasons;
    public Tilemap Ground;
    public Light2D GlobalLight, PlayerLight;
    public Image[] Phases, SeasonPictures;

    public FarmScene()
    {
        // The scene's object list and input are static, so clearing first keeps a new FarmScene
        // from running alongside the objects of an earlier one.
        Scene.Clear();
        // A fixed seed, so every run draws the same numbers from Random.Range.
        UnityEngine.Random.InitState(1);

        Farmer = new GameObject("Farmer") { tag = "Player" };
        var farmerBody = Farmer.AddComponent<Rigidbody2D>();
        var farmerAnimator = Farmer.AddComponent<Animator>();
        Farmer.AddComponent<SpriteRenderer>().sortingOrder = 2;
        // A solid 0.5 box: when it meets another solid box both objects get OnCollisionEnter2D,
        // but nothing pushes them apart.
        Box(Farmer, 0.5f, false);
        Player = Farmer.AddComponent<PlayerController>();
        Stats = Farmer.AddComponent<PlayerStats>();
        Currency = Farmer.AddComponent<PlayerCurrency>();
        Interactions = Farmer.AddComponent<PlayerInteractionsHandler>();
        Permits = Farmer.AddComponent<PlayerPermits>();
        PlayerLight = Child(Farmer, "Player Light", 0, 0).AddComponent<Light2D>();

        Mayor = Place(new GameObject("Mayor") { tag = "Mayor" }, 3, 0);
        MayorAI = Mayor.AddComponent<MayorAI>();
        MayorAI.MayorRB = Mayor.AddComponent<Rigidbody2D>();
        MayorAI.anim = Mayor.AddComponent<Animator>();
        Mayor.AddComponent<SpriteRenderer>().sortingOrder = 3;
        Box(Mayor, 0.5f, false);
        // A second, 3-wide trigger on the same object; PhysicsStep skips pairs on one object. With
        // the farmer's 0.5 box they overlap when their centres are less than (3 + 0.5) / 2 = 1.75
        // apart on each axis, so a farmer walking right from x 0 toward the mayor at x 3 enters it
        // once past x 1.25.
        Box(Mayor, 3, true);
        // Far from everything and with its MayorAI disabled, so Scene.Frame sends it no messages;
        // it is used here only as Interactions.ExeptionFix below.
        var placeholderNpc = Place(new GameObject("NPC"), 50, 50);
        placeholderNpc.AddComponent<MayorAI>().enabled = false;

        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -15);
        Camera = camera.AddComponent<CameraScript>();
        Camera.target = Farmer.transform;

        HUD = new GameObject("HUD");
        HUD.AddComponent<Canvas>();
        // Order matters: Sliders[0] to [3] are HP, stamina, hunger and thirst, wired to
        // PlayerStats by index below and read in that order by Status.
        Sliders = new[] { "HP", "Stamina", "Hunger", "Thirst" }.Select(n => Child(HUD, n + " Slider", 0, 0).AddComponent<Slider>()).ToArray();
        GoldText = Child(HUD, "Gold", 0, 0).AddComponent<TMP_Text>();
        InteractText = Child(HUD, "Interact", 0, 0).AddComponent<TMP_Text>();
        // Phases and SeasonPictures are wired by index to DayNight's day, evening, night and
        // morning images and to its four season images; Status lists whichever are enabled.
        Phases = new[] { "Day", "Evening", "Night", "Morning" }.Select(n => Child(HUD, n, 0, 0).AddComponent<Image>()).ToArray();
        SeasonPictures = new[] { "Spring", "Summer", "Autumn", "Winter" }.Select(n => Child(HUD, n, 0, 0).AddComponent<Image>()).ToArray();
        // The hotbar sits at y -4, and Slot copies its parent's y, so both hotbar slots share that
        // row with x equal to their number.
        var hotBar = Child(HUD, "HotBar", 0, -4).AddComponent<HotBar>();
        // Laid out right to left; the HotBar list gives the slots' order.
        HotBarSlots = Enumerable.Range(1, 2).Reverse().Select(i => Slot(hotBar.gameObject, "HotBar Slot " + i, i, "HotBarSlots")).Reverse().ToList();
        // Enumerable.Range(1, 2) gives 1, 2; the first Reverse creates Slot 2 before Slot 1, the
        // second turns the list back to [Slot 1, Slot 2], and hotBar receives their objects in
        // that same order.
        hotBar.HotBarSlots = HotBarSlots.Select(s => s.gameObject).ToList();

        var inventory = new GameObject("Inventory");
        InventoryCanvas = inventory.AddComponent<Canvas>();
        var inventorySlots = inventory.AddComponent<Inventory>();
        // Four untagged slots at x 1 to 4; Player.Slots and the Inventory's InventorySlots list
        // the same slots in the same order.
        Player.Slots = Enumerable.Range(1, 4).Select(i => Slot(inventory, "Slot " + i, i, "Untagged")).ToList();
        inventorySlots.InventorySlots = Player.Slots.Select(s => s.gameObject).ToList();
        PauseCanvas = new GameObject("Pause").AddComponent<Canvas>();

        var mayorOptions = new GameObject("Mayor Options");
        MayorCanvas = mayorOptions.AddComponent<Canvas>();
        MayorButtons = mayorOptions.AddComponent<MAyorButtonManager>();
        // These labels are the names Click looks for; "Close" also exists in the item options
        // menu, and Click tells the two apart by whether an ItemButtonCode sits above the button.
        foreach (string label in new[] { "Ask for quest", "Cancel quest", "Close" })
        {
            Child(mayorOptions, label, 0, 0).AddComponent<Button>();
        }
        MayorButtons.MayorsCanvas = MayorCanvas;
        MayorButtons.Player = Player;
        MayorButtons.mayor = MayorAI;
        foreach (string quest in new[] { "Water the crops", "Clear the boulders", "Plant carrots" })
        {
            MayorButtons.MayorQuestPool.Add(new MayorQuests { QuestName = quest, GoldReward = 5 });
        }

        // The item button prefab: Button, ItemButtonCode and a child options canvas.
        var itemPrefab = new GameObject("CarrotSeed");
        var itemCode = itemPrefab.AddComponent<ItemButtonCode>();
        itemCode.ItemButton = itemPrefab.AddComponent<Button>();
        var itemOptions = Child(itemPrefab, "Item Options", 0, 0);
        itemCode.ItemOptionsMenu = itemOptions.AddComponent<Canvas>();
        // Starts hidden, so its two buttons fail the Shown check in Click until
        // OpenItemOptionsMenu enables this canvas.
        itemCode.ItemOptionsMenu.enabled = false;
        Child(itemOptions, "Move to hotbar", 0, 0).AddComponent<Button>();
        Child(itemOptions, "Close", 0, 0).AddComponent<Button>();
        // Takes the template and all its children out of the scene's object list, so it gets no
        // Awake or Update; its buttons are not under any root Click searches, and it stays
        // reachable through Player.Carrot's ItemUI.
        Scene.MakePrefab(itemPrefab);

        Player.Inventory = InventoryCanvas;
        Player.Inven = inventorySlots;
        Player.Carrot = new ItemCode { ItemName = "Carrot Seed", ItemDescription = "Grows carrots.", MaxStackAmount = 10, ItemUI = itemCode.ItemButton };
        Player.playerInteractions = Interactions;
        Player.MayorOptionsCanvas = MayorCanvas;
        Player.playerStats = Stats;
        Player.playerCurrency = Currency;
        Player.rb = farmerBody;
        Player.animator = farmerAnimator;
        Player.PauseCanvas = PauseCanvas;
        Stats.PlayerHPSlider = Sliders[0];
        Stats.PlayerStaminaSlider = Sliders[1];
        Stats.PlayerHungerSlider = Sliders[2];
        Stats.PlayerThirstSlider = Sliders[3];
        Currency.PlayerGoldText = GoldText;
        Interactions.playerController = Player;
        Interactions.InteractText = InteractText;
        Interactions.ExeptionFix = placeholderNpc;

        for (int i = 0; i < 3; i++)
        {
            // Three pickups at x -2, -3 and -4 on the farmer's row, each with a solid 0.3 box and
            // a 1.2 trigger. The trigger meets the farmer's 0.5 box once centres are under (1.2 +
            // 0.5) / 2 = 0.85 apart, so the first is entered when the farmer passes x -1.15 going
            // left.
            var seeds = Place(new GameObject("Carrot Seeds") { tag = "CarrotSeeds" }, -2 - i, 0);
            Box(seeds, 0.3f, false);
            Box(seeds, 1.2f, true);
            seeds.AddComponent<ItemMoveToPlayer>();
            Seeds.Add(seeds);
        }

        Grass = Place(new GameObject("Grass"), 0, 2);
        Grass.AddComponent<GrassCode>().anim = Grass.AddComponent<Animator>();
        // A 1-wide trigger at (0, 2): the farmer's box meets it once the farmer is above y 1.25
        // while within 0.75 of x 0.
        Box(Grass, 1, true);
        PineTree = Place(new GameObject("Pine Tree") { tag = "PineTree" }, 0, -2.5f);
        PineTree.AddComponent<SpriteRenderer>();
        // Box makes a square, then its size is replaced by 1 wide and 2 tall; it is a trigger, so
        // walking into the tree raises no collision.
        Box(PineTree, 1, true).size = new Vector2(1, 2);
        FarmHouse = Place(new GameObject("Farm House") { tag = "FarmHouse" }, 0, -6);
        Box(FarmHouse, 3, true);

        DayNight = new GameObject("Day Night").AddComponent<DayToNight1>();
        Seasons = new GameObject("Seasons").AddComponent<Seasons_Manager>();
        GlobalLight = new GameObject("Global Light").AddComponent<Light2D>();
        var gradient = new Gradient();
        gradient.colorKeys = new[]
        {
            new GradientColorKey(new Color(1, 1, 1), 0),
            new GradientColorKey(new Color(1, 0.6f, 0.4f), 0.25f),
            new GradientColorKey(new Color(0.2f, 0.2f, 0.45f), 0.5f),
            new GradientColorKey(new Color(0.8f, 0.8f, 1), 0.76f),
            new GradientColorKey(new Color(1, 1, 1), 1)
        };
        // DayToNight1 keeps lightcolour and Light in private fields, so they are set by
        // reflection. The gradient blends linearly between neighbouring keys: Evaluate(0.375) lies
        // halfway between the 0.25 and 0.5 keys and gives (0.6, 0.4, 0.425).
        SetSerialized(DayNight, "lightcolour", gradient);
        SetSerialized(DayNight, "Light", GlobalLight);
        DayNight.PlayerLight = PlayerLight;
        DayNight.Seasons = Seasons;
        DayNight.day = Phases[0];
        DayNight.evening = Phases[1];
        DayNight.night = Phases[2];
        DayNight.morning = Phases[3];
        DayNight.Spring = SeasonPictures[0];
        DayNight.Summer = SeasonPictures[1];
        DayNight.Autumn = SeasonPictures[2];
        DayNight.Winter = SeasonPictures[3];
        // The pine tree is the only entry in CurrentTreesOnMap; the four tree sprites carry only a
        // name, which is what Status prints for the tree.
        DayNight.CurrentTreesOnMap.Add(PineTree);
        DayNight.SpringTree = new Sprite { name = "Spring Tree" };
        DayNight.SummerTree = new Sprite { name = "Summer Tree" };
        DayNight.AutumnTree = new Sprite { name = "Autumn Tree" };
        DayNight.WinterTree = new Sprite { name = "Winter Tree" };

        Boulder = Place(new GameObject("Boulder") { tag = "Rock" }, 5, 4);
        Boulder.AddComponent<SpriteRenderer>();
        Box(Boulder, 1, false);
        // The rock handler sits on the boulder itself and lists it as its only boulder; as with
        // the trees, its two sprites are known only by name.
        var rocks = Boulder.AddComponent<SeasonsRocksHandler>();
        rocks.CurrentBouldersInMap.Add(Boulder);
        rocks.NormalBoulder = new Sprite { name = "Boulder" };
        rocks.WinterBoulder = new Sprite { name = "Winter Boulder" };
        rocks.DayNight = DayNight;

        // Summer and spring share one set; cliff faces, water and concrete have no autumn form.
        TileBase[] summerSpring = Tiles(TileKinds.Select(k => "Summerspring " + k).Concat(PlainTiles));
        TileBase[] autumn = Tiles(TileKinds.Select(k => "Autumn " + k));
        TileBase[] winter = Tiles(TileKinds.Select(k => "Winter " + k).Concat(WinterOnlyTiles));
        Seasons.SummerSpringTiles = summerSpring;
        Seasons.AutumnTiles = autumn;
        Seasons.WinterTiles = winter;
        // Each source tilemap holds the tiles that its season replaces, laid out in the order the
        // swaps read them: the autumn source the summer set, the winter source the autumn set and
        // the summer/spring source the winter set.
        Ground = Tilemap("Ground", summerSpring);
        // Ground is element 0 of Seasons.TileBase, ahead of the three source tilemaps, and starts
        // out holding the summer/spring row.
        Seasons.TileBase.Add(Ground);
        // Cells 0 to 26 hold the first 27 summer/spring tiles, the kinds that have an autumn form.
        Seasons.TileBase.Add(Tilemap("Autumn Source", summerSpring.Take(27)));
        // The 27 autumn tiles, then the five plain summer/spring tiles at cells 27 to 31, so this
        // source lines up cell for cell with the 32 winter tiles.
        Seasons.TileBase.Add(Tilemap("Winter Source", autumn.Concat(summerSpring.Skip(27))));
        Seasons.TileBase.Add(Tilemap("Summer Spring Source", winter));
    }

    static GameObject Place(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        var child = Place(new GameObject(name), x, y);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static BoxCollider2D Box(GameObject gameObject, float size, bool trigger)
    {
        // Always square; callers that need another shape change size on the returned box, as the
        // pine tree does.
        var box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.isTrigger = trigger;
        return box;
    }

    static SlotCode Slot(GameObject parent, string name, float x, string tag)
    {
        // Uses the parent's current y, so the slot lines up with its parent only if the parent was
        // placed first.
        var slot = Child(parent, name, x, parent.transform.position.y);
        slot.tag = tag;
        return slot.AddComponent<SlotCode>();
    }

    static TileBase[] Tiles(IEnumerable<string> names) => names.Select(n => new TileBase { name = n }).ToArray();

    static Tilemap Tilemap(string name, IEnumerable<TileBase> row)
    {
        // Lays the tiles along row y 0 from x 0, one per cell, so a tile's cell x is its index in
        // the sequence.
        var tilemap = new GameObject(name).AddComponent<Tilemap>();
        int x = 0;
        foreach (TileBase tile in row)
        {
            tilemap.SetTile(new Vector3Int(x++, 0, 0), tile);
        }
        return tilemap;
    }

    /// <summary>
    /// Sets a private [SerializeField] field, as the Inspector does.
    /// </summary>
    static void SetSerialized(object target, string field, object value)
    {
        // Looks only at instance fields declared on the target's own runtime type; if none has
        // that name, GetField returns null and SetValue throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public void Frames(int count)
    {
        // A count of zero or less runs no frame.
        for (int i = 0; i < count; i++)
        {
            Scene.Frame();
        }
    }

    /// <summary>
    /// Holds a direction for count frames, then lets go.
    /// </summary>
    public void Hold(float horizontal, float vertical, int count)
    {
        UnityEngine.Input.horizontal = horizontal;
        UnityEngine.Input.vertical = vertical;
        Frames(count);
        // Scene.Frame clears only keys at its end, not the axes, so they are zeroed here or later
        // frames would still read this direction from GetAxisRaw.
        UnityEngine.Input.horizontal = 0;
        UnityEngine.Input.vertical = 0;
    }

    public void Press(KeyCode key)
    {
        // Scene.Frame clears keysDown when it ends, so GetKeyDown reports the key for exactly this
        // one frame.
        UnityEngine.Input.keysDown.Add(key);
        Frames(1);
    }

    /// <summary>
    /// Clicks the named button if the player could click it now: its button enabled and every
    /// canvas above it shown. The click runs its handler, then one frame.
    /// </summary>
    public bool Click(string name)
    {
        // Searches HUD, then the inventory canvas, then the mayor canvas, each object before its
        // children, and takes the first button with that name that passes Shown.
        Button button = new[] { HUD, InventoryCanvas.gameObject, MayorCanvas.gameObject }
            .SelectMany(root => Buttons(root.transform)).FirstOrDefault(b => b.name == name && Shown(b));
        if (button == null)
        {
            return false;
        }
        // Null unless an ItemButtonCode is on the button or above it. The "Move to hotbar" branch
        // and the final branch read it, so they expect one; any name that is not a mayor or
        // options label is taken to be an item's own button.
        var item = button.GetComponentInParent<ItemButtonCode>();
        if (name == "Ask for quest")
        {
            MayorButtons.AskForQuest();
        }
        else if (name == "Cancel quest")
        {
            MayorButtons.CancelCurrentQuest();
        }
        else if (name == "Move to hotbar")
        {
            item.MoveItemFromInventoryToHotBar();
        }
        else if (name == "Close" && item != null)
        {
            item.CloseItemOptionsMenu();
        }
        else if (name == "Close")
        {
            MayorButtons.CloseMayorOptiopns();
        }
        else
        {
            item.OpenItemOptionsMenu();
        }
        // The handler is called directly rather than through the Button; the frame after it lets
        // Update react to what it changed.
        Frames(1);
        return true;
    }

    static IEnumerable<Button> Buttons(Transform root)
    {
        // Collects the root's own Button, then its children's, depth first; disabled buttons are
        // included here and filtered out later by Shown.
        IEnumerable<Button> own = root.GetComponent<Button>() is Button b ? new[] { b } : new Button[0];
        return own.Concat(root.Cast<Transform>().SelectMany(Buttons));
    }

    static bool Shown(Behaviour shown)
    {
        // Walks from the behaviour's own object up through every parent: a disabled Canvas
        // anywhere on that path hides it even if the behaviour is enabled. An item's Close button
        // gives false while the Item Options canvas above it is disabled. GameObject activity is
        // not checked.
        for (Transform t = shown.transform; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled)
            {
                return false;
            }
        }
        return shown.enabled;
    }

    /// <summary>
    /// Runs one typed command and returns what it printed, if anything.
    /// </summary>
    public string Run(string line)
    {
        // Splits at the first space only, so "click Ask for quest" gives the command click and the
        // argument Ask for quest.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // count is 0 when the argument is missing or not an integer, so "left" alone or "wait x"
        // runs no frame.
        int.TryParse(argument, out int count);
        switch (words[0])
        {
            case "wait": Frames(count); return "";
            case "left": Hold(-1, 0, count); return "";
            case "right": Hold(1, 0, count); return "";
            case "up": Hold(0, 1, count); return "";
            case "down": Hold(0, -1, count); return "";
            case "press":
                // Enum.TryParse here matches names case-sensitively and also accepts plain
                // numbers, so "1" presses Tab; None and an empty or unknown argument get the key
                // list instead.
                if (!Enum.TryParse(argument, out KeyCode key) || key == KeyCode.None)
                {
                    return "Keys: Tab, Escape, F.";
                }
                Press(key);
                return "";
            case "click":
                return Click(argument) ? "" : "Nothing called \"" + argument + "\" to click.";
            case "relationship":
                // The mayor's relationship is an Inspector value that nothing in the game sets yet.
                MayorAI.RelationshipWithPlayer = count;
                // One frame so the change reaches the scripts' Update before Status is read.
                Frames(1);
                return "";
            default:
                // Any unknown word, including the "help" that Program sends first, lists the
                // commands.
                return "Commands: wait N, left N, right N, up N, down N, press Tab|Escape|F, click NAME, relationship N.";
        }
    }

    public string Status()
    {
        // Names of the enabled images joined with "/", or an empty string when none is enabled.
        string Pictures(IEnumerable<Behaviour> pictures) => string.Join("/", pictures.Where(p => p.enabled).Select(p => p.name));
        string Position(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", p.x, p.y);
        string Contents(IEnumerable<SlotCode> slots) => string.Join(", ", slots.Select(s => s.ItemInSlot != null ? s.ItemInSlot.name : "-"));
        var anim = Farmer.GetComponent<Animator>();
        float h = anim.GetFloat("Horizontal"), v = anim.GetFloat("Vertical");
        // Horizontal wins over vertical: h -1 with v 1 reads left, and h and v both 0 read down.
        string facing = h < 0 ? "left" : h > 0 ? "right" : v > 0 ? "up" : "down";
        // Checked in this order, the first bool that is set names the mayor's animation; with none
        // set, Status shows "-".
        string[] mayorAnims = { "Idle", "IdleRight", "IdleDown", "IdleUp", "WalkDown", "WalkUp", "WalkLeft", "WalkRight" };
        Color light = GlobalLight.color;
        // The second lookup counts size.x - 1 from x 0, which is the row's last cell because
        // Ground was built from x 0; for the 32-tile starting row Status shows Summerspring Grass
        // ... Concrete.
        BoundsInt ground = Ground.cellBounds;
        var lines = new[]
        {
            string.Format(CultureInfo.InvariantCulture, "Clock {0:0.00} s, {1}, days {2} (total {3}), season {4}, light ({5:0.00}, {6:0.00}, {7:0.00}), player light {8}",
                DayNight.time, Pictures(Phases), DayNight.days, DayToNight1.daycount, Pictures(SeasonPictures), light.r, light.g, light.b, PlayerLight.enabled ? "on" : "off"),
            $"Farmer {Position(Farmer.transform.position)} facing {facing}, HP {Sliders[0].value} stamina {Sliders[1].value} hunger {Sliders[2].value} thirst {Sliders[3].value}, gold {GoldText.text}, order {Farmer.GetComponent<SpriteRenderer>().sortingOrder}",
            $"Inventory {(InventoryCanvas.enabled ? "open" : "closed")}, pause {(PauseCanvas.enabled ? "shown" : "hidden")}, cursor {Cursor.lockState}, prompt \"{(InteractText.enabled ? InteractText.text : "")}\"",
            $"Mayor {Position(Mayor.transform.position)} {mayorAnims.FirstOrDefault(a => MayorAI.anim.GetBool(a)) ?? "-"}, order {Mayor.GetComponent<SpriteRenderer>().sortingOrder}, {(MayorAI.PlayerIsTalkingToAI ? "talking" : "not talking")}, options {(MayorCanvas.enabled ? "open" : "closed")}, relationship {MayorAI.RelationshipWithPlayer}, housing permit {(Permits.HousingPatentAvalible ? "available" : "not available")}",
            $"Quest: {(MayorButtons.CurrentQuest != null ? MayorButtons.CurrentQuest.QuestName : "none")}",
            $"Slots: {Contents(Player.Slots)}; hotbar: {Contents(HotBarSlots)}; item menu {(Player.ItemsInInventory.Any(i => Shown(i.GetComponent<ItemButtonCode>().ItemOptionsMenu)) ? "open" : "closed")}",
            $"Tree {PineTree.GetComponent<SpriteRenderer>().sprite?.name}, boulder {Boulder.GetComponent<SpriteRenderer>().sprite?.name}, ground {Ground.GetTile(ground.position)?.name} ... {Ground.GetTile(new Vector3Int(ground.size.x - 1, 0, 0))?.name}",
            $"Grass {(Grass.GetComponent<Animator>().GetBool("Grass") ? "swaying" : "still")}, camera {Position(Camera.transform.position)} z {Camera.transform.position.z.ToString("0.00", CultureInfo.InvariantCulture)}",
            $"Log: {UnityEngine.Debug.lastLog}"
        };
        return string.Join(Environment.NewLine, lines);
    }
}
