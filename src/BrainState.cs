/// <summary>
/// Movement states for the brain: grounded, jumping, falling, on a wall, wall jumping, hovering and
/// riding the ball, with Grounded as zero.
/// </summary>
public enum BrainState
{ 
    Grounded = 0      ,
	Jumping           ,
	Falling           ,
	Wall              ,
	WallJumping       ,
	Hovering,
    OnBall
}
