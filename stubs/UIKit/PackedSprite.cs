// Stand-in for the EZ GUI PackedSprite: keeps colour, size, hidden state and the animation played; no drawing.
public class PackedSprite : UIAnimSpriteBase
{
}
