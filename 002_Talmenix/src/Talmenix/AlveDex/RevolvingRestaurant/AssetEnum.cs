/*
 * Holds the revolving restaurant's food, customer, bubble, KiKi, sex, load and sound kinds.
 */
using System.Security.Cryptography;

namespace Talmenix.Alvedex.RevolvingRestaurant
{
    public enum FoodType
    {
        /// <summary>
        /// Null is -1, which leaves 0 to 牛奶, so a default FoodType is 牛奶 rather than Null.
        /// </summary>
        Null = -1,
        牛奶 = 0,
        柠檬汁   ,
        饺子     ,
        剁椒鱼头 ,
        冰淇淋   ,
        慕斯蛋糕 ,
        蒸螃蟹   ,
        鸡腿     ,
    }

    public enum ConsumerState
    {
        走路中      = 0,
        等待食物    = 1,
        吃食物中    = 2,
    }

    public enum BuddleType
    {
        开心,
        不开心,
        生气,
        /// <summary>
        /// The food bubbles are FoodType's names shifted by three: 牛奶 is 3 here and 0 there, so a
        /// FoodType value plus 3 gives its BuddleType.
        /// </summary>
        牛奶, 
        柠檬汁, 
        饺子, 
        剁椒鱼头, 
        冰淇淋,
        慕斯蛋糕,
        蒸螃蟹,
        鸡腿,
    }

    public enum KiKiState
    {
        空闲,
        收金币,
        炒菜,
        走路,
    }

    public enum ConsumerSex
    {
        男 = 0,
        女 = 1,
    }

    public enum LoadType
    {
        预制体,
        特效,
        UI
    };

    public enum SoundType
    {
        音效,
        人声,
    }
}
