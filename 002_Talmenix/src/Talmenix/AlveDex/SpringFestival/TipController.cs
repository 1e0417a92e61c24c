/*
 * Gives the player hints for finding matching items. One mode moves a pointing finger back and
 * forth between two items every 3 s, skipping whichever one the player has already selected. The
 * other makes a matching pair shake after 5 or 10 s without progress. A third schedules a voice
 * line prompting the player to break the ice. The first two modes share _itemOne and _itemTwo, so
 * stopping the shake hint also clears the pair the finger uses. The Nian's attack state and
 * BeforeAttacked decide whether the shake hint may run.
 */
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    public class TipController : Singleton<TipController>
    {
        public GameObject TouchFinger; //提示手
        public Vector3 TipOffset;//提示手的位置偏移
        /// <summary>
        /// Chooses which item of the pair the next finger hint points at. ShowNextTip flips it
        /// after each hint.
        /// </summary>
        private bool _isNext; //提示提示以item的交替提示
        public ItemData _itemOne;
        public ItemData _itemTwo;

        /// <summary>
        /// 设置相同的两个特征，以及特征提示方法
        /// </summary>
        /// <param name="itemOne"></param>
        /// <param name="itemTwo"></param>
        public void ShowTouchTipBettwen(ItemData itemOne, ItemData itemTwo)
        {
            _itemOne = itemOne;
            _itemTwo = itemTwo;
            // The first hint shows at once, then one every 3 s.
            InvokeRepeating("ShowNextTip", 0f, 3f);
        }
        /// <summary>
        /// 是否显示提示动作
        /// </summary>
        /// <param name="isShow"></param>
        public void IsShowBettwenTip(bool isShow)
        {
            TouchFinger.SetActive(false);
            CancelInvoke("ShowNextTip");
            if (isShow)
                InvokeRepeating("ShowNextTip", 3f, 3f); //延时三秒开始计时，每三秒提示一次
        }

        private void ShowNextTip()
        {
            ItemData selectedItemData = Singleton<PlayGameContrller>.Instance.selectedItem;
            if (_itemOne == null || _itemTwo == null) return;

            // Example: _isNext is false and the player has selected _itemOne. The flag flips and
            // the recursive call points at _itemTwo, then flips it back to false. The following
            // tick does the same again, so the finger keeps pointing at the unselected item.
            if (_isNext)
            {
                if (selectedItemData != _itemTwo)
                    ShowTouchTip(_itemTwo);
                else
                {
                    _isNext = !_isNext;
                    ShowNextTip();
                    return;
                }

            }
            else
            {
                if (selectedItemData != _itemOne)
                    ShowTouchTip(_itemOne);
                else
                {
                    _isNext = !_isNext;
                    ShowNextTip();
                    return;
                }
            }
            _isNext = !_isNext;
        }

        /// <summary>
        /// 提示动作
        /// </summary>
        /// <param name="item"></param>
        public void ShowTouchTip(ItemData item)
        {
            TouchFinger.SetActive(true);//显示
            TouchFinger.transform.position = item.transform.position + TipOffset;//坐标
            // The finger stays up for 1 s of each 3 s repeat.
            this.InvokeWaitForSeconds(() =>
            {
                TouchFinger.SetActive(false); //一秒后隐藏
            }, 1);
        }

        public void CancleShowBettwenTip()
        {
            TouchFinger.SetActive(false);
            _itemOne = null;
            _itemTwo = null;
            CancelInvoke("ShowNextTip");
        }

        public void StartShowShakeTip()
        {
            // During the timed 短期冰冻 freeze no shake hint is scheduled, and the existing one is not
            // stopped.
            if (Singleton<NianController>.Instance.CurrentAttackType == NianAttackType.短期冰冻) return;
            StopShowShakeTip();
            if (Singleton<NianController>.Instance.BeforeAttacked == -1) return; //玩家开始答题的时候不提示
            // If nothing is selected, the hint comes after 5 s. Once the player has picked an
            // item, the wait is 10 s.
            int sTime = 0;
            if (Singleton<PlayGameContrller>.Instance.selectedItem == null)
            {
                sTime = 5; //玩家一直没选择出现提示的时候
            }
            else
            {
                sTime = 10;//以为已经选择了，间隔再久一点
            }
            Invoke("StartShakeTip",sTime);
        }

        private void StartShakeTip()
        {
            // The voice line plays even when the check below then finds no items left and returns.
            Singleton<SoundController>.Instance.Play(VoiceType.把相同的东西找出来吧);
                if (Singleton<PlayGameContrller>.Instance.selectedItem == null)
                {
                    if (Singleton<ItemsController>.Instance.GetLeftItemsCount() == 0)
                    {
                        return;
                    }
                    _itemOne = Singleton<ItemsController>.Instance.GetRandomItem(); //随机找到剩余标识之中的一个
                }
                else
                {
                    _itemOne = Singleton<PlayGameContrller>.Instance.selectedItem; //还是选择一个玩家已选择的第一个标识
                }
                _itemTwo = Singleton<ItemsController>.Instance.FindSameItemData(_itemOne); //查找同样配对的另外一个标识
                // The item the player already selected is not shaken. Only its partner shakes.
                if (Singleton<PlayGameContrller>.Instance.selectedItem != _itemOne)
                {
                    _itemOne.IsShake(true);
                }
                if (Singleton<PlayGameContrller>.Instance.selectedItem != _itemTwo)
                {
                    _itemTwo.IsShake(true);
                }
        }

        public void StopShowShakeTip()
        {
            Singleton<SoundController>.Instance.DestroySound(VoiceType.把相同的东西找出来吧,false);
            CancelInvoke("StartShakeTip");
            // While BeforeAttacked is -1, any shaking items and the stored pair are left as they
            // are.
            if (Singleton<NianController>.Instance.BeforeAttacked == -1)
            {
                return; //玩家开始答题的时候不提示
            }
            if (_itemOne != null)
            {
                _itemOne.IsShake(false);
                _itemOne = null;
            }
            if (_itemTwo != null)
            {
                _itemTwo.IsShake(false);
                _itemTwo = null;
            }

        }

        public void IsShowBrokeIceTip(bool isShow)
        {
            CancelInvoke("ShowBrokeIceTip");
            if (isShow)
            {
                // Cancelling first means each call with true restarts the 5 s wait.
                Invoke("ShowBrokeIceTip",5);
            }
        }

        private void ShowBrokeIceTip()
        {
            Singleton<SoundController>.Instance.Play(VoiceType.快点碎冰块吧);
        }

        public void Init()
        {
            // The pair is cleared by CancleShowBettwenTip, even when StopShowShakeTip returned
            // early because BeforeAttacked was -1.
            StopAllCoroutines();//提示的初始化
            StopShowShakeTip();
            CancleShowBettwenTip();
            IsShowBrokeIceTip(false);
        }
    }
}
