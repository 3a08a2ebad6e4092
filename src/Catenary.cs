/*
 * A static class holding only two private float limits, maximumA and minimumA, the latter starting
 * at 0.
 */
using UnityEngine;

public static class Catenary
{
    private static float maximumA;
    private static float minimumA = 0f;
}
