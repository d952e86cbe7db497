using UnityEngine;

/// <summary>
/// The damage number shown where the earth was hit: it rises for a second and goes.
/// </summary>
public class TextDamage : MonoBehaviour
{
	public SpriteText	Lbl_Damage;
	public float		LifeTime	= 1.0f;
	public float		MovingSpeed	= 100f;
	
	public void Init(string TmpText)
	{
		Lbl_Damage.Text = TmpText;
		Destroy(gameObject, LifeTime);
	}
	
	void Update()
	{
		transform.Translate(Vector3.up * MovingSpeed * Mng_Resolution.UIScreenRate * Time.deltaTime);
	}
}
