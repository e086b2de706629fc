/// <summary>
/// Takes all of ServerDefaultMessage's handling, so its reply's cmdid is only logged.
/// </summary>
public class SendPlayerLeveInfo : ServerDefaultMessage { }
