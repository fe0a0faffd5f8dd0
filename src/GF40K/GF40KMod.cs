/*
 * When the mod loads, the constructor applies every Harmony patch class in this assembly and keeps
 * the Harmony instance in a static field.
 */
namespace GF40K
{
    using HarmonyLib;
    using Verse;

    public class GF40KMod : Mod
    {
        public static Harmony harmony = null;

        public GF40KMod(ModContentPack content)
            : base(content)
        {
            harmony = new Harmony("GF40K.Mod");
            harmony.PatchAll();
        }
    }
}
