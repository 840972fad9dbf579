/*
 * Holds game-wide state as static fields that every script can reach, including the menu state,
 * current level, level flags, remaining targets and player health.
 */
using UnityEngine;

public static class GlobalGameHandler
{
	
	public enum GameState
	{
		GameOnMainMenu,
		GameOnLevelSelection,
		GameOnExit,
		GameStart,
		
		
	}
	
	
	public static GameState gameState;
	public static int LevelNo;
	public static float LevelTime;
	public static bool LevelSuccessFlag;
	public static bool LevelOverFlag;
	public static bool LevelTimesUpFlag;
	public static bool LevelPauseFlag;
	/// <summary>
	/// EnemyHealthController lowers this by one per dead enemy, and level success is set only when
	/// it is 0.
	/// </summary>
	public static int LevelTargetCount;
	public static int TotalEnemy;
	
	
	public static bool PlayerLastBullet=false;
	public static bool enemyLastBullet=false;
	public static bool isRobot = false;
	/*
		Level1:8
		Level2:15
		Level3:20
		Level4:30
		Level5:8
		Level6:100
		level7:100
		level8:100
		level9:100
		level10:100 
	*/
	public static int []TotalBulletArray=new int[]{8,15,20,30,8,100,100,100,100,100};
	public static int PlayerBullet;
	/// <summary>
	/// Player health pool, which MoveBulletEnemy lowers by an amount that depends on LevelNo.
	/// </summary>
	public static float damage_player=100;
}
