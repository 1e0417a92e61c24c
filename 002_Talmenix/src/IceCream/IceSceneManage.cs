using Talmenix.Alvedex;
using UnityEngine;

namespace IceCream
{
    /// <summary>
    /// 冰淇淋店: the step the shop is at, and its assets.
    /// </summary>
    public class IceSceneManage : Singleton<IceSceneManage>
    {
        public IceCreamSceneState sceneState = IceCreamSceneState.进门;

        /// <summary>
        /// On to the next step; after the last, the next customer's first.
        /// </summary>
        public void GoToNextState()
        {
            sceneState = sceneState == IceCreamSceneState.离开 ? IceCreamSceneState.进门 : sceneState + 1;
        }

        /// <summary>
        /// The asset of this name from the shop's loaded bundle, else from Resources.
        /// </summary>
        public T LoadAsset<T>(string assetName) where T : Object
        {
            return AssetBundleLoader.Load<T>(assetName) ?? Resources.Load<T>(assetName);
        }
    }
}
