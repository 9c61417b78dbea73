/*
 * The message kinds that PlatformControl and ButtonManager hand to the Android side and that
 * AndroidCallUnity parses back by name.
 */
public enum MSGTYPE
{
    HIDELOGO,

    GAMEHALL,
    GAMEMENU,
    GAME,
    GAMEOVER,

    RELIFE,
    RELIFE_NOAD,

    NEXT,
    EASY,
    EASY_NOAD,

    MSG_2,
    MSG_2_1,
    MSG_3,
    MSG_3_1,
    MSG_4,
    MSG_4_1,
    MSG_5,
    MSG_5_1
}
