/*
 * The ad kinds asked of the Android side with each message.
 */
public enum ADTYPE
{
    NONE,
    INTER,
    REWARD,
    BANNER
}
