/*
 * Maps 13 achievement names and 4 leaderboard names to identifier strings, so other code can refer
 * to each entry through a named constant instead of repeating a string literal.
 */
namespace luchadetitanes
{
    /// <summary>
    /// Because every member is const, C# copies each value into the code that uses it when that
    /// code compiles, so a changed value reaches a caller only after the caller is rebuilt.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Achievement and leaderboard entries are mixed together here, and their order has no
        /// effect, since each one is reached by its name.
        /// </summary>
        public const string achievement_you_will_always_remember_this_as_the_day_you_caught_captain_jack_sparrow  = "GPGS_ACHIEVEMENT_ID_M";
        /// <summary>
        /// The easy, medium and difficult campaign leaderboards each have their own constant.
        /// </summary>
        public const string leaderboard_best_difficult_campaign_score = "GPGS_LEADERBOARD_ID_E";
        public const string achievement_if_you_cant_explain_it_simply_you_dont_understand_it_well_enough  = "GPGS_ACHIEVEMENT_ID_G";
        public const string leaderboard_best_medium_campaign_score = "GPGS_LEADERBOARD_ID_D";
        public const string achievement_better_three_hours_too_soon_than_a_minute_too_late  = "GPGS_ACHIEVEMENT_ID_R";
        public const string achievement_demons_run_when_a_good_man_goes_to_war  = "GPGS_ACHIEVEMENT_ID_N";
        public const string achievement_to_know_what_you_know_and_what_you_do_not_know_that_is_true_knowledge  = "GPGS_ACHIEVEMENT_ID_P";
        public const string achievement_men_willingly_believe_what_they_wish  = "GPGS_ACHIEVEMENT_ID_F";
        public const string achievement_the_ignorant_says_the_learned_doubt_the_wise_thinking  = "GPGS_ACHIEVEMENT_ID_O";
        public const string leaderboard_best_easy_campaign_score = "GPGS_LEADERBOARD_ID_C";
        public const string achievement_to_subdue_the_enemy_without_fighting_is_the_acme_of_skill  = "GPGS_ACHIEVEMENT_ID_I";
        public const string achievement_attitude_is_a_small_thing_that_makes_a_big_difference  = "GPGS_ACHIEVEMENT_ID_J";
        public const string achievement_to_a_great_mind_nothing_is_little  = "GPGS_ACHIEVEMENT_ID_L";
        public const string achievement_excellence_is_not_a_skill_its_an_attitude  = "GPGS_ACHIEVEMENT_ID_K";
        public const string achievement_i_know_that_i_know_nothing  = "GPGS_ACHIEVEMENT_ID_H";
        public const string achievement_it_is_not_enough_to_have_a_good_mind_the_main_thing_is_to_use_it_well  = "GPGS_ACHIEVEMENT_ID_Q";
        /// <summary>
        /// This is the only leaderboard that is not tied to a campaign difficulty.
        /// </summary>
        public const string leaderboard_best_general_score = "GPGS_LEADERBOARD_ID_B";
    }

}
