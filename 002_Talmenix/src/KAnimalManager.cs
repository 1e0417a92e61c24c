/*
 * Runs the opening of a pretend-play card round with four animals. It spawns two random animals
 * beside MIAOMIAO and QIQI, plays an intro line, then loops random "pick me" animations and voices
 * until one animal is clicked. The clicked animal walks forward while the camera moves in, and
 * from then on its voice carries the bag and card steps through the public methods other scripts
 * call. Animals are addressed by index into two parallel lists ordered left, 妙妙, 奇奇, right. The
 * looping timers run through Invoke and end with CancelInvoke.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Talmenix.Alvedex.RevolvingRestaurant;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KAnimalManager : MonoBehaviour
{
    GameObject _qiqi;
    GameObject _miaomiao;
    List<Animator> _animalAnimators = new List<Animator>();
    Transform _leftPostion;
    Transform _rightPosition;
    GameObject _leftObj;
    GameObject _rightObj;
    /// <summary>
    /// Filled in Start in the same order as _animalAnimators, so the index fields below address
    /// both lists.
    /// </summary>
    List<AnimalSelf> _animalSelf = new List<AnimalSelf>();
    /// <summary>
    /// Prefabs set in the inspector. CreateOtherAnimal reads indices 0 to 3, so at least four are
    /// needed.
    /// </summary>
    public List<GameObject> _animalTypes;
    int _miaomiaoIndex = 1;
    int _qiqiIndex = 2;
    int _leftIndex = 0;
    int _rightIndex = 3;
    KMain _kMain;

    GameObject _choseAnimal;
    /// <summary>
    /// Maps an animal's _name to the y position of _tx1 in PlayChoseSound. Only the six names set
    /// in Start are present.
    /// </summary>
    public JsonData _positionConfig = new JsonData();

    // Use this for initialization
    void Start()
    {
        _instance = this;
        _qiqi = GameObject.Find("QIQI");
        _miaomiao = GameObject.Find("MIAOMIAO");
        _leftPostion = GameObject.Find("LeftPosition").transform;
        _rightPosition = GameObject.Find("RightPosition").transform;
        // This call must come before the lists are filled, because _leftObj and _rightObj are
        // created here.
        CreateOtherAnimal();

        _animalSelf.Add(_leftObj.GetComponent<AnimalSelf>());
        _animalSelf.Add(_miaomiao.GetComponent<AnimalSelf>());
        _animalSelf.Add(_qiqi.GetComponent<AnimalSelf>());
        _animalSelf.Add(_rightObj.GetComponent<AnimalSelf>());
        _animalAnimators.Add(_leftObj.GetComponent<Animator>());
        _animalAnimators.Add(_miaomiao.GetComponent<Animator>());
        _animalAnimators.Add(_qiqi.GetComponent<Animator>());
        _animalAnimators.Add(_rightObj.GetComponent<Animator>());
        _kMain = GameObject.Find("Scripts").GetComponent<KMain>();
        _positionConfig["奇奇"] = 0.3f;
        _positionConfig["妙妙"] = 0.3f;
        _positionConfig["刺猬"] = 0.3f;
        _positionConfig["河马"] = 0.5f;
        _positionConfig["大笨熊"] = 0.55f;
        _positionConfig["长颈鹿"] = 0.7f;
    }

    void CreateOtherAnimal()
    {
        var _index = 0;
        // The left animal can be type 0, 1 or 3; the right animal can be type 2, 1 or 3.
        var _typesList = new List<GameObject>() { _animalTypes[0], _animalTypes[1], _animalTypes[3] };
        var _list = new List<GameObject>() { _animalTypes[2], _animalTypes[1], _animalTypes[3] };
        _index = Random.Range(0, _typesList.Count);
        //小动物生成
        _leftObj = Object.Instantiate(_typesList[_index], _leftPostion.position, _leftPostion.rotation);

        // The two lists differ only at entry 0, so the left and right animals never get the same
        // type. If left picks index 2 (type 3), type 3 is removed from _list at the same index. If
        // left picks index 0 (type 0), _list never held that type, so nothing is removed.
        if (_index > 0)
        {
            _list.RemoveAt(_index);
        }
        _index = Random.Range(0, _list.Count);
        _rightObj = Object.Instantiate(_list[_index], _rightPosition.position, _rightPosition.rotation);
    }

    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static KAnimalManager _instance;

    public void StartGame()
    {
        // Entry point of the sequence: the intro line from 妙妙, then StartChoseAnimal.
        StartCoroutine("StartSpeak");
    }

    IEnumerator StartSpeak()
    {
        _animalAnimators[_miaomiaoIndex].SetBool("QQSH", true);
        _animalSelf[_miaomiaoIndex].PlaySound("奇奇你来啦！我们正在玩过家家呢！谁想来抽角色卡片呢", true);
        // This is a fixed wait before 妙妙 turns and the animals become clickable; the clip's own
        // length is not read.
        yield return new WaitForSeconds(5.8333333f);
        _miaomiao.transform.localEulerAngles = new Vector3(0, 180, 0);
        _animalAnimators[_miaomiaoIndex].SetBool("QQSH", false);
        StartChoseAnimal();
    }

    public void CardOpenEnd()
    {
        PlayChoseSound();
    }


    void StartChoseAnimal()
    {
        // Every animal gets the same handler. The handler removes all four listeners, so only the
        // first click counts.
        MyEventTriggerListener.Get(_leftObj).onClick = OnAnimalClick;
        MyEventTriggerListener.Get(_miaomiao).onClick = OnAnimalClick;
        MyEventTriggerListener.Get(_qiqi).onClick = OnAnimalClick;
        MyEventTriggerListener.Get(_rightObj).onClick = OnAnimalClick;
        // Starts the self-rescheduling "pick me" loop.
        RandomAnimal();
    }

    void RandomAnimal()
    {
        List<int> _interest = new List<int>();
        // Candidates are only the animals whose layer-0 state is currently DJ.
        for (int i = 0; i < _animalAnimators.Count; i++)
        {
            if (_animalAnimators[i].GetCurrentAnimatorStateInfo(0).IsName("DJ"))
            {
                _interest.Add(i);
            }
        }

        // The next pass comes after 0.5 to 1.0 s. For example, Random.value 0.4 gives 0.4 × 0.5 +
        // 0.5 = 0.7 s.
        var _time = Random.value * 0.5f + 0.5f;

        // The next pass is scheduled before the candidate check, so the loop keeps running even
        // when no animal is idle. It ends only at a CancelInvoke.
        Invoke("RandomAnimal", _time);

        if (_interest.Count <= 0)
            return;
        var _random = _interest[Random.Range(0, _interest.Count)];

        // Even split between setting the HS1 bool and the HS2 bool.
        if (Random.value < 0.5f)
        {
            _animalAnimators[_random].SetBool("HS1", true);
        }
        else
        {
            _animalAnimators[_random].SetBool("HS2", true);
        }

        // 奇奇 has no branch here, so it animates without a voice line.
        if (_animalSelf[_random]._name == "刺猬")
        {
            _animalSelf[_random].PlaySound("我想来抽", true);
        }
        else if (_animalSelf[_random]._name == "大笨熊")
        {
            _animalSelf[_random].PlaySound("选我选我", true);
        }
        else if (_animalSelf[_random]._name == "妙妙")
        {
            _animalSelf[_random].PlaySound("选我选我", true);
        }
        else if (_animalSelf[_random]._name == "河马")
        {
            _animalSelf[_random].PlaySound("选我选我", true);
        }
        else if (_animalSelf[_random]._name == "长颈鹿")
        {
            _animalSelf[_random].PlaySound("我想来抽", true);
        }

        // A side animal turns to yaw 0 over 1 s when it is picked; 妙妙 and 奇奇 are not turned.
        if (_random == _leftIndex)
        {
            _leftObj.transform.DORotate(new Vector3(0, 0, 0), 1);
        }
        else if (_random == _rightIndex)
        {
            _rightObj.transform.DORotate(new Vector3(0, 0, 0), 1);
        }
    }

    /// <summary>
    /// Turns both side animals to yaw 0 over 1 s.
    /// </summary>
    public void AnimalMiddle()
    {
        _leftObj.transform.DORotate(new Vector3(0, 0, 0), 1);
        _rightObj.transform.DORotate(new Vector3(0, 0, 0), 1);
    }

    void OnAnimalClick(UnityEngine.EventSystems.PointerEventData evenData)
    {
        // Cancels the pending RandomAnimal pass, which ends the loop.
        CancelInvoke();
        Destroy(_leftObj.GetComponent<MyEventTriggerListener>());
        Destroy(_miaomiao.GetComponent<MyEventTriggerListener>());
        Destroy(_qiqi.GetComponent<MyEventTriggerListener>());
        Destroy(_rightObj.GetComponent<MyEventTriggerListener>());
        // The raycast hit object is used directly, so the collider must sit on the object that
        // carries the Animator and AnimalSelf.
        _choseAnimal = evenData.pointerCurrentRaycast.gameObject;
        _choseAnimal.GetComponent<Animator>().SetBool("XZ", true);
        // The animal walks to y 0.15, z -0.2 at its own x over 3.5 s, and ArriveTarget runs on
        // completion. The camera move below takes the same 3.5 s.
        _choseAnimal.transform.DOMove(new Vector3(_choseAnimal.transform.position.x, 0.15f, -0.2f), 3.5f).SetEase(Ease.Linear).OnComplete(ArriveTarget);
        GameObject.Find("Main Camera").transform.DOMove(new Vector3(-0.2f, 1.34f, -4.73f), 3.5f).SetEase(Ease.Linear);

        var _name = _choseAnimal.GetComponent<AnimalSelf>()._name;
        // Scale z becomes +0.6 for 妙妙 and -0.6 for every other animal.
        _choseAnimal.transform.DOScale(new Vector3(0.6f, 0.6f, _name == "妙妙" ? 0.6f : -0.6f), 3.5f).SetEase(Ease.Linear);
        if (_name == "妙妙")
        {
            _miaomiao.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        // 奇奇 and 妙妙 keep the rotation set above; the other animals turn to yaw 0.
        if (_name != "奇奇" && _name != "妙妙")
        {
            _choseAnimal.transform.DORotate(new Vector3(0, 0, 0), 1);
        }
    }

    void ArriveTarget()
    {
        _choseAnimal.GetComponent<Animator>().SetBool("XZ", false);

        var _clip1 = KMain._instance.GetAudioClip("书包出现");
        // The clip is played through the chosen animal, so it replaces that animal's previous
        // Sound.
        KCardManager._instance.ShowBag();

        _choseAnimal.GetComponent<AnimalSelf>().PlaySound(_clip1);
        // OpenEvent is handed to Invoke with a 0.5 s delay after the bag appears.
        this.Invoke(OpenEvent, 0.5f);
    }

    void OpenEvent()
    {
        var _clip1 = KMain._instance.GetAudioClip("打开书包，拿出卡片吧！");
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound(_clip1);
        KCardManager._instance.OpenEvent();
    }

    public void PlayClickBagSound()
    {
        var _click = KMain._instance.GetAudioClip("点击书包");
        var _paiLie = KMain._instance.GetAudioClip("卡片排列开来");
        // Builds one clip: the click followed by 卡片排列开来 five times. All six clips must share
        // channels and frequency, or Combine returns null.
        var _contact = KAudioClipHelper.Combine(_click, _paiLie, _paiLie, _paiLie, _paiLie, _paiLie);
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound(_contact);
    }

    public void ChoseCardEnd()
    {
        // Stops the PlayChoseSound / ReplayChoseSound cycle.
        CancelInvoke();
        _tx1.SetActive(false);
        _choseAnimal.GetComponent<AnimalSelf>().StopSound();
        _choseAnimal.GetComponent<Animator>().SetBool("XZZB", false);
        var _clip1 = KMain._instance.GetAudioClip("点选卡片");
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound(_clip1);
    }

    public GameObject _tx1;

    /// <summary>
    /// Shows the _tx1 marker over the chosen animal and starts a 6 s cycle: the voice plays now,
    /// XZZB is cleared after 3 s, and this method runs again 3 s later.
    /// </summary>
    public void PlayChoseSound()
    {
        _tx1.SetActive(true);
        var _pos = _tx1.transform.position;
        var _name = _choseAnimal.GetComponent<AnimalSelf>()._name;
        // The height comes from _positionConfig by name. For example, 河马 puts _tx1 at y 0.5. The
        // JsonData value is read as a double and then narrowed to float.
        var _y = (float)(double)_positionConfig[_name];
        _tx1.transform.position = new Vector3(_choseAnimal.transform.position.x, _y, _pos.z);
        _choseAnimal.GetComponent<Animator>().SetBool("XZZB", true);
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound("唔选哪个好呢", true);
        Invoke("ReplayChoseSound", 3);
    }

    void ReplayChoseSound()
    {
        _choseAnimal.GetComponent<Animator>().SetBool("XZZB", false);
        Invoke("PlayChoseSound", 3);
    }

    public void PlayChoseAgain()
    {
        _choseAnimal.GetComponent<Animator>().SetBool("Speak", true);
        // Passing false uses the path as the full asset name, without the animal's _name prefix.
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound("再抽一张卡片吧！", false);
        // StopSpeak clears the Speak bool 1.6 s later.
        Invoke("StopSpeak", 1.6f);
    }

    void StopSpeak()
    {
        _choseAnimal.GetComponent<Animator>().SetBool("Speak", false);
    }

    public void PlayClickSound()
    {
        // The name of the first clip comes from KMain's _soundConfig entry for the current
        // _gameName.
        var _name = KMain._instance.GetAudioClip(KMain._instance._soundConfig[KMain._instance._gameName].ToString());
        var _click = KMain._instance.GetAudioClip("点点卡片，开始过家家咯！");
        var _contact = KAudioClipHelper.Combine(_name, _click);
        _choseAnimal.GetComponent<AnimalSelf>().PlaySound(_contact);
    }
}
