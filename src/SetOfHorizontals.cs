/// <summary>
/// A wave of sideways lines (see WaveOfHorizontal) that start together.
/// </summary>
[System.Serializable]
public class SetOfHorizontals : WaveBase
{
	public WaveOfHorizontal[] waves = new WaveOfHorizontal[0];

	public SetOfHorizontals()
	{
	}

	/// <summary>
	/// A copy of the set; it shares its lines with the original.
	/// </summary>
	public SetOfHorizontals(SetOfHorizontals wave) : base(wave)
	{
	}
}
