/*
 * Gives lists a common non-generic base and concrete serializable subclasses for Vector3 and
 * Color, so Unity can serialize them as fields. ReorderableListTest holds one of each.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReorderableListBase{

}
public class ReorderableList<T>:ReorderableListBase{
    public List<T> List;

}

[System.Serializable]
public class ReorderableVector3List:ReorderableList<Vector3>{

}

[System.Serializable]
public class ReorderableColorList:ReorderableList<Color>{

}

public class ReorderableListTest:MonoBehaviour{
    public ReorderableVector3List vector3;
    public ReorderableColorList color;
    void Start () {
    }
	void Update () {
	}
}
