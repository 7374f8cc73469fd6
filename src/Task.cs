/// <summary>
/// A void callback type with no parameters, so any argumentless method can be assigned to it.
/// </summary>
public delegate void Task();
