/*
 * Fills two rows of trophy images from QiQi's golden medal counts, one slot per EndingMode value
 * other than None, in enum order. Every three golds become one trophy tier, up to three, and the
 * leftover golds light up to three medal icons.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Olympic
{
    public class CupViewControl : MonoBehaviour
    {
        public CupImageType[] imageType;
        public GoldenImage[] goldImage;
        public GoldenImage[] goldImage2;
        // Use this for initialization
        void Start()
        {
            Init(goldImage);
            Init(goldImage2);
            
            
        }
        
        private void Init(GoldenImage[] nowGround)
        {
            int index = 0;
            // index advances only for non-None values, so imageType and both GoldenImage arrays
            // must hold one entry per such value, in the same order.
            foreach (EndingMode key in System.Enum.GetValues(typeof(EndingMode)))
            {
                if (key == EndingMode.None)
                {
                    continue;
                }
                int goldCool = MedalDataManage.Instance.GetSportsMedal(OlypicPlayerType.QiQi,key ,MedalType.Golden);
                int imageVaule = goldCool / 3;

                // 奖杯
                imageVaule = Mathf.Clamp(imageVaule, 0, 3);
                if (imageVaule == 0)
                {
                    nowGround[index].cupImage.sprite = imageType[index].image[0];
                    nowGround[index].cupImage.material.SetFloat("_Strength", 1f);
                }
                else
                {
                    nowGround[index].cupImage.sprite = imageType[index].image[imageVaule - 1];
                    // 材质替换
                    Material dstMat = (Material)Object.Instantiate(nowGround[index].cupImage.material);
                    nowGround[index].cupImage.material = dstMat;
                    nowGround[index].cupImage.material.SetFloat("_Strength", 0f);
                }
                // 金牌
                int goldColone = goldCool % 3;
                for (int j = 0; j < 3; j++)
                {
                    if (j < goldColone)
                    {
                        nowGround[index].goldenImage[j].gameObject.SetActive(true);
                    }
                    else
                    {
                        nowGround[index].goldenImage[j].gameObject.SetActive(false);
                    }

                    // At tier 3 every medal icon is shown whatever the remainder, so 10 golds show
                    // all three.
                    if (imageVaule == 3)
                    {
                        nowGround[index].goldenImage[j].gameObject.SetActive(true);
                    }
                }
                index++;
            }
        }

        [System.Serializable]
        public class CupImageType
        {
            public Sprite[] image;
            public EndingMode sportsType;
        }
        
        [System.Serializable]
        public class GoldenImage
        {
            public Image cupImage ;
            public Image[] goldenImage ;
        }
    }
}
