/*
 * Stand-in for the game's RimWorld namespace (a host program that no registry serves): factions.
 */
namespace RimWorld;

public class Faction
{
    public static Faction OfPlayer { get; } = new Faction();
}
