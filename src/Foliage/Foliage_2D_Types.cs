/*
 * Option enums for 2D foliage: how the mesh bends, how pieces overlap, whether the path is linear
 * or smooth, and whether the pattern is random or consecutive.
 */
namespace Foliage
{
	public enum Foliage2D_MeshBending
	{
		Simple,
		Smart
	}
	
	public enum Foliage2D_OverlappingType
	{
		Fixed,
		Random
	}
	
	public enum Foliage2D_PathType
	{
		Linear,
		Smooth
	}
	
	public enum Foliage2D_Pattern
	{
		Random,
		Consecutive
	}
}
