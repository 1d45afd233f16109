/*
 * Copies the inspector index and unlock flag into one reused Level instance.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{	
	public int index;
	public bool isUnlock;

	public Level level = new Level();
	
	public Level Info2Level()
	{
		level.index = index;
		level.isUnlock = isUnlock;
		
		return level;
	}
}
