/*
 * Plain data for one germ group: its count, members, transform, collider, index, destroyed flag
 * and melt progress.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class GermCommunity
    {
        public int GermCount;
        public List<Germ> GermList;
        public bool isDestoryGerm;
        public Transform CommunityTrans;
        public int GermCommunityIndex;
        public Collider collder;
        public float MeltProgress;//融化的进度
    }
}
