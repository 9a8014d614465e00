/*
 * Each test gets a freshly built scene from the constructor and drives it through Program.Run with
 * frame counts, key names and commands, checking the returned status line or the objects directly.
 */
using BelvaLia.Controllers;
using BelvaLia.Controllers.Radar;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Scene.Build();
    }

    static string Run(string line) => Program.Run(line);

    [Fact]
    public void StartSpawnsThePlayerAfterHalfASecondAndHandsItOn()
    {
        // 25 frames, about 0.42 s, are too few for the player to appear; after 10 more, it stands
        // at the spawn point with full HP and a full minigun.
        Assert.StartsWith("no helicopter", Run("25"));
        Assert.Matches("10.00, 0.00, 20.00.*HUD on HP 100 .1.00. WeaponMinigun 30/30", Run("10"));
        Assert.Equal(10, Object.FindObjectOfType<FollowTargetCamera>().transform.position.x);
        Assert.Equal(20, Object.FindObjectOfType<RadarSystem>().transform.position.z);
    }

    [Fact]
    public void ThrottleLiftsTheHelicopterAndDrivesItsPartsAndFlightView()
    {
        Run("40");
        Assert.Matches("0.23.*rotors 30.0/15.0 dust on pitch 1.50", Run("90 W"));
        Assert.NotEqual(0, Object.FindObjectOfType<RotorController>().transform.rotation.eulerAngles.y);
        // By now EngineForce has reached 1, so the flight view shows UpDrag 20 × 1 − 9.81 = 10.19.
        Assert.Matches("dust off.*flight 10.19 8.78 11.76 1.00", Run("120"));
        Run("90 S");
        Assert.Contains("0.00, 20.00) engine 0.00", Run("600"));
    }

    [Fact]
    public void FiringEmptiesTheWeaponThenItReloadsAndSwitches()
    {
        Run("40");
        Run("5 Space");
        // 35 frames of fire spend one round each, so the 30 rounds are gone and reloading has
        // begun.
        Assert.Contains("0/30 reload 0.04", Run("30 Space"));
        Assert.Contains("30/30 reload 1.00", Run("120"));
        // switch moves to the second weapon, which has the default type Standard and 4 rounds.
        Assert.Contains("Standard 4/4", Run("switch"));
    }

    [Fact]
    public void DamageAlarmsAndInfoPanelShowOnTheHudAndDeathHidesItUntilRestartEvenWithoutARadar()
    {
        Object.Destroy(Object.FindObjectOfType<RadarSystem>());
        Run("40");
        // 30 damage against MaxHP 100 leaves 70, a fraction of 0.70.
        Assert.Contains("HP 70 (0.70)", Run("hit 30"));
        Assert.Contains("radar on rocket off", Run("radar on"));
        Run("rocket on");
        Assert.Contains("radar off rocket on", Run("radar off"));
        Assert.EndsWith("0.00 on", Run("info"));
        Assert.EndsWith("off", Run("hide"));
        Assert.Matches(@"^no helicopter \| HUD off HP 0 .* radar off rocket off", Run("hit 100"));
        Run("restart");
        Assert.Contains("HUD on HP 100 (1.00) WeaponMinigun 30/30", Run("1"));
    }
}
