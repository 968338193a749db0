/*
 * Checks the splash and main-menu scenes: the timed switch from splash to menu, the hover text and
 * camera move for each collider, quitting, the more-games links and the book page that decides
 * which start button shows. Results are read from the camera Animator's move parameter, the
 * MegaBookBuilder page, PlayerPrefs, and EngineHost's scene index and quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Splash_loads_the_menu_after_two_and_a_half_seconds()
    {
        load(0);
        // Scene 0 is still loaded at 2.4 s and gone by 2.6 s, which brackets the 2.5 s switch.
        Host.wait(2.4f);
        Assert.Equal(0, EngineHost.scene_index);
        Host.wait(0.2f);
        Assert.Equal(1, EngineHost.scene_index);
    }

    [Fact]
    public void Menu_colliders_light_their_text_and_move_the_camera()
    {
        load(1);
        // Hovering alone, with no click, swaps the play text to its lit version.
        Host.point("col_play");
        Assert.True(active("obj_text_play1"));
        Assert.False(active("obj_text_play0"));
        var moves = new[] { ("col_play", 3), ("col_play_back", 4), ("col_setting_back", 8), ("col_moreGames", 5), ("col_moreGames_back", 6), ("col_garage", 1) };
        foreach (var (collider, move) in moves)
        {
            // The page, p_ and both buttons are reset on every pass. That way only the more-games
            // colliders are seen to turn the book back to page 0, hide the page-3 start button and
            // show nextCol.
            the<MegaBookBuilder>("book").page = 3;
            the<Scr_menu_paga>("menu").p_ = 3;
            Host.find("obj_butt_start3").SetActive(true);
            Host.find("nextCol").SetActive(false);
            press(collider);
            Assert.Equal(move, anim("Main Camera", "move"));
            bool more_games = collider.StartsWith("col_moreGames");
            Assert.Equal(more_games, the<MegaBookBuilder>("book").page == 0 && the<Scr_menu_paga>("menu").p_ == 0);
            Assert.Equal(more_games, !active("obj_butt_start3") && active("nextCol"));
        }
        Assert.True(the<BoxHitScr>("menu").enabled);
    }

    [Fact]
    public void Setting_collider_quits()
    {
        load(1);
        press("col_setting");
        Assert.True(EngineHost.quit);
    }

    [Fact]
    public void More_games_links_open_their_addresses()
    {
        load(1);
        // Each link prints an OpenURL line, which printed captures, and all four game pages must
        // appear in it.
        string opened = printed(() =>
        {
            foreach (var link in new[] { "one_url", "two_url", "tree_url", "for_url" })
            {
                press(link);
            }
        });
        foreach (var game in new[] { "RussianCarDriverHD", "flChess", "ArenaInRuinedCity4", "BaseDune" })
        {
            Assert.Contains("OpenURL http://moregames.example/page-000000/" + game + "/", opened);
        }
    }

    [Fact]
    public void Book_page_shows_its_start_button_alone()
    {
        load(1);
        for (int page = 4; page >= 0; page--)
        {
            the<MegaBookBuilder>("book").page = page;
            // After the message, only the start button of the current page is active, and nextCol
            // is hidden only on the last page, 4.
            Host.find("menu").SendMessage("View_current_button");
            for (int button = 0; button < 5; button++)
            {
                Assert.Equal(button == page, active("obj_butt_start" + button));
            }
            Assert.Equal(page < 4, active("nextCol"));
        }
    }

    [Fact]
    public void Menu_moves_to_the_level_and_the_garage_start_loads_it()
    {
        load(1);
        var menu = the<Scr_menu_paga>("menu");
        menu.cur_lvl_load_ = 2;
        // Choosing level 2 moves the camera to 2, stores current_level and sets s_ to 59.
        menu.Mov_cam_to_select_lvl();
        Assert.True(active("obj_butt_start3"));
        Assert.Equal(2, anim("Main Camera", "move"));
        Assert.Equal(2, pref("current_level"));
        Assert.Equal(59, PlayerPrefs.GetFloat("s_"));
        menu.Mov_cam_to_select_car();
        Assert.Equal(1, anim("Main Camera", "move"));
        menu.Mov_cam_to_load();
        Assert.Equal(11, anim("Main Camera", "move"));
        press("col_garage");
        // The garage's c_start writes Select_car and loads scene 2 without needing an extra frame.
        press("c_start");
        Assert.True(PlayerPrefs.all().ContainsKey("Select_car"));
        Assert.Equal(2, EngineHost.scene_index);
    }
}
