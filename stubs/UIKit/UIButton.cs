// Stand-in for the EZ GUI UIButton: keeps its label, colour and size, and a tap calls
// methodToInvoke on scriptWithMethodToInvoke (see UIButtonBase); no drawing.
public class UIButton : UIButtonBase
{
}
