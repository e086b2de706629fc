/// <summary>
/// Takes ServerDefaultMessage's handling unchanged; the reply's cmdid goes to the log only.
/// </summary>
public class ServerExchangeConfirmMessage : ServerDefaultMessage { }
