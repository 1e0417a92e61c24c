/*
 * Drives the mouse patient's body shader for the suffocation case and manages a drip-stand prop.
 * OnSetIllnessExpression, run from Role.Init, creates the stand for suffocation or kidney-stone
 * cases and sets the body "_Range". LerpRecover raises "_Range" as treatment goes on, and Anesis
 * sets it to 1 and removes the stand three seconds later. The illness is read from GameControl's
 * current illness, not from the inherited field.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class LaoshuRole:Role
    {
        /// <summary>
        /// Drip-stand instance, created at most once while the field still holds it; Anesis
        /// destroys it.
        /// </summary>
        private GameObject m_ShuyeJiazi;

    public override void LerpRecover(float value, PropType _prop)
    {
        if (Singleton<GameControl>.Instance.m_CurrentIllnessType == IllnessType.窒息)
        {
            base.LerpRecover(value, PropType.体温计);

            var totalValue = Singleton<GameControl>.Instance.TargetCount;
            var curretnValue = Singleton<GameControl>.Instance.m_CurrentTargetCount;
            var wanchengPrecent = (float) curretnValue / (float) totalValue;

            float zonglingdu = 0.9f;
            float jinduDu = zonglingdu*(wanchengPrecent)+value*zonglingdu/totalValue;
            float  duibiduFinish = zonglingdu;
            float cha= duibiduFinish - jinduDu;

            // 0.9 minus (0.9 minus jinduDu) is jinduDu, so _Range = 0.9 * (done + value) / total;
            // with 3 targets, 1 done and value 0.5 that is 0.45, and it tops out at 0.9 until
            // Anesis writes 1.
            var toacHand = 0.9f - (cha) / 1;

            m_BodySkinMesh.material.SetFloat("_Range", toacHand);
        }
    }

    public override void Anesis()
    {
        base.Anesis();
        if (Singleton<GameControl>.Instance.m_CurrentIllnessType == IllnessType.窒息)
        {
            m_BodySkinMesh.material.SetFloat("_Range", 1);
        }
        Destroy(m_ShuyeJiazi, 3f);
        
    }

    public override void OnSetIllnessExpression()
    {
        base.OnSetIllnessExpression();
        if (Singleton<GameControl>.Instance.m_CurrentIllnessType == IllnessType.窒息)
        {
            // The null check stops a second stand from being spawned if this runs again.
            if (m_ShuyeJiazi == null)
            {
                m_ShuyeJiazi =
                    GameObject.Instantiate(Singleton<SourceManage>.Instance.GetOtherPrefab(OtherObjectType.假输液架子));
            }
            m_BodySkinMesh.material.SetFloat("_Range",0);
        }else
            m_BodySkinMesh.material.SetFloat("_Range", 1);
        // Kidney stones get the stand too, but they keep the body "_Range" of 1 set just above.
        if (Singleton<GameControl>.Instance.m_CurrentIllnessType == IllnessType.窒息 || Singleton<GameControl>.Instance
                .m_CurrentIllnessType == IllnessType.结石)
        {
            if (m_ShuyeJiazi == null)
            {
                m_ShuyeJiazi =
                    GameObject.Instantiate(Singleton<SourceManage>.Instance.GetOtherPrefab(OtherObjectType.假输液架子));
            }
        }
    }
}

}
