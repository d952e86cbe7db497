/*
 * Shows a fruit enemy's stats in the dictionary. The index picks the sprite frame and, through
 * GetEnemiesType, the enemy type. Life, speed and damage are then read at curLevel. Life is scaled
 * by 40 and damage by 100 for display, and any value at zero or below shows "UIALittle". The
 * sprite is drawn black when the fruit has not been found. Title and note on the parent box use
 * the index as corrected by MessageBox_Dictionary.IndexFixForFruit.
 */
using UnityEngine;

public class MiniDictionary_Fruit : MonoBehaviour
{
	public PackedSprite Ps_Fruits;
	public SpriteText Fnt_Energy;
	public SpriteText Fnt_Speed;
	public SpriteText Fnt_Damage;

	public void DictionaryInfo(int index, bool isFind, int curLevel)
	{
		float life = 0;
		float speed = 0;
		float dmge = 0;

		// The sprite frame uses the raw index, not the corrected one.
		Ps_Fruits.PlayAnim(index);
		EnemiesType eType = GetEnemiesType(index);
		life = CVEnemiesAbilities.GetEnemyLife(0, eType, curLevel);
		speed = CVEnemiesAbilities.GetEnemySpeed(0, eType, curLevel);
		dmge = CVEnemiesAbilities.GetEnemyDamage(0, eType, curLevel);

		// For example, a life of 0.5 shows 20 and a damage of 0.03 shows 3.
		life *= 40f;
		dmge *= 100;

		if (isFind == true)
		{
			Ps_Fruits.Color = Color.white;
		}
		else
		{
			Ps_Fruits.Color = Color.black;
		}

		// 에너지 표시
		if (life > 0)
		{
			Fnt_Energy.Text = life.ToString();
		}
		else
		{
			Fnt_Energy.Text = Localization.instance.Get("UIALittle");
		}

		// 스피드 표시
		if (speed > 0)
		{
			Fnt_Speed.Text = speed.ToString();
		}
		else
		{
			Fnt_Speed.Text = Localization.instance.Get("UIALittle");
		}

		// 데미지 표시
		if (dmge > 0)
		{
			Fnt_Damage.Text = dmge.ToString();
		}
		else
		{
			Fnt_Damage.Text = Localization.instance.Get("UIALittle");
		}

		// Update MiniBox's Fruit Title & Note
		MiniBox_Dictionary mbdPopUp = transform.parent.GetComponent<MiniBox_Dictionary>();
		if (mbdPopUp != null)
		{
			MessageBox_Dictionary mbd = FindObjectOfType(typeof(MessageBox_Dictionary)) as MessageBox_Dictionary;
			if (mbd != null)
			{
				// Stats use the raw index while title and note use the corrected one, so both
				// mappings must stay in step.
				int fixIndex = mbd.IndexFixForFruit(index);
				mbdPopUp.SetTitle(CV.Dictionary.FRUIT, fixIndex);
				mbdPopUp.SetNote(CV.Dictionary.FRUIT, fixIndex);
			}
		}
	}

	/// <summary>
	/// Groups indices in threes per type, in the same order as MiniBox_Dictionary.FruitsMaxLevel,
	/// except that index 0 is TutorialApple0 and 23 is StarFruit. Anything outside 0–64 falls back
	/// to Apple.
	/// </summary>
	EnemiesType GetEnemiesType(int index)
	{
		EnemiesType type = EnemiesType.Apple;

		switch (index)
		{
			case 0:
				type = EnemiesType.TutorialApple0;
				break;
			case 1:
			case 2:
			case 3:
				type = EnemiesType.Apple;
				break;
			case 4:
			case 5:
			case 6:
				type = EnemiesType.AppleHard;
				break;
			case 7:
			case 8:
			case 9:
				type = EnemiesType.Pear;
				break;
			case 10:
			case 11:
			case 12:
				type = EnemiesType.Orange;
				break;
			case 13:
			case 14:
			case 15:
				type = EnemiesType.Strawberry;
				break;
			case 16:
			case 17:
			case 18:
				type = EnemiesType.Pineapple;
				break;
			case 19:
			case 20:
			case 21:
				type = EnemiesType.Watermelon;
				break;
			case 22:
				type = EnemiesType.Banana;
				break;
			case 23:
				type = EnemiesType.StarFruit;
				break;
			case 24:
				type = EnemiesType.DropShipApple;
				break;
			case 25:
				type = EnemiesType.DropShipOrange;
				break;
			case 26:
				type = EnemiesType.DropShipStrawberry;
				break;
			case 27:
				type = EnemiesType.DropShipPineapple;
				break;
			case 28:
				type = EnemiesType.DropShipWatermelon;
				break;
			case 29:
			case 30:
			case 31:
				type = EnemiesType.BossApple;
				break;
			case 32:
			case 33:
			case 34:
				type = EnemiesType.BossPear;
				break;
			case 35:
			case 36:
			case 37:
				type = EnemiesType.BossAppleHard;
				break;
			case 38:
			case 39:
			case 40:
				type = EnemiesType.BossOrange;
				break;
			case 41:
			case 42:
			case 43:
				type = EnemiesType.BossStrawberry;
				break;
			case 44:
			case 45:
			case 46:
				type = EnemiesType.BossPineapple;
				break;
			case 47:
			case 48:
			case 49:
				type = EnemiesType.BossWatermelon;
				break;
			case 50:
			case 51:
			case 52:
				type = EnemiesType.DragonFruit;
				break;
			case 53:
			case 54:
			case 55:
				type = EnemiesType.Grape;
				break;
			case 56:
			case 57:
			case 58:
				type = EnemiesType.GrapeEgg;
				break;
			case 59:
			case 60:
			case 61:
				type = EnemiesType.BossDragonFruit;
				break;
			case 62:
			case 63:
			case 64:
				type = EnemiesType.BossGrape;
				break;
		}

		return type;
	}
}
