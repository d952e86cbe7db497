/*
 * Plays one-shot sound effects through a pool of OneShot_Audio objects parented to this manager.
 * Awake builds the pool, and each OneShotAudio call returns early while Setting.isSound is false;
 * otherwise it gets an object from GetPooledOneShotAudio and passes it the clip name. The first
 * MaxAudioCount entries serve calls that may cut off a playing sound, while later entries serve
 * the rest and can grow.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Mng Audios.
/// 
/// 효과음 출력 처리
/// 
/// </summary>
public class Mng_Audios : MonoBehaviour 
{
	private static Mng_Audios s_Instance = null;
	public static Mng_Audios instance {
		get {
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Mng_Audios)) as Mng_Audios;
			}
			return s_Instance;
		}
	}
	void OnApplicationQuit() {
		// release reference on exit
		s_Instance = null;
	}

	public OneShot_Audio Pf_OneShotAudio;
	public List<OneShot_Audio> listPooledOneShotAudio = new List<OneShot_Audio>();
	int MaxAudioCount;
	int CurrentAudioIndex;

	void Awake()
	{
		// Four entries are for calls that may cut off a sound and four more are for calls that may
		// not.
		InitPoolListOneShotAudio(4, 8);
	}

	
	public void OneShotAudio( string TmpStr, bool KillFirstAudio = false )
	{
		if ( Setting.isSound == false )
			return;

		OneShot_Audio oneShotAudio = GetPooledOneShotAudio( KillFirstAudio );
		oneShotAudio.Init( TmpStr );
	}
	public void OneShotAudio( string TmpStr, float volume, bool KillFirstAudio )
	{
		if ( Setting.isSound == false )
			return;

		OneShot_Audio oneShotAudio = GetPooledOneShotAudio( KillFirstAudio );
		oneShotAudio.Init( TmpStr, volume );
	}

	public void InitPoolListOneShotAudio(int KillAudioCount, int TotalAudioCount)
	{
		listPooledOneShotAudio.Clear();	
		
		// Raised to the reusable count, so (4, 2) builds 4 objects.
		if(TotalAudioCount < KillAudioCount)	
			TotalAudioCount = KillAudioCount;	
		
		MaxAudioCount = KillAudioCount;
		CurrentAudioIndex = 0;
		
		for ( int index = 0; index < TotalAudioCount; index++ )
		{
			OneShot_Audio newObj = (OneShot_Audio)Instantiate( Pf_OneShotAudio, new Vector3( 0.0f, 5000.0f, 0.0f ), Quaternion.identity );
			newObj.transform.parent = transform;
			listPooledOneShotAudio.Add( newObj );
			newObj.gameObject.SetActive( false );
		}
	}

	OneShot_Audio GetPooledOneShotAudio( bool KillFirstAudio )
	{
		if ( KillFirstAudio )
		{
			for ( int index = 0; index < MaxAudioCount; index++ )
			{
				if ( listPooledOneShotAudio[index].gameObject.activeInHierarchy == false )
					return listPooledOneShotAudio[index];
			}

			// All reusable entries are busy, so one is taken in turn while still active: with
			// MaxAudioCount 4 and the index at 0, the picks go 1, 2, 3, 0.
			CurrentAudioIndex++;
			if(CurrentAudioIndex >= MaxAudioCount)
				CurrentAudioIndex = 0;

			return listPooledOneShotAudio[CurrentAudioIndex];
		}
		else
		{
			for ( int index = MaxAudioCount; index < listPooledOneShotAudio.Count; index++ )
			{
				if ( listPooledOneShotAudio[index].gameObject.activeInHierarchy == false )
					return listPooledOneShotAudio[index];
			}

			// No idle entry past the reusable region, so the pool grows by one.
			OneShot_Audio newObj = (OneShot_Audio)Instantiate( Pf_OneShotAudio, new Vector3( 0.0f, 5000.0f, 0.0f ), Quaternion.identity );
			newObj.transform.parent = transform;
			listPooledOneShotAudio.Add( newObj );
			return newObj;
		}
	}
}
