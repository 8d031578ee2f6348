/// <summary>
/// A quest type with one shared, static Empty instance.
/// </summary>
public class Quest
{
    public static readonly Quest Empty = new Quest();
}
