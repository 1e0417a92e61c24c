/*
 * Shows a short timed message. On Android it passes the message and duration to
 * BabyAndroidExpand.MakeText. Elsewhere it fills either the top banner or the main text of the
 * single Toast object, then activates it. Update counts liftTime down and hides the object at
 * zero, so each new Show restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using Talmenix.Product;

public class Toast : Talmenix.Alvedex.Singleton<Toast> {

	public Text messageText;
	private float liftTime;
	public GameObject topMessageObject;
	public Text topMessageText;

	void Start () {
	}

	void Update () {
		// Uses scaled frame time, so the message stays up while timeScale is zero.
		liftTime -= Time.deltaTime;
		if (liftTime <= 0) {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 弹出一条toast消息
	/// </summary>
	/// <param name="message">显示信息</param>
	/// <param name="duration">显示持续时间</param>
	/// <param name="isTop">显示在屏幕顶部</param>
	public static void Show (string message, int duration = 2, bool isTop = false) {
        if(Application.platform==RuntimePlatform.Android){
            BabyAndroidExpand.MakeText(message, duration);
        }else{
            if (Talmenix.Alvedex.Singleton<Toast>.Instance.topMessageObject != null) {
                Talmenix.Alvedex.Singleton<Toast>.Instance.topMessageObject.SetActive(isTop);
            }
            Talmenix.Alvedex.Singleton<Toast>.Instance.messageText.gameObject.SetActive(!isTop);
            // The background Image is hidden for top messages, so only the banner shows.
            Talmenix.Alvedex.Singleton<Toast>.Instance.GetComponent<Image>().enabled = !isTop;
            if (isTop) {
                if (Talmenix.Alvedex.Singleton<Toast>.Instance.topMessageText != null) {
                    Talmenix.Alvedex.Singleton<Toast>.Instance.topMessageText.text = message;
                }
            } else {
                Talmenix.Alvedex.Singleton<Toast>.Instance.messageText.text = message;
            }
            // The duration is in seconds. For example, 2 hides the toast after about two seconds
            // of scaled time.
            Talmenix.Alvedex.Singleton<Toast>.Instance.liftTime = duration;
            Talmenix.Alvedex.Singleton<Toast>.Instance.gameObject.SetActive(true);
        }
	}

}
