/// <summary>
/// Uses ServerDefaultMessage's handling as it is: its reply is only logged.
/// </summary>
public class ServerRepleninMessage : ServerDefaultMessage { }
