/*
 * Postfix on the four-argument GenSpawn.Spawn: any spawned thing whose def has
 * DefModExtension_SpawnedBuildingFaction is set to the player's faction.
 */
using SmashTools;
using HarmonyLib;
using Verse;
using RimWorld;

namespace GF40k;

[HarmonyPatch]
public class SpawnedBuildingFaction
{
    [HarmonyPatch(typeof(GenSpawn), nameof(GenSpawn.Spawn), [typeof(Thing), typeof(IntVec3), typeof(Map), typeof(WipeMode)], [ArgumentType.Normal, ArgumentType.Normal, ArgumentType.Normal, ArgumentType.Normal])]
    [HarmonyPostfix]
    public static void Postfix(ref Thing __result)
    {
        if (__result.def.HasModExtension<DefModExtension_SpawnedBuildingFaction>())
            __result.SetFaction(Faction.OfPlayer);
    }
}
