/*
 * Mod entry point: creates one Harmony instance and applies every patch class in this assembly
 * when the mod loads.
 */
using HarmonyLib;
using Verse;
using Mod = Verse.Mod;

namespace GF40k;

public class GF40KMod : Mod
{
    public static Harmony harmony;

    public GF40KMod(ModContentPack content) : base(content)
    {
        harmony = new Harmony("GF40K.Mod");
        harmony.PatchAll();
    }
}
