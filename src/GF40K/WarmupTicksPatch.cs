/*
 * Replaces the turret's warm-up getter for defs that carry the crew extension and scales the
 * warm-up by the crew curve; other turrets keep the original getter.
 */
namespace GF40K
{
    using HarmonyLib;
    using UnityEngine;
    using Vehicles;

    [HarmonyPatch(typeof(VehicleTurret), "WarmupTicks", MethodType.Getter)]
    public class WarmupTicksPatch
    {
        public static bool Prefix(ref int __result, VehicleTurret __instance)
        {
            // Only replace the getter if the turret def has the extension
            if (__instance == null || __instance.turretDef == null || !__instance.turretDef.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
            {
                return true;
            }

            DefModExtension_DecreaseEffectivnessWithoutGunner defExtension = __instance.turretDef.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();

            // The def's warm-up is in seconds, multiplied by 60 to get ticks; for example, 2.5 s
            // is 150 ticks, and a multiplier of 1.3 gives 195.
            float warmUpTimer = __instance.turretDef.warmUpTimer * 60;
            if (defExtension.warmUpTimerMultiplierPerCrewCount != null)
            {
                warmUpTimer *= defExtension.warmUpTimerMultiplierPerCrewCount.Evaluate(__instance.vehicle.AllCannonCrew.Count);
            }

            // Rounds up, so a fractional tick count never shortens the warm-up.
            __result = Mathf.CeilToInt(warmUpTimer);
            return false;
        }
    }
}
