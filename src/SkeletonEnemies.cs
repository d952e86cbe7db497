/*
 * Picks and plays Spine skeleton skins and animations for enemy objects. Callers pass an enemy
 * type and, depending on the method, an HP state, a special state or episode and stage indices.
 * The methods translate these into fixed skin or animation names and apply them to the single
 * shared `SkeletonAnimation` field. Skin names come from `CVSkeleton` lookups. Animation methods
 * first check that the animation component and its data asset are present and do nothing
 * otherwise. Animation calls all go through track 0, so each call replaces whatever that track was
 * playing. Any type or state a method does not list leaves the current animation untouched.
 */
using UnityEngine;

/// <summary>
/// Unity component that wraps one `SkeletonAnimation`. It has no update loop, so nothing changes
/// unless an outside caller invokes one of these methods.
/// </summary>
public class SkeletonEnemies : MonoBehaviour
{
	/// <summary>
	/// The skeleton every method drives. Because it is public, it is expected to be assigned from
	/// outside, such as in the inspector. The animation methods tolerate it being null via
	/// `CheckAnimData`, but the skin methods and `FireMissile` dereference it directly.
	/// </summary>
	public SkeletonAnimation anim;
	/// <summary>
	/// Applies the skin that `CVSkeleton` returns for this enemy type and stage position. When the
	/// lookup gives null or an empty name, the current skin stays as it was.
	/// </summary>
	public void SetSkin (EnemiesType enemyType, int EpisodeIndex, int StageIndex)
	{
		// Only the first stage of the first episode is affected, and only while `OnBot.get()`
		// returns a positive value. In that case the lookup uses episode 2, stage 9 instead. For
		// example, (type, 0, 0) with a positive `OnBot` resolves the skin as (type, 2, 9), while
		// (type, 0, 1) passes through unchanged.
		if (EpisodeIndex == 0 && StageIndex == 0 && GameManager.instance.OnBot.get () > 0) {
			EpisodeIndex = 2;
			StageIndex = 9;
		}
		
		// The name depends on all three arguments after the substitution above, so the
		// substitution must run before this call.
		string skinName = CVSkeleton.GetSkinName (enemyType, EpisodeIndex, StageIndex);
		// Guards against replacing the current skin with an empty name when the table has no entry
		// for this combination.
		if (!string.IsNullOrEmpty (skinName)) {
			anim.skeleton.SetSkin (skinName);
		}
	}

	/// <summary>
	/// Same pattern as `SetSkin`, but the name depends only on the grape type, so it is the same
	/// for every stage. There is no episode or stage substitution here.
	/// </summary>
	public void SetSkinGrape (GrapeType grapeType)
	{
		string skinName = CVSkeleton.GetSkinNameGrape (grapeType);
		if (!string.IsNullOrEmpty (skinName)) {
			anim.skeleton.SetSkin (skinName);
		}
	}

