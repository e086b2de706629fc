/// <summary>
/// Relies on ServerDefaultMessage's Parse and Response_MSG, which only write the cmdid.
/// </summary>
public class ServerGamblingOver : ServerDefaultMessage { }
