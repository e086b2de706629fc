/// <summary>
/// Handled by ServerDefaultMessage alone, so the reply leaves only a log line.
/// </summary>
public class ServerMessageTest : ServerDefaultMessage { }
