/// <summary>
/// Plain class, not a MonoBehaviour, with no members at all.
/// </summary>
public class ItemWinHolder
{
}
