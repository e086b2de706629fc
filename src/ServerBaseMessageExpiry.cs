/// <summary>
/// Overrides nothing, so this reply is only logged through ServerDefaultMessage's methods.
/// </summary>
public class ServerBaseMessageExpiry : ServerDefaultMessage { }
