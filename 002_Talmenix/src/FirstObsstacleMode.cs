/*
 * Obstacle modes with explicit values out of order; 蘑菇2 is 2, not 3.
 */
using UnityEngine;

public enum FirstObsstacleMode
{
    正常 = 0,//正常
    迷雾 = 1,
    蘑菇1 = 6,
    蘑菇2 = 2,
    蘑菇3 = 5,
    蘑菇4 = 8,
    蘑菇5 = 7,
    催眠盒 = 3,
    惊吓盒 = 4,
    口香糖 = 9,
	机械鼠 = 12,
	玩具士兵 = 11,
	哥斯拉 = 10
}
