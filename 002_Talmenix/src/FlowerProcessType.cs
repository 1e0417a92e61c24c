/*
 * Flower processing steps, 空 first as default 0, 完成操作 at 4.
 */
using UnityEngine;

public enum FlowerProcessType
{
    空,
    修剪,
    夹掉花瓣,
    摘除花苞,
    完成操作,
    各剪一片,

}
