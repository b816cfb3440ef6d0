using System;

/// <summary>
/// Element of ItemWin.Wininfor; nothing reads it.
/// </summary>
[Serializable]
public class InforWin
{
}
