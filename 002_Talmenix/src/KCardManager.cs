using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The card bag of the role-play pick: the bag comes in, a tap opens it and lays the cards out from it, and a tap on
/// a card (named after its game) chooses that game.
/// </summary>
public class KCardManager : MonoBehaviour
{
    public static KCardManager _instance;

    public GameObject _bag;
    public List<GameObject> _cards = new List<GameObject>();

    List<Vector3> _cardPositions = new List<Vector3>();

    void Awake()
    {
        _instance = this;
        _bag.SetActive(false);
        foreach (var card in _cards)
        {
            // Each card is laid out at its place in the scene.
            _cardPositions.Add(card.transform.position);
            card.SetActive(false);
        }
    }

    public void ShowBag()
    {
        _bag.SetActive(true);
        _bag.transform.localScale = Vector3.zero;
        _bag.transform.DOScale(1, 0.5f);
    }

    public void OpenEvent()
    {
        MyEventTriggerListener.Get(_bag).onClick = OnBagClick;
    }

    void OnBagClick(PointerEventData evenData)
    {
        Destroy(_bag.GetComponent<MyEventTriggerListener>());
        KAnimalManager._instance.PlayClickBagSound();
        _bag.SetActive(false);
        for (int i = 0; i < _cards.Count; i++)
        {
            _cards[i].SetActive(true);
            _cards[i].transform.position = _bag.transform.position;
            _cards[i].transform.DOMove(_cardPositions[i], 1f);
        }
        this.Invoke(() =>
        {
            foreach (var card in _cards)
            {
                MyEventTriggerListener.Get(card).onClick = OnCardClick;
            }
            KAnimalManager._instance.CardOpenEnd();
        }, 1f);
    }

    void OnCardClick(PointerEventData evenData)
    {
        foreach (var card in _cards)
        {
            Destroy(card.GetComponent<MyEventTriggerListener>());
        }
        KMain._instance._gameName = evenData.pointerPress.name;
        KAnimalManager._instance.ChoseCardEnd();
        // The game's name follows once the animal has said 点选卡片.
        this.Invoke(KAnimalManager._instance.PlayClickSound, KMain._instance.GetAudioClip("点选卡片").length);
    }
}
