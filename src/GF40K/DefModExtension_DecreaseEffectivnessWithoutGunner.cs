/*
 * Curves, set in data, that map cannon crew count to multipliers for warm-up, range and rotation
 * speed; any of them may be left null.
 */
namespace GF40K
{
    using SmashTools;
    using Verse;

    public class DefModExtension_DecreaseEffectivnessWithoutGunner : DefModExtension
    {
        public LinearCurve warmUpTimerMultiplierPerCrewCount;
        public LinearCurve maxRangeMultiplierPerCrewCount;
        public LinearCurve rotationSpeedMultiplierPerCrewCount;
    }
}
