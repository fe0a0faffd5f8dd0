/*
 * Replaces the turret's max range getter for defs that carry the crew extension and scales the
 * range by the crew curve; turrets without the extension keep the original getter.
 */
namespace GF40K
{
    using HarmonyLib;
    using Vehicles;

    [HarmonyPatch(typeof(VehicleTurret), "MaxRange", MethodType.Getter)]
    public class MaxRangePatch
    {
        public static bool Prefix(ref float __result, VehicleTurret __instance)
        {
            // Only replace the getter if the turret def has the extension
            if (__instance == null || __instance.turretDef == null || !__instance.turretDef.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
            {
                return true;
            }

            DefModExtension_DecreaseEffectivnessWithoutGunner defExtension = __instance.turretDef.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();

            float maxRange = __instance.turretDef.maxRange;
            // A negative def range becomes 9999, and the crew curve is not applied to it.
            if (__instance.turretDef.maxRange < 0.0f)
            {
                maxRange = 9999;
            }
            else if (defExtension.maxRangeMultiplierPerCrewCount != null)
            {
                // For example, a range of 30 with a curve value of 0.5 at the current crew count
                // gives 15.
                maxRange *= defExtension.maxRangeMultiplierPerCrewCount.Evaluate(__instance.vehicle.AllCannonCrew.Count);
            }

            __result = maxRange;
            return false;
        }
    }
}
