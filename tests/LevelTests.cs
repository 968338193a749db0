/*
 * Plays the level scene through the Play helpers and checks gm, the Manager_parking component, and
 * the objects it drives. The tests cover how a level opens, the round start and its HUD for each
 * mode, the countdown, the pause and game-over flows, finish payouts with their saved statuses,
 * and the pickups each mode uses. level(id) writes cur_lvl_id and Select_car and loads scene 2. In
 * these tests the mode follows id % 5: level 7 reports mode 2, level 3 has checkpoints and level 4
 * has the duel rival. Host.wait and EngineHost.frame advance time, so timed effects are asserted
 * only after them.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void Level_opens_with_its_car_time_pizza_mode_and_status()
    {
        // Level 7 opens with car 2 in place of car0, at start7 and facing 90 degrees about y.
        // Opening the level writes status 1 for it.
        level(7, car: 2);
        Assert.True(active("level7"));
        Assert.True(active("car2"));
        Assert.False(active("car0"));
        Assert.Equal(Host.find("start7").transform.position, Host.find("car2").transform.position);
        Assert.Equal(new Vector3(0, 90, 0), Host.find("car2").transform.eulerAngles);
        Assert.True(active("enemy7"));
        var timer = the<time_game>("time_game");
        // The fields start at (2, 0, 0), which the countdown test below reads as 2:00.
        Assert.Equal((2, 0, 0), (timer.min_, timer.sec_2, timer.sec_1));
        Assert.True(active("pizza2"));
        Assert.Equal(2, gm.cur_mode_game);
        Assert.Equal(1, pref("cur_sta_lvl_id7"));
        // Level 6 reloads the scene, and the pizza object of level 7's mode is not active there.
        level(6, car: 2);
        Assert.False(active("pizza2"));
    }

    [Fact]
    public void Round_start_runs_time_hud_timer_and_the_rival()
    {
        level(4);
        // timeScale is forced to 0 first, so the check shows that f_bigin restores it within one
        // frame.
        Time.timeScale = 0;
        gm.f_bigin();
        EngineHost.frame();
        Assert.Equal(1, Time.timeScale);
        // Level 4 is the duel level, so the duel HUD starts along with life, clock and map. The
        // points HUD, which belongs to mode 0, stays at 0.
        Assert.Equal((1, 1, 1, 1), (anim("Life_anim_start", "LA"), anim("Clock_anim_start", "CA"), anim("Map_anim_start", "MAP"), anim("Duel_anim_start", "DA")));
        Assert.Equal(0, anim("Point_anim_start", "PA"));
        Assert.True(gm.Tim_game.enabled);
        Assert.True(the<RCC_AICarController>("rival4").enabled);
    }

    [Theory]
    [InlineData(0, "Point_anim_start", "PA")]
    [InlineData(1, "Money_anim_start", "MA")]
    [InlineData(2, "Pizza_anim_start", "ZA")]
    [InlineData(3, "Check_anim_start", "KA")]
    public void Round_start_runs_the_hud_of_its_mode(int id, string animator, string parameter)
    {
        // For modes 0 to 3 the mode's own HUD animator is set to 1, and the duel HUD stays at 0.
        level(id);
        gm.f_bigin();
        Assert.Equal(1, anim(animator, parameter));
        Assert.Equal(0, anim("Duel_anim_start", "DA"));
    }

    [Fact]
    public void Timer_counts_down_and_ends_the_game_at_zero()
    {
        level(0);
        gm.f_bigin();
        // 1.1 s after f_bigin, 2:00 has ticked once to 1:59, with no leading zero on the minutes.
        Host.wait(1.1f);
        Assert.Equal("1:59", text("time_game"));
        var timer = the<time_game>("time_game");
        (timer.min_, timer.sec_2, timer.sec_1) = (1, 0, 0);
        // With the fields set to 1:00, one tick borrows a minute and shows 0:59.
        Host.wait(1);
        Assert.Equal("0:59", text("time_game"));
        (timer.min_, timer.sec_2, timer.sec_1) = (0, 0, 1);
        // From 0:01 the next tick reaches zero. That stops the player's engine and disables the
        // timer, and the game-over panel follows 3.5 s later.
        Host.wait(1);
        Assert.False(the<RCC_CarControllerV3>("car0").engine_running);
        Assert.False(timer.enabled);
        Host.wait(3.5f);
        Assert.True(active("Panel_game_over"));
    }

    [Fact]
    public void Music_fades_in_and_P_pauses_and_resumes_and_the_pause_panels_confirm()
    {
        level(0);
        // Seven seconds is past the music fade-in, and the volume ends at 0.6.
        Host.wait(7);
        Assert.Equal(0.6f, the<AudioSource>("as_musik_game").volume);
        // P toggles. The first press stops time and audio and shows the pause info. The second
        // press restores both and returns to the controls panel.
        Host.key(KeyCode.P);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(active("panel_pause_info"));
        Host.key(KeyCode.P);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(active("Panel_controls"));
        Assert.False(active("Panel_pause"));
        // Restart and exit each open a confirm panel, and each cancel returns to the pause info
        // panel.
        gm.funk_restart();
        Assert.True(active("panel_pause_restart"));
        gm.funk_restart_cancel();
        Assert.True(active("panel_pause_info"));
        gm.funk_exit();
        Assert.True(active("panel_pause_exit"));
        gm.funk_pause_exit_cancel();
        Assert.True(active("panel_pause_info"));
        // The old manager is kept so NotSame can show that the restart reloaded scene 2 with a new
        // GM.
        var before = gm;
        gm.funk_restart_confirm();
        EngineHost.frame();
        Assert.Equal(2, EngineHost.scene_index);
        Assert.NotSame(before, gm);
        gm.funk_pause_exit_confirm();
        EngineHost.frame();
        Assert.Equal(1, EngineHost.scene_index);
    }

    [Fact]
    public void Resume_button_keeps_the_P_key_in_step()
    {
        level(0);
        Host.key(KeyCode.P);
        // After funk_Resume, the next P must pause again, so the button shares the toggle the key
        // uses. A P that resumed instead would leave timeScale at 1.
        gm.funk_Resume();
        Host.key(KeyCode.P);
        Assert.Equal(0, Time.timeScale);
        Assert.True(active("Panel_pause"));
    }

    [Fact]
    public void Third_hit_kills_the_engine_and_the_game_over_panels_confirm()
    {
        level(0);
        // Each hit plays the life animator of its index, H0 for the first and H2 for the third,
        // and plays the hit sound.
        gm.f_damage_add();
        Assert.Equal(1, anim("Life_anim0", "H0"));
        Assert.True(the<AudioSource>("bl9_sfx").isPlaying);
        gm.f_damage_add();
        gm.f_damage_add();
        Assert.Equal(1, anim("Life_anim2", "H2"));
        // The third hit stops the engine. After 3.5 s time is frozen and the game-over info panel
        // is up.
        Assert.False(the<RCC_CarControllerV3>("car0").engine_running);
        Host.wait(3.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(active("panel_gameOver_info"));
        // Two P presses leave the game-over state as it was, so the pause key does nothing there.
        Host.key(KeyCode.P);
        Host.key(KeyCode.P);
        Assert.Equal(0, Time.timeScale);
        Assert.True(active("panel_gameOver_info"));
        gm.F_GameOver_restart_info();
        Assert.True(active("panel_gameOver_restart"));
        gm.f_gameOver_restart_confirm();
        Host.wait(0.04f);
        Assert.Equal(3, gm.Damage_pl);
        gm.F_GameOver_exit_info();
        Assert.True(active("panel_gameOver_exit"));
        // Exit confirm from game over loads the menu scene, index 1.
        gm.f_gameOver_exit_confirm();
        EngineHost.frame();
        Assert.Equal(1, EngineHost.scene_index);
    }

    [Fact]
    public void Hit_after_the_last_life_ends_the_game_no_second_time()
    {
        level(0);
        for (int hit = 0; hit < 3; hit++)
        {
            gm.f_damage_add();
        }
        Host.wait(3.5f);
        // A fourth hit after game over keeps gameover_mode at 2 and the info panel up, rather than
        // running the ending again.
        gm.f_damage_add();
        EngineHost.frame();
        Assert.Equal(2, gm.gameover_mode);
        Assert.True(active("panel_gameOver_info"));
    }

    [Fact]
    public void Finish_pays_by_lives_left_saves_the_statuses_and_opens_the_next_level()
    {
        PlayerPrefs.SetInt("all_money", 1000);
        level(5);
        // One hit leaves 2 stars. Level 5 then pays 150 * 6 = 900 on top of 1000, saves status 2
        // for level 5 and unlocks level 6 at status 1.
        gm.f_damage_add();
        Host.touch("finish5", "Player");
        Assert.True(active("panel_finish_info"));
        Assert.Equal(2, gm.how_star);
        Assert.Equal(1000 + 150 * 6, pref("all_money"));
        Assert.Equal((2, 1), (pref("cur_sta_lvl_id5"), pref("cur_sta_lvl_id6")));
        // P also does nothing on the finish panel.
        Host.key(KeyCode.P);
        Host.key(KeyCode.P);
        Assert.True(active("panel_finish_info"));
        // One second after the finish, time is slowed below 1 and the music is silenced.
        Host.wait(1);
        Assert.True(Time.timeScale < 1);
        Assert.Equal(0, the<AudioSource>("as_musik_game").volume);
        // Next confirm saves cur_lvl_id 6, and after a short wait level6 is the active level.
        gm.funk_fin_next_confirm();
        Host.wait(0.04f);
        Assert.Equal(6, pref("cur_lvl_id"));
        Assert.True(active("level6"));
    }

    [Fact]
    public void Finish_panel_restart_reloads_and_exit_leaves()
    {
        level(0);
        gm.funk_Finish();
        gm.funk_fin_restart();
        Assert.True(active("panel_finish_restart"));
        gm.funk_fin_restart_cancel();
        Assert.True(active("panel_finish_info"));
        // Restart confirm reloads the scene, so the new manager's finish_mode is back at 0.
        gm.funk_fin_restart_confirm();
        EngineHost.frame();
        Assert.Equal(0, gm.finish_mode);
        gm.funk_finish_exit();
        Assert.True(active("panel_finish_exit"));
        gm.funk_finish_exit_cancel();
        Assert.True(active("panel_finish_info"));
        gm.funk_finish_exit_confirm();
        EngineHost.frame();
        Assert.Equal(1, EngineHost.scene_index);
    }

    /// <summary>
    /// Each row gives the payout for a level id and a star count, where stars = 3 - hits. Level 1
    /// first collects two of its coins before finishing.
    /// </summary>
    [Theory]
    [InlineData(0, 3, 200)]
    [InlineData(0, 1, 100)]
    [InlineData(1, 3, 12)]
    [InlineData(1, 2, 8)]
    [InlineData(1, 1, 4)]
    [InlineData(2, 3, 1500)]
    [InlineData(2, 2, 900)]
    [InlineData(2, 1, 450)]
    [InlineData(3, 3, 2800)]
    [InlineData(3, 2, 2000)]
    [InlineData(3, 1, 1200)]
    [InlineData(4, 3, 5000)]
    [InlineData(4, 2, 3500)]
    [InlineData(4, 1, 2500)]
    public void Finish_pays_by_mode_and_stars(int id, int stars, int payout)
    {
        PlayerPrefs.SetInt("all_money", 100);
        level(id);
        if (id == 1)
        {
            Host.touch("coin1_0", "Player");
            Host.touch("coin1_1", "Player");
        }
        // The loop hits from stars up to 2: a row with 1 star takes two hits, and a row with 3
        // stars takes none.
        for (int hit = stars; hit < 3; hit++)
        {
            gm.f_damage_add();
        }
        gm.funk_Finish();
        Assert.Equal(100 + payout, pref("all_money"));
        // The finish panel prints the same amount with a leading space and a trailing " $".
        Assert.Equal(" " + payout + " $", text("how_money_give"));
    }

    [Fact]
    public void Level_status_2_stays_on_load_and_on_the_next_level_at_a_finish()
    {
        // A status 2 already saved must survive both the load, which otherwise writes 1, and the
        // finish, which otherwise writes 1 for the next level.
        PlayerPrefs.SetInt("cur_sta_lvl_id6", 2);
        PlayerPrefs.SetInt("cur_sta_lvl_id7", 2);
        level(6);
        Assert.Equal(2, pref("cur_sta_lvl_id6"));
        gm.funk_Finish();
        Assert.Equal(2, pref("cur_sta_lvl_id7"));
    }

    [Fact]
    public void Coin_counts_once_and_is_gone()
    {
        level(1);
        Assert.Equal("0/3", text("txt_money_give"));
        // Only the Player tag counts a coin and removes it. Player_trigger leaves the count at 1/3
        // and the coin in place.
        Host.touch("coin1_0", "Player");
        Assert.Equal("1/3", text("txt_money_give"));
        Assert.Null(Host.find("coin1_0"));
        Host.touch("coin1_1", "Player_trigger");
        Assert.Equal("1/3", text("txt_money_give"));
        Assert.NotNull(Host.find("coin1_1"));
    }

    [Fact]
    public void Checkpoints_count_in_order_and_the_last_shows_the_finish()
    {
        // Only the next checkpoint is active. Touching it counts it, removes it and its HUD
        // marker, and shows the following one, and the finish appears at 3/3.
        level(3);
        Assert.False(active("point3_1"));
        Host.touch("point3_0", "Player");
        Assert.Equal("1/3", text("txt_check"));
        Assert.True(active("point3_1"));
        Assert.Null(Host.find("point3_0"));
        Assert.Null(Host.find("hud3_0"));
        Assert.False(active("finish3"));
        Host.touch("point3_1", "Player");
        Host.touch("point3_2", "Player");
        Assert.Equal("3/3", text("txt_check"));
        Assert.True(active("finish3"));
    }

    [Fact]
    public void Checkpoint_finish_and_later_point_do_nothing_before_their_turn()
    {
        level(3);
        // Touching the finish or point 1 out of turn reports false, counts nothing and saves
        // nothing, so the status stays at the 1 written on load.
        Assert.False(Host.touch("finish3", "Player"));
        Assert.False(Host.touch("point3_1", "Player"));
        Assert.False(active("panel_finish_info"));
        Assert.Equal(1, pref("cur_sta_lvl_id3"));
        Assert.Equal("0/3", text("txt_check"));
    }

    [Fact]
    public void Duel_place_follows_the_distance_to_the_finish()
    {
        // The player starts 2nd of 2. Moving car0 to (60, 0, 70), nearer the finish, makes it 1st
        // after one frame.
        level(4);
        Assert.Equal("2/2", text("text_pos"));
        Host.find("car0").transform.position = new Vector3(60, 0, 70);
        EngineHost.frame();
        Assert.Equal("1/2", text("text_pos"));
    }

    [Fact]
    public void Ball_counts_its_touches_and_the_gate_its_entries()
    {
        level(0);
        // The ball counts Player_trigger touches. The gate counts Ball and Player_trigger entries
        // apart: two by the ball and one by the player.
        Host.touch("ball0", "Player_trigger");
        Assert.Equal(1, the<Ball_scr>("ball0").cur_click);
        Assert.Equal("1", text("txt_ball_toch"));
        Host.touch("gate0", "Ball");
        Host.touch("gate0", "Player_trigger");
        Host.touch("gate0", "Ball");
        Assert.Equal((2, 1), (the<Ball_gate>("gate0").cur_tch_bl, the<Ball_gate>("gate0").cur_tch_pl));
    }

    [Fact]
    public void Minimap_follows_the_arrow_turns_on_the_ground_the_texture_is_set_and_the_point_logs()
    {
        level(0);
        // After a frame the map camera follows the car's x and z at a height of 80.
        Host.find("car0").transform.position = new Vector3(10, 0, 20);
        EngineHost.frame();
        Assert.Equal(new Vector3(10, 80, 20), Host.find("map_camera").transform.position);
        var arrow = Host.find("arrow0").transform.eulerAngles;
        // The arrow stays level, and its yaw is checked to two decimals.
        Assert.Equal(0, arrow.x, 2);
        Assert.Equal(36.87, arrow.y, 2);
        var camo = the<Chenge_camo>("camo");
        // The camo script's material must carry one of the textures in its tex_auto list.
        Assert.Contains(camo.mat_auto.mainTexture, camo.tex_auto);
        // Touching pfinish0 makes a script print text containing Finish, which printed captures.
        Assert.Contains("Finish", printed(() => Host.touch("pfinish0", "Player_trigger")));
    }

    [Fact]
    public void Money_popup_plays()
    {
        level(0);
        gm.view_add_money();
        Assert.Equal(1, anim("timer_add_", "AM"));
    }
}
