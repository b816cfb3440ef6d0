/// <summary>
/// Static Create method takes no input and has an empty body.
/// </summary>
public class ItemWinObject
{
    public static void Create()
    {
    }
}
