/*
 * Lazily created singleton that routes background music, sound effects and voices through the
 * AudioSource on the scene object named "BGM Player". Each Play method checks the matching
 * InitGame switch and the name, then asks ResourceManager to load a clip asynchronously from
 * Music/BGM, Music/SE or Music/Voice. Playback happens in the load callbacks. Music reuses the
 * single BGM_Player, while each effect or voice gets its own AudioSource added to the same
 * GameObject and is destroyed on a timer. StopSound and StopLoop find those added sources by clip
 * name.
 */
using UnityEngine;
using System;

/// <summary>
/// 物理音樂管理類
/// </summary>
public class MusicManager
{
	private static MusicManager instance;
	
	// 背景音樂播放Player
	public AudioSource	BGM_Player;

	// 播放的背景音樂名字
	public string BGM_Name = string.Empty;

	// 暫存現在的BGM狀態
	public string saveBGM_Name = string.Empty;

	// 暫存上次播放的BGM
	public string lastBGM_Name = string.Empty;
	public bool lastLoop = true;


	/// <summary>
	/// Building an instance with new skips Init, so BGM_Player stays null and every playback method
	/// would throw.
	/// </summary>
	public MusicManager()
	{
	}

	public static MusicManager Instance {
		get
		{
			if (instance == null)
			{
				instance = new MusicManager();
				// GameObject.Find returns null if "BGM Player" is not in the scene yet, and
				// GetComponent then throws; first access must come after that object exists.
				instance.Init();
			}
			
			return instance;
		}
	}

	private void Init()
	{
		BGM_Player = GameObject.Find("BGM Player").GetComponent<AudioSource>();
	}


	/// <summary>
	/// 播放背景音樂
	/// </summary>
	/// <param name="BGM_Name"></param>
	public void PlayBGM(string BGM_Name, bool bLoop = true)
	{
		// Recorded before the checks, so it holds the last requested name even when playback is
		// skipped.
		saveBGM_Name = BGM_Name;
		// 是否打開了背景音樂的撥放
		if ((InitGame.instance != null && InitGame.instance.OpenBGM == false) ||
		    BGM_Name == string.Empty) {
			return;
		}

		// 暫存上一次播放的BGM與是否迴圈
		lastBGM_Name = BGM_Name;
		lastLoop = bLoop;

		// Each completion stops and replaces the current clip, so with overlapping requests the
		// load that finishes last is what plays.
		ResourceManager.Instance.LoadAsync("Music/BGM/" + BGM_Name, (UnityEngine.Object obj) => {
			LoadBGMComplite(BGM_Name, obj, bLoop);
		});
	}

	/// <summary>
	/// 停止撥放背景音樂
	/// </summary>
	public void StopBGM(string BGM_Name)
	{
		// 是否打開了背景音樂的撥放
		if ((InitGame.instance != null && InitGame.instance.OpenBGM == false) || 
		    BGM_Name == string.Empty)
			return;

		// 判斷是否再撥放
		if (BGM_Player.isPlaying) {
			// BGM_Name is only tested for emptiness above and is not compared with the playing
			// track.
			lastBGM_Name = string.Empty;
			BGM_Player.Stop();
		}
	}

	/// <summary>
	/// 停止撥放背景音樂
	/// </summary>
	public void StopBGM()
	{
		// 判斷是否再撥放
		if (BGM_Player.isPlaying) {
			lastBGM_Name = string.Empty;
			BGM_Player.Stop();
		}
	}


	/// <summary>
	/// 載入背景音樂完畢
	/// </summary>
	void LoadBGMComplite(string name, UnityEngine.Object obj, bool loop)
	{
		if (obj == null)
		{
			Global.LogWarning(">> LoadBGM not find Name = " + name);
		    return;    			
		}
		
		AudioClip clip = obj as AudioClip;
		if(clip == null)
			return;

		BGM_Name = name;

		// Stopping first makes the clip swap restart playback from the beginning.
		BGM_Player.Stop();
		BGM_Player.clip = clip;
		BGM_Player.loop = loop;
		BGM_Player.Play();
	}


