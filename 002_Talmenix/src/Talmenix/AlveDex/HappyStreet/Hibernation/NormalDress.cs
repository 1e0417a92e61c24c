/*
 * On wake, hides the listed body objects and then calls Utility.AddSkinnedMeshFromModle with this
 * object's transform and the dress transform.
 */
using UnityEngine;
using Talmenix.Alvedex.HappyStreet;

namespace Talmenix.Alvedex.HappyStreet.Hibernation
{
    /// <summary>
    /// 自定义换装
    /// </summary>
    public class NormalDress : MonoBehaviour
    {

        [SerializeField]
        private GameObject[] _hideBodyGameObject;

        [SerializeField]
        private Transform _dressTransform;

        void Awake()
        {
            foreach (var item in _hideBodyGameObject)
            {
                item.SetActive(false);
            }
            Utility.AddSkinnedMeshFromModle(transform, _dressTransform);
        }
    }
}
