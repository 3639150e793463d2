/*
 * Drives the farm scene through FarmScene with one xUnit fact per job: each test builds a fresh
 * scene with Start, feeds it held axes, key presses, frames and button clicks, then checks
 * positions, stats, canvases, animator values, sprites and tiles. A frame lasts 0.02 s, so frame
 * counts turn into the seconds and distances in the expected values. RuleTests imports the helpers
 * below statically, so a change to the scene they leave behind changes both classes. Static game
 * state, such as the day count, outlives a test, so tests read it relative to a value taken first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job, driving the example's scene with input, frames and clicks.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Runs one frame before returning, so every test starts on a scene that has already had its
    /// first update.
    /// </summary>
    internal static FarmScene Start()
    {
        var farm = new FarmScene();
        farm.Frames(1);
        return farm;
    }

    /// <summary>
    /// Walks into the three carrot seeds, then opens the inventory.
    /// </summary>
    internal static FarmScene StartWithThreeItems()
    {
        var farm = Start();
        // An idle frame comes before Tab because RuleTests shows Tab is ignored right after
        // walking.
        farm.Hold(-1, 0, 90);
        farm.Frames(1);
        farm.Press(KeyCode.Tab);
        return farm;
    }

    internal static void WalkToMayor(FarmScene farm)
    {
        // Steps right one frame at a time until the interaction prompt shows, for at most 300
        // frames; if it never shows, the loop ends quietly and the caller's next assertion fails
        // instead.
        for (int i = 0; i < 300 && !farm.InteractText.enabled; i++)
        {
            farm.Hold(1, 0, 1);
        }
    }

    internal static void SetSeasonAfter(FarmScene farm, int seasonChanges)
    {
        // Each pass sets days to 31 and runs a frame, which turns the season once and resets days
        // to 0; starting from summer, 2 passes reach winter and 3 reach spring.
        for (int i = 0; i < seasonChanges; i++)
        {
            farm.DayNight.days = 31;
            farm.Frames(1);
        }
    }

    [Fact]
    public void WalkMovesOnOneAxisAtSpeedTwoAndDrainsHungerAndThirst()
    {
        var farm = Start();
        farm.Hold(1, 0, 25);

        // The first frame reads the input; each of the next 24 moves 2 units/s * 0.02 s.
        Assert.Equal(0.96f, farm.Farmer.transform.position.x, 3);
        Assert.Equal(0f, farm.Farmer.transform.position.y, 3);
        var anim = farm.Farmer.GetComponent<Animator>();
        Assert.Equal(1f, anim.GetFloat("Speed"));
        Assert.Equal(1f, anim.GetFloat("Horizontal"));
        Assert.Equal(0f, anim.GetFloat("Vertical"));
        // Walking drains hunger and thirst by the same amount: 100 - 0.4 * 0.5 = 99.8.
        Assert.Equal(100 - 0.4f * 0.5f, farm.Stats.PlayerHunger, 3);
        Assert.Equal(100 - 0.4f * 0.5f, farm.Stats.PlayerThirst, 3);
    }

    [Fact]
    public void HudShowsWholeStatsAndGoldAndStaminaRegainsWhileIdle()
    {
        var farm = Start();
        farm.Frames(1);
        // One frame after start, every HUD slider shows a full 100 and the gold text reads 50.
        Assert.All(farm.Sliders, s => Assert.Equal(100f, s.value));
        Assert.Equal("50", farm.GoldText.text);

        // 50 frames are 1 s, so stamina gains 1 and reaches 51.5, while the slider shows only the
        // whole part, 51; a rounding slider would show 52.
        farm.Stats.PlayerStamina = 50.5f;
        farm.Frames(50);
        Assert.Equal(51.5f, farm.Stats.PlayerStamina, 3);
        Assert.Equal(51f, farm.Sliders[1].value);
    }

    [Fact]
    public void TabWhileIdleOpensAndClosesTheInventoryAndStopsWalking()
    {
        var farm = Start();
        farm.Press(KeyCode.Tab);
        Assert.True(farm.InventoryCanvas.enabled);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);

        // Twenty frames of held input leave x at exactly 0, so the open inventory stops walking
        // outright rather than slowing it.
        farm.Hold(1, 0, 20);
        Assert.Equal(0f, farm.Farmer.transform.position.x);

        farm.Press(KeyCode.Tab);
        Assert.False(farm.InventoryCanvas.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void EscapeTogglesThePauseCanvasAndStopsWalking()
    {
        var farm = Start();
        farm.Press(KeyCode.Escape);
        Assert.True(farm.PauseCanvas.enabled);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);

        farm.Hold(0, 1, 20);
        Assert.Equal(0f, farm.Farmer.transform.position.y);

        farm.Press(KeyCode.Escape);
        Assert.False(farm.PauseCanvas.enabled);
        // Once the pause canvas closes, 19 moving frames at 0.04 each give 0.76, above the 0.5
        // checked.
        farm.Hold(0, 1, 20);
        Assert.True(farm.Farmer.transform.position.y > 0.5f);
    }

    [Fact]
    public void CameraFollowsTheFarmerWithALagAtZMinus15()
    {
        var farm = Start();
        // After 50 frames the farmer is near 49 * 0.04 = 1.96, and the camera must trail him by at
        // least 0.1; after 200 idle frames it must match his x to two places.
        farm.Hold(1, 0, 50);
        float lagging = farm.Camera.transform.position.x;
        Assert.InRange(lagging, 0.1f, farm.Farmer.transform.position.x - 0.1f);

        farm.Frames(200);
        Assert.Equal(farm.Farmer.transform.position.x, farm.Camera.transform.position.x, 2);
        Assert.Equal(-15f, farm.Camera.transform.position.z, 2);
    }

    [Fact]
    public void WalkingIntoSeedsFillsTheFirstEmptySlotAndRemovesThePickup()
    {
        var farm = Start();
        farm.Hold(-1, 0, 31);
        farm.Frames(10);
        // The pickup's position is read while the farmer stands still, so any change in it comes
        // from the seed moving.
        Assert.True(farm.Seeds[0].transform.position.x > -2f, "seeds drift toward the farmer inside their trigger");

        // Fifteen more frames reach the pickup: it fills slot 0 only and is gone from the tagged
        // objects, which leaves two.
        farm.Hold(-1, 0, 15);
        Assert.Equal("CarrotSeed", farm.Player.Slots[0].ItemInSlot.name);
        Assert.False(farm.Player.Slots[0].SlotEmpty);
        Assert.Null(farm.Player.Slots[1].ItemInSlot);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CarrotSeeds").Length);
        Assert.DoesNotContain(farm.Seeds[0], GameObject.FindGameObjectsWithTag("CarrotSeeds"));

        // With every slot filled, the next seed is left lying.
        for (int i = 0; i < 3; i++)
        {
            farm.Player.PickUpItem();
        }
        farm.Hold(-1, 0, 40);
        // The walked-up seed plus the three direct PickUpItem calls make the four items counted
        // here, and both remaining seeds are still tagged in the scene.
        Assert.Equal(4, farm.Player.ItemsInInventory.Count);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CarrotSeeds").Length);
    }

    [Fact]
    public void ItemMenuOpensClosesAndMovesItemsToTheHotbarInOrder()
    {
        var farm = StartWithThreeItems();
        // Click returns false when no clickable button has that label, as with the closed mayor
        // canvas in RuleTests, so asserting it guards each step.
        Assert.True(farm.Click("CarrotSeed"));
        var first = farm.Player.Slots[0].ItemInSlot;
        Assert.True(first.GetComponent<ItemButtonCode>().ItemOptionsMenu.enabled);
        Assert.True(farm.Click("Close"));
        Assert.False(first.GetComponent<ItemButtonCode>().ItemOptionsMenu.enabled);

        farm.Click("CarrotSeed");
        Assert.True(farm.Click("Move to hotbar"));
        // The same object, not a copy, goes to hotbar slot 0, and both it and its menu are
        // disabled.
        Assert.Same(first, farm.HotBarSlots[0].ItemInSlot);
        Assert.True(farm.Player.Slots[0].SlotEmpty);
        Assert.False(first.enabled);
        Assert.False(first.GetComponent<ItemButtonCode>().ItemOptionsMenu.enabled);

        var second = farm.Player.Slots[1].ItemInSlot;
        farm.Click("CarrotSeed");
        farm.Click("Move to hotbar");
        // The second move fills hotbar slot 1, so the hotbar fills in slot order.
        Assert.Same(second, farm.HotBarSlots[1].ItemInSlot);
    }

    [Fact]
    public void NearTheMayorFOpensHisOptionsStopsHimAndCloseReleasesHim()
    {
        var farm = Start();
        WalkToMayor(farm);
        Assert.Equal("Press F To Talk To The Mayor", farm.InteractText.text);

        farm.Press(KeyCode.F);
        Assert.True(farm.MayorCanvas.enabled);
        Assert.True(farm.MayorAI.PlayerIsTalkingToAI);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);

        // Holding left for 100 frames takes the farmer out of range and hides the prompt, yet the
        // mayor stays put for 100 more frames while his canvas is open; closing it lets him move
        // again.
        farm.Hold(-1, 0, 100);
        Assert.False(farm.InteractText.enabled);
        Vector3 held = farm.Mayor.transform.position;
        farm.Frames(100);
        Assert.Equal(held, farm.Mayor.transform.position);

        Assert.True(farm.Click("Close"));
        Assert.False(farm.MayorCanvas.enabled);
        Assert.False(farm.MayorAI.PlayerIsTalkingToAI);
        farm.Frames(100);
        Assert.NotEqual(held, farm.Mayor.transform.position);
    }

    [Fact]
    public void AskPicksOneQuestFromThePoolAndCancelAllowsAnother()
    {
        var farm = Start();
        WalkToMayor(farm);
        farm.Press(KeyCode.F);

        Assert.True(farm.Click("Ask for quest"));
        var quest = farm.MayorButtons.CurrentQuest;
        // The picked quest must come from the pool; cancelling clears it to null, and a new ask
        // picks again.
        Assert.Contains(quest, farm.MayorButtons.MayorQuestPool);

        Assert.True(farm.Click("Cancel quest"));
        Assert.Null(farm.MayorButtons.CurrentQuest);
        farm.Click("Ask for quest");
        Assert.Contains(farm.MayorButtons.CurrentQuest, farm.MayorButtons.MayorQuestPool);
    }

    [Fact]
    public void MayorWalksXThenYToWholeNumberSpotsAndKeepsWandering()
    {
        var farm = Start();
        // Placing the farmer at y = 40 keeps him away from the mayor, whose movement stops near
        // the farmer, so the mayor wanders freely for 60000 frames, 1200 s.
        farm.Farmer.transform.position = new Vector3(0, 40, 0);
        var anim = farm.MayorAI.anim;
        int legs = 0;
        Vector3 last = farm.Mayor.transform.position;
        for (int frame = 0; frame < 60000; frame++)
        {
            farm.Frames(1);
            Vector3 now = farm.Mayor.transform.position;
            float dx = now.x - last.x, dy = now.y - last.y;
            // The Y leg starts only once the X leg has reached the spot's X.
            Assert.True(dy == 0 || now.x == farm.MayorAI.SpotPos.x, "X leg first");
            // Neither axis may change by more than 0.0051 in one frame.
            Assert.True(System.Math.Abs(dx) <= 0.0051f && System.Math.Abs(dy) <= 0.0051f);
            if (dx != 0 || dy != 0)
            {
                Assert.Contains(new[] { "WalkLeft", "WalkRight", "WalkUp", "WalkDown" }, anim.GetBool);
            }
            if (!farm.MayorAI.SpotGeneratedX && !farm.MayorAI.SpotGeneratedY)
            {
                // When both spot flags are clear, he must stand exactly on the spot at z 0; legs
                // counts such frames and must reach at least 10.
                Assert.Equal(new Vector3(farm.MayorAI.SpotPos.x, farm.MayorAI.SpotPos.y, 0), now);
                legs++;
            }
            last = now;
        }
        Assert.True(legs >= 10, "reached " + legs + " spots");
        // 500 more frames must move him, so reaching a spot does not end his wandering.
        farm.Frames(500);
        Assert.NotEqual(last, farm.Mayor.transform.position);

        // A spot where he already stands ends both legs at once, and he wanders on.
        farm.Mayor.transform.position = new Vector3(3, 0, 0);
        farm.MayorAI.SpotPos = new Vector2(3, 0);
        // Clearing HasMadeItToX and setting both flags puts him at the start of a new X leg whose
        // target is his own position.
        farm.MayorAI.HasMadeItToX = false;
        farm.MayorAI.SpotGeneratedX = farm.MayorAI.SpotGeneratedY = true;
        farm.Frames(500);
        Assert.NotEqual(new Vector3(3, 0, 0), farm.Mayor.transform.position);
    }

    [Fact]
    public void FarmerAndMayorAreDrawnAboveInsideTreesAndTheFarmhouse()
    {
        var farm = Start();
        var farmer = farm.Farmer.GetComponent<SpriteRenderer>();
        // Forty frames walking down must give sorting order 5 and forty walking back up 2; for the
        // mayor, one frame at the farmhouse gives 5 and one frame at (8, 0, 0) gives 3.
        farm.Hold(0, -1, 40);
        Assert.Equal(5, farmer.sortingOrder);
        farm.Hold(0, 1, 40);
        Assert.Equal(2, farmer.sortingOrder);

        var mayor = farm.Mayor.GetComponent<SpriteRenderer>();
        farm.Mayor.transform.position = farm.FarmHouse.transform.position;
        farm.Frames(1);
        Assert.Equal(5, mayor.sortingOrder);
        farm.Mayor.transform.position = new Vector3(8, 0, 0);
        farm.Frames(1);
        Assert.Equal(3, mayor.sortingOrder);
    }

    [Fact]
    public void HousingPermitIsAvailableFromRelationship20()
    {
        var farm = Start();
        // 19.9 and 20 lie on either side of the threshold, so the permit opens at exactly 20, and
        // the log line read after each frame must start with Cannot ask or Can ask.
        farm.MayorAI.RelationshipWithPlayer = 19.9f;
        farm.Frames(1);
        Assert.False(farm.Permits.HousingPatentAvalible);
        Assert.StartsWith("Cannot ask", UnityEngine.Debug.lastLog);

        farm.MayorAI.RelationshipWithPlayer = 20;
        farm.Frames(1);
        Assert.True(farm.Permits.HousingPatentAvalible);
        Assert.StartsWith("Can ask", UnityEngine.Debug.lastLog);
    }

    [Fact]
    public void DayPhasesFollowTheClockAndEachCycleCountsOneDay()
    {
        var farm = Start();
        // daycount is static and survives earlier tests, so only its growth by 2 is checked.
        int before = DayToNight1.daycount;
        var phases = new System.Collections.Generic.List<string>();
        // One cycle is 24500 frames, 490 s at 0.02 s a frame, so two cycles plus 100 frames pass
        // two day ends and enter a third Day.
        for (int frame = 0; frame < 2 * 24500 + 100; frame++)
        {
            farm.Frames(1);
            // Exactly one phase object is enabled on every frame; a phase is recorded only when it
            // changes, and at that moment the player light and the Night flag must be on only at
            // night.
            string phase = farm.Phases.Single(p => p.enabled).name;
            if (phases.LastOrDefault() != phase)
            {
                phases.Add(phase);
                Assert.Equal(phase == "Night", farm.PlayerLight.enabled);
                Assert.Equal(phase == "Night", farm.DayNight.Night);
            }
        }
        Assert.Equal(new[] { "Day", "Evening", "Night", "Morning", "Day", "Evening", "Night", "Morning", "Day" }, phases);
        Assert.Equal(2, farm.DayNight.days);
        Assert.Equal(before + 2, DayToNight1.daycount);
        Assert.False(farm.PlayerLight.enabled);
    }

    [Fact]
    public void SeasonsTurnAfter31DaysWithTheirPictureAndTrees()
    {
        var farm = Start();
        var tree = farm.PineTree.GetComponent<SpriteRenderer>();
        Assert.Equal("Summer Tree", tree.sprite.name);
        foreach (string season in new[] { "Autumn", "Winter", "Spring", "Summer" })
        {
            // Days at 30 must leave the season unchanged; 31 turns it and resets days to 0, and
            // the tree sprite follows one frame later.
            farm.DayNight.days = 30;
            farm.Frames(1);
            Assert.NotEqual(season, farm.SeasonPictures.Single(p => p.enabled).name);
            SetSeasonAfter(farm, 1);
            Assert.Equal(season, farm.SeasonPictures.Single(p => p.enabled).name);
            Assert.Equal(0, farm.DayNight.days);
            farm.Frames(1);
            Assert.Equal(season + " Tree", tree.sprite.name);
        }
    }

    [Fact]
    public void GroundTilesSwapToTheCurrentSeasonsSet()
    {
        var farm = Start();
        // Reads the names of the 32 tiles in row 0, from x 0 to 31.
        string[] Ground() => Enumerable.Range(0, 32).Select(x => farm.Ground.GetTile(new Vector3Int(x, 0, 0)).name).ToArray();
        string[] summer = Ground();
        Assert.Equal("Summerspring Grass", summer[0]);

        SetSeasonAfter(farm, 1);
        farm.Frames(1);
        // The expected list shows AutumnTiles holds 27 tiles that replace x 0 to 26 in order,
        // leaving x 27 to 31 as they were in summer; winter swaps all 32, and spring's set has
        // summer's names.
        Assert.Equal(farm.Seasons.AutumnTiles.Select(t => t.name).Concat(summer.Skip(27)), Ground());

        SetSeasonAfter(farm, 1);
        farm.Frames(1);
        Assert.Equal(farm.Seasons.WinterTiles.Select(t => t.name), Ground());

        SetSeasonAfter(farm, 1);
        farm.Frames(1);
        Assert.Equal(summer, Ground());
    }

    [Fact]
    public void BouldersTakeTheWinterSpriteOnlyInWinter()
    {
        var farm = Start();
        var boulder = farm.Boulder.GetComponent<SpriteRenderer>();
        Assert.Equal("Boulder", boulder.sprite.name);
        // Two season changes from summer reach winter, and a third reaches spring, which brings
        // back the plain sprite.
        SetSeasonAfter(farm, 2);
        farm.Frames(1);
        Assert.Equal("Winter Boulder", boulder.sprite.name);
        SetSeasonAfter(farm, 1);
        farm.Frames(1);
        Assert.Equal("Boulder", boulder.sprite.name);
    }

    [Fact]
    public void GrassSwaysWhileTheFarmerIsInIt()
    {
        var farm = Start();
        var anim = farm.Grass.GetComponent<Animator>();
        // Forty frames walking up take the farmer into the grass, and forty walking down take him
        // out again.
        farm.Hold(0, 1, 40);
        Assert.True(anim.GetBool("Grass"));
        farm.Hold(0, -1, 40);
        Assert.False(anim.GetBool("Grass"));
    }
}
