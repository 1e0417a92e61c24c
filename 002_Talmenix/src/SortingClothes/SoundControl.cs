/*
 * Plays background music, voice lines and sound effects through SoundManager.Main, which callers
 * pick by enum value. Awake indexes the inspector clip lists by clip name. The two GetSoundName
 * overloads turn a VoiceType or SoundType into one of those names. That name then acts as the
 * dictionary key, the name handed to SoundManager, and the search key for finding, testing and
 * destroying running sounds. Each started sound is tagged with a text from GetSoundID, so a whole
 * group, such as every voice line, can be found and stopped by its tag.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Talmenix.Alvedex.RevolvingRestaurant;

namespace SortingClothes
{
	/// <summary>
	///   <para>声音播放控制</para>
	/// </summary>
	public class SoundControl : Talmenix.Alvedex.Singleton<SoundControl>
	{
		/// <summary>
		///   <para>背景音乐文件</para>
		/// </summary>
		[Header("背景音乐")] public AudioClip _bgAudioClip;
		/// <summary>
		///   <para>背景音乐音量</para>
		/// </summary>
		[Range(0f, 1f)] public float _bgSoundVolume = 0.6f;
		/// <summary>音效列表</summary>
		[Header("音效列表")]
		public List<AudioClip> _soundList = new List<AudioClip>();
		/// <summary>人声列表</summary>
		[Header("人声列表")]
		public List<AudioClip> _voiceList = new List<AudioClip>();
		/// <summary>音效字典</summary>
		private Dictionary<string, AudioClip> _soundDictionary = new Dictionary<string, AudioClip>();
		/// <summary>人声字典</summary>
		private Dictionary<string, AudioClip> _voiceDictionary = new Dictionary<string, AudioClip>();

		/// <summary>唤醒</summary>
		void Awake()
		{
			// Clip names must be unique within each list, because Dictionary.Add throws on a
			// duplicate key. They must also match the texts returned by GetSoundName, or later
			// lookups fail.
			foreach (AudioClip clip in _soundList)
			{
				_soundDictionary.Add(clip.name, clip);
			}
			foreach (AudioClip clip in _voiceList)
			{
				_voiceDictionary.Add(clip.name, clip);
			}
		}

		/// <summary>
		/// 播放背景音乐
		/// </summary>
		/// <param name="isPlay">true播放 false停止</param>
		public void IsPlayBgSound(bool isPlay)
		{
			if (isPlay)
			{
				// Passing false for isRepeat means a second call while a sound named "背景音乐" is
				// still found returns null, so the music is not started twice.
				Sound sound = PlaySound(_bgAudioClip, "背景音乐", false);
				if (sound != null)
				{
					// Loop, tag and volume are set only on a newly started sound. When a
					// background sound already exists, it keeps its settings.
					sound.SetLoop(true).SetID(GetSoundID(SoundID.背景)).SetVolume(_bgSoundVolume) ;
				}
			}
			else
			{
				// Stopping goes by the fixed name used when starting, through the path that does
				// not wait for a completion action.
				DestroySound("背景音乐", false);
			}
		}

		/// <summary>
		/// 根据类型获取语音名
		/// </summary>
		private string GetSoundName(VoiceType type)
		{
			// Each VoiceType maps to the name of a clip in _voiceList. For example, 袖子折一折 gives
			// "2", so a clip named "2" must be in that list for Play and GetSoundLength to find
			// it.
			switch (type)
			{
				case VoiceType.衣服好乱呀一起把他们折好放进衣柜吧:
					return "1";
				case VoiceType.袖子折一折:
					return "2";
				case VoiceType.上下折一折:
					return "3";
				case VoiceType.左右裤腿对整齐:
					return "4";
				case VoiceType.袜子卷起来:
					return "5";
				case VoiceType.你真棒叠的好整齐呀:
					return "6";
				case VoiceType.好棒呀衣服全都叠好啦一起把它们放进衣柜吧:
					return "7";
				case VoiceType.一起帮衣服放到正确的位置上吧:
					return "8";
				case VoiceType.叠好的衣服:
					return "9";
				case VoiceType.叠好的裤子:
					return "10";
				case VoiceType.叠好的袜子:
					return "11";
				case VoiceType.没有叠的裤子:
					return "12";
				case VoiceType.这条裤子没有叠要挂起来哦:
					return "13";
				case VoiceType.叠好的衣服要放在最上面哦:
					return "14";
				case VoiceType.叠好的裤子要放在最上面哦:
					return "15";
				case VoiceType.这是卷好的袜子要放抽屉里哦:
					return "16";
				case VoiceType.你真棒袜子放好啦:
					return "17";
				case VoiceType.太棒啦所有衣服都整理好了我们一起大声说衣服好整齐:
					return "18";
				case VoiceType.你说的真棒我们一起回客厅玩吧:
					return "19";
				case VoiceType.把叠好的衣服给奇奇吧:
					return "20";
				case VoiceType.咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧:
					// This entry uses its full text as the clip name, unlike the numbered entries
					// above.
					return "咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧";
				default:
					// The empty name tells Play and DestroySound to return without doing anything.
					return string.Empty;
			}
		}

		/// <summary>
		/// 根据类型获取语音名
		/// </summary>
		private string GetSoundName(SoundType type)
		{
			// Effect names are looked up in _soundDictionary, so each returned text must equal the
			// name of a clip in _soundList.
			switch (type)
			{
				case SoundType.衣物滑入:
					return "03001";
				case SoundType.衣物滑出:
					return "03002";
				case SoundType.衣物折叠:
					return "03003";
				case SoundType.脚步声转身第一脚落下时播放:
					return "03004";
				case SoundType.抽屉打开:
					return "03005";
				case SoundType.抽屉关闭:
					return "03006";
				case SoundType.袜子放入抽屉衣物放入衣柜上层:
					return "03007";
				case SoundType.裤子挂到裤架上:
					return "03008";
				case SoundType.星星闪耀:
					return "03009";
				case SoundType.伸出:
					return "03010";
				case SoundType.伸进:
					return "03011";
				case SoundType.点击衣服:
					return "01002";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 根据枚举类型生成标记
		/// </summary>
		public string GetSoundID(SoundID id)
		{
			// The returned text is the tag that SetID stores and that SearchSoundByID later
			// matches. Starting and searching must therefore both go through this method.
			switch (id)
			{
				case SoundID.背景:
					return "背景";
				case SoundID.语音:
					return "语音";
				case SoundID.音效:
					return "音效";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 获取声音时长
		/// </summary>
		public float GetSoundLength(VoiceType type)
		{
			var name = GetSoundName(type);
			// The indexer throws KeyNotFoundException when no voice clip has this name, including
			// the empty name returned for an unmapped type.
			return _voiceDictionary[name].length;
		}

		/// <summary>
		/// 播放声音
		/// </summary>
		/// <param name="isRepeat">是否允许重复播放</param>
		public Sound Play(VoiceType type, bool isRepeat = true)
		{
			// Every sound tagged 语音 is stopped first, so only one voice line runs at a time. This
			// happens even when the type is unmapped and the method then returns null.
			DestroyAllSound(SoundID.语音);
			string soundName = GetSoundName(type);
			if (soundName.Equals(string.Empty))
			{
				return null;
			}
			// When isRepeat is false and a sound with this name is already found, PlaySound
			// returns null and no tag is set.
			Sound sound = PlaySound(_voiceDictionary[soundName], soundName, isRepeat);
			if (sound != null)
			{
				sound.SetID(GetSoundID(SoundID.语音));
			}
			return sound;
		}

		/// <summary>
		/// 播放声音
		/// </summary>
		/// <param name="isRepeat">是否允许重复播放</param>
		public Sound Play(SoundType type, bool isRepeat = true)
		{
			// Effects do not clear other effects, unlike voice lines.
			Debug.Log(type);
			string soundName = GetSoundName(type);
			if (soundName.Equals(string.Empty))
			{
				return null;
			}
			// The clip must be in _soundDictionary; an unknown name throws here.
			Sound sound = PlaySound(_soundDictionary[soundName], soundName, isRepeat);
			if (sound != null)
			{
				sound.SetID(GetSoundID(SoundID.音效));
			}
			return sound;
		}

		/// <summary>
		/// 播放声音
		/// </summary>
		/// <param name="clip">语言</param>
		/// <param name="soundName">语言名</param>
		/// <param name="isRepeat">是否允许重复播放</param>
		private Sound PlaySound(AudioClip clip, string soundName, bool isRepeat)
		{
			// The check runs only when repeats are not allowed, so the default isRepeat = true
			// always starts another sound.
			if (!isRepeat && IsPlaying(soundName))
			{
				return null;
			}
			// The clip's name is passed as the sound name. Later searches and destroys find it by
			// that name.
			return SoundManager.Main.PlaySound(clip, soundName, false);
		}

		/// <summary>
		/// 判断声音是否正在播放
		/// </summary>
		public bool IsPlaying(SoundType type)
		{
			string soundName = GetSoundName(type);
			if (IsPlaying(soundName))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 判断声音是否正在播放
		/// </summary>
		public bool IsPlaying(VoiceType type)
		{
			string soundName = GetSoundName(type);
			if (IsPlaying(soundName))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 判断声音是否正在播放
		/// </summary>
		/// <param name="soundName">语言名</param>
		private bool IsPlaying(string soundName)
		{
			// "Playing" means SoundManager's search by name returned at least one sound.
			if (GetSound(soundName) != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 根据语言名获取声音
		/// </summary>
		/// <param name="soundName">语言名</param>
		private List<Sound> GetSounds(string soundName)
		{
			return SoundManager.Main.SearchSound(soundName);
		}

		/// <summary>
		/// 根据语言名获取声音
		/// </summary>
		/// <param name="soundName">语言名</param>
		private Sound GetSound(string soundName)
		{
			var sounds = GetSounds(soundName);
			if (sounds.Count == 0)
			{
				return null;
			}
			// When several sounds share a name, the last entry of the search result is returned.
			return sounds.Last();
		}

		/// <summary>
		/// 根据枚举类型获取声音
		/// </summary>
		public List<Sound> GetSounds(VoiceType type)
		{
			string soundName = GetSoundName(type);
			return SoundManager.Main.SearchSound(soundName);
		}

		/// <summary>
		/// 根据枚举类型获取声音
		/// </summary>
		public List<Sound> GetSounds(SoundType type)
		{
			string soundName = GetSoundName(type);
			return SoundManager.Main.SearchSound(soundName);
		}

		/// <summary>
		/// 根据枚举类型获取声音
		/// </summary>
		public Sound GetSound(VoiceType type)
		{
			string soundName = GetSoundName(type);
			// The private string overload is used here. It does the same search as the public enum
			// overloads.
			var sounds = GetSounds(soundName);
			if (sounds.Count == 0)
			{
				return null;
			}
			return sounds.Last();
		}

		/// <summary>
		/// 根据枚举类型获取声音
		/// </summary>
		public Sound GetSound(SoundType type)
		{
			string soundName = GetSoundName(type);
			var sounds = GetSounds(soundName);
			if (sounds.Count == 0)
			{
				return null;
			}
			return sounds.Last();
		}

		/// <summary>
		/// 根据ID获取声音
		/// </summary>
		/// <param name="ID">声音ID</param>
		public List<Sound> GetSoundsById(string ID)
		{
			return SoundManager.Main.SearchSoundByID(ID);
		}

		/// <summary>
		/// 根据ID摧毁声音
		/// </summary>
		/// <param name="soundID">声音ID</param>
		public void DestroyAllSound(SoundID soundID)
		{
			// The tag comes from GetSoundID, so it matches the tags set in Play and IsPlayBgSound.
			var sounds = GetSoundsById(GetSoundID(soundID));
			foreach (var sound in sounds)
			{
				// Each tagged sound is destroyed by its own name, without waiting for a completion
				// action.
				DestroySound(sound.name, false);
			}
		}

		/// <summary>
		/// 摧毁声音
		/// </summary>
		/// <param name="isComplete">是否等待播完动作结束</param>
		public void DestroySound(VoiceType type, bool isComplete = false)
		{
			string soundName = GetSoundName(type);
			if (soundName.Equals(string.Empty))
			{
				return;
			}
			DestroySound(soundName, isComplete);
		}

		/// <summary>
		/// 摧毁声音
		/// </summary>
		/// <param name="isComplete">是否等待播完动作结束</param>
		public void DestroySound(SoundType type, bool isComplete = false)
		{
			string soundName = GetSoundName(type);
			if (soundName.Equals(string.Empty))
			{
				return;
			}
			DestroySound(soundName, isComplete);
		}

		/// <summary>
		/// 摧毁声音
		/// </summary>
		/// <param name="soundName">语音名</param>
		/// <param name="isComplete">是否等待播完动作结束</param>
		private void DestroySound(string soundName, bool isComplete)
		{
			// When isComplete is true, the call goes to DestorySound; otherwise it goes to
			// DestorySoundNoAction.
			if (isComplete)
			{
				SoundManager.Main.DestorySound(soundName);
			}
			else
			{
				SoundManager.Main.DestorySoundNoAction(soundName);
			}
		}

		/// <summary>
		/// 摧毁所有声音
		/// </summary>
		public void DestroyAllSound()
		{
			// This clears everything SoundManager holds, background music included, with no tag
			// filter.
			SoundManager.Main.ClearSound();
		}

		/// <summary>
		/// 获取声音剩余时间
		/// </summary>
		private float GetSoundLeftTime(Sound sound)
		{
			// For a 5-second clip with playTime 2, this returns 3.
			return sound.audioSource.clip.length - sound.playTime;
		}

	}
}
