/*
 * Holds tuning numbers for enemy kinds as public static fields grouped by quantity: the STEP_BLOOD
 * values, movement speed, rotation speed, move delay, price and DAM values. Each group has one
 * soldier entry plus numbered variants: five tanks, four airplanes and four cars. STEP_BLOOD and
 * price values are int, the rest float. Because the fields are static and not readonly, every
 * scene shares them and any script can change them at runtime; the class keeps no instance state
 * even though it derives from MonoBehaviour.
 */
using UnityEngine;

public class TheEnemyConfig : MonoBehaviour {

	/// <summary>
	/// Enemies Config ! STEP_BLOOD - SPEED_MOVABLE -  SPEED_ROTATION
	/// </summary>
	public static int STEP_BLOOD_SOLIDER 				= 	70;

	/// <summary>
	/// Every tank and car entry here is 85 and every airplane entry 95, against 70 for the soldier.
	/// </summary>
	public static int STEP_BLOOD_EACH_WAVE_TANK_1 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_TANK_2 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_TANK_3 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_TANK_4 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_TANK_5 		= 	85;
		
	public static int STEP_BLOOD_EACH_WAVE_AIRPLANE_1 	= 	95;
	public static int STEP_BLOOD_EACH_WAVE_AIRPLANE_2 	= 	95;
	public static int STEP_BLOOD_EACH_WAVE_AIRPLANE_3 	= 	95;
	public static int STEP_BLOOD_EACH_WAVE_AIRPLANE_4 	= 	95;

	public static int STEP_BLOOD_EACH_WAVE_CAR_1 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_CAR_2 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_CAR_3 		= 	85;
	public static int STEP_BLOOD_EACH_WAVE_CAR_4 		= 	85;

	public static float SPEED_MOVABLE_OF_SOLIDER 		=	0.7f;

	/// <summary>
	/// All tank speeds are 0.5, below the soldier's 0.7; car speeds are all 0.6.
	/// </summary>
	public static float SPEED_MOVABLE_OF_TANK_1 		=	0.5f;
	public static float SPEED_MOVABLE_OF_TANK_2 		=	0.5f;
	public static float SPEED_MOVABLE_OF_TANK_3 		=	0.5f;
	public static float SPEED_MOVABLE_OF_TANK_4 		=	0.5f;
	public static float SPEED_MOVABLE_OF_TANK_5 		=	0.5f;

	/// <summary>
	/// Airplane speed is the only speed list that climbs by variant: 0.6, 0.65, 0.7, 0.75, so each
	/// step adds 0.05.
	/// </summary>
	public static float SPEED_MOVABLE_OF_AIRPLANE_1 	=	0.6f;
	public static float SPEED_MOVABLE_OF_AIRPLANE_2 	=	0.65f;
	public static float SPEED_MOVABLE_OF_AIRPLANE_3 	=	0.7f;
	public static float SPEED_MOVABLE_OF_AIRPLANE_4 	=	0.75f;

	public static float SPEED_MOVABLE_OF_CAR_1 			=	0.6f;
	public static float SPEED_MOVABLE_OF_CAR_2 			=	0.6f;
	public static float SPEED_MOVABLE_OF_CAR_3 			=	0.6f;
	public static float SPEED_MOVABLE_OF_CAR_4 			=	0.6f;

	public static float SPEED_ROTATION_OF_SOLIDER 		=	70;


	public static float SPEED_ROTATION_OF_TANK_1 		=	80;
	public static float SPEED_ROTATION_OF_TANK_2 		=	80;
	public static float SPEED_ROTATION_OF_TANK_3 		=	80;
	public static float SPEED_ROTATION_OF_TANK_4 		=	80;
	public static float SPEED_ROTATION_OF_TANK_5 		=	80;

	/// <summary>
	/// Airplanes have 20 here, against 80 for every tank and car and 70 for the soldier.
	/// </summary>
	public static float SPEED_ROTATION_OF_AIRPLANE_1 	=	20;
	public static float SPEED_ROTATION_OF_AIRPLANE_2 	=	20;
	public static float SPEED_ROTATION_OF_AIRPLANE_3 	=	20;
	public static float SPEED_ROTATION_OF_AIRPLANE_4 	=	20;

