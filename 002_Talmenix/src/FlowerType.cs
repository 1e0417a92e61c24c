/*
 * Flower kinds; 空 is 0 and nine named flowers follow.
 */
using UnityEngine;

public enum FlowerType
{
   空,
   玫瑰,
   百合,
   康乃馨,
   牡丹,
   向日葵,
   菊花,
   剑兰,
   勿忘我,
   洋桔梗,
}
