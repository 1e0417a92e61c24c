/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
namespace Talmenix.Olympic
{
    public class KikiAutoRunner : MonoBehaviour
    {
    }
}
