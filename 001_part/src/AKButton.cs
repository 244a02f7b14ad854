/// <summary>
/// A button of GamePlay's; GamePlay only holds one, so it has no members.
/// </summary>
[System.Serializable]
public class AKButton
{
}
