/*
 * Component that only holds one public Vector3, _position, for other scripts to use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CardInfo : MonoBehaviour
{
    public Vector3 _position;
}
