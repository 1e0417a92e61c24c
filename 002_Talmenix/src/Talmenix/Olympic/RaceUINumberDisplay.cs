/*
 * Shows numbers[index] on this object's Image; index must lie within the numbers array.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Framework.Extension;

namespace Talmenix.Olympic
{
    public class RaceUINumberDisplay : MonoBehaviour
    {
        public Sprite[] numbers;


        public void ShowNumber(int index)
        {
            GetComponent<Image>().sprite = numbers[index];
        }
    } 
}
