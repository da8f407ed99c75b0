/*
 * Holds string constants naming sound effects, plus one shortcut that passes wooddoor_close to
 * Sound.instances.PlayEffect. Because these are const, the compiler copies each value into the
 * code that uses it. Editing a value changes the name passed by every caller that uses that
 * constant.
 */
using UnityEngine;

/// <summary>
/// The class holds only constants and a static method, so nothing ever needs an instance of it.
/// </summary>
public class SoundList {

	/// <summary>
	/// 全局菜单开
	/// </summary>
	public const string globalDropdownOpen_01	        = "global-dropdown_open_01";


	/// <summary>
	/// 全局关闭菜单声
	/// </summary>
	public const string global_dropdown_select		    = "global-dropdown_select";


	/// <summary>
	/// 菜单选择
	/// </summary>
	public const string global_menu_close_01	= "global-menu_close_01";

	/// <summary>
	/// 菜单打开
	/// </summary>
	public const string global_menu_open_01	= "global-menu_open_01";

	/// <summary>
	/// 准备加载角色
	/// </summary>
	public const string groupfinder_captain_allready = "groupfinder-captain_allready";

	/// <summary>
	/// 角色开始改变位置
	/// </summary>
	public const string groupfinder_player_changeposition	    = "groupfinder-player_changeposition";

    /// <summary>
	/// 角色收回
	/// </summary>
	public const string groupfinder_player_declined	    = "groupfinder-player_declined";

	/// <summary>
	/// 当全部加载完毕
	/// </summary>
	public const string groupfinder_player_join	    = "groupfinder-player_join";

    /// <summary>
	/// 角色出现声
	/// </summary>
	public const string groupfinder_player_ready	    = "groupfinder-player_ready";

    /// <summary>
	/// 角色消失声
	/// </summary>
	public const string groupfinder_solo_groupfound	    = "groupfinder-solo_groupfound";

	/// <summary>
	/// 按钮小
	/// </summary>
	public const string global_button_small = "global-button_small";

	/// <summary>
	/// 按钮大
	/// </summary>
	public const string global_button_large = "global-button_large";

	/// <summary>
	/// Most values here repeat their constant's name exactly. Where they differ, the constant is
	/// the only way to get the value that Sound receives.
	/// </summary>
	public const string  TBD_sfx_countdown_single_tick_01 = "TBD_sfx_countdown_single_tick_01";
	public const string  TBD_sfx_lockin_button_press_01 =  "TBD_sfx_lockin_button_press_01";
	public const string  TBD_sfx_radialmenu_position_select_01 = "TBD_sfx_radialmenu_position_select_01";
	public const string  PO_sfx_card_activate =  "PO_sfx_card_activate";

	public const string  TBD_sfx_lobby_transition_in_01 =  "TBD_sfx_lobby_transition_in_01";
	public const string  global_max_bet =  "global_max_bet";

	/// <summary>
	/// The value uses a hyphen where the constant name has an underscore, like the dropdown and
	/// menu constants above.
	/// </summary>
	public const string  global_dropdown_click =  "global-dropdown_click";
	public const string  Emblem_01_02_Evolve =  "Emblem_01_02_Evolve";
    public const string announcer_awesome = "announcer_awesome";
    public const string announcer_great = "announcer_great";

    public const string announcer_nice = "announcer_nice";


	public const string EF_SuperWin = "EF_SuperWin";

	public const string free_spin =	"free_spin";

	public const string unlockcelebration = "unlockcelebration";


	/// <summary>
	/// Five variants that differ only in the final digit, from 01 to 05.
	/// </summary>
	public const string reelanticipation_dun_01 = "reelanticipation_dun_01";
	public const string reelanticipation_dun_02 = "reelanticipation_dun_02";
	public const string reelanticipation_dun_03 = "reelanticipation_dun_03";
	public const string reelanticipation_dun_04 = "reelanticipation_dun_04";
	public const string reelanticipation_dun_05 = "reelanticipation_dun_05";

	public const string UI_jinbifeichu = "UI_jinbifeichu";
	public const string coinsLoop = "coinsLoop";

	public const string TX_tianmingzhixing = "TX_tianmingzhixing";

    public const string UI_Colloect = "UI_Colloect";

    public const string game_countdown_faster = "game_countdown_faster";

    public const string TBD_sfx_pickring_allies_hover_01 = "TBD_sfx_pickring_allies_hover_01";

    public const string Loot_Click_Button_Action = "Loot_Click_Button_Action";

    public const string TBD_sfx_champgrid_anim_down_01 = "TBD_sfx_champgrid_anim_down_01";

    public const string TBD_sfx_radialmenu_open_01 = "TBD_sfx_radialmenu_open_01";

    public const string EF_fanpai = "EF_fanpai";

