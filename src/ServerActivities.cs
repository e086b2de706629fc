/// <summary>
/// Uses ServerDefaultMessage's Parse and Response_MSG, which only log the cmdid.
/// </summary>
public class ServerActivities : ServerDefaultMessage { }
