/*
 * Gives any thing spawned through this GenSpawn.Spawn overload to the player faction when its def
 * carries the marker extension.
 */
namespace GF40K
{
    using HarmonyLib;
    using RimWorld;
    using System;
    using Verse;

    [HarmonyPatch]
    public class SpawnedBuildingFaction
    {
        /// <summary>
        /// The parameter type list selects the four-argument overload, so other Spawn overloads are
        /// left unpatched.
        /// </summary>
        [HarmonyPatch(typeof(GenSpawn), nameof(GenSpawn.Spawn), new Type[] { typeof(Thing), typeof(IntVec3), typeof(Map), typeof(WipeMode) }, new ArgumentType[] { ArgumentType.Normal, ArgumentType.Normal, ArgumentType.Normal, ArgumentType.Normal })]
        [HarmonyPostfix]
        public static void Postfix(ref Thing __result)
        {
            // Only the presence of the extension matters, since the marker class has no fields.
            if (__result.def.HasModExtension<DefModExtension_SpawnedBuildingFaction>())
            {
                __result.SetFaction(Faction.OfPlayer);
            }
        }
    }

    public class DefModExtension_SpawnedBuildingFaction : DefModExtension
    {
    }
}
