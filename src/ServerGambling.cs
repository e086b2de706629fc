/// <summary>
/// Adds no members, so parsing or handling the reply just logs its cmdid.
/// </summary>
public class ServerGambling : ServerDefaultMessage { }
