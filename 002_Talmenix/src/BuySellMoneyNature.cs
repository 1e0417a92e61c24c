/*
 * Collects child objects named "dj_jinbi" plus an index into a list when the object wakes, and
 * lets other code remove one of them by instance identity.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 买卖物判断
/// </summary>

public class BuySellMoneyNature : MonoBehaviour 
{
    //买方金币，储存抓取币
    private List<GameObject> GetJinBiItem_List = new List<GameObject>();



	void Start () 
    {
	}

    void Awake()
    {
        for (int i = 0; i < 10;i++ )
        {
            // Indices are tried from 0 to 9 and the scan stops at the first missing name, so with
            // children 0, 1 and 3 only 0 and 1 are collected.
            if (transform.Find("dj_jinbi"+i) != null)
            {
                GetJinBiItem_List.Add(transform.Find("dj_jinbi" + i).gameObject);
            }
            else
            {
                return;
            }
        }
    }

    //删除买方抓取币列表中的币
    public void RemoveGetJinBiItem(GameObject item)
    {
        foreach (GameObject game_item in GetJinBiItem_List)
        {
            if (game_item.GetInstanceID() == item.GetInstanceID())
            {
                // The break right after Remove is required: continuing the foreach over a list
                // that was just changed would throw.
                GetJinBiItem_List.Remove(game_item);
                break;
            }
        }
    }

	// Update is called once per frame
	void Update () 
    {

	}
}
