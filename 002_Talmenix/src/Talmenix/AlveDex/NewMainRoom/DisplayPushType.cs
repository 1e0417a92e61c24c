/*
 * Lists seven kinds of content the main room can push, numbered 0-6 in the order shown.
 */
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
   public  enum DisplayPushType { 游戏, 故事, 智慧岛, 平行世界,节日,视频,太空城 } 

}
