/*
 * Declares the post office game's states: selection, click, card dragging, character, puzzle grid
 * mode, game step, stamping and sound cue. In every one of these enums 空 comes first with value 0,
 * so a field left at its default reads as 空.
 */
namespace Talmenix.PostOffice
{
    public enum ChooseState
    {
        空,
        选择,
        结束,
    }

    public enum ClickState
    {
        空,
        进行,
    }

    public enum DragPostCardState
    {
        空,
        进入,
        滑动,
    }

    public enum PostKiKiState
    {
        空,
        待机,
        说话,
        拍手,
    }

    /// <summary>
    /// 拼图模式
    /// </summary>
    public enum PostOfficeGameMode
    {
        空,
        /// <summary>
        /// The modes name grid sizes 3X2, 3X3 and 4X3, as values 1 to 3.
        /// </summary>
        模式3X2,
        模式3X3,
        模式4X3,
    }

    /// <summary>
    /// 邮局游戏环节
    /// </summary>
    public enum PostOfficeState
    {
        空,
        选择,
        拼图,
        盖章,
        寄信,
        收银,
    }

    /// <summary>
    /// 邮局声音
    /// </summary>
    public enum PostSoundState
    {
        空,
        点点架子上的图片挑一张漂亮的明信片,
        明信片拼好了现在盖上邮戳吧,
        把明信片拖到邮筒里吧,
        太棒啦邮差叔叔很快就会把它们送走啦,
        通用点击,
        架子镜头拉进,
        架子转动,
        选中明信片,
        点选拼图,
        拼图正确,
        拼图完成,
        明信片变信封翻页,
        印章依次出,
        点选印章,
        印章盖戳,
        点选信封,
        明信片塞入邮筒,
        点选金币,
        放置金币,
        收银机合上,
        结尾庆祝礼花,
        点击打钩按键,
        一,
        二,
        三,
        四,
        BGM邮局,
        拼错提示,
        拼错弹回,
    }

    public enum StampsState
    {
        空,
        进入,
        盖章,
    }
}