    /// <summary>
    /// audio_ui_back shares its value with wooddoor_close, so it passes the same name as
    /// wooddoor_close and PlayClose.
    /// </summary>
    public const string audio_ui_back = "wooddoor_close";
    /// <summary>
    /// Most audio_ui_ constants name themselves. The exceptions are audio_ui_back,
    /// audio_ui_menu_switch and the two sub-window pop-ups. Their values are door, hatch and totem
    /// names that are also listed further down.
    /// </summary>
    public const string audio_ui_btn_01 = "audio_ui_btn_01";
    public const string audio_ui_chapter_select = "audio_ui_chapter_select";
    public const string audio_ui_char_confirm = "audio_ui_char_confirm";
    public const string audio_ui_character_switch = "audio_ui_character_switch";
    public const string audio_ui_confirm = "audio_ui_confirm";
    public const string audio_ui_confirm_window_btn = "audio_ui_confirm_window_btn";
    public const string audio_ui_deny = "audio_ui_deny";
    public const string audio_ui_enter = "audio_ui_enter";
    public const string audio_ui_equip = "audio_ui_equip";
    public const string audio_ui_kernel_select = "audio_ui_kernel_select";
    /// <summary>
    /// audio_ui_menu_switch shares its value with set_totem.
    /// </summary>
    public const string audio_ui_menu_switch = "set_totem";
    public const string audio_ui_mission_completed = "audio_ui_mission_completed";
    public const string audio_ui_mission_select = "audio_ui_mission_select";
    public const string audio_ui_open_inventory = "audio_ui_open_inventory";
    public const string audio_ui_pause_btn = "audio_ui_pause_btn";
    public const string audio_ui_revive_confirm = "audio_ui_revive_confirm";
    public const string audio_ui_spend_money = "audio_ui_spend_money";
    /// <summary>
    /// The two pop-up constants share their values with wooddoor_open and wood_hatch_open
    /// respectively.
    /// </summary>
    public const string audio_ui_sub_window_pop_up_01 = "wooddoor_open";
    public const string audio_ui_sub_window_pop_up_02 = "wood_hatch_open";
    public const string audio_ui_target_lock = "audio_ui_target_lock";
    public const string audio_ui_unequip = "audio_ui_unequip";
    public const string audio_ui_warning = "audio_ui_warning";
    public const string audio_ui_weapon_none = "audio_ui_weapon_none";
    public const string audio_ui_weapon_pickup = "audio_ui_weapon_pickup";
    public const string audio_ui_weapon_switch = "audio_ui_weapon_switch";
    public const string EF_KaiBaoXiang = "EF_KaiBaoXiang";
    public const string menu_current_step_checkmark = "menu_current_step_checkmark";
    public const string spinandwin_congratulations_panel = "spinandwin_congratulations_panel";
    public const string splash_screen_congratulations = "splash_screen_congratulations";
    public const string wooden_trap = "wooden_trap";
    public const string wooden_torch_1 = "wooden_torch_1";
    public const string wooden_torch_2 = "wooden_torch_2";
    public const string wood_hatch_close = "wood_hatch_close";
    public const string wood_hatch_open = "wood_hatch_open";
    /// <summary>
    /// PlayClose passes this value, and audio_ui_back has the same value, so editing it here leaves
    /// audio_ui_back behind.
    /// </summary>
    public const string wooddoor_close = "wooddoor_close";
    public const string wooddoor_open = "wooddoor_open";
    public const string use_skill = "use_skill";
    public const string unit_fall_2 = "unit_fall_2";
    public const string task_complete = "task_complete";
    public const string task_complete_v2 = "task_complete_v2";
    public const string take_scroll = "take_scroll";
    public const string take_bonus = "take_bonus";
    public const string Spell_Explosion = "Spell_Explosion";
    /// <summary>
    /// audio_ui_menu_switch has the same value, so editing set_totem alone changes only callers
    /// that use this constant.
    /// </summary>
    public const string set_totem = "set_totem";
    public const string sceleton_boss_hit = "sceleton_boss_hit";
    public const string sceleton_boss_hit_2 = "sceleton_boss_hit_2";
    public const string page_skim = "page_skim";
    public const string new_task = "new_task";
    public const string metaldoor_close = "metaldoor_close";
    public const string metaldoor_open = "metaldoor_open";
    public const string metal_hatch_close = "metal_hatch_close";
    public const string metal_hatch_open = "metal_hatch_open";
    public const string item_choose = "item_choose";
    public const string item_fly = "item_fly";
    public const string info_appear = "info_appear";
    public const string dwarf_soul = "dwarf_soul";
    public const string dwarf_select = "dwarf_select";
    public const string coins = "coins";
    public const string button_gear = "button_gear";
    public const string action_select = "action_select";

    /// <summary>
    /// Sound.instances must already be set when this is called. It passes wooddoor_close at volume
    /// 1.
    /// </summary>
    public static void PlayClose()
    {
        Sound.instances.PlayEffect(SoundList.wooddoor_close, 1);
    }

}
