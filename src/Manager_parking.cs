/*
 * Runs one level's flow: the panels for play, pause, finish and game over, the music fade, the
 * three lives and the money reward. Start hides every panel, reads the saved money, sets three
 * lives and keeps the game timer off until f_bigin plays the HUD intro and enables it. Update is
 * driven by three flags. pause_mode toggles on P, finish_mode slows time and fades the music after
 * funk_Finish, and gameover_mode winds time down to a stop before showing the game-over panel.
 * funk_Finish turns the lives left into stars and pays a reward set by the mode and level index,
 * then saves the new total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Manager_parking : MonoBehaviour
{
    /// <summary>
    /// Selects which mode animation f_bigin plays and which reward table funk_Finish uses; only
    /// values 0 to 4 are handled, and any other value gets neither.
    /// </summary>
    public int cur_mode_game;

    public GameObject Panel_pause;
    public GameObject panel_pause_info;
    public GameObject panel_pause_restart;
    public GameObject panel_pause_exit;

    public GameObject Panel_finish;
    public GameObject panel_finish_info;
    public GameObject panel_finish_restart;
    public GameObject panel_finish_exit;

    public GameObject Panel_game_over;
    public GameObject panel_gameOver_info;
    public GameObject panel_gameOver_restart;
    public GameObject panel_gameOver_exit;

    public GameObject Panel_controls;
    public GameObject Steer;

    public Text txt_ball_toch;
    /// <summary>
    /// Incremented by view_ball_toch, which Ball_scr calls on each player touch.
    /// </summary>
    public int int_ball_toch;

    public Text txt_money_all;
    public Text txt_add_money;
    public timer_add_ timer_add_view;
    public GameObject view_money;

    public int all_money;
    public int add_cur_money; 
    /// <summary>
    /// Saved total captured at Start. Rewards are added to this base rather than to all_money, so
    /// running funk_Finish again rewrites the same total instead of adding twice.
    /// </summary>
    public int many_money_jobs;

     public parking_lvl_manager man_lvl;

    /// <summary>
    /// 0 while running and 1 while paused. finish_mode becomes 1 in funk_Finish. gameover_mode goes
    /// from 0 to 1 while time winds down, then to 2 once the panel is shown.
    /// </summary>
    public int pause_mode;
    public int finish_mode;
    public int gameover_mode;

    /// <summary>
    /// Overwritten with the lives left at finish, so three lives left give three stars.
    /// </summary>
    public int how_star = 3;
    public Text how_money_give;

    public AudioSource as_musik_game;

    /// <summary>
    /// Lives left. It is set to 3 at Start, and each f_damage_add removes one.
    /// </summary>
    public int Damage_pl;
    /// <summary>
    /// Indexes 0 to 2 are used, so it needs at least three animators.
    /// </summary>
    public Animator[] Life_anim;
    public GameObject pnl_start_anim;
    public GameObject Player_main;

    public AudioSource bl9_sfx; 
    public AudioSource pzd_sfx;

    /// <summary>
    /// Each intro animator is set to 0 at Start and switched to 1 by f_bigin; only the one for the
    /// current mode is switched.
    /// </summary>
    public Animator Life_anim_start;
    public Animator Clock_anim_start;
    public Animator Point_anim_start;
    public Animator Money_anim_start;
    public Animator Pizza_anim_start;
    public Animator Duel_anim_start;
    public Animator Check_anim_start;
    public Animator Map_anim_start;
    /// <summary>
    /// Off from Start until f_bigin, and switched off again by funk_Finish and F_GameOver_call.
    /// </summary>
    public time_game Tim_game;

    // Start is called before the first frame update
    void Start()
    {
        pnl_start_anim.SetActive(true);

        // Hide everything first so that only the controls panel stays visible.
        Hide_all_panels();
        Panel_controls.SetActive(true);

        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run starts
        // with no money.
        all_money = PlayerPrefs.GetInt("all_money");
        txt_money_all.text = ""+all_money;

        many_money_jobs = all_money;

        // AudioListener.pause is global and funk_Pause sets it true, so it is cleared here for a
        // scene reloaded from the pause menu.
        AudioListener.pause = false;
        as_musik_game.enabled = true;

        // Starting from silence lets Update fade the music in.
        as_musik_game.volume = 0;
        f_start_damage();
        Damage_pl = 3;

        pause_mode = 0;
        finish_mode = 0;
        gameover_mode = 0;

        // F_GameOver_call needs an RCC_CarControllerV3 component on this object.
        Player_main = GameObject.FindGameObjectWithTag("Player");

        Life_anim_start.SetInteger("LA",0);
        Clock_anim_start.SetInteger("CA", 0);
        Point_anim_start.SetInteger("PA", 0);
        Money_anim_start.SetInteger("MA", 0);
        Pizza_anim_start.SetInteger("ZA", 0);
        Duel_anim_start.SetInteger("DA", 0);
        Check_anim_start.SetInteger("KA", 0);
        Map_anim_start.SetInteger("MAP", 0);

        Tim_game.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (pause_mode == 0 && finish_mode == 0)
        {
            // The music rises by 0.1 per scaled second and is capped at 0.6, so at normal speed
            // the fade-in takes 6 seconds.
            as_musik_game.volume += Time.deltaTime*0.1f;
            if (as_musik_game.volume >= 0.6f)
            {
                as_musik_game.volume = 0.6f;
            }
        }


        if (pause_mode == 0 && finish_mode == 1)
        {
            // Time.deltaTime is itself scaled, so as timeScale falls each step gets smaller and
            // the slowdown eases off. The music drops by 0.6 per scaled second and is clamped at
            // 0.
            Time.timeScale -= Time.deltaTime * 0.5f;
            as_musik_game.volume -= Time.deltaTime*0.6f;
            if (as_musik_game.volume < 0)
            {
                as_musik_game.volume = 0;
            }
        }

        // P cycles pause_mode 0 to 1 to 2; 2 wraps to 0 before the resume check, so one press
        // either pauses or resumes, never both. After a finish or game over P does nothing.
        if (Input.GetKeyDown(KeyCode.P) && finish_mode == 0 && gameover_mode == 0)
        {
            pause_mode++;
            if (pause_mode == 1)
            {
                funk_Pause();
            }
            // Values of 2 wrap to 0 here, so the resume check below sees the wrapped value.
            if (pause_mode >= 2)
            {
                pause_mode = 0;
            }

            if (pause_mode == 0)
            {
                funk_Resume();
            }

        }

        if (gameover_mode == 1)
        {
        
        // Time drains by the scaled frame time. For example, at 60 fps and timeScale 1 it loses
        // about 0.017 per frame, then less as it slows. At 0.05 or below it snaps to 0 and the
        // panel is shown; f_restatrt_view then moves the flag to 2 so this block stops running.
        Time.timeScale -= Time.deltaTime;
            if (Time.timeScale <= 0.05f)
            {
                Time.timeScale = 0;
                Debug.Log("G_O");
                f_restatrt_view();
            
            }
        }
    }

    /// <summary>
    /// Starts the level: plays the life, clock and map intros, restores normal time, plays the
    /// animation for the current mode and starts the game timer.
    /// </summary>
    public void f_bigin()
    {

        Life_anim_start.SetInteger("LA", 1);
        Clock_anim_start.SetInteger("CA", 1);
        Map_anim_start.SetInteger("MAP", 1);
        // Time.timeScale is global and survives a scene reload, so a restart from a stopped state
        // relies on this line to run again.
        Time.timeScale = 1;

        if (cur_mode_game == 0)
        {
            Point_anim_start.SetInteger("PA", 1);
        }

        if (cur_mode_game == 1)
        {
            Money_anim_start.SetInteger("MA", 1);
        }

        if (cur_mode_game == 2)
        {
            Pizza_anim_start.SetInteger("ZA", 1);
        }

        if (cur_mode_game == 3)
        {
            Check_anim_start.SetInteger("KA", 1);
        }

        if (cur_mode_game == 4)
        {
            // In duel mode the rival's AI controller is enabled only here, so the rival stays
            // still until f_bigin runs. An object tagged Enamy with that component must exist.
            GameObject rival = GameObject.FindGameObjectWithTag("Enamy");
            Debug.Log("Enamy_"+rival);
            rival.GetComponent<RCC_AICarController>().enabled = true;

            Duel_anim_start.SetInteger("DA", 1);
        }

        Tim_game.enabled = true;    

    }

    /// <summary>
    /// Stops scaled time and all audio, then shows the pause info subpanel. The P key in Update
    /// calls this, and so can a UI button.
    /// </summary>
    public void funk_Pause()
    {
        Time.timeScale = 0;
        AudioListener.pause = true;

        Hide_all_panels();
        Panel_pause.SetActive(true);
        panel_pause_info.SetActive(true);
    }

    public void funk_Resume()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;

        Hide_all_panels();
        Panel_controls.SetActive(true);

        // Resetting the flag keeps the P toggle in step when resume comes from a UI button rather
        // than from P.
        pause_mode = 0;
    }



    //restart
    public void funk_restart()
    {
        Hide_all_panels();
        Panel_pause.SetActive(true);
        panel_pause_info.SetActive(false);
        // Swaps the pause info subpanel for the restart confirmation.
        panel_pause_restart.SetActive(true);
    }

    public void funk_restart_cancel()
    {
        Hide_all_panels();
        Panel_pause.SetActive(true);
        panel_pause_info.SetActive(true);
    }

    public void funk_restart_confirm()
    {
        // Reloads the current scene by build index. timeScale and the audio pause are left as they
        // are, for Start and f_bigin to reset.
        Hide_all_panels();        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    //restart


    //exit
    public void funk_exit()
    {
        Hide_all_panels();
        Panel_pause.SetActive(true);
        panel_pause_info.SetActive(false);
        panel_pause_exit.SetActive(true);
    }

    public void funk_pause_exit_cancel()
    {
        Hide_all_panels();
        Panel_pause.SetActive(true);
        panel_pause_info.SetActive(true);
    }

    public void funk_pause_exit_confirm()
    {
        Hide_all_panels();
        // Exits to the scene at build index 1, both from here and from the finish and game-over
        // exits.
        SceneManager.LoadScene(1);
    }
    //exit

    public void funk_Finish()
    {

        // Setting this flag starts the slowdown and music fade in Update and disables the P key.
        finish_mode = 1;
        

        Hide_all_panels();
        Panel_finish.SetActive(true);
        panel_finish_info.SetActive(true);
        Debug.Log("finish");


        // Lives left become stars. Zero lives would already have triggered game over, so 1 to 3
        // are expected here; any other value pays nothing.
        how_star = Damage_pl;

        man_lvl.view_now_statuse();


        // Stops the game timer so it no longer runs during the finish slowdown.
        Tim_game.enabled = false;

        if (cur_mode_game == 0)
        {

            if (how_star == 3)
            {
                // Mode 0 pays a flat rate per star times the level index plus one. For example,
                // level index 2 with 3 stars pays 200 × 3 = 600, and the saved total becomes the
                // Start total plus 600.
                add_cur_money = 200 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 2)
            {
                add_cur_money = 150 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 1)
            {
                add_cur_money = 100 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money+" $";
            }
        }

        if (cur_mode_game == 1)
        {

            if (how_star == 3)
            {
                GameObject money_level = GameObject.FindGameObjectWithTag("Money_level");
                // cur_add comes from the MoneyLevelMan on the object tagged Money_level, so that
                // object must exist in money mode.
                int money_collected = money_level.GetComponent<MoneyLevelMan>().cur_add;


                // In money mode the reward is the amount collected times the level index plus one
                // times the star count. For example, 40 collected on level index 1 with 3 stars
                // gives 40 × 2 × 3 = 240.
                add_cur_money = money_collected * (man_lvl.cur_lvl_load + 1)*3;
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 2)
            {
                GameObject money_level = GameObject.FindGameObjectWithTag("Money_level");
                int money_collected = money_level.GetComponent<MoneyLevelMan>().cur_add;


                add_cur_money = money_collected * (man_lvl.cur_lvl_load + 1)*2;
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 1)
            {
                GameObject money_level = GameObject.FindGameObjectWithTag("Money_level");
                int money_collected = money_level.GetComponent<MoneyLevelMan>().cur_add;


                add_cur_money = money_collected * (man_lvl.cur_lvl_load + 1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money+" $";
            }
        }


        if (cur_mode_game == 2)
        {

            if (how_star == 3)
            {
                // The flat rate per star is 500/300/150 in mode 2, 700/500/300 in mode 3 and
                // 1000/700/500 in mode 4. For example, mode 4 on level index 0 with 3 stars pays
                // 1000.
                add_cur_money = 500 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 2)
            {
                add_cur_money = 300 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 1)
            {
                add_cur_money = 150 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " "+add_cur_money+" $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money+" $";
            }
        }


        if (cur_mode_game == 3)
        {

            if (how_star == 3)
            {
                add_cur_money = 700 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 2)
            {
                add_cur_money = 500 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 1)
            {
                add_cur_money = 300 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money + " $";
            }
        }

        if (cur_mode_game == 4)
        {

            if (how_star == 3)
            {
                add_cur_money = 1000 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 2)
            {
                add_cur_money = 700 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money;
            }
            if (how_star == 1)
            {
                add_cur_money = 500 * (man_lvl.cur_lvl_load+1);
                how_money_give.text = " " + add_cur_money + " $";
                all_money = many_money_jobs + add_cur_money;
                PlayerPrefs.SetInt("all_money", all_money);

                txt_money_all.text = "all money: " + all_money + " $";
            }
        }
    }

    //fin_restart
    public void funk_fin_restart()
    {
        Hide_all_panels();
        Panel_finish.SetActive(true);
        // Hide_all_panels has already turned off the finish info subpanel, so only the restart
        // confirmation shows.
        panel_finish_restart.SetActive(true);
    }

    public void funk_fin_restart_cancel()
    {
        Hide_all_panels();
        Panel_finish.SetActive(true);
        panel_finish_info.SetActive(true);
    }

    public void funk_fin_restart_confirm()
    {
        Hide_all_panels();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void funk_fin_next_confirm()
    {
        // Hands the move to the next level over to the level manager; no panels are changed here.
        man_lvl.funk_next_levle_bild();
    }
    //fin_restart

    //fin_exit
    public void funk_finish_exit()
    {
        Hide_all_panels();
        Panel_finish.SetActive(true);
        panel_finish_info.SetActive(false);
        panel_finish_exit.SetActive(true);
    }

    public void funk_finish_exit_cancel()
    {
        Hide_all_panels();
        Panel_finish.SetActive(true);
        panel_finish_info.SetActive(true);
    }

    public void funk_finish_exit_confirm()
    {
        Hide_all_panels();
        SceneManager.LoadScene(1);
    }
    //fin_exit

    public void Hide_all_panels()
    {
        // Deactivates all thirteen panel objects, including the controls. Each panel switch in
        // this class calls it first and then enables one root and one subpanel, and an unassigned
        // reference here makes every switch fail.
        Panel_pause.SetActive(false);
        panel_pause_info.SetActive(false);
        panel_pause_restart.SetActive(false);
        panel_pause_exit.SetActive(false);

        Panel_finish.SetActive(false);
        panel_finish_info.SetActive(false);
        panel_finish_restart.SetActive(false);
        panel_finish_exit.SetActive(false);

        Panel_game_over.SetActive(false);
        panel_gameOver_info.SetActive(false);
        panel_gameOver_restart.SetActive(false);
        panel_gameOver_exit.SetActive(false);

        Panel_controls.SetActive(false);
    }

    /// <summary>
    /// Ball_scr calls this once per player touch; the count is shown as a plain number.
    /// </summary>
    public void view_ball_toch()
    {
        int_ball_toch++;
        txt_ball_toch.text = ""+int_ball_toch;
    }

    public void view_add_money()
    {
        // The timer component is enabled and animated, then add_point_money runs in the same call.
        // That call sets its t_view to 0 and disables it again.
        timer_add_view.enabled = true;
        timer_add_view.view_anim();
        add_point_money();
    }

    public void add_point_money()
    {
        timer_add_view.t_view = 0;
        timer_add_view.enabled = false;
    }


    public void f_start_damage()
    {
        // All three hearts are set back to state 0 at level start.
        Life_anim[0].SetInteger("H0",0);
        Life_anim[1].SetInteger("H1",0);
        Life_anim[2].SetInteger("H2",0);
    }

    public void f_damage_add()
    {
        // The count drops before the checks. From 3, the first hit leaves 2 and animates heart 0,
        // and the third hit leaves 0, which animates heart 2 and starts game over. Further hits go
        // below 0 and match no branch.
        Damage_pl--;
        if (Damage_pl == 3)
        {
            Life_anim[0].SetInteger("H0", 0);
            Life_anim[1].SetInteger("H1", 0);
            Life_anim[2].SetInteger("H2", 0);
        }

        if (Damage_pl == 2)
        {
            Life_anim[0].SetInteger("H0", 1);
            bl9_sfx.enabled = true;
            bl9_sfx.Play();
        }

        if (Damage_pl == 1)
        {
            Life_anim[1].SetInteger("H1", 1);
            bl9_sfx.enabled = true;
            bl9_sfx.Play();
        }

        if (Damage_pl == 0)
        {
            Life_anim[2].SetInteger("H2", 1);
            bl9_sfx.enabled = true;
            bl9_sfx.Play();

            F_GameOver_call();

        }

    }

    public void F_GameOver_call()
    {
        // Mutes the music and stops the player's engine through its RCC controller, then plays the
        // game-over sound.
        as_musik_game.mute = true;
        Player_main.GetComponent<RCC_CarControllerV3>().KillEngine();
        
        pzd_sfx.enabled = true;
        pzd_sfx.Play();

        // Flag 1 starts the time wind-down in Update; the timer stops at the same moment.
        gameover_mode = 1;
        Tim_game.enabled = false;
    }

    public void f_restatrt_view()
    {
        // Time is forced to exactly 0 here as well as in Update, so the game-over panel appears
        // with the game frozen.
        Time.timeScale = 0;
        Hide_all_panels();
        Panel_game_over.SetActive(true);
        panel_gameOver_info.SetActive(true);
        // Set to 2 so Update stops re-showing the panel every frame and P stays off.
        gameover_mode = 2;
    }

    public void F_GameOver_restart_info()
    {
        // Time stays stopped while the player moves between the game-over subpanels.
        Time.timeScale = 0;
        Hide_all_panels();
        Panel_game_over.SetActive(true);
        panel_gameOver_restart.SetActive(true);
    }

    public void f_gameOver_restart_confirm()
    {
        Hide_all_panels();
        // Restarting after game over reloads the current scene by build index, the same as the
        // pause and finish restarts.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }


    public void F_GameOver_exit_info()
    {
        Time.timeScale = 0;
        Hide_all_panels();
        Panel_game_over.SetActive(true);
        panel_gameOver_exit.SetActive(true);
    }

    public void f_gameOver_exit_confirm()
    {
        Hide_all_panels();
        Debug.Log("ExitConfirm");

        SceneManager.LoadScene(1);
    }
    
}
