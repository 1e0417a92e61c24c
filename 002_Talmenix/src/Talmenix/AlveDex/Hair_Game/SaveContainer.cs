/*
 * Saves and restores a haircut as XML, with a Haircut root and one Hair element per strand.
 * SaveHaircut copies each strand's control points, four gradient colours, length, curl, frizz,
 * shaved and razored flags into HairInfo entries, then writes this container to a file.
 * LoadHaircutFromResources requires a bundled haircut resource, prefers a saved copy under
 * persistentDataPath, and hands the chosen XML text to LoadHaircut. LoadHaircut copies the values
 * back onto matching child strands and rebuilds their geometry, colours and UVs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    [XmlRoot("Haircut")]
    public class SaveContainer
    {
        [XmlElement("Hair")]
        public List<HairInfo> hairInfos;

        /// <summary>
        /// 加载用户发型
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="parent"></param>
        /// <param name="xml"></param>
        public static void LoadHaircut(Stream stream, GameObject parent, string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SaveContainer));
            using (StringReader reader = new StringReader(xml))
            {
                SaveContainer container = serializer.Deserialize(reader) as SaveContainer;
                int i = 0;

                // Entries whose name matches no child of parent are skipped.
                foreach (HairInfo info in container.hairInfos)
                {
                    GameObject hairObject = parent.FindChildWithName(info.name);
                    if (hairObject != null)
                    {
                        HairImplementation hair = hairObject.GetComponent<HairImplementation>();
                        hair.controlPoints = info.controlPoints;
                        GradientColorKey[] colors = hair.colorGradient.colorKeys;
                        // For beards, key 0 also takes color1; other strands keep key 0, which
                        // UpdateColors derives from rootColor.
                        if (hair.isBeard)
                        {
                            colors[0].color = (Color)info.color1;
                        }
                        colors[1].color = (Color)info.color1;
                        colors[2].color = (Color)info.color2;
                        colors[3].color = (Color)info.color3;
                        colors[4].color = (Color)info.color4;
                        hair.colorGradient.colorKeys = colors;
                        hair.length = info.length;
                        hair.curlFactor = info.curlFactor;
                        hair.frizzFactor = info.frizzFactor;
                        hair.razored = info.razored;
                        hair.shaved = info.shaved;

                        hair.UpdatePositions();
                        hair.UpdateColors();
                        hair.LimitLength();
                        hair.UpdateTextureFrame();
                        hair.UpdateUVS();
                        ++i;
                    }


                }
            }
        }
        public static void LoadHaircutFromResources(GameObject parent, string hairCutName, string hair_n)
        {
            string name = hairCutName;
            // With hairCutName A and hair_n 1, the resource is Haircuts/A/A1 and the saved copy is
            // persistentDataPath/A1.xml.
            string loadPath = "Haircuts/" + name + "/" + hairCutName + hair_n;

            string save_path = Application.persistentDataPath + "/" + hairCutName + hair_n + ".xml";
            Debug.Log("save_path" + save_path);
            Debug.Log("loadPath" + loadPath);
            TextAsset asset = null;
            asset = Resources.Load(loadPath) as TextAsset;

            // A missing bundled resource ends the load even when a saved copy exists.
            if (asset == null)
            {
                Debug.LogError("Couldn't find haircut: " + name);
                return;
            }

            XmlDocument storeddata = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            storeddata.XmlResolver = null;
            try
            {
                storeddata.Load(save_path);
                Debug.Log(storeddata.OuterXml);
                Debug.Log("find haircut: persistentDataPath" + save_path);
                Singleton<Hair_Game_Controller>.Instance.ShowHairChangeData("本地发型" + hair_n);
            }
            catch (Exception)
            {
                // Any failure, whether a missing file or malformed XML, falls back to the bundled
                // text.
                Singleton<Hair_Game_Controller>.Instance.ShowHairChangeData("本地发型没有找到 默认游戏下" + hair_n);
                Debug.Log("Couldn't find haircut persistentDataPath: " + save_path);
                storeddata.LoadXml(asset.text);
            }
            MemoryStream memoryStream = new MemoryStream();
            StreamWriter textWriter = new StreamWriter(memoryStream);
            textWriter.Write(asset.text);
            textWriter.Flush();
            memoryStream.Position = 0;
            // LoadHaircut parses storeddata's XML, so the saved copy is used whenever it loaded.
            LoadHaircut(memoryStream, parent, storeddata.OuterXml);
        }

        /// <summary>
        /// 保存发型
        /// </summary>
        /// <param name="hairs"></param>
        /// <param name="path"></param>
        public void SaveHaircut(System.Collections.ArrayList hairs, string path)
        {
            Debug.Log("SaveHaircut:=============Start");
            // Replaces any entries from an earlier call.
            hairInfos = new List<HairInfo>();
            try
            {
                int num = 0;
                // Each element is cast to HairImplementation. An element of another type throws
                // and leaves before the file is touched; the finally block only logs.
                foreach (HairImplementation hair in hairs)
                {
                    HairInfo info = new HairInfo();
                    info.controlPoints = hair.controlPoints;
                    info.name = hair.gameObject.name;
                    if (hair.isBeard)
                    {
                        info.color1 = hair.colorGradient.colorKeys[1].color;
                    }
                    info.color1 = hair.colorGradient.colorKeys[1].color;
                    info.color2 = hair.colorGradient.colorKeys[2].color;
                    info.color3 = hair.colorGradient.colorKeys[3].color;
                    info.color4 = hair.colorGradient.colorKeys[4].color;
                    info.length = hair.length;
                    info.frizzFactor = hair.frizzFactor;
                    info.curlFactor = hair.curlFactor;
                    info.shaved = hair.shaved;
                    info.razored = hair.razored;
                    hairInfos.Add(info);
                    num++;
                }
                Debug.Log("SaveHaircut:=============num"+num);
            }
            finally
            {
                Debug.Log("SaveHaircut:=============finally");
            }

            FileInfo file = new FileInfo(path);
            if (file.Exists)
            {
                file.Delete();
                Debug.Log("SaveHaircut:=============Delete");
            }
            XmlSerializer serializer = new XmlSerializer(typeof(SaveContainer));

            using (FileStream filestream = new FileStream(path, FileMode.OpenOrCreate))
            {
                serializer.Serialize(filestream, this);
                Debug.Log("SaveHaircut:=============Serialize");
            }
        }
    }
}
