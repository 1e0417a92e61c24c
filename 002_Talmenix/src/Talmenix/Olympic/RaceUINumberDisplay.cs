using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Framework.Extension;
using Talmenix.GameAgent.Applovin;
using Talmenix.Product.Framework;
using Talmenix.Product.Framework.AgentCenter;
using Talmenix.Product.Products.Bus;
using Talmenix.Framework.Logger;

namespace Talmenix.Olympic
{
    public class RaceUINumberDisplay : MonoBehaviour
    {
        public Sprite[] numbers;


        /// <summary>
        /// index must lie within numbers. Sets the Image on this object.
        /// </summary>
        public void ShowNumber(int index)
        {
            GetComponent<Image>().sprite = numbers[index];
        }
    } 
}
