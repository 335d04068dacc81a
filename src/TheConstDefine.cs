/*
 * Holds scene names and key strings as shared statics; the const ones are fixed at compile time,
 * while the static string fields can be assigned at runtime and start as null, except GIFT_LIFE.
 */
using UnityEngine;

public class TheConstDefine : MonoBehaviour {

    public static string GIFT_LIFE = "giftlife";
    public const string GIFT_COIN = "giftcoin";

    public const string NAME_SCENE_WORLD_SELECTION = "WorldSelection";
    public const string NAME_SCENE_MENU = "Menu";
    public const string NAME_SCENE_GAMEPLAY = "Gameplay";
    public const string NAME_SCENE_LEVEL_SELECTION = "LevelSelection";

    public static string GAME_BUNDLE_ID;

    public static string LINK_MORE_GAME;
    
    public static string LINK_GOOGLE_PLAY;
}
