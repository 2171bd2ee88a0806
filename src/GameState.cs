/*
 * Shared enums for map mode, marker kinds, NPC kinds, player actions, player types, sound effects
 * and menu tabs, plus a struct pairing a scene name with a load position and a player start
 * position.
 */
using UnityEngine;

public enum MapMode
{
	kView,
    kTeleport
}

public enum MarkerType
{
    kCheckpoint,
    kPage
}

public enum NPCType
{
    kBurrower,
    kSeedling,
    kNester,
    kYeti,
    kSlug
}

public enum PlayerAction
{
	kBoost = 0,
	kMagnetStart,
	kMagnetEnd,
    kJump,
	kWalkStart,
	kWalkEnd,
	kStartThrow,
	kAim,
	kEndThrow,
	kGetOn,
	kGetOff,
    kFootstep,
    kHoverStart,
    kHoverEnd
}

public enum PlayerType
{ 
	kBrain,
	kBall,
    kBoth
}

public enum Sfx
{ 
	kWallBreak,
	kPageCollected,
	kPowerupCollected
} 

public enum Tab
{ 
	kMap,
	kData,
	kPages,
	kOptions
}

/// <summary>
/// Being serializable lets Unity store and edit these fields wherever the struct is a field of a
/// serialized component.
/// </summary>
[System.Serializable]
public struct TransitionInfo
{
    public string sceneName;
    public Transform sceneLoadPos;
    public Transform playerStartPos;
}
