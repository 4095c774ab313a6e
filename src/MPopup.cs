/// <summary>
/// Adds no members to MScene; MFinish derives from it and gets MScene's behavior unchanged.
/// </summary>
public class MPopup : MScene
{
}
