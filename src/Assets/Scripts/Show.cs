/// <summary>
/// Parameterless delegate with no return value, usable for any void callback.
/// </summary>
public delegate void Show();
