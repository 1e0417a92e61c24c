using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
using Talmenix.GameAgent.Applovin;
using Talmenix.Product.Framework;
using Talmenix.Product.Framework.AgentCenter;
using Talmenix.Product.Products.Bus;
using Talmenix.Framework.Logger;
namespace Talmenix.Olympic
{
    /// <summary>
    /// Has no members and adds no behaviour.
    /// </summary>
    public class KikiAutoRunner : MonoBehaviour
    {
    }
}