	/// <summary>
	/// 播放各種音效
	/// delay      撥放時間延後
	/// bLoop      重複撥放
	/// destroy    刪除時間延後，通常用來播放一次性聲音
	/// </summary>
	public void PlaySE(string SE_Name, float delay = 0, bool bLoop = false, float destroy = 0f)
	{
		if ((InitGame.instance != null && InitGame.instance.OpenSE == false) ||
		    SE_Name == string.Empty || SE_Name == "-1")
			return;

		// Packs the options into one float array: [0] delay, [1] loop as 1 or 0, [2] extra
		// lifetime.
		float loop_value = bLoop ? 1f : 0f;
		float[] args = new float[] { delay, loop_value, destroy };

		ResourceManager.Instance.LoadAsync("Music/SE/" + SE_Name, (UnityEngine.Object obj) => {
			LoadSEComplite(SE_Name, obj, args);
		});
	}

	/// <summary>
	/// 載入音效完畢
	/// </summary>
	void LoadSEComplite(string name, UnityEngine.Object obj, float[] args)
	{
		if (obj == null)
		{
			Global.LogWarning(">> LoadSE not find Name = " + name);
			return;
		}
		
		AudioClip clip = obj as AudioClip;
		if(clip == null)
			return;

		// Added to BGM_Player's GameObject so that StopSound and StopLoop can find it through
		// GetComponents.
		AudioSource obj_SE = BGM_Player.gameObject.AddComponent<AudioSource>();
		obj_SE.clip = clip;
		obj_SE.volume = 0.8f;
		obj_SE.loop = (args[1] == 0f) ? false : true;
		obj_SE.PlayDelayed(args[0]);
		// Lifetime is clip length + delay + 0.5 + extra; for example, a 2 s clip with delay 1 and
		// extra 0 is removed at 3.5 s, even if it loops.
		UnityEngine.Object.Destroy(obj_SE, obj_SE.clip.length + args[0] + 0.5f + args[2]);
	}

	public void StopSound(string SE_Name)
	{
		if ((InitGame.instance != null && InitGame.instance.OpenSE == false) ||
		    SE_Name == string.Empty)
			return;
		
		// BGM_Player is not skipped here, so it also stops if its clip has that name. Stopped
		// sources stay until their scheduled Destroy.
		AudioSource[] SEs = BGM_Player.gameObject.GetComponents<AudioSource>();
		foreach (AudioSource se in SEs) {
			if(se == null)
				continue;
			
			if (se.clip == null)
				continue;
			
			if (!string.Equals (se.clip.name, SE_Name))
				continue;

			if(se.isPlaying)
				se.Stop();
		}
	}

	/// <summary>
	/// 把迴圈停止
	/// </summary>
	public void StopLoop(string SE_Name = "")
	{
		if ((InitGame.instance != null && InitGame.instance.OpenSE == false))
			return;
		
		AudioSource[] SEs = BGM_Player.gameObject.GetComponents<AudioSource>();
		foreach (AudioSource se in SEs) {
			// An empty SE_Name matches every added source, and BGM_Player is always excluded.
			if(se == null || se == BGM_Player)
				continue;
			
			if (se.clip == null)
				continue;

			if (SE_Name != string.Empty && !string.Equals (se.clip.name, SE_Name))
				continue;

			if(se.isPlaying)
				se.loop = false;
		}
	}


	/// <summary>
	/// 播放各種聲音
	/// delay      撥放時間延後
	/// </summary>
	public void PlayVoice(string V_Name, float delay = 0)
	{
		if ((InitGame.instance != null && InitGame.instance.OpenVoice == false) ||
			V_Name == string.Empty)
			return;

		ResourceManager.Instance.LoadAsync("Music/Voice/" + V_Name, (UnityEngine.Object obj) => {
			LoadVoiceComplite(V_Name, obj, delay);
		});
	}
	
	/// <summary>
	/// 載入聲音完畢
	/// </summary>
	void LoadVoiceComplite(string name, UnityEngine.Object obj, object arg)
	{
		if (obj == null)
		{
			Global.LogWarning(">> LoadVoice not find Name = " + name);
			return;
		}
		
		AudioClip clip = obj as AudioClip;
		if(clip == null)
			return;
		
		AudioSource obj_V = BGM_Player.gameObject.AddComponent<AudioSource>();
		obj_V.clip = clip;
		// arg is a boxed float from PlayVoice; unboxing it as float needs exactly that type.
		obj_V.PlayDelayed((float)arg);
		UnityEngine.Object.Destroy(obj_V, obj_V.clip.length + (float)arg + 0.5f);
	}
}
