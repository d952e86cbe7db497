/*
 * Plays enemy voice clips by building a resource path from the enemy type and passing it to the
 * shared audio manager as a one-shot. Each play method gets a folder name from GetEnemiesName and
 * returns early when the type has none, so unlisted types stay silent. Die and idle voices add a
 * random clip index to the path, while the blowed voice uses a single fixed clip.
 */
using UnityEngine;

public class Mng_AudioVoice : MonoBehaviour {
	
	private static Mng_AudioVoice s_Instance = null;
	/// <summary>
	/// Finds the scene instance on first access and caches it; while none is found, the search runs
	/// again on each later access.
	/// </summary>
	public static Mng_AudioVoice instance {
		get {
			if ( s_Instance == null ) {
				s_Instance = FindObjectOfType( typeof(Mng_AudioVoice) ) as Mng_AudioVoice;
			}
			return s_Instance;
		}
	}

	#region Enemies
	public void PlayEnemiesDie( EnemiesType enemyType ) {
		string EnemyName = GetEnemiesName( enemyType );
		if( string.IsNullOrEmpty( EnemyName ) ) {
			return;
		}

		string KeyVoice = Mng_Text.CombineString( "Sounds/Voice/Enemies/", EnemyName );
		int SoundNum = 0;
		// Integer Random.Range excludes its upper bound, so most types pick from indices 0–3,
		// DragonFruit from 0–2 and Grape from 0–1.
		switch( enemyType ) {
		case EnemiesType.Apple:		SoundNum = Random.Range( 0, 4 );		break;
		case EnemiesType.Orange:	SoundNum = Random.Range( 0, 4 );		break;
		case EnemiesType.Strawberry:SoundNum = Random.Range( 0, 4 );		break;
		case EnemiesType.Pineapple:	SoundNum = Random.Range( 0, 4 );		break;
		case EnemiesType.Watermelon:SoundNum = Random.Range( 0, 4 );		break;
		case EnemiesType.DragonFruit: SoundNum = Random.Range( 0, 3 );		break;
		case EnemiesType.Grape:		SoundNum = Random.Range( 0, 2 );		break;
		case EnemiesType.GrapeEgg:	SoundNum = Random.Range( 0, 4 );		break;
		}
		KeyVoice = Mng_Text.CombineString( KeyVoice, "Die", SoundNum.ToString() );
		Mng_Audios.instance.OneShotAudio( KeyVoice, true );
	}

	public void PlayEnemiesBlowed( EnemiesType enemyType ) {
		string EnemyName = GetEnemiesName( enemyType );
		if( string.IsNullOrEmpty( EnemyName ) )		return;

		string KeyVoice = Mng_Text.CombineString( "Sounds/Voice/Enemies/", EnemyName, "Blowed" );
		Mng_Audios.instance.OneShotAudio( KeyVoice, true );
	}

	public void PlayEnemiesIdle(EnemiesType enemyType ) {
		string EnemyName = GetEnemiesName( enemyType );
		if( string.IsNullOrEmpty( EnemyName ) )		return;
		
		string KeyVoice = Mng_Text.CombineString( "Sounds/Voice/Enemies/", EnemyName );
		// Idle voices use indices 0–3 for every enemy type.
		int SoundNum = Random.Range( 0, 4 );
		KeyVoice = Mng_Text.CombineString( KeyVoice, "Idle", SoundNum.ToString() );
		Mng_Audios.instance.OneShotAudio( KeyVoice, true );
	}

	private string GetEnemiesName( EnemiesType enemyType ) {
		// Each name ends with a slash so clip names can be appended as a subfolder path; unlisted
		// types return the empty string, which callers treat as having no voice.
		string EnemyName = string.Empty;
		switch( enemyType ) {
		case EnemiesType.Apple:			EnemyName = "Apple/";		break;
		case EnemiesType.Orange:		EnemyName = "Orange/";		break;
		case EnemiesType.Strawberry:	EnemyName = "Strawberry/";	break;
		case EnemiesType.Pineapple:		EnemyName = "Pineapple/";	break;
		case EnemiesType.Watermelon:	EnemyName = "Watermelon/";	break;
		case EnemiesType.DragonFruit:	EnemyName = "DragonFruit/";	break;
		case EnemiesType.Grape:			EnemyName = "Grape/";		break;
		case EnemiesType.GrapeEgg:		EnemyName = "GrapeEgg/";	break;
		}
		return EnemyName;
	}
	#endregion
}
