/*
 * Checks the limits and branches behind the jobs in JobTests, using the same FarmScene helpers
 * imported statically: input that is ignored, thresholds for stamina and gold, quests and the
 * hotbar when already set or full, the exact times at which day phases turn, which ground tiles
 * the season swap touches, and how the mayor reacts to an obstacle and to a nearby farmer. Several
 * tests write game fields directly, such as the clock or the mayor's target, then run one frame to
 * see the reaction.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;
using static JobTests;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DiagonalInputIsCancelledAndTabIsIgnoredWhileWalking()
    {
        var farm = Start();
        // Pressing both axes at once gives no movement and no hunger drain over 20 frames.
        farm.Hold(1, 1, 20);
        Assert.Equal(Vector3.zero, farm.Farmer.transform.position);
        Assert.Equal(100f, farm.Stats.PlayerHunger);

        farm.Hold(1, 0, 5);
        // Tab right after five frames of walking, with no idle frame between, opens nothing.
        farm.Press(KeyCode.Tab);
        Assert.False(farm.InventoryCanvas.enabled);
    }

    [Fact]
    public void StaminaIsRegainedOnlyWhileIdleFedAndBetween1And99()
    {
        var farm = Start();
        farm.Stats.PlayerStamina = 50;
        // Idle at full hunger, 50 frames would add 1 stamina; here hunger 59 blocks that, 0.5 lies
        // below the lower bound and stays, and walking keeps stamina within 0.1 of 50.
        farm.Stats.PlayerHunger = 59;
        farm.Frames(50);
        Assert.Equal(50f, farm.Stats.PlayerStamina);

        farm.Stats.PlayerHunger = 100;
        farm.Stats.PlayerStamina = 0.5f;
        farm.Frames(50);
        Assert.Equal(0.5f, farm.Stats.PlayerStamina);

        farm.Stats.PlayerStamina = 50;
        farm.Hold(0, 1, 50);
        Assert.Equal(50f, farm.Stats.PlayerStamina, 1);
    }

    [Fact]
    public void FIsIgnoredAwayFromTheMayorOrWithUnder10Gold()
    {
        var farm = Start();
        farm.Press(KeyCode.F);
        Assert.False(farm.MayorCanvas.enabled);

        // Nine gold, one below ten, blocks F even beside the mayor, so the ask button is never
        // reached.
        farm.Currency.PlayerGold = 9;
        WalkToMayor(farm);
        farm.Press(KeyCode.F);
        Assert.False(farm.MayorCanvas.enabled);
        Assert.False(farm.MayorAI.PlayerIsTalkingToAI);
        Assert.False(farm.Click("Ask for quest"));
    }

    [Fact]
    public void ASecondAskKeepsTheFirstQuest()
    {
        var farm = Start();
        WalkToMayor(farm);
        farm.Press(KeyCode.F);
        farm.Click("Ask for quest");
        var first = farm.MayorButtons.CurrentQuest;
        for (int i = 0; i < 5; i++)
        {
            farm.Click("Ask for quest");
            Assert.Same(first, farm.MayorButtons.CurrentQuest);
        }
    }

    [Fact]
    public void AFullHotbarLeavesTheItemWhereItIs()
    {
        var farm = StartWithThreeItems();
        // Two moves fill the hotbar, so the third item has nowhere to go.
        for (int i = 0; i < 2; i++)
        {
            farm.Click("CarrotSeed");
            farm.Click("Move to hotbar");
        }
        var third = farm.Player.Slots[2].ItemInSlot;
        var hotbar = farm.HotBarSlots.ConvertAll(s => s.ItemInSlot);

        farm.Click("CarrotSeed");
        // The click still succeeds, but the item, its slot and every hotbar slot stay unchanged.
        Assert.True(farm.Click("Move to hotbar"));
        Assert.Same(third, farm.Player.Slots[2].ItemInSlot);
        Assert.False(farm.Player.Slots[2].SlotEmpty);
        Assert.True(third.enabled);
        Assert.Equal(hotbar, farm.HotBarSlots.ConvertAll(s => s.ItemInSlot));
    }

    [Fact]
    public void DayPhasesChangeAtTheirBoundariesAndTheClockWrapsAfter490()
    {
        var farm = Start();
        var gradient = (Gradient)typeof(DayToNight1).GetField("lightcolour", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(farm.DayNight);
        (float, string, bool)[] steps = { (121.99f, "Evening", false), (243.99f, "Night", true), (379.99f, "Morning", false) };
        foreach (var (time, phase, playerLight) in steps)
        {
            farm.DayNight.time = time;
            farm.Frames(1);
            Assert.True(farm.Phases[System.Array.FindIndex(farm.Phases, p => p.name == phase)].enabled, phase);
            Assert.Single(farm.Phases, p => p.enabled);
            Assert.Equal(playerLight, farm.PlayerLight.enabled);
            // The global light's blue channel must match the gradient at time * 0.002; for
            // example, 244.01 gives 0.48802.
            Color expected = gradient.Evaluate(farm.DayNight.time * 0.002f);
            Assert.Equal(expected.b, farm.GlobalLight.color.b, 4);
        }

        // 489.99 plus one frame passes 490, so the clock restarts at exactly 0 in Morning, and the
        // next frame turns it to Day.
        farm.DayNight.time = 489.99f;
        farm.Frames(1);
        Assert.Equal(0f, farm.DayNight.time);
        Assert.True(farm.DayNight.Morning);
        farm.Frames(1);
        Assert.True(farm.DayNight.Day);
        Assert.True(farm.Phases[0].enabled);
    }

    [Fact]
    public void GroundTilesAreSwappedOnlyForTheCurrentSeason()
    {
        var farm = Start();
        var cell = new Vector3Int(0, 0, 0);
        TileBase autumnGrass = farm.Seasons.AutumnTiles[0];
        // In summer an autumn tile is left alone, and in autumn a winter tile is, while cell 24
        // shows autumn's own swap did run.
        farm.Ground.SetTile(cell, autumnGrass);
        farm.Frames(1);
        Assert.Same(autumnGrass, farm.Ground.GetTile(cell));

        SetSeasonAfter(farm, 1);
        TileBase winterWater = farm.Seasons.WinterTiles[30];
        farm.Ground.SetTile(cell, winterWater);
        farm.Frames(1);
        Assert.Same(winterWater, farm.Ground.GetTile(cell));
        Assert.Equal("Autumn Poppy", farm.Ground.GetTile(new Vector3Int(24, 0, 0)).name);
    }

    [Fact]
    public void MayorDropsHisTargetOnAnObstacleAndFacesTheFarmerWhileNear()
    {
        var farm = Start();
        // A far target plus a boulder on the mayor's spot make him drop the target and pick a new
        // one within x -12 to 11 and y -8 to 7.
        farm.MayorAI.SpotPos = new Vector2(50, 50);
        farm.Boulder.transform.position = farm.Mayor.transform.position;
        farm.Frames(1);
        Assert.InRange(farm.MayorAI.SpotPos.x, -12, 11);
        Assert.InRange(farm.MayorAI.SpotPos.y, -8, 7);

        // Beside the farmer he stays still for 50 frames facing IdleRight; once the farmer is
        // moved one unit to his right, the animator shows Idle instead.
        WalkToMayor(farm);
        Vector3 stopped = farm.Mayor.transform.position;
        farm.Frames(50);
        Assert.Equal(stopped, farm.Mayor.transform.position);
        Assert.True(farm.MayorAI.anim.GetBool("IdleRight"));

        farm.Farmer.transform.position = stopped + new Vector3(1, 0, 0);
        farm.Frames(1);
        Assert.True(farm.MayorAI.anim.GetBool("Idle"));
        Assert.False(farm.MayorAI.anim.GetBool("IdleRight"));
    }
}
