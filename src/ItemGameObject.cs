/// <summary>
/// Static-only class whose Create method takes no arguments and does nothing.
/// </summary>
public class ItemGameObject
{
    public static void Create()
    {
    }
}
