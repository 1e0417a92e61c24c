/*
 * Why a download tip is shown: no network or mobile network.
 */
using UnityEngine;
public enum DownloadTipType
{
    NoNetwork,
    MobileNetwork
}
