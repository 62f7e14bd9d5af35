/// <summary>
/// Purchasable item kinds, numbered from zero in declaration order, with NONE as the last member.
/// </summary>
public enum PayItemType
{
    SEERDOU4000,
    SEERDOU25000,
    SEERDOU60000,
    REBIRTH,
    UNLOCKATD,
    UNLOCKKLL,
    UPGRADE4,
    UPGRADE5SXX,
    UPGRADEMAXSXX,
    UPGRADE5ATD,
    UPGRADEMAXATD,
    UPGRADE5KLL,
    UPGRADEMAXKLL,
    GIFTKUXUAN,
    GIFTCAOZHI,
    GIFTDAOJU,
    UNLOCKQQ,
    UNLOCKZR,
    UNLOCKKS,
    UNLODKLY,
    NONE,
}
