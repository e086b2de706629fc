/// <summary>
/// Adds nothing to ServerDefaultMessage, so the client only logs this reply's cmdid.
/// </summary>
public class ServerSignInMessage : ServerDefaultMessage { }
