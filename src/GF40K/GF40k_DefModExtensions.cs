/*
 * Def extensions marking turrets whose warmup, range and turning speed scale with turret crew
 * count, and things that join the player's faction on spawn.
 */
using SmashTools;
using Verse;

namespace GF40k;

public class DefModExtension_DecreaseEffectivnessWithoutGunner : DefModExtension
{
    /// <summary>
    /// Each curve maps the number of turret-handling crew to a multiplier; a null curve leaves that
    /// stat unscaled.
    /// </summary>
    public LinearCurve warmUpTimerMultiplierPerCrewCount;
    public LinearCurve maxRangeMultiplierPerCrewCount;
    public LinearCurve rotationSpeedMultiplierPerCrewCount;
}

public class DefModExtension_SpawnedBuildingFaction : DefModExtension
{

}
