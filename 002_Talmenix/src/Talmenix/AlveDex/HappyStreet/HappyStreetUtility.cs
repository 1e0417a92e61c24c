/*
 * Empty class in the HappyStreet namespace with no members.
 */
using Talmenix.Alvedex.HappyStreet.Hibernation;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    public class HappyStreetUtility
    {
    }
}
