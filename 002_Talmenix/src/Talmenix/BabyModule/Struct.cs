/*
 * Declares a serializable question record of four public strings, and a video scaling mode whose
 * default value is None.
 */
using System;
using UnityEngine;
namespace Talmenix.BabyModule
{
    [Serializable]
    public struct QBank
    {
        public string qname;
        public string qname_image;
        public string qrimage;
        public string qwimage;
    }

    public enum VideoScaleType
    {
        None,
        AspectFit,
        AspectFill
    }
}
