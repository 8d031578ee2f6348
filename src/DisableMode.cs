/// <summary>
/// What a pool turns off for a pooled object: the whole GameObject or only its script.
/// </summary>
enum DisableMode
{
    GameObject,
    Script
}
