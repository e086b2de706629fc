/// <summary>
/// Overrides nothing; the inherited methods log the reply's cmdid and change nothing.
/// </summary>
public class ServerPowerFree : ServerDefaultMessage { }
