namespace ZalneVio.Backend.Shared.Models;

/// <summary>
/// Names an organisation by its numeric id, its string identifier, or both.
/// </summary>
public class IdAndIdentifier
{
    public int? ID { get; set; }
    public string? Identifier { get; set; }

    public IdAndIdentifier() { }
    public IdAndIdentifier(int? id) { ID = id; }
    public IdAndIdentifier(string identifier) { Identifier = identifier; }
    public IdAndIdentifier(int? id, string identifier)
    {
        ID = id;
        Identifier = identifier;
    }

    /// <summary>
    /// "7_", "_camping-x" or "7_camping-x": distinct per organisation and per form, used in cache keys.
    /// </summary>
    public override string ToString() => $"{ID}_{Identifier}";
}
