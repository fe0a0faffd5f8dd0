/*
 * Runs each job of the mod through the patched Vehicle Framework members, for both namespace
 * versions, after the mod is started once as the game starts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RimWorld;
using SmashTools;
using Vehicles;
using Verse;
using Xunit;

namespace GF40K.Tests;

public class ModJobsTests
{
    // The game creates every Mod subclass of the assembly once; their constructors apply the patches.
    [ModuleInitializer]
    internal static void StartMod()
    {
        foreach (var modType in typeof(GF40KMod).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Mod))))
            Activator.CreateInstance(modType, new ModContentPack());
    }

    // One crew member mans the turret; a version other than the two gives the def an unrelated extension.
    private static VehicleTurret Turret(string version, float maxRange = 30f, LinearCurve range = null, LinearCurve warmUp = null, LinearCurve rotation = null)
    {
        DefModExtension extension = version switch
        {
            "GF40K" => new GF40K.DefModExtension_DecreaseEffectivnessWithoutGunner { maxRangeMultiplierPerCrewCount = range, warmUpTimerMultiplierPerCrewCount = warmUp, rotationSpeedMultiplierPerCrewCount = rotation },
            "GF40k" => new GF40k.DefModExtension_DecreaseEffectivnessWithoutGunner { maxRangeMultiplierPerCrewCount = range, warmUpTimerMultiplierPerCrewCount = warmUp, rotationSpeedMultiplierPerCrewCount = rotation },
            _ => new DefModExtension(),
        };
        var vehicle = new VehiclePawn();
        vehicle.PawnsByHandlingType[HandlingType.Turret].Add(new Pawn());
        var def = new VehicleTurretDef { maxRange = maxRange, warmUpTimer = 1.5f, rotationSpeed = 6f, modExtensions = [extension] };
        return new VehicleTurret { def = def, vehicle = vehicle, TurretRotation = 10f, TurretRotationTargeted = 350f };
    }

    [Theory]
    [InlineData("GF40K")]
    [InlineData("GF40k")]
    public void RangeScalesWithCrew(string version)
    {
        var range = new LinearCurve { points = { (0f, 0.2f), (2f, 1f) } };
        Assert.Equal(18f, Turret(version, range: range).MaxRange, 3);
        // A negative def range means unlimited: 9999, unscaled.
        Assert.Equal(9999f, Turret(version, -1f, range).MaxRange);
        Assert.Equal(30f, Turret(version).MaxRange);
    }

    [Theory]
    [InlineData("GF40K")]
    [InlineData("GF40k")]
    public void WarmupScalesWithCrew(string version)
    {
        Assert.Equal(113, Turret(version, warmUp: new LinearCurve { points = { (1f, 1.25f), (2f, 1f) } }).WarmupTicks);
    }

    [Theory]
    [InlineData("GF40K")]
    [InlineData("GF40k")]
    public void RotationTurnsTheShortWayAtCrewSpeed(string version)
    {
        var turret = Turret(version, rotation: new LinearCurve { points = { (1f, 0.5f), (2f, 1f) } });
        var child = new VehicleTurret { TurretRotation = 10f };
        turret.childTurrets.Add(child);
        var angles = new List<float>();
        while (angles.Count < 100 && turret.TurretRotationTick())
            angles.Add(turret.TurretRotation);
        // Speed 6 halved for one crew member turns down across 0, then lands on the target.
        Assert.Equal([7f, 4f, 1f, 358f, 355f, 352f, 350f], angles);
        // The child turned by each full step, not by the parent's landing.
        Assert.Equal(352f, child.TurretRotation);
    }

    [Theory]
    [InlineData("GF40K")]
    [InlineData("GF40k")]
    public void MarkedThingsJoinThePlayer(string version)
    {
        DefModExtension marker = version == "GF40K" ? new GF40K.DefModExtension_SpawnedBuildingFaction() : new GF40k.DefModExtension_SpawnedBuildingFaction();
        Assert.Same(Faction.OfPlayer, Spawn(marker).Faction);
        Assert.Null(Spawn(new DefModExtension()).Faction);
    }

    private static Thing Spawn(DefModExtension extension) =>
        GenSpawn.Spawn(new Thing { def = new ThingDef { modExtensions = [extension] } }, new IntVec3(), new Map(), WipeMode.Vanish);

    [Fact]
    public void TurretWithoutExtensionKeepsTheOriginals()
    {
        var turret = Turret("none");
        Assert.Equal(30f, turret.MaxRange);
        Assert.Equal(90, turret.WarmupTicks);
        Assert.True(turret.TurretRotationTick());
        Assert.Equal(350f, turret.TurretRotation);
    }
}
