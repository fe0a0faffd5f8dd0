/*
 * Stand-in for Vehicle Framework's Vehicles namespace (not served by any registry): turret defs,
 * vehicles with their turret crew, and turrets with the original range, warm-up and rotation that
 * the mod's prefixes fall back to.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Verse;

namespace Vehicles;

public enum HandlingType
{
    Turret
}

public class VehicleTurretDef : Def
{
    public float maxRange;
    public float warmUpTimer;
    public float rotationSpeed;
}

public class VehiclePawn : Pawn
{
    public Dictionary<HandlingType, List<Pawn>> PawnsByHandlingType { get; } = new() { [HandlingType.Turret] = [] };

    // The older name for the crew manning turrets.
    public List<Pawn> AllCannonCrew => PawnsByHandlingType[HandlingType.Turret];
}

public class VehicleTurret
{
    public VehicleTurretDef def;
    public VehiclePawn vehicle;
    public List<VehicleTurret> childTurrets = [];
    private float turretRotation;

    // The older name for def.
    public VehicleTurretDef turretDef => def;

    public float TurretRotation
    {
        get => turretRotation;
        // Kept in [0, 360), so a turret turning past 0 goes on from 359.
        set => turretRotation = (value % 360f + 360f) % 360f;
    }

    public float TurretRotationTargeted { get; set; }

    public float MaxRange
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => def.maxRange;
    }

    public int WarmupTicks
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Mathf.CeilToInt(def.warmUpTimer * 60f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TurretRotationTick()
    {
        if (TurretRotation == TurretRotationTargeted)
            return false;
        TurretRotation = TurretRotationTargeted;
        return true;
    }
}
