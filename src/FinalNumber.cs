/*
 * Keeps a random number of up to five digits, saved under FinalNumber so it stays the same across
 * sessions. Single digits of it are handed out by position, with each NPC type mapped to a
 * position set in the inspector.
 */
using UnityEngine;

public class FinalNumber : MonoBehaviour 
{
	public int burrowerNumberInOrder;
	public int seedlingNumberInOrder;
	public int slugNumberInOrder;
	public int birdNumberInOrder;
	public int yetiNumberInOrder;

	private int finalNumber;

	public static FinalNumber Instance;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start() 
	{
		int storedNumber = SaveMgr.Instance.GetInt( "FinalNumber", -1 );

		// -1 means nothing is saved yet, so the number is drawn once and then stored for later
		// runs.
		if( storedNumber == -1 )
		{
			// Range's upper bound 10^5 is left out, so the value is in 0..99999, at most five digits.
			storedNumber = Random.Range(0,(int)Mathf.Pow(10,5));
			SaveMgr.Instance.SetInt( "FinalNumber", storedNumber );
		}

		finalNumber = storedNumber;
	}

	public int getDigit( int index )
	{
		// Positions count from the ones digit and negative ones act as 0; for 40721, index 2
		// divides by 100 to get 407 and returns 7.
		int num = finalNumber / (int)Mathf.Pow( 10, Mathf.Max( 0, index ) );
		return num % 10;
	}

	public int getDigit( NPCType npcType )
	{
		switch( npcType )
		{
			case NPCType.kBurrower: return getDigit( burrowerNumberInOrder );
			case NPCType.kSeedling: return getDigit( seedlingNumberInOrder );
			case NPCType.kNester: 	return getDigit( birdNumberInOrder );
			case NPCType.kYeti: 	return getDigit( yetiNumberInOrder );
			case NPCType.kSlug:		return getDigit( slugNumberInOrder );
			default: return 0;
		}
	}

	public int getFullNumber()
	{
		return finalNumber;
	}

}
