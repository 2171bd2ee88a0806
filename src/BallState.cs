/// <summary>
/// Two states a ball can be in, with Normal as the zero default.
/// </summary>
public enum BallState
{ 
	Normal = 0,
    Magnetized
}
