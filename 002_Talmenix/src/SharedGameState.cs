/*
 * Keeps game-wide values for the hair game as a singleton: root hair colours, a four-colour
 * palette, the beard flag, bubble counts, payment and the chosen service. SelectHead switches
 * which head is active and lets other managers prepare for it.
 */
using Talmenix.Alvedex;
using Talmenix.Alvedex.Hair_Game;
using UnityEngine;
using UnityEngine.UI;
public class SharedGameState : Singleton<SharedGameState>
{
    #region Game Variable
    [Header("Color：左边根部头发")]
    public Color leftRootColor = Color.black;

    [Header("Color：右边根部头发")]
    public Color rightRootColor = Color.black;
    public Color[] ActiveColor4 = new Color[4];

    [Header("是否需要胡子")]
    public bool enableBeard = false;

    [Header("涂抹泡泡数量")]
    [SerializeField]
    int bubbleNumber;
    [Header("人物泡泡MAX")]
    public int AllBubbleNumber;
    [SerializeField]
    int payMoney;

    public int mouthIndex = 3;

    [Header("选择的服务")]
    public Enum_ChooseService ChooseService;

    #endregion

    #region public variable

    public Head boyHead;
    public Head girlHead;
    [SerializeField]
    private Head shareHead;
    public Head ShareHead
    {
        get { return shareHead; }
        // Every assignment, even of the same head, reconfigures the camera manager and
        // reinitialises the new head.
        set
        {
            shareHead = value;
            Singleton<Hair_Camera_Manager>.Instance.SetHead();
            shareHead.Enter1InitHead();
        }
    }
    public int BubbleNumber
    {
        get
        {
            return bubbleNumber;
        }
        set
        {
            bubbleNumber = value;
        }
    }
    public int PayMoney 
    {
        get {
            return payMoney;
        }
        set
        {
            payMoney = value;
            // Caps the stored amount at 5, so setting 7 stores 5; values below 5, negatives
            // included, are kept.
            if (payMoney>= 5)
            {
                payMoney = 5;
            }
        }
    }

    #endregion 

    public bool TowelSuccess()
    {
        // True once BubbleNumber reaches zero or goes negative.
        return BubbleNumber <= 0 ? true : false;
    }


    public void SelectHead(Enmu_Player_Sex enmuPlayerSex)
    {
        boyHead.gameObject.SetActive(false);
        girlHead.gameObject.SetActive(false);
        // For any other value, ShareHead keeps its previous head, which is shown again after both
        // heads were hidden.
        switch (enmuPlayerSex)
        {
            case Enmu_Player_Sex.Boy:
                ShareHead = boyHead;
                break;
            case Enmu_Player_Sex.Girl:
                ShareHead = girlHead;
                break;
            default:
                break;
        }
        ShareHead.gameObject.SetActive(true);
        ToolManager.Instance.HeadInitTools(enmuPlayerSex);
        Role_Behavior_Manager.Instance.SetRoleAnimatorData();
    }

    public void GetColor(Color color)
    {
        // Fills every palette slot with the same colour.
        for (int i = 0; i < ActiveColor4.Length; i++)
        {
            ActiveColor4[i] = color;
        }
    }
}
