/*
 * Scales a turret def's base rotation speed by the def's crew curve, evaluated at the vehicle's
 * current cannon crew count; the rotation prefix calls it once per tick.
 */
namespace GF40K
{
    using System.Collections.Generic;
    using Vehicles;
    using Verse;

    public class GF40kUtils
    {
        public static float RotationSpeed(VehicleTurretDef turretDef, VehiclePawn vehicle)
        {
            float rotationSpeed = turretDef.rotationSpeed;

            DefModExtension_DecreaseEffectivnessWithoutGunner defExtension = turretDef.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();
            // Without a rotation curve the base speed is returned unchanged; the extension itself
            // must exist, which the rotation prefix checks before calling.
            if (defExtension.rotationSpeedMultiplierPerCrewCount != null)
            {
                List<Pawn> cannonCrew = vehicle.AllCannonCrew;
                rotationSpeed *= defExtension.rotationSpeedMultiplierPerCrewCount.Evaluate(cannonCrew.Count);
            }

            return rotationSpeed;
        }
    }
}
