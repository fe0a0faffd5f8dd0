/*
 * Replaces the turret's per-tick rotation for defs that carry the crew extension, so the turret
 * turns at the crew-scaled speed. Turrets without the extension run the original method unchanged.
 */
namespace GF40K
{
    using HarmonyLib;
    using System;
    using Vehicles;

    [HarmonyPatch(typeof(VehicleTurret), "TurretRotationTick")]
    public class TurretRotationTickPatch
    {
        public static bool Prefix(ref bool __result, VehicleTurret __instance)
        {
            if (!__instance.turretDef.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
            {
                return true;
            }

            float rotationSpeed = GF40kUtils.RotationSpeed(__instance.turretDef, __instance.vehicle);
            if (__instance.TurretRotation != __instance.TurretRotationTargeted)
            {
                // Both angles are shifted by the same 90, so their difference and the choice of
                // direction are unaffected.
                float turretRotation = __instance.TurretRotation + 90;
                float turretRotationTargeted = __instance.TurretRotationTargeted + 90;
                // Within one step of the target the turret snaps onto it instead of overshooting;
                // for example, 2 degrees off at speed 3 lands exactly on target.
                if (Math.Abs(turretRotation - turretRotationTargeted) < rotationSpeed)
                {
                    __instance.TurretRotation = __instance.TurretRotationTargeted;
                }
                else
                {
                    float deltaRotation;
                    // Picks the shorter way round: for a current angle of 10 and a target of 350,
                    // the shifted values are 100 and 440, a gap of 340, so the delta is -1.
                    if (turretRotation < turretRotationTargeted)
                    {
                        if (Math.Abs(turretRotation - turretRotationTargeted) < 180f)
                        {
                            deltaRotation = 1;
                        }
                        else
                        {
                            deltaRotation = -1;
                        }
                    }
                    else
                    {
                        if (Math.Abs(turretRotation - turretRotationTargeted) < 180f)
                        {
                            deltaRotation = -1;
                        }
                        else
                        {
                            deltaRotation = 1;
                        }
                    }

                    __instance.TurretRotation += rotationSpeed * deltaRotation;
                    // Child turrets are moved by the same delta as their parent.
                    foreach (VehicleTurret childTurret in __instance.childTurrets)
                    {
                        childTurret.TurretRotation += rotationSpeed * deltaRotation;
                    }
                }

                // True reports that the turret moved this tick, and false below reports that it
                // was already on target; returning false skips the original in both cases.
                __result = true;
                return false;
            }

            __result = false;
            return false;
        }
    }
}
