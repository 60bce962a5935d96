/*
 * Plays music and sound effects through four AudioSources: music, UI effects, attack effects and
 * skill effects. Music, UI and attack clips come from arrays sized by their enums and indexed by
 * enum value. Skill clips are loaded at run time by LoadSkillSFX into a dictionary keyed by a
 * number taken from each clip's name. Instance first looks for an existing object named
 * SoundManager, so clips and sources assigned in the Inspector are used.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	#region SingleTon
	private static SoundManager _instance = null;
	public static SoundManager Instance{
		get{
			if(_instance == null)
			{
				GameObject soundObject = GameObject.Find("SoundManager");
				if(soundObject != null)
				{
					_instance = soundObject.GetComponent<SoundManager>();
				}
				if(_instance == null)
				{
					_instance = new GameObject("SoundManager").AddComponent<SoundManager>() as SoundManager;
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Whichever instance wakes last becomes the singleton, so a copy placed in the scene
		// replaces one that Instance created earlier.
		_instance = this;
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit(){
		Destroy(_instance);
	}
	#endregion

	#region Serialize Variables



	/// <summary>
	/// These flags are checked only when a sound starts, so setting one does not stop a sound that
	/// is already playing.
	/// </summary>
	public bool isMuteBGM;
	public bool isMuteSFX;
	#endregion
	
	#region Private Variables

	
	[SerializeField]
	AudioClip[] audioClipsBGM = new AudioClip[(int)BGM.Max];
	
	[SerializeField]
	AudioClip[] audioClipsSFXUI = new AudioClip[(int)SFXUI.Max];

	[SerializeField]
	AudioClip[] audioClipsSFXAttack = new AudioClip[(int)SFXAttack.Max];

	Dictionary<int, AudioClip> audioClipsSkill = new Dictionary<int, AudioClip>();  

	[SerializeField]
	AudioSource audioSourceBGM;
	[SerializeField]
	AudioSource audioSourceSFXUI;
	[SerializeField]
	AudioSource audioSourceSFXAttack;
	[SerializeField]
	AudioSource audioSourceSFXSkill;
	
	float volumeBGM = 0.5f;
	/// <summary>
	/// This one value sets the volume of the UI, attack and skill effects, and of UI effects played
	/// on the music source.
	/// </summary>
	float volumeSFXUI = 2.0f;


	/// <summary>
	/// 1.Title	
	/// 2.Lab
	/// 3.Tower
	/// 4.Battle
	/// 5.Raid
	/// </summary>
	
	
	public SoundManager.BGM lastBgmNumber = SoundManager.BGM.Title;
	
	#endregion
	
	#region Public Logic
	
	public enum SFXUI{
		ButtonClick,						// 버튼을 눌렀을때 효과음
		UsePotion,							// 포션 사용할때 효과음
		CollectGem,							// 젬을 모을때 효과음.
		ReinforcementSuccess,				// 강화 성공시 
		PopupAppear,						// 팝업이 나왔을때 
		Delete,								// 삭제버튼을 눌렀을때
		Success,							// 아무튼 성공시 효과음	
		Page,								// 페이지 넘어갈때	
		LevelUp,							// 레벨업시 효과음
		BattleLose,							// 배틀 끝날때 패배	
		BattleWin,							// 배틀 끝날때 승리
		CutScene,							// 영화 컷 재생	
		GetAllItem,							// 아이템 습득시
		EnemyShown,							// 적 등장시
		Remove,								// 각종 닫기 동작
		GaChaRepeat,						// 뽑기화면 여러번 뽑기
		GaChaFinish,						// 뽑기화면 pre 후 누를시
		TowerFinish,						// 순간이동
		QuestStartEnd,
		CoinGet,	// 코인 획득시 1
		CoinNo,		// 코인 부족시 2
		Max
	}
	public enum SFXAttack{
		Physic00,
		Physic01,
		Physic02,
		Magic00,
		Magic01,
		Magic02,
		Max
	}
	
	public enum BGM {
		Title,
		Lab,
		Tower,
		Battle,
		Raid,
		Max
	}
	
	public float VolumeBGM{
		get {return volumeBGM;}
		set {volumeBGM = value;}
	}
	public float VolumeSFXUI{
		get {return volumeSFXUI;}
		set {volumeSFXUI = value;}
	}

	public void LoadSkillSFX()
	{
		Object[] skillClips = Resources.LoadAll("Sounds/sfx_skill");
		foreach(Object audio in skillClips)
		{
			string audioName = audio.name;
			// The ID is the three characters at indexes 15..17 of the asset name, so "012" there
			// gives 12. A shorter name or non-digit characters make Substring or int.Parse throw,
			// which ends the loading loop. When an ID repeats, the first clip loaded is kept.
			int fxID = int.Parse(audioName.Substring(15, 3));
			if(!audioClipsSkill.ContainsKey(fxID))
			{
				audioClipsSkill.Add(fxID, audio as AudioClip);
			}
			else
			{
				// 혹시 중복될 경우
			}
		}
	}

	public void PlaySkillSFX(int sfxID)
	{
		// When the ID is unknown the source keeps its previous clip, and that clip still plays if
		// effects are not muted.
		if(audioClipsSkill.ContainsKey(sfxID)){
			audioSourceSFXSkill.clip = audioClipsSkill[sfxID];
		}
		else{

		}

		if(!isMuteSFX){
			audioSourceSFXSkill.volume = volumeSFXUI;
			audioSourceSFXSkill.Play();
		}
	}

	public void PlayAttackSFX(int attackType){
		// attackType is 1-based: 1 plays Physic00 and 4 plays Magic00. A value of 0, or anything
		// above 6, falls outside the array.
		int clip = attackType - 1;
		audioSourceSFXAttack.clip = audioClipsSFXAttack[clip];
		if(!isMuteSFX){
			audioSourceSFXAttack.Play();
			audioSourceSFXAttack.volume = volumeSFXUI;
		}
	}

	public void PlayBGM(BGM bgm) {
		audioSourceBGM.clip = audioClipsBGM[(int)bgm];
		// Recorded even while music is muted.
		lastBgmNumber = bgm;
		if(!isMuteBGM){
			audioSourceBGM.Play();
			audioSourceBGM.volume = volumeBGM;
		}
		
	}
	
	public void StopBGM() {
		audioSourceBGM.Stop();
	}
	
	public void PlayUISFX(SFXUI sfx) {
		if(audioClipsSFXUI != null && audioClipsSFXUI[(int)sfx] != null)
		{
			audioSourceSFXUI.clip = audioClipsSFXUI[(int)sfx];
			if(!isMuteSFX){
				audioSourceSFXUI.Play();
				audioSourceSFXUI.volume = volumeSFXUI;
			}
		}
	}	

	public void PlayUISFXInBGM(SFXUI sfx) {
		if(!isMuteSFX)	{
			// Puts the UI clip on the music source, which replaces the current music, while
			// lastBgmNumber still names the previous track.
			audioSourceBGM.clip = audioClipsSFXUI[(int)sfx];
			audioSourceBGM.Play();
			audioSourceBGM.volume = volumeSFXUI;
		}
	}
	#endregion
}
