/*
 * Declares two contracts for the fruit salad game. IIngredient covers draggable items that report
 * their IngredientType, and IController covers objects with Init, Enter and Exit steps.
 */
using UnityEngine;

namespace Talmenix.Alvedex.FruitSalad
{
    public interface IIngredient
    {
        void BeginDrag(Vector3 pos);
        void Draging(Vector3 pos);
        void EndDrag(Vector3 pos);
        IngredientType ReturnIngredientType();
        void GetFocus();
        void ReSatrt();
    }
    public interface IController
    {
        void Init();
        void Enter();
        void Exit();
    }
    
}
