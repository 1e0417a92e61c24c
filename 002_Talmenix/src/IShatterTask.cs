/*
 * A unit of shatter work run through its single Run method.
 */
using UnityEngine;

    public interface IShatterTask
    {
        void Run();
    }
