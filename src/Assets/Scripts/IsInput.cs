/// <summary>
/// Parameterless delegate returning a bool, suited to polling a condition.
/// </summary>
public delegate bool IsInput();
