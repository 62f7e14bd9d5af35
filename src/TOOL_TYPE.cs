/// <summary>
/// Tool kinds used as keys by IToolService; SHIELD is zero and therefore the default.
/// </summary>
public enum TOOL_TYPE
{
    SHIELD,
    DIE_RUSH,
    MAGNET,
    ENLARGE,
    DOULE_COIN,
    MYSTERIOUS_BOX,
    SCORE_MULTIPLIER_UP,
    LIFE_RELAY,
    PET_ADDITION,
    TAIL_ADDITION,
}
