/*
 * Drives the menu scene's garage through simulated clicks and checks the PlayerPrefs and scene
 * objects its scripts change: choosing, buying and upgrading cars, the legend car gated by a
 * level, the key that wipes every pref, and the rewarded ad with its countdown. Each test seeds
 * PlayerPrefs before calling garage(), because the garage reads them when it opens. It then
 * presses colliders by name and reads the results back through the Play helpers. Car numbers are
 * the values that cur_car_load_ and Select_car take, and each check pairs one collider with one
 * car number.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    [Fact]
    public void Clicked_car_is_chosen_and_driven()
    {
        // Both bought flags are written before garage(), so the pickup and sport colliders answer
        // on the first pass.
        PlayerPrefs.SetInt("car_pickUp_buyed", 1);
        PlayerPrefs.SetInt("car_sport_buyed", 1);
        garage();
        foreach (var (collider, car) in new[] { ("c_pickup", 1), ("c_sport", 2), ("c_classick", 0) })
        {
            press(collider);
            Assert.Equal(car, the<Scr_menu_paga>("menu").cur_car_load_);
        }
        // The three upgrade flags and a saved car of 4 only count once garage() reloads the menu.
        // The last collider pressed, c_monstr, leaves car 4 chosen for the start below.
        PlayerPrefs.SetInt("classic_update", 1);
        PlayerPrefs.SetInt("monstr_update", 1);
        PlayerPrefs.SetInt("proSport_update", 1);
        PlayerPrefs.SetInt("Select_car", 4);
        garage();
        foreach (var (collider, car) in new[] { ("c_rocekt", 3), ("c_proSport", 5), ("c_monstr", 4) })
        {
            press(collider);
            Assert.Equal(car, the<Scr_menu_paga>("menu").cur_car_load_);
        }
        // c_start needs one more frame before car4 becomes active and car0 is switched off.
        press("c_start");
        EngineHost.frame();
        Assert.True(active("car4"));
        Assert.False(active("car0"));
    }

    [Fact]
    public void Buying_takes_the_price_and_unlocks_the_car()
    {
        // 37000 covers both prices in turn. 37000 - 12000 leaves 25000 after the pickup, which is
        // exactly the sport price and leaves 0.
        PlayerPrefs.SetInt("all_money", 37000);
        garage();
        press("coli_buy_pickup");
        // While the confirm panel is up, the buy menu hides the all_coliders group.
        Assert.True(active("colider_buyPickupMenu"));
        Assert.False(active("all_coliders"));
        press("coli_yes_buy_pickup");
        Assert.Equal(25000, pref("all_money"));
        Assert.Equal(1, pref("car_pickUp_buyed"));
        // The label is checked as well as the pref, which shows the money display refreshes on
        // purchase and not only on reload.
        Assert.Equal("25000", text("text_money"));
        press("c_pickup");
        Assert.Equal(1, the<Scr_menu_paga>("menu").cur_car_load_);

        press("coli_buy_sport");
        // Declining leaves the money, the bought flag and the disabled c_sport collider as they
        // were, so the buy button can be pressed again.
        press("coli_no_buy_sport");
        Assert.False(the<Collider>("c_sport").enabled);
        Assert.Equal(0, pref("car_sport_buyed"));
        press("coli_buy_sport");
        press("coli_yes_buy_sport");
        Assert.Equal(0, pref("all_money"));
        Assert.Equal(1, pref("car_sport_buyed"));
        Assert.True(the<Collider>("c_sport").enabled);
    }

    /// <summary>
    /// Each price is tried one below and exactly at its value: 11999 and 12000 for the pickup,
    /// 24999 and 25000 for the sport. This shows the menu opens when money is at least the price.
    /// </summary>
    [Theory]
    [InlineData("coli_buy_pickup", 11999, "colider_buyPickupMenu", false)]
    [InlineData("coli_buy_pickup", 12000, "colider_buyPickupMenu", true)]
    [InlineData("coli_buy_sport", 24999, "colider_buySportMenu", false)]
    [InlineData("coli_buy_sport", 25000, "colider_buySportMenu", true)]
    public void Buy_menu_opens_only_from_the_price(string collider, int money, string menu, bool opens)
    {
        PlayerPrefs.SetInt("all_money", money);
        garage();
        press(collider);
        Assert.Equal(opens, active(menu));
    }

    [Fact]
    public void Upgrades_unlock_after_their_levels_and_move_the_chosen_car()
    {
        // Finishing levels 9, 20 and 31 gives the statuses the three upgrades require. The theory
        // below writes them directly as 2 instead.
        finish_level(9);
        finish_level(20);
        finish_level(31);
        // 500000 pays all three upgrades in turn. Classic costs 50000 and leaves 450000, monster
        // costs 150000 and leaves 300000, and pro sport costs 300000 and leaves 0.
        PlayerPrefs.SetInt("all_money", 500000);
        PlayerPrefs.SetInt("car_pickUp_buyed", 1);
        PlayerPrefs.SetInt("car_sport_buyed", 1);
        PlayerPrefs.SetInt("Select_car", 0);
        garage();
        var menu = the<Scr_menu_paga>("menu");
        press("c_classic_update");
        Assert.True(active("classic_update_menu_tabl1"));
        press("c_yes_classic_update");
        Assert.Equal(450000, pref("all_money"));
        Assert.Equal(1, pref("classic_update"));
        // A bought upgrade also selects its car: both the saved Select_car and cur_car_load_ move
        // to 3 here, then to 4 and 5 below.
        Assert.Equal((3, 3), (pref("Select_car"), menu.cur_car_load_));

        // Another car is chosen before each upgrade, so the following check shows that the upgrade
        // itself moves the selection.
        press("c_pickup");
        press("c_update_monstr");
        Assert.True(active("monstr_update_menu_tabl1"));
        press("c_yes_monstr_update");
        Assert.Equal(300000, pref("all_money"));
        Assert.Equal(1, pref("monstr_update"));
        Assert.Equal((4, 4), (pref("Select_car"), menu.cur_car_load_));

        press("c_sport");
        press("c_update_proSport");
        Assert.True(active("sports_update_menu_tabl1"));
        press("c_yes_sports_update");
        Assert.Equal(0, pref("all_money"));
        Assert.Equal(1, pref("proSport_update"));
        Assert.Equal((5, 5), (pref("Select_car"), menu.cur_car_load_));
    }

    /// <summary>
    /// Each row breaks exactly one condition of one upgrade. The body first meets every condition,
    /// then the SetInt of key with value undoes just that one.
    /// </summary>
    [Theory]
    [InlineData("c_classic_update", "classic_update_menu_tabl", "cur_sta_lvl_id9", 1)]
    [InlineData("c_classic_update", "classic_update_menu_tabl", "all_money", 49999)]
    [InlineData("c_classic_update", "classic_update_menu_tabl", "car_pickUp_buyed", 0)]
    [InlineData("c_classic_update", "classic_update_menu_tabl", "car_sport_buyed", 0)]
    [InlineData("c_update_monstr", "monstr_update_menu_tabl", "cur_sta_lvl_id20", 1)]
    [InlineData("c_update_monstr", "monstr_update_menu_tabl", "all_money", 149999)]
    [InlineData("c_update_monstr", "monstr_update_menu_tabl", "classic_update", 0)]
    [InlineData("c_update_proSport", "sports_update_menu_tabl", "cur_sta_lvl_id31", 1)]
    [InlineData("c_update_proSport", "sports_update_menu_tabl", "all_money", 299999)]
    [InlineData("c_update_proSport", "sports_update_menu_tabl", "classic_update", 0)]
    [InlineData("c_update_proSport", "sports_update_menu_tabl", "monstr_update", 0)]
    public void Upgrade_shows_its_cannot_panel_when_one_condition_is_missing(string collider, string panel, string key, int value)
    {
        // Status 2 on the three gating levels, a million in money and both bought cars meet every
        // shared condition.
        foreach (var met in new[] { "cur_sta_lvl_id9", "cur_sta_lvl_id20", "cur_sta_lvl_id31" })
        {
            PlayerPrefs.SetInt(met, 2);
        }
        PlayerPrefs.SetInt("all_money", 1000000);
        PlayerPrefs.SetInt("car_pickUp_buyed", 1);
        PlayerPrefs.SetInt("car_sport_buyed", 1);
        // The classic flag must be 0 when classic itself is tested, or it would already count as
        // bought. The other two upgrades need it set to 1.
        PlayerPrefs.SetInt("classic_update", collider == "c_classic_update" ? 0 : 1);
        // Only the pro sport row needs the monster flag at 1. For the monster row it stays 0,
        // because that upgrade is the one being bought.
        PlayerPrefs.SetInt("monstr_update", collider == "c_update_proSport" ? 1 : 0);
        PlayerPrefs.SetInt(key, value);
        garage();
        press(collider);
        // Suffix 0 is the panel shown when the upgrade can't be bought, and suffix 1 is the panel
        // the successful upgrade test sees.
        Assert.True(active(panel + 0));
        Assert.False(active(panel + 1));
    }

    [Fact]
    public void Rocket_can_be_chosen_after_the_classic_upgrade_with_another_car_selected()
    {
        // Car 1 is the saved choice while the classic upgrade is bought, and 60000 covers its
        // 50000 price. The check is that the rocket collider still answers afterwards.
        PlayerPrefs.SetInt("cur_sta_lvl_id9", 2);
        PlayerPrefs.SetInt("all_money", 60000);
        PlayerPrefs.SetInt("car_pickUp_buyed", 1);
        PlayerPrefs.SetInt("car_sport_buyed", 1);
        PlayerPrefs.SetInt("Select_car", 1);
        garage();
        press("c_classic_update");
        press("c_yes_classic_update");
        press("c_rocekt");
        Assert.Equal(3, the<Scr_menu_paga>("menu").cur_car_load_);
    }

    [Fact]
    public void Legend_shows_after_level_43_and_is_driven()
    {
        // With no finish status on level 43 yet, the legend collider starts disabled.
        garage();
        Assert.False(the<Collider>("c_legend").enabled);
        // 43 % 5 is 3, so finish_level also passes the level's three checkpoints. cur_lvl_id stays
        // 43 afterwards, which is why car6 is placed at start43 below.
        finish_level(43);
        garage();
        Assert.True(active("legend_obj1"));
        press("c_legend");
        press("c_start");
        EngineHost.frame();
        Assert.Equal(6, pref("Select_car"));
        Assert.True(active("car6"));
        Assert.Equal(Host.find("start43").transform.position, Host.find("car6").transform.position);
    }

    [Fact]
    public void Key_Y_in_the_garage_deletes_every_key()
    {
        PlayerPrefs.SetInt("all_money", 5000);
        PlayerPrefs.SetInt("car_pickUp_buyed", 1);
        garage();
        // Afterwards PlayerPrefs holds no keys at all, not only the money and car keys set here.
        Host.key(KeyCode.Y);
        Assert.Empty(PlayerPrefs.all());
    }

    [Fact]
    public void Rewarded_ad_pays_and_the_countdown_goes_on_after_a_reload()
    {
        // 1000 becomes 1750, so one rewarded ad pays 750.
        PlayerPrefs.SetInt("all_money", 1000);
        garage();
        press("col_ads");
        Assert.Equal(1750, pref("all_money"));
        Assert.Equal("1750", text("text_money"));
        // The wait lets the countdown run and switch the ads panel. The timer text uses two digits
        // each for minutes and seconds.
        Host.wait(1.5f);
        Assert.True(active("tabl_ads1"));
        Assert.Equal("02:57", text("text_timer"));
        // Mov_cam_to_select_lvl runs before the reload, and MenuTests shows it writes prefs
        // including s_. After load(1) the timer shows the same reading and the ad collider is
        // still disabled.
        the<Scr_menu_paga>("menu").Mov_cam_to_select_lvl();
        load(1);
        Assert.Equal("02:57", text("text_timer"));
        Assert.False(the<Collider>("col_ads").enabled);
    }

    [Fact]
    public void Ad_countdown_rolls_the_minute_over_and_offers_the_ad_again_at_one_second()
    {
        // A flag of 2 with one minute and a fraction of a second left shows as 00:59 on load.
        PlayerPrefs.SetInt("player_rewarded", 2);
        PlayerPrefs.SetFloat("m_", 1);
        PlayerPrefs.SetFloat("s_", 0.01f);
        load(1);
        Assert.Equal("00:59", text("text_timer"));
        // At 58.8 s the flag is still 2. Another 0.2 s, 59 s in all, reaches the one-second mark,
        // where the flag drops to 0.
        Host.wait(58.8f);
        Assert.Equal(2, pref("player_rewarded"));
        Host.wait(0.2f);
        Assert.Equal(0, pref("player_rewarded"));
        // The panel and the collider follow the flag only on the next frame.
        EngineHost.frame();
        Assert.True(active("tabl_ads0"));
        Assert.True(the<Collider>("col_ads").enabled);
    }

    [Fact]
    public void Midgame_break_shows_the_ok_panel_and_star_ad_pays_after_either_kind()
    {
        load(1);
        var ads = the<TimerADS>("ads");
        // adType is a private instance field, so reflection is used to switch it between midgame
        // and rewarded.
        var ad_type = typeof(TimerADS).GetField("adType", BindingFlags.Instance | BindingFlags.NonPublic);
        ad_type.SetValue(ads, CrazyAdType.midgame);
        // A midgame ad shows tabl_ads2 and pays nothing. col_OKey then returns the panel to
        // tabl_ads0.
        press("col_ads");
        EngineHost.frame();
        Assert.True(active("tabl_ads2"));
        Assert.Equal(0, pref("all_money"));
        press("col_OKey");
        EngineHost.frame();
        Assert.True(active("tabl_ads0"));
        // Star_ad_my pays 750 whatever the type: 0 becomes 750 under midgame, then 1500 under
        // rewarded.
        ads.Star_ad_my();
        Assert.Equal(750, pref("all_money"));
        ad_type.SetValue(ads, CrazyAdType.rewarded);
        ads.Star_ad_my();
        Assert.Equal(1500, pref("all_money"));
    }
}
