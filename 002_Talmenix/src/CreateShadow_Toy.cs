/*
 * Shadow toys; MaxCount follows all five toys, so it equals 5.
 */
using UnityEngine;

public enum CreateShadow_Toy
{
   Bat,
   Bear,
   Frog,
   Rabbit,
   Tortoise,
   MaxCount
}
