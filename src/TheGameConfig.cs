/*
 * Game-wide tuning values held as static fields on a MonoBehaviour, so code reads them as
 * TheGameConfig.NAME without needing an instance in the scene. Only the two ads IDs are const;
 * every other field is a mutable static, so a change made at runtime is seen by every later
 * reader.
 */
using UnityEngine;

public class TheGameConfig : MonoBehaviour {
	/// <summary>
	/// Being const, these strings are copied into calling code when it compiles, so changing them
	/// needs a rebuild of the callers.
	/// </summary>
	public const string ADS_ID_GAME_ANDROID = "YOUR_ANDROID_GAME_ID";
	public const string ADS_ID_GAME_IOS = "YOUR_IOS_GAME_ID";

	/// <summary>
	/// Has no initializer, so it reads zero until some code assigns it.
	/// </summary>
	public static int GAME_DIFFICULT;
	public static int COIN_PER_WAVE = 20;
	public static float BALLAND_FACTOR_WAVE_3 = .2f;
	public static float BALLAND_FACTOR_WAVE_4 = .1f;

	public static int NUM_LIFE_WHEN_WATCH_VIDEO_REWARD = 10;
	public static int NUM_LIFE_WHEN_BUY_LIFE = 50;
	public static int PRICE_WHEN_BUY_LIFE_AT_GAME_OVER = 10;

	public static int GIFT_COIN_1 = 5;
	public static int GIFT_COIN_2 = 10;
	public static int GIFT_COIN_3 = 15;

	/// <summary>
	/// Three floats rising by 0.1 per step, from 0.5 for EASY to 0.7 for HARD.
	/// </summary>
	public static float GAME_DIFFICULT_EASY = .5f;
	public static float GAME_DIFFICULT_NORMAL = .6f;
	public static float GAME_DIFFICULT_HARD = .7f;

	public static string NAME_WORLD_1 = "GRASS LANDS";
	public static string NAME_WORLD_2 = "DESERT PLACES";
	public static string NAME_WORLD_3 = "NEW LANDS";

	/// <summary>
	/// Each MIN below is no larger than its MAX; keep that ordering when editing these pairs.
	/// </summary>
	public static int NUM_SOLDIER_ENEMY_WAVE_0_MIN = 5;
	public static int NUM_SOLDIER_ENEMY_WAVE_0_MAX = 10;

	public static int NUM_SOLDIER_ENEMY_EVERY_WAVE_MIN = 5;
	public static int NUM_SOLDIER_ENEMY_EVERY_WAVE_MAX = 7;

	public static int NUM_ENEMY_EVERY_WAVE_MIN = 2;
	public static int NUM_ENEMY_EVERY_WAVE_MAX = 5;

	public static int BLOOD_PLAYER = 70;
	public static float SKILL_TIME_FREZZE = 10f;

	public static int HESO_COIN = 5;
	public static float SKILL_TIME_SUPPER_COIN = 20f;

	/// <summary>
	/// Prices rise from 20 for SOLIDER_1 to 100 for ROCKET.
	/// </summary>
	public static int PRICE_PLAYER_OF_SOLIDER_1 = 20;
	public static int PRICE_PLAYER_OF_SOLIDER_2 = 22;
	public static int PRICE_PLAYER_OF_SOLIDER_3 = 25;
	public static int PRICE_PLAYER_OF_CANON = 50;
	public static int PRICE_PLAYER_OF_CANONARIPLANE = 75;
	public static int PRICE_PLAYER_OF_ROCKET = 100;

	public static float DISTANCE_PLAYER_OF_SOLIDER_1 = 2f;
	public static float DISTANCE_PLAYER_OF_SOLIDER_2 = 2f;
	public static float DISTANCE_PLAYER_OF_SOLIDER_3 = 2f;
	public static float DISTANCE_PLAYER_OF_CANON = 3f;
	public static float DISTANCE_PLAYER_OF_CANONARIPLANE = 3f;
	public static float DISTANCE_PLAYER_OF_ROCKET = 3f;

