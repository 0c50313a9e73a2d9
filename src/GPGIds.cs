/// <summary>
/// Holds compile-time string constants, one per achievement plus one for the leaderboard, so
/// callers can refer to ids by field name instead of repeating literals. Because they are const,
/// their values are copied into calling code when it is compiled, so changing a value needs callers
/// in other assemblies to be rebuilt. Field names and values do not always match in form:
/// achievement_kill__level_4_boss has a double underscore and its value does not.
/// </summary>
public static class GPGIds
{
    public const string achievement_bir_bikrom = "ACHIEVEMENT_BIR_BIKROM_ID";
    public const string achievement_kill_level_2_boss = "ACHIEVEMENT_KILL_LEVEL_2_BOSS_ID";
    public const string achievement_kill_level_3_boss = "ACHIEVEMENT_KILL_LEVEL_3_BOSS_ID";
    public const string achievement_get_started = "ACHIEVEMENT_GET_STARTED_ID";
    public const string achievement_facebook_login = "ACHIEVEMENT_FACEBOOK_LOGIN_ID";
    public const string achievement_facebook_like = "ACHIEVEMENT_FACEBOOK_LIKE_ID";
    public const string achievement_great_start = "ACHIEVEMENT_GREAT_START_ID";
    public const string achievement_using_smg = "ACHIEVEMENT_USING_SMG_ID";
    public const string achievement_bir_protik = "ACHIEVEMENT_BIR_PROTIK_ID";
    public const string achievement_kill__level_4_boss = "ACHIEVEMENT_KILL_LEVEL_4_BOSS_ID";
    public const string achievement_kill_level_1_boss = "ACHIEVEMENT_KILL_LEVEL_1_BOSS_ID";
    public const string leaderboard_leaderboard = "LEADERBOARD_ID";
    public const string achievement_destroy_a_tank = "ACHIEVEMENT_DESTROY_A_TANK_ID";
    public const string achievement_using_lmg = "ACHIEVEMENT_USING_LMG_ID";
    public const string achievement_facebook_share = "ACHIEVEMENT_FACEBOOK_SHARE_ID";
    public const string achievement_kill_level_5_boss = "ACHIEVEMENT_KILL_LEVEL_5_BOSS_ID";
    public const string achievement_good_start = "ACHIEVEMENT_GOOD_START_ID";
}