	/// <summary>
	/// Grape-egg variant of the skin lookup. It takes the episode and stage unchanged, with none of
	/// the substitution `SetSkin` applies, and keeps the current skin when the name is null or
	/// empty.
	/// </summary>
	public void SetSkinGrapeEgg (GrapeType grapeType, int EpisodeIndex, int StageIndex)
	{
		string skinName = CVSkeleton.GetSkinNameGrapeEgg (grapeType, EpisodeIndex, StageIndex);
		if (!string.IsNullOrEmpty (skinName)) {
			anim.skeleton.SetSkin (skinName);
		}
	}
	/// <summary>
	/// Returns false when either the component reference or its skeleton data asset is missing.
	/// Every animation method except `FireMissile` returns early on false, so an enemy without
	/// skeleton data silently shows no animation changes instead of throwing.
	/// </summary>
	private bool CheckAnimData ()
	{
		bool ret = true;
		if (anim == null) {
			ret = false;
		} else if (anim.skeletonDataAsset == null) {
			ret = false;
		}
		return ret;
	}
	/// <summary>
	/// Idle overload for types that also carry a special state. Only `Pineapple` is handled here,
	/// and the two-argument `Idle` has no `Pineapple` case, so pineapples must be animated through
	/// this overload.
	/// </summary>
	public void Idle (EnemiesType enemyType, int HPState, int specialState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Pineapple:
			{
				// `specialState` 0, 1 and 2 select one of three animation families, and `HPState`
				// 0 to 3 selects idle or a damage level inside it. For example, specialState 1
				// with HPState 2 plays "pine_damage_12". Values outside these ranges play nothing.
				switch (specialState) {
				case 0:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "pine_idle_01", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "pine_damage_01", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "pine_damage_02", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "pine_damage_03", true);
						break;
					}
					break;
					
				case 1:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "pine_idle_02", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "pine_damage_11", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "pine_damage_12", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "pine_damage_13", true);
						break;
					}
					break;
				case 2:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "pine_idle_03", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "pine_damage_21", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "pine_damage_22", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "pine_damage_23", true);
						break;
					}
					break;
					
				}
			}
			break;
		}
	}

	/// <summary>
	/// Loops the resting animation for the given type. For most types it also reflects damage
	/// through `HPState`: 0 is the idle clip, and 1, 2 and 3 are the three damage clips of the same
	/// family. An `HPState` outside 0 to 3 leaves the previous animation playing.
	/// </summary>
	public void Idle (EnemiesType enemyType, int HPState)
	{
		if (!CheckAnimData ()) {
			return;
		}		
		switch (enemyType) {
		case EnemiesType.Apple:
		case EnemiesType.Peach:
		case EnemiesType.Pear:
		case EnemiesType.TutorialApple1:
			// Apple, Peach, Pear and `TutorialApple1` share the apple clips, so they look the same
			// here. Any visual difference would have to come from the skin set by `SetSkin`.
			switch (HPState) {
			case 0:
				
				anim.state.SetAnimation (0, "apple_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_damage_03", true);
				break;
			}
			break;
		// These two types get exactly the same clips as the apple group above, even though they
		// are a separate case group.
		case EnemiesType.TutorialApple2:
		case EnemiesType.AppleHard:
			switch (HPState) {
			case 0:
				
				anim.state.SetAnimation (0, "apple_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_damage_03", true);
				break;
			}
			break;
	

		case EnemiesType.Orange:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "manda_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "manda_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "manda_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "manda_damage_03", true);
				break;
			}
			break;
		case EnemiesType.Strawberry:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "straw_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "straw_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "straw_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "straw_damage_03", true);
				break;
			}
			break;
		case EnemiesType.Watermelon:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "water_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "water_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "water_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "water_damage_03", true);
				break;
			}
			break;
		// Plain `Grape` ignores `HPState` and always loops the idle clip. `GrapeEgg` below uses
		// the full idle-and-damage set.
		case EnemiesType.Grape:
			anim.state.SetAnimation (0, "grape_idle", true);
			break;
		case EnemiesType.GrapeEgg:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "grape_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "grape_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "grape_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "grape_damage_03", true);
				break;
			}
			break;
		case EnemiesType.DragonFruit:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "dragon_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "dragon_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "dragon_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "dragon_damage_03", true);
				break;
			}
			break;
		case EnemiesType.Banana:
			anim.state.SetAnimation (0, "banana_idle", true);
			break;
		// Kiwano's idle is played once rather than looped. After it ends, the track holds its last
		// pose until another animation is set.
		case EnemiesType.Kiwano:
			anim.state.SetAnimation (0, "kiwano_01_idle", false);
			break;
				
			
		// All five golden types share one idle clip and ignore `HPState`. The big golden apple has
		// its own clip.
		case EnemiesType.GoldenApple:
		case EnemiesType.GoldenOrange:
		case EnemiesType.GoldenPineapple:
		case EnemiesType.GoldenStrawberry:
		case EnemiesType.GoldenWatermelon:
			anim.state.SetAnimation (0, "apple_gold_idle", true);
			break;
		case EnemiesType.GoldenAppleBig:
			anim.state.SetAnimation (0, "apple_BigGold_idle", true);
			break;
				
		case EnemiesType.StarFruit:
			anim.state.SetAnimation (0, "star_idle", true);
			break;
					
		// Bosses follow the same 0 to 3 mapping as regular enemies, with boss-specific clip names
		// for each damage level.
		case EnemiesType.BossApple:

			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossOrange:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "manda_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "manda_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "manda_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "manda_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossPineapple:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pine_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "pine_boss_damge_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "pine_boss_damge_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "pine_boss_damge_03", true);
				break;
			}
			break;
		case EnemiesType.BossStrawberry:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "straw_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "straw_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "straw_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "straw_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossWatermelon:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "water_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "water_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "water_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "water_boss_damage_03", true);
				break;
			}
			break;
		// The hard apple boss reuses the regular apple boss clips for every HP state.
		case EnemiesType.BossAppleHard:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossPear:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pear_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "pear_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "pear_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "pear_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossDragonFruit:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "dragon_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "dragon_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "dragon_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "dragon_boss_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossGrape:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "grape_boss_idle", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "grape_boss_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "grape_boss_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "grape_boss_damage_03", true);
				break;
			}
			break;
		// Drop-ship variants ignore `HPState` and always loop their family's base idle clip.
		case EnemiesType.DropShipApple:
			anim.state.SetAnimation (0, "apple_idle", true);
			break;
		case EnemiesType.DropShipOrange:
			anim.state.SetAnimation (0, "manda_idle", true);
			break;
		case EnemiesType.DropShipPineapple:
			anim.state.SetAnimation (0, "pine_idle", true);
			break;
		case EnemiesType.DropShipStrawberry:
			anim.state.SetAnimation (0, "straw_idle", true);
			break;
		case EnemiesType.DropShipWatermelon:
			anim.state.SetAnimation (0, "water_idle", true);
			break;
		case EnemiesType.Rock:
			{
				// `Rock` has no per-rock type of its own. The variant is read from the
				// `Enemies_Rock` component on the parent transform, so this object must be
				// parented under such a component when `Idle` runs with `Rock`.
				Enemies_Rock rockTemp = transform.parent.GetComponent<Enemies_Rock> ();
				// `RockIndex` 0, 1 and 2 pick the stone_01, stone_02 and stone_03 clip sets.
				// Inside each set, `HPState` picks idle or damage level, so RockIndex 2 with
				// HPState 1 plays "stone_03_damage_01". Other indices play nothing.
				switch (rockTemp.RockIndex) {
				case 0:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "stone_01_idle", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "stone_01_damage_01", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "stone_01_damage_02", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "stone_01_damage_03", true);
						break;
					}
					break;
				case 1:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "stone_02_idle", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "stone_02_damage_01", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "stone_02_damage_02", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "stone_02_damage_03", true);
						break;
					}
					break;
				case 2:
					switch (HPState) {
					case 0:
						anim.state.SetAnimation (0, "stone_03_idle", true);
						break;
					case 1:
						anim.state.SetAnimation (0, "stone_03_damage_01", true);
						break;
					case 2:
						anim.state.SetAnimation (0, "stone_03_damage_02", true);
						break;
					case 3:
						anim.state.SetAnimation (0, "stone_03_damage_03", true);
						break;
					}
					break;
				}
			}
			break;
		// `TutorialApple0` uses a dedicated looping clip and does not react to `HPState`.
		case EnemiesType.TutorialApple0:
			anim.state.SetAnimation (0, "dummy_apple_A", true);
			break;
		}
	}
	/// <summary>
	/// Plays the frozen animation for a type. Most of these clips run once (loop false) and then
	/// hold on their final frame. Regular enemies use one clip regardless of `HPState`, while
	/// bosses select a frozen clip per damage level.
	/// </summary>
	public void Iced (EnemiesType enemyType, int HPState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Apple:
		case EnemiesType.Peach:
		case EnemiesType.Pear:
		case EnemiesType.TutorialApple1:
			anim.state.SetAnimation (0, "apple_ice", false);
			break;
		
		case EnemiesType.Orange:
			anim.state.SetAnimation (0, "manda_ice", false);
			break;
		case EnemiesType.Strawberry:
			anim.state.SetAnimation (0, "straw_ice", false);
			break;
		case EnemiesType.Watermelon:
			anim.state.SetAnimation (0, "water_ice", false);
			break;
		case EnemiesType.Grape:
			anim.state.SetAnimation (0, "grape_ice", false);
			break;
		case EnemiesType.GrapeEgg:
			anim.state.SetAnimation (0, "grape_ice", false);
			break;
		case EnemiesType.DragonFruit:
			anim.state.SetAnimation (0, "dragon_ice", false);
			break;
		case EnemiesType.Banana:
			anim.state.SetAnimation (0, "banana_ice", false);
			break;
		case EnemiesType.Kiwano:
			anim.state.SetAnimation (0, "kiwano_ice", false);
			break;
			
		case EnemiesType.TutorialApple2:
		case EnemiesType.AppleHard:
			anim.state.SetAnimation (0, "apple_ice", false);
			break;
				
					
		case EnemiesType.StarFruit:
			anim.state.SetAnimation (0, "star_ice", false);
			break;
			
		case EnemiesType.GoldenApple:
		case EnemiesType.GoldenOrange:
		case EnemiesType.GoldenPineapple:
		case EnemiesType.GoldenStrawberry:
		case EnemiesType.GoldenWatermelon:
			anim.state.SetAnimation (0, "apple_ice", false);
			break;
				
		case EnemiesType.GoldenAppleBig:
			anim.state.SetAnimation (0, "apple_BigGold_ice", true);
			break;

		// For bosses, `HPState` 0 to 3 selects the plain ice clip or one of three damaged ice
		// clips, so a frozen boss still shows its damage level.
		case EnemiesType.BossApple:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossOrange:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "manda_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "manda_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "manda_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "manda_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossPineapple:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pine_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "pine_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "pine_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "pine_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossStrawberry:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "straw_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "straw_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "straw_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "straw_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossWatermelon:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "water_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "water_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "water_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "water_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossAppleHard:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossPear:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pear_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "pear_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "pear_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "pear_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossDragonFruit:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "dragon_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "dragon_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "dragon_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "dragon_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.BossGrape:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "grape_boss_ice", false);
				break;
			case 1:
				anim.state.SetAnimation (0, "grape_boss_ice_damage_01", false);
				break;
			case 2:
				anim.state.SetAnimation (0, "grape_boss_ice_damage_02", false);
				break;
			case 3:
				anim.state.SetAnimation (0, "grape_boss_ice_damage_03", false);
				break;
			}
			break;
		case EnemiesType.DropShipApple:
			anim.state.SetAnimation (0, "apple_ice", false);
			break;
		case EnemiesType.DropShipOrange:
			anim.state.SetAnimation (0, "manda_ice", false);
			break;
		case EnemiesType.DropShipStrawberry:
			anim.state.SetAnimation (0, "straw_ice", false);
			break;
		case EnemiesType.DropShipPineapple:
			anim.state.SetAnimation (0, "pine_ice", false);
			break;
		case EnemiesType.DropShipWatermelon:
			anim.state.SetAnimation (0, "water_ice", false);
			break;
		// Every rock uses the stone_01 ice clip, whatever `RockIndex` the parent holds. Unlike
		// `Idle`, this method does not read the parent component.
		case EnemiesType.Rock:
			anim.state.SetAnimation (0, "stone_01_ice", false);
			break;
		}
	}
	/// <summary>
	/// Pineapple counterpart of `Iced`, required because the two-argument overload has no
	/// `Pineapple` case.
	/// </summary>
	public void Iced (EnemiesType enemyType, int HPState, int specialState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Pineapple:
			{
				// All three special states currently map to the same clip, and `HPState` is not
				// read. Any other special state leaves the animation unchanged.
				switch (specialState) {
				case 0:
					anim.state.SetAnimation (0, "pine_ice", false);
					break;
				case 1:
					anim.state.SetAnimation (0, "pine_ice", false);
					break;
				case 2:
					anim.state.SetAnimation (0, "pine_ice", false);
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Plays the stun animation on a loop, so it continues until another method replaces it.
	/// Regular enemies ignore `HPState`, and bosses pick a stun clip per damage level.
	/// </summary>
	public void Stunned (EnemiesType enemyType, int HPState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Apple:
		case EnemiesType.Peach:
		case EnemiesType.Pear:
		case EnemiesType.TutorialApple1:
			anim.state.SetAnimation (0, "apple_stun", true);
			break;
		
		case EnemiesType.Orange:
			anim.state.SetAnimation (0, "manda_stun", true);
			break;
		case EnemiesType.Strawberry:
			anim.state.SetAnimation (0, "straw_stun", true);
			break;
		case EnemiesType.Watermelon:
			anim.state.SetAnimation (0, "water_stun", true);
			break;
		case EnemiesType.Grape:
			anim.state.SetAnimation (0, "grape_stun", true);
			break;
		case EnemiesType.GrapeEgg:
			anim.state.SetAnimation (0, "grape_stun", true);
			break;
		case EnemiesType.DragonFruit:
			anim.state.SetAnimation (0, "dragon_stun", true);
			break;
		case EnemiesType.Banana:
			anim.state.SetAnimation (0, "banana_stun", true);
			break;
		case EnemiesType.Kiwano:
			anim.state.SetAnimation (0, "kiwano_stun", true);
			break;
		case EnemiesType.TutorialApple2:
		case EnemiesType.AppleHard:
			anim.state.SetAnimation (0, "apple_stun", true);
			break;
		case EnemiesType.StarFruit:
			anim.state.SetAnimation (0, "star_stun", true);
			break;
			
		// All five golden types share one stun clip. `GoldenAppleBig` has its own.
		case EnemiesType.GoldenApple:
		case EnemiesType.GoldenOrange:
		case EnemiesType.GoldenPineapple:
		case EnemiesType.GoldenStrawberry:
		case EnemiesType.GoldenWatermelon:
			anim.state.SetAnimation (0, "apple_gold_stun", true);
			break;
		
		case EnemiesType.GoldenAppleBig:
			anim.state.SetAnimation (0, "apple_BigGold_stun", true);
			break;
			
		// Boss stun follows the 0 to 3 mapping: plain stun first, then the three damaged stun
		// clips.
		case EnemiesType.BossApple:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossOrange:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "manda_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "manda_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "manda_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "manda_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossPineapple:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pine_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "pine_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "pine_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "pine_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossStrawberry:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "straw_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "straw_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "straw_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "straw_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossWatermelon:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "water_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "water_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "water_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "water_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossAppleHard:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "apple_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "apple_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossPear:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "pear_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "pear_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "pear_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "pear_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossDragonFruit:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "dragon_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "dragon_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "dragon_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "dragon_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.BossGrape:
			switch (HPState) {
			case 0:
				anim.state.SetAnimation (0, "grape_boss_stun", true);
				break;
			case 1:
				anim.state.SetAnimation (0, "grape_boss_stun_damage_01", true);
				break;
			case 2:
				anim.state.SetAnimation (0, "grape_boss_stun_damage_02", true);
				break;
			case 3:
				anim.state.SetAnimation (0, "grape_boss_stun_damage_03", true);
				break;
			}
			break;
		case EnemiesType.DropShipApple:
			anim.state.SetAnimation (0, "apple_stun", true);
			break;
		case EnemiesType.DropShipOrange:
			anim.state.SetAnimation (0, "manda_stun", true);
			break;
		case EnemiesType.DropShipStrawberry:
			anim.state.SetAnimation (0, "straw_stun", true);
			break;
		case EnemiesType.DropShipPineapple:
			anim.state.SetAnimation (0, "pine_stun", true);
			break;
		case EnemiesType.DropShipWatermelon:
			anim.state.SetAnimation (0, "water_stun", true);
			break;
		}
	}
	/// <summary>
	/// Pineapple counterpart of `Stunned`. Special states 0, 1 and 2 all loop the same stun clip,
	/// `HPState` is unused, and other values do nothing.
	/// </summary>
	public void Stunned (EnemiesType enemyType, int HPState, int specialState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Pineapple:
			{
				switch (specialState) {
				case 0:
					anim.state.SetAnimation (0, "pine_stun", true);
					break;
				case 1:
					anim.state.SetAnimation (0, "pine_stun", true);
					break;
				case 2:
					anim.state.SetAnimation (0, "pine_stun", true);
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Plays the one-shot explosion clip for a type. There is no `HPState` parameter, so bosses
	/// explode the same way at any damage level. Callers that need to wait for the clip can read
	/// `GetAnimEndTime` right after this call.
	/// </summary>
	public void Die (EnemiesType enemyType)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Apple:
		case EnemiesType.Peach:
		case EnemiesType.Pear:
		case EnemiesType.TutorialApple1:
			anim.state.SetAnimation (0, "apple_explosion", false);
			break;
		
		case EnemiesType.Orange:
			anim.state.SetAnimation (0, "manda_explosion", false);
			break;
		case EnemiesType.Strawberry:
			anim.state.SetAnimation (0, "straw_explosion", false);
			break;
		case EnemiesType.Watermelon:
			anim.state.SetAnimation (0, "water_explosion", false);
			break;
		case EnemiesType.Grape:
			anim.state.SetAnimation (0, "grape_explosion", false);
			break;
		case EnemiesType.GrapeEgg:
			anim.state.SetAnimation (0, "grape_explosion", false);
			break;
		case EnemiesType.DragonFruit:
			anim.state.SetAnimation (0, "dragon_explosion", false);
			break;
		case EnemiesType.Banana:
			anim.state.SetAnimation (0, "banana_explosion", false);
			break;
		case EnemiesType.Kiwano:
			anim.state.SetAnimation (0, "kiwano_explosion_01", false);
			break;
		case EnemiesType.TutorialApple2:
		case EnemiesType.AppleHard:
			anim.state.SetAnimation (0, "apple_explosion", false);
			break;
		case EnemiesType.StarFruit:
			anim.state.SetAnimation (0, "star_explosion", false);
			break;
		case EnemiesType.GoldenApple:
		case EnemiesType.GoldenOrange:
		case EnemiesType.GoldenPineapple:
		case EnemiesType.GoldenStrawberry:
		case EnemiesType.GoldenWatermelon:
			anim.state.SetAnimation (0, "apple_gold_explosion", false);
			break;
		case EnemiesType.GoldenAppleBig:
			anim.state.SetAnimation (0, "apple_BigGold__explosion", false);
			break;
			
		// Each boss has a single explosion clip. The hard apple boss shares the apple boss clip.
		case EnemiesType.BossApple:
			anim.state.SetAnimation (0, "apple_boss_explosion", false);
			break;
		case EnemiesType.BossOrange:
			anim.state.SetAnimation (0, "manda_boss_explosion", false);
			break;
		case EnemiesType.BossPineapple:
			anim.state.SetAnimation (0, "pine_boss_explosion", false);
			break;
		case EnemiesType.BossStrawberry:
			anim.state.SetAnimation (0, "straw_boss_explosion", false);
			break;
		case EnemiesType.BossWatermelon:
			anim.state.SetAnimation (0, "water_boss_explosion", false);
			break;
		case EnemiesType.BossAppleHard:
			anim.state.SetAnimation (0, "apple_boss_explosion", false);
			break;
		case EnemiesType.BossPear:
			anim.state.SetAnimation (0, "pear_boss_explosion", false);
			break;
		case EnemiesType.BossDragonFruit:
			anim.state.SetAnimation (0, "dragon_boss_explosion", false);
			break;
		case EnemiesType.BossGrape:
			anim.state.SetAnimation (0, "grape_boss_explosion", false);
			break;
		case EnemiesType.DropShipApple:
			anim.state.SetAnimation (0, "apple_explosion", false);
			break;
		case EnemiesType.DropShipOrange:
			anim.state.SetAnimation (0, "manda_explosion", false);
			break;
		case EnemiesType.DropShipStrawberry:
			anim.state.SetAnimation (0, "straw_explosion", false);
			break;
		case EnemiesType.DropShipPineapple:
			anim.state.SetAnimation (0, "pine_explosion", false);
			break;
		case EnemiesType.DropShipWatermelon:
			anim.state.SetAnimation (0, "water_explosion", false);
			break;
		case EnemiesType.TutorialApple0:
			anim.state.SetAnimation (0, "dummy_apple_explosion_A", false);
			break;
		}
	}
	/// <summary>
	/// Pineapple counterpart of `Die`. Special states 0 to 2 play the same explosion, and any other
	/// value plays nothing.
	/// </summary>
	public void Die (EnemiesType enemyType, int specialState)
	{
		if (!CheckAnimData ()) {
			return;
		}
		switch (enemyType) {
		case EnemiesType.Pineapple:
			{
				switch (specialState) {
				case 0:
					anim.state.SetAnimation (0, "pine_explosion", false);
					break;
				case 1:
					anim.state.SetAnimation (0, "pine_explosion", false);
					break;
				case 2:
					anim.state.SetAnimation (0, "pine_explosion", false);
					break;
				}
			}
			break;
		}
	}
	/// <summary>
	/// Plays an arbitrary clip by name on track 0, replacing whatever was there. The name is not
	/// checked against the lookup tables used by the other methods, so it must exist in the
	/// skeleton data.
	/// </summary>
	public void CustomAnim (string AnimName, bool Loop)
	{
		if (!CheckAnimData ()) {
			return;
		}
		anim.state.SetAnimation (0, AnimName, Loop);
	}
	/// <summary>
	/// Returns the end time of the entry currently on track 0, as reported by Spine. It returns 0
	/// when the component or data asset is missing, or when the track is empty.
	/// </summary>
	public float GetAnimEndTime ()
	{
		if (!CheckAnimData ()) {
			return 0f;
		}
		// Reads `GetCurrent(0)` before using it, because the track can be empty after a one-shot
		// clip has finished and been cleared.
		if (anim != null && anim.state.GetCurrent (0) != null) {
			return anim.state.GetCurrent (0).EndTime;			
		}
		return 0f;
	}
	/// <summary>
	/// Plays the dragon fruit shooting clip matching its damage level, then queues the matching
	/// looping idle or damage clip behind it, so the enemy returns to its resting pose without
	/// another call. Every other type is ignored, and there is no `CheckAnimData` guard here.
	/// </summary>
	public void FireMissile (EnemiesType enemyType, int HPState)
	{
		switch (enemyType) {
		case EnemiesType.DragonFruit:
			{
					
				// Passed as the delay argument of Spine's `AddAnimation` for the queued looping
				// clip. All four HP states use the same value.
				float delay = 0.5f;
				// The shoot and follow-up clips stay paired by HP level. For example, HPState 2
				// plays "dragon_shoot_damage_02" once and then loops "dragon_damage_02". An
				// `HPState` outside 0 to 3 neither plays nor queues anything.
				switch (HPState) {
				case 0:
					anim.state.SetAnimation (0, "dragon_shoot", false);
					anim.state.AddAnimation (0, "dragon_idle", true, delay);
					break;
				case 1:
					anim.state.SetAnimation (0, "dragon_shoot_damage_01", false);
					anim.state.AddAnimation (0, "dragon_damage_01", true, delay);
					break;
				case 2:
					anim.state.SetAnimation (0, "dragon_shoot_damage_02", false);
					anim.state.AddAnimation (0, "dragon_damage_02", true, delay);
					break;
				case 3:
					anim.state.SetAnimation (0, "dragon_shoot_damage_03", false);
					anim.state.AddAnimation (0, "dragon_damage_03", true, delay);
					break;
				}
					
			}
			break;
		}
	}
}
