/*
 * Stand-in for the Unity engine's math helpers that the mod calls.
 */
using System;

namespace UnityEngine;

public static class Mathf
{
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
}