	/// <summary>
	/// Delays grow from 1 for SOLDIER_1 to 2.5, shared by the last three entries.
	/// </summary>
	public static float TIME_DELAY_SHOT_SOLDIER_1 = 1f;
	public static float TIME_DELAY_SHOT_SOLDIER_2 = 1.5f;
	public static float TIME_DELAY_SHOT_SOLDIER_3 = 2f;
	public static float TIME_DELAY_SHOT_CANON = 2.5f;
	public static float TIME_DELAY_SHOT_CANONAIRPLANE = 2.5f;
	public static float TIME_DELAY_SHOT_ROCKET = 2.5f;

	/// <summary>
	/// Each damage table below is indexed LEVEL_1 to LEVEL_7; this one rises by 5 per level, from
	/// 40 to 70.
	/// </summary>
	public static int DAM_SOLDIER_LEVEL_1 = 40;
	public static int DAM_SOLDIER_LEVEL_2 = 45;
	public static int DAM_SOLDIER_LEVEL_3 = 50;
	public static int DAM_SOLDIER_LEVEL_4 = 55;
	public static int DAM_SOLDIER_LEVEL_5 = 60;
	public static int DAM_SOLDIER_LEVEL_6 = 65;
	public static int DAM_SOLDIER_LEVEL_7 = 70;


	/// <summary>
	/// Uneven steps: +7 up to level 4, then +14, +10 and +20.
	/// </summary>
	public static int DAM_SOLDIER_PE_LEVEL_1 = 50;
	public static int DAM_SOLDIER_PE_LEVEL_2 = 57;
	public static int DAM_SOLDIER_PE_LEVEL_3 = 64;
	public static int DAM_SOLDIER_PE_LEVEL_4 = 71;
	public static int DAM_SOLDIER_PE_LEVEL_5 = 85;
	public static int DAM_SOLDIER_PE_LEVEL_6 = 95;
	public static int DAM_SOLDIER_PE_LEVEL_7 = 115;


	public static int DAM_SOLDIER_QU_LEVEL_1 = 70;
	public static int DAM_SOLDIER_QU_LEVEL_2 = 78;
	public static int DAM_SOLDIER_QU_LEVEL_3 = 86;
	public static int DAM_SOLDIER_QU_LEVEL_4 = 100;
	public static int DAM_SOLDIER_QU_LEVEL_5 = 110;
	public static int DAM_SOLDIER_QU_LEVEL_6 = 120;
	public static int DAM_SOLDIER_QU_LEVEL_7 = 130;


	/// <summary>
	/// Steps widen mid-table: +10, +20, then +60 and +60, before +50 and +40.
	/// </summary>
	public static int DAM_CANON_LEVEL_1 = 150;
	public static int DAM_CANON_LEVEL_2 = 160;
	public static int DAM_CANON_LEVEL_3 = 180;
	public static int DAM_CANON_LEVEL_4 = 240;
	public static int DAM_CANON_LEVEL_5 = 300;
	public static int DAM_CANON_LEVEL_6 = 350;
	public static int DAM_CANON_LEVEL_7 = 390;


	public static int DAM_ROCKET_LEVEL_1 = 250;
	public static int DAM_ROCKET_LEVEL_2 = 260;
	public static int DAM_ROCKET_LEVEL_3 = 280;
	public static int DAM_ROCKET_LEVEL_4 = 350;
	public static int DAM_ROCKET_LEVEL_5 = 400;
	public static int DAM_ROCKET_LEVEL_6 = 450;
	public static int DAM_ROCKET_LEVEL_7 = 500;

	/// <summary>
	/// Matches the rocket table at levels 1, 2, 5, 6 and 7 and differs only at 3 and 4.
	/// </summary>
	public static int DAM_CANON_AIRPLANE_LEVEL_1 = 250;
	public static int DAM_CANON_AIRPLANE_LEVEL_2 = 260;
	public static int DAM_CANON_AIRPLANE_LEVEL_3 = 270;
	public static int DAM_CANON_AIRPLANE_LEVEL_4 = 300;
	public static int DAM_CANON_AIRPLANE_LEVEL_5 = 400;
	public static int DAM_CANON_AIRPLANE_LEVEL_6 = 450;
	public static int DAM_CANON_AIRPLANE_LEVEL_7 = 500;
}
