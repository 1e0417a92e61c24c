/*
 * Scenes that have effects, named in Chinese; 彩蛋大魔王 is 0.
 */
using UnityEngine;

public enum EffectScene
{
    彩蛋大魔王,
    烧烤整理院子,
    院子灭火,
    院子举行派对,
    老茄子家,
}
