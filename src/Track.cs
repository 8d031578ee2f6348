/// <summary>
/// A track; DatabaseId is its id on the web service, filled once known, and Found tells whether
/// the service has it.
/// </summary>
public class Track
{
    public string DatabaseId;
    public bool Found;
}
