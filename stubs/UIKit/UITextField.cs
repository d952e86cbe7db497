// Stand-in for the EZ GUI UITextField: keeps the text typed into it (Text); no drawing, no keyboard.
public class UITextField : UIControlBase
{
}
