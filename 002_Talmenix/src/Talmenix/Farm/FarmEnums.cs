/*
 * Declares the farm game's states: game steps, character and pet states, land and valve stages,
 * crop types, worm states and sound cue names. The values carry no behaviour, so code elsewhere
 * switches on them.
 */
namespace Talmenix.Farm
{
    /// <summary>
    /// 无 is set to 2 so that 农药 and 虫拍 keep 0 and 1; a zero-initialized field of this type is
    /// therefore 农药, not 无.
    /// </summary>
    public enum CatchWormGameType
    {
        无 = 2,
        农药 = 0,
        虫拍 = 1,
    }

    /// <summary>
    /// 农场游戏环节
    /// </summary>
    public enum FarmGameState
    {
        空,
        选种子,
        浇水,
        捉虫,
        收获,
        卖出,
    }

    public enum FarmKikiState
    {
        待机,
        提示动作1,
        提示动作2,
        作物成长表现1,
        作物成长表现2,
        喷洒农药,
        喷洒完毕,
    }

    public enum FarmPetState
    {
        None,
        Idle,
        Move,
        Happy,
        Right,
        Error,
    }

    /// <summary>
    /// 农场声音
    /// </summary>
    public enum FarmSoundType
    {
        欢迎来到奇奇的农场让我们一起快乐的耕作吧,
        有好多种子你想种哪个,
        拖动一个种子到地上吧,
        种好啦看发芽了耶,
        小苗儿要喝水才会长大哦我们来给它浇水吧,
        小朋友我们来给小苗儿浇水吧,
        看是乌云点点它就会下雨啦,
        继续点乌云吧,
        还不够哦小苗儿需要更多的水,
        转动阀门给小苗儿浇水吧,
        继续转动阀门吧,
        把水壶拖到池塘里就可以装水了,
        哇水壶装满水了现在快拖动水壶给小苗儿浇水吧,
        太棒啦小苗儿喝饱了水都长大了哦,
        不好有害虫要快快把虫子消灭掉才行,
        把药剂拖到喷洒器中就能配置杀虫农药了哦,
        盖好盖子就做好啦,
        完成啦看我强力农药的威力嘿,
        太好了虫子都被消灭了,
        噢耶,
        成熟啦,
        快点虫子别让他们靠近小苗儿,
        嘿害虫快走开,
        点点作物把它们统统摘下来,
        加油就差一点了,
        你真厉害看这是我们一起种的哦,
        河马先生来收购农产品了快将收获的,
        拖给河马先生吧,
        你太棒了我们再种其他的吧,
        给这是你要的,
        小麦,
        玉米,
        胡萝卜,
        土豆,
        番茄,
        草莓,
        南瓜,
        西瓜,
        辣椒,
        葡萄,
        谢谢这是买东西的钱,
        我走了再见,
    }

    /// <summary>
    /// Orders 虫拍 as 0 and 农药 as 1, the reverse of CatchWormGameType, so casting an int between the
    /// two types swaps the two methods.
    /// </summary>
    public enum KillWormType
    {
        虫拍,
        农药,
    }

    public enum SeedUIState
    {
        Up,
        Down,
    }

    public enum ShuihuState
    {
        None,
        取水,
        浇水,
    }

    /// <summary>
    /// 土地状态
    /// </summary>
    public enum TudiState
    {
        /// <summary>
        /// Stages run from 空 to 成熟 as values 0 to 4, in declaration order.
        /// </summary>
        空,
        播种,
        发芽,
        大苗,
        成熟,
    }

    public enum ValveState
    {
        None,
        Raise,
        Watering,
        Complete,
    }

    public enum VegetableType
    {
        无,
        南瓜,
        土豆,
        小麦,
        玉米,
        胡萝卜,
        草莓,
        葡萄,
        西瓜,
        西红柿,
        辣椒,
    }

    /// <summary>
    /// Follows the same pattern as CatchWormGameType: 无 is 3, so a default field of this type is
    /// 下雨云.
    /// </summary>
    public enum WatetingGameType
    {
        无 = 3,
        下雨云 = 0,
        洒水喷头 = 1,
        水壶 = 2,
    }

    public enum WormState
    {
        待机,
        吃,
        移动,
    }
}
