/*
 * Computes a turret's turning speed, scaled by its crew-count curve, for the rotation tick patch.
 */
using SmashTools;
using System;
using System.Linq;
using Vehicles;
using Verse;

namespace GF40k;

public class GF40kUtils
{
    public static float RotationSpeed(VehicleTurretDef turretDef, VehiclePawn vehicle)
    {
        float rotationSpeed = turretDef.rotationSpeed;
        var effectPerCrewCount = turretDef.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();
        // The extension is dereferenced directly, so callers must have checked HasModExtension
        // first.
        if(effectPerCrewCount.rotationSpeedMultiplierPerCrewCount is not null)
        {
            var crewList = vehicle.PawnsByHandlingType[HandlingType.Turret];
            // Example: base speed 4 with a curve giving 0.5 at one crew member yields 2 per
            // rotation tick.
            rotationSpeed *= effectPerCrewCount.rotationSpeedMultiplierPerCrewCount.Evaluate(crewList.Count);
        }
        return rotationSpeed;
    }
}