	public static float SPEED_ROTATION_OF_CAR_1 		=	80;
	public static float SPEED_ROTATION_OF_CAR_2 		=	80;
	public static float SPEED_ROTATION_OF_CAR_3 		=	80;
	public static float SPEED_ROTATION_OF_CAR_4 		=	80;
	//End ------ Enemies Config -------- End
	/// <summary>
	/// TIME DLEAY OF ENEMIES WHEN MOVNIG
	/// </summary>
	public static float TIME_DELAY_ENEMY_MOVE_SOLDIER      = 2;

	/// <summary>
	/// Every tank, car and airplane delay is 3, against 2 for the soldier.
	/// </summary>
	public static float TIME_DELAY_ENEMY_MOVE_TANK_1      = 3;
	public static float TIME_DELAY_ENEMY_MOVE_TANK_2      = 3;
	public static float TIME_DELAY_ENEMY_MOVE_TANK_3      = 3;
	public static float TIME_DELAY_ENEMY_MOVE_TANK_4      = 3;
	public static float TIME_DELAY_ENEMY_MOVE_TANK_5      = 3;
	                                                         
	public static float TIME_DELAY_ENEMY_MOVE_CAR_1       = 3;
	public static float TIME_DELAY_ENEMY_MOVE_CAR_2       = 3;
	public static float TIME_DELAY_ENEMY_MOVE_CAR_3       = 3;
	public static float TIME_DELAY_ENEMY_MOVE_CAR_4       = 3;
	                                                         
	public static float TIME_DELAY_ENEMY_MOVE_AIRPLANE_1  = 3;
	public static float TIME_DELAY_ENEMY_MOVE_AIRPLANE_2  = 3;
	public static float TIME_DELAY_ENEMY_MOVE_AIRPLANE_3  = 3;
	public static float TIME_DELAY_ENEMY_MOVE_AIRPLANE_4  = 3;

	//***************************************************
	/// <summary>
	/// PRICE  OF ENEMIES
	/// </summary>
	public static int PRICE_ENEMY_OF_SOLIDER 			= 3;

	/// <summary>
	/// Prices rise with the variant number within each kind: tanks 5, 5, 6, 6, 6; airplanes 6, 7,
	/// 7, 8; cars 4 to 7, one more per step.
	/// </summary>
	public static int PRICE_ENEMY_OF_TANK_1 			= 5;
	public static int PRICE_ENEMY_OF_TANK_2 			= 5;
	public static int PRICE_ENEMY_OF_TANK_3 			= 6;
	public static int PRICE_ENEMY_OF_TANK_4 			= 6;
	public static int PRICE_ENEMY_OF_TANK_5 			= 6;


	public static int PRICE_ENEMY_OF_AIRPLANE_1 		= 6;
	public static int PRICE_ENEMY_OF_AIRPLANE_2 		= 7;
	public static int PRICE_ENEMY_OF_AIRPLANE_3 		= 7;
	public static int PRICE_ENEMY_OF_AIRPLANE_4 		= 8;

	public static int PRICE_ENEMY_OF_CAR_1 				= 4;
	public static int PRICE_ENEMY_OF_CAR_2 				= 5;
	public static int PRICE_ENEMY_OF_CAR_3 				= 6;
	public static int PRICE_ENEMY_OF_CAR_4 				= 7;

	//***************************************************

	//Dam_Of_Enemies
	public static float DAM_OF_SOLIDER = 1;

	/// <summary>
	/// Within each kind all variants share one value: tanks 5, airplanes 3, cars 2, with 1 for the
	/// soldier.
	/// </summary>
	public 	static float DAM_OF_TANK_1 = 5;
	public 	static float DAM_OF_TANK_2 = 5;
	public 	static float DAM_OF_TANK_3 = 5;
	public 	static float DAM_OF_TANK_4 = 5;
	public 	static float DAM_OF_TANK_5 = 5;

	public 	static float DAM_OF_AIRPLANE_1 = 3;
	public 	static float DAM_OF_AIRPLANE_2 = 3;
	public 	static float DAM_OF_AIRPLANE_3 = 3;
	public 	static float DAM_OF_AIRPLANE_4 = 3;

	public 	static float DAM_OF_CAR_1 = 2;
	public 	static float DAM_OF_CAR_2 = 2;
	public 	static float DAM_OF_CAR_3 = 2;
	public 	static float DAM_OF_CAR_4 = 2;
}
