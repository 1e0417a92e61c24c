using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The toast and the asynchronous resource load of the root helpers.</summary>
    public class RootHelperTests
    {
        public RootHelperTests()
        {
            Player.Reset();
        }

        [Fact]
        public void TheToastShowsItsMessageForItsDurationAtTheBottomOrTheTop()
        {
            var toast = Scene.Start<Toast>(() => Scene.Asleep<Toast>().gameObject.AddComponent<Image>());
            Toast.Show("已保存");
            Assert.Equal("已保存", toast.messageText.text);
            Assert.True(toast.GetComponent<Image>().enabled);
            Player.Seconds(1.5f);
            Assert.True(toast.gameObject.activeSelf);
            Player.Seconds(0.6f);
            Assert.False(toast.gameObject.activeSelf);

            Toast.Show("顶部", 1, true);
            Assert.Equal("顶部", toast.topMessageText.text);
            Assert.False(toast.messageText.gameObject.activeSelf);
            Assert.False(toast.GetComponent<Image>().enabled);
        }

        [Fact]
        public void AnAsynchronousLoadCallsBackWithTheRequestAfterItsWait()
        {
            ResourceRequest loaded = null;
            ResourcesExtension.LoadAssetAsync<TextAsset>("配置/考考你/6.2新考考你", request => loaded = request);
            Assert.Null(loaded);
            Player.Frame();
            Assert.Contains("ArrayOfTopic", ((TextAsset)loaded.asset).text);
        }
    }
}
