    
/// <summary>
/// Holds a title in English, French and German; languages never read stay null.
/// </summary>
public struct Titles
{
    public string english;
    public string french;
    public string german;
}
