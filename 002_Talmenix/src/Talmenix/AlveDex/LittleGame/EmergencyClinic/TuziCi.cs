/*
 * Serializable record tying one named ci to its transform, skinned mesh, object and collider.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    [System.Serializable]
    public class TuziCi
    {
        public string ciName;
        public Transform ciTrans;
        public SkinnedMeshRenderer m_BaoSkinmesh;
        public GameObject ciPar;
        public Collider collder;
    }
}
