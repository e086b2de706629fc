/// <summary>
/// Handled as ServerDefaultMessage does, by logging the reply's cmdid and nothing more.
/// </summary>
public class ServerActivitiesConf : ServerDefaultMessage { }
