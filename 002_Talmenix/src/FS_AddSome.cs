/*
 * Clones its own GameObject once per second without end. Each clone has this component removed, so
 * only the original keeps spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FS_AddSome : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(MakeSomeNewOnes());
    }

    IEnumerator MakeSomeNewOnes()
    {
        while (true)
        {
            GameObject go = Instantiate(this.gameObject) as GameObject;
            Destroy(go.GetComponent<FS_AddSome>());
            yield return new WaitForSeconds(1);
        }
    }
}
