using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// 奇妙过大年: the game's start. After the Nian's entrance the board opens and the time runs; two taps on a
    /// pair send it at the Nian, the Nian's emptied life wins and the end of the time loses.
    /// </summary>
    public class PlayGameContrller : Singleton<PlayGameContrller>
    {
        public ItemData selectedItem;
        public GameState State = GameState.空;

        void Start()
        {
            Singleton<NianController>.Instance.Init();
            float wait = Singleton<NianController>.Instance.PlayStartAnimation();
            this.InvokeWaitForSeconds(() =>
            {
                State = GameState.开始游戏;
                SoundController.Instance.Play(VoiceType.把相同的东西找出来吧);
                Singleton<ItemsController>.Instance.SetItemsLock(false);
                Singleton<ItemsController>.Instance.ItemsCanClick(true);
                Singleton<TimeBarController>.Instance.Enter();
            }, wait);
        }

        public void Select(ItemData item)
        {
            SoundController.Instance.Play(SoundType.点击选中);
            // The first of a pair is kept; a tap on another kind starts a new pair from it.
            if (selectedItem == null || selectedItem == item || selectedItem.ItemName != item.ItemName)
            {
                selectedItem = item;
                Singleton<TipController>.Instance.StartShowShakeTip();
                return;
            }
            Singleton<TipController>.Instance.StopShowShakeTip();
            SoundController.Instance.Play(SoundType.物品链接的碰撞);
            Singleton<ItemsController>.Instance.RemoveItems(selectedItem, item);
            selectedItem = null;
            Singleton<NianController>.Instance.IsSetLocal();
            Singleton<NianController>.Instance.Attacked(item.Type);
            if (State == GameState.开始游戏)
                Singleton<TipController>.Instance.StartShowShakeTip();
        }

        public void Win()
        {
            GameOver(GameState.成功);
            SoundController.Instance.Play(VoiceType.好棒耶好棒耶);
        }

        public void Lost()
        {
            GameOver(GameState.失败);
            Singleton<NianController>.Instance.Lost(() => SoundController.Instance.Play(VoiceType.年兽还没赶走我们再玩一局吧));
        }

        private void GameOver(GameState state)
        {
            State = state;
            Singleton<TimeBarController>.Instance.PauseUpdateTime();
            Singleton<TipController>.Instance.StopShowShakeTip();
            Singleton<ItemsController>.Instance.ItemsCanClick(false);
        }
    }
}
