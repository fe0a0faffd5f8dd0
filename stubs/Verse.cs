/*
 * Stand-in for the game's Verse namespace (RimWorld, a host program that no registry serves): the
 * mod's entry base class, defs with their extensions, things and spawning, as far as they are called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RimWorld;

namespace Verse;

public class ModContentPack
{
}

public abstract class Mod
{
    protected Mod(ModContentPack content)
    {
    }
}

public class DefModExtension
{
}

public class Def
{
    public List<DefModExtension> modExtensions;

    public bool HasModExtension<T>() where T : DefModExtension => GetModExtension<T>() != null;

    public T GetModExtension<T>() where T : DefModExtension => modExtensions?.OfType<T>().FirstOrDefault();
}

public class ThingDef : Def
{
}

public class Thing
{
    public ThingDef def;

    public Faction Faction { get; private set; }

    public void SetFaction(Faction newFaction) => Faction = newFaction;
}

public class Pawn : Thing
{
}

public struct IntVec3
{
}

public class Map
{
}

public enum WipeMode
{
    Vanish
}

public static class GenSpawn
{
    // Placing on a map is the game's work; the spawned thing is handed back as the game does.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Thing Spawn(Thing newThing, IntVec3 loc, Map map, WipeMode wipeMode) => newThing;
}
