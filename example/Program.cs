/*
 * Stand-in for the game's part of loading the mod: it creates the mod's Mod classes, sets up in
 * code the defs the game would load from XML, then asks a turret of each version for its range and
 * warm-up, ticks its rotation and spawns things. Every value printed is the mod's own.
 */
using System;
using System.Linq;
using RimWorld;
using SmashTools;
using Vehicles;
using Verse;

var content = new ModContentPack();
foreach (var modType in typeof(GF40K.GF40KMod).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Mod))))
    Activator.CreateInstance(modType, content);

var range = new LinearCurve { points = { (0f, 0.2f), (2f, 1f) } };
var warmUp = new LinearCurve { points = { (1f, 1.25f), (2f, 1f) } };
var rotation = new LinearCurve { points = { (1f, 0.5f), (2f, 1f) } };
Run(new GF40K.DefModExtension_DecreaseEffectivnessWithoutGunner { maxRangeMultiplierPerCrewCount = range, warmUpTimerMultiplierPerCrewCount = warmUp, rotationSpeedMultiplierPerCrewCount = rotation });
Run(new GF40k.DefModExtension_DecreaseEffectivnessWithoutGunner { maxRangeMultiplierPerCrewCount = range, warmUpTimerMultiplierPerCrewCount = warmUp, rotationSpeedMultiplierPerCrewCount = rotation });

foreach (var marker in new DefModExtension[] { new GF40K.DefModExtension_SpawnedBuildingFaction(), new GF40k.DefModExtension_SpawnedBuildingFaction(), new DefModExtension() })
{
    var thing = GenSpawn.Spawn(new Thing { def = new ThingDef { modExtensions = [marker] } }, new IntVec3(), new Map(), WipeMode.Vanish);
    Console.WriteLine($"{marker.GetType().FullName} thing belongs to the player: {thing.Faction == Faction.OfPlayer}");
}

static void Run(DefModExtension extension)
{
    var def = new VehicleTurretDef { maxRange = 30f, warmUpTimer = 1.5f, rotationSpeed = 4f, modExtensions = [extension] };
    var vehicle = new VehiclePawn();
    vehicle.PawnsByHandlingType[HandlingType.Turret].Add(new Pawn());
    var child = new VehicleTurret { def = def, vehicle = vehicle, TurretRotation = 10f };
    var turret = new VehicleTurret { def = def, vehicle = vehicle, childTurrets = { child }, TurretRotation = 10f, TurretRotationTargeted = 350f };
    Console.WriteLine($"{extension.GetType().Namespace}: one crew member, MaxRange {turret.MaxRange}, WarmupTicks {turret.WarmupTicks}");
    while (turret.TurretRotationTick())
        Console.WriteLine($"  turret {turret.TurretRotation}, child {child.TurretRotation}");
}
