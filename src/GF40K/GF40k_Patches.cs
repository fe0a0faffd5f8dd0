/*
 * Harmony prefixes that replace VehicleTurret's range, warmup and rotation logic for turrets whose
 * def has the crew-scaling extension. Each prefix falls back to the original method when the
 * extension is absent. Otherwise it computes the value from the def's base stat times the curve
 * evaluated at the current turret crew count, and returns false so the original never runs.
 */
using System;
using HarmonyLib;
using UnityEngine;
using Vehicles;
using Verse;

namespace GF40k;

[HarmonyPatch(typeof(VehicleTurret), nameof(VehicleTurret.MaxRange), MethodType.Getter)]
public class MaxRangePatch
{
	public static bool Prefix(ref float __result, VehicleTurret __instance)
	{
		if (__instance is null || __instance.def is null || !__instance.def.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
			return true;
		var effectPerCrewCount = __instance.def.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();
		float maxRange = __instance.def.maxRange;
		// A negative def range means unlimited, so it becomes 9999 and is not scaled by crew.
		if (__instance.def.maxRange < 0f)
			maxRange = 9999f;
		else if (effectPerCrewCount.maxRangeMultiplierPerCrewCount is not null)
		{
			var crewList = __instance.vehicle.PawnsByHandlingType[HandlingType.Turret];
			// Example: range 30 with a curve giving 0.6 at one crew member gives 18.
			maxRange *= effectPerCrewCount.maxRangeMultiplierPerCrewCount.Evaluate(crewList.Count);
		}
		__result = maxRange;
		return false;
	}
}

[HarmonyPatch(typeof(VehicleTurret), nameof(VehicleTurret.WarmupTicks), MethodType.Getter)]
public class WarmupTicksPatch
{
	public static bool Prefix(ref int __result, VehicleTurret __instance)
	{
		if (__instance is null || __instance.def is null || !__instance.def.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
			return true;
		var effectPerCrewCount = __instance.def.GetModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>();
		// The def stores warmup in seconds; multiplying by 60 converts it to ticks.
		var warmUpTimer = __instance.def.warmUpTimer * 60f;
		if (effectPerCrewCount.warmUpTimerMultiplierPerCrewCount is not null)
		{
			var crewList = __instance.vehicle.PawnsByHandlingType[HandlingType.Turret];
			warmUpTimer *= effectPerCrewCount.warmUpTimerMultiplierPerCrewCount.Evaluate(crewList.Count);
		}
		// Example: 1.5 s is 90 ticks; with multiplier 1.25 it is 112.5, rounded up to 113.
		__result = Mathf.CeilToInt(warmUpTimer);
		return false;
	}
}

[HarmonyPatch(typeof(VehicleTurret), nameof(VehicleTurret.TurretRotationTick))]
public class TurretRotationTickPatch
{
	/// <summary>
	/// Replaces the whole rotation step so the crew-scaled speed is used instead of the def's fixed
	/// speed.
	/// </summary>
	public static bool Prefix(ref bool __result, VehicleTurret __instance)
	{
		if (!__instance.def.HasModExtension<DefModExtension_DecreaseEffectivnessWithoutGunner>())
			return true;

		float turretRotationSpeed = GF40kUtils.RotationSpeed(__instance.def, __instance.vehicle);
		if (__instance.TurretRotation != __instance.TurretRotationTargeted)
		{
			var turretRotation = __instance.TurretRotation + 90f;
			var turretRotationTargeted = __instance.TurretRotationTargeted + 90f;
			// Within one step of the target, snap to it exactly so the turret cannot overshoot and
			// oscillate.
			if (Math.Abs(turretRotation - turretRotationTargeted) < turretRotationSpeed)
			{
				__instance.TurretRotation = __instance.TurretRotationTargeted;
			}
			else
			{
				// Picks the shorter way round: if the gap is under 180 degrees, turn toward the
				// target; otherwise turn the other way. Example: at 10 aiming at 350, the gap is
				// 340, so dir is -1.
				int dir = turretRotation < turretRotationTargeted ?
					Math.Abs(turretRotation - turretRotationTargeted) < 180 ? 1 : -1
					: !(Math.Abs(turretRotation - turretRotationTargeted) < 180) ? 1 : -1;
				__instance.TurretRotation += turretRotationSpeed * dir;
				// Child turrets turn by the same step so they stay aligned with their parent.
				foreach (VehicleTurret childTurret in __instance.childTurrets)
				{
					childTurret.TurretRotation += turretRotationSpeed * dir;
				}
			}
			// True while the turret is still turning this tick; false below means it was already
			// on target.
			__result = true;
			return false;
		}
		__result = false;
		return false;
	}
}
