/// <summary>
/// Adds nothing to ServerDefaultMessage: parsing this reply only logs its cmdid.
/// </summary>
public class SendSignEffect : ServerDefaultMessage { }
