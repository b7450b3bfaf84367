/// <summary>
/// Callback delegate types: one without parameters, one taking a float.
/// </summary>
public delegate void ED_Void();

public delegate void ED_Void_F(float f);
