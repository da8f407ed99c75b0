/*
 * Registers builders with Engine for scenes Start, Empty, Lobby and Campus and for nine UI
 * prefabs. Each prefab key is formed by RegisterUI from one name. BuildStart makes the GameManager
 * object carrying the game-wide scripts, then the shared UIComForms layer. BuildLobby makes the
 * lobby root with its buttons, level icons, rating window and idle reward form, plus a GameComImg
 * list of level icons. Each prefab builder makes a root carrying its form script and an opening
 * animation, adds the texts and buttons the script's fields bind, and returns the root. Pieces
 * shown later are deactivated after their animations are attached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the boot, Empty, lobby and campus scenes (0..3) and the lobby's prefabs in code: just the
/// objects the scripts look up or bind, each named after the field that binds it or the name it is
/// found by.
/// </summary>
public static class LobbyScenes
{
    /// <summary>
    /// Ends in a slash, so a form name can be appended directly.
    /// </summary>
    const string uiPath = "01UI/UI/";

    public static void Register()
    {
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Start, BuildStart);
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Empty, BuildEmpty);
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Lobby, BuildLobby);
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Campus, BuildCampus);

        RegisterUI("DailyBonusForm", BuildDailyBonusForm);
        RegisterUI("UIPiggyBank", BuildPiggyBank);
        RegisterUI("Shop", BuildShop);
        RegisterUI("VedioAdForm", BuildVedioAdForm);
        RegisterUI("UIUserInfoForm", BuildUserInfoForm);
        RegisterUI("LobbyMainMenu", BuildLobbyMainMenu);
        RegisterUI("BuyResultForm", BuildBuyResultForm);
        RegisterUI("AchiRewardForm", BuildAchiRewardForm);
        RegisterUI("Turntable", BuildTurntable);
    }

    /// <summary>A UI prefab at the path LoadPrefab.LoadUI builds: 01UI/UI/name/name.</summary>
    static void RegisterUI(string name, System.Func<GameObject> build)
    {
        // The name is used twice, so "Shop" is registered under "01UI/UI/Shop/Shop". A form whose
        // folder and object names differ cannot be registered this way.
        Engine.RegisterPrefab(uiPath + name + "/" + name, build);
    }

    // ---------------------------------------------------------------- scenes

    /// <summary>0 Start: the objects that live for the whole game.</summary>
    static void BuildStart()
    {
        GameObject go = Build.Go("GameManager");
        GameManager manager = go.AddComponent<GameManager>();
        // Both sleep times are set to 60, and isNewGame and testMode start off.
        manager.isNewGame = false;
        manager.testMode = false;
        manager.screenSleepTime = 60f;
        manager.myScreenSleepTime = 60f;
        // Everything added from here on lives on the same GameManager object.
        go.AddComponent<DonotDestoryDate>();

        Sound sound = go.AddComponent<Sound>();
        // Two child AudioSources: the background one loops and the effect one keeps its default.
        sound.m_bgSound = Build.Add<AudioSource>("bgSound", go.transform);
        sound.m_bgSound.loop = true;
        sound.m_effectSound = Build.Add<AudioSource>("effectSound", go.transform);

        go.AddComponent<ConnectInternet>();
        // lootProbty is set on the CollectionSys component in the same statement that adds it.
        go.AddComponent<CollectionSys>().lootProbty = 0.3f;
        go.AddComponent<GooglePlayGameServerInit2>();

        // MessengerHelper is its own top-level object, not a child of GameManager.
        Build.Add<MessengerHelper>("MessengerHelper", null);

        // The shared forms layer is built last, as part of scene 0.
        BuildUIComForms();
    }

    /// <summary>The shared masks, the coming-soon notice and the coin flight; forms load under it.</summary>
    static void BuildUIComForms()
    {
        UIComForms forms = Build.Add<UIComForms>("UIComForms", null);
        Transform t = forms.transform;

        Image mask = Build.Image("mask", t);
        // The general mask is 60% black.
        mask.color = new Color(0, 0, 0, 0.6f);
        mask.gameObject.SetActive(false);
        forms.mask = mask.gameObject;

        Image topestMask = Build.Image("topestMask", t);
        // The top mask has alpha 0, so it is invisible, yet a UI Image with alpha 0 still catches
        // raycasts by default.
        topestMask.color = new Color(0, 0, 0, 0);
        topestMask.gameObject.SetActive(false);
        forms.topestMask = topestMask.gameObject;

        // Hides itself in Start; pops up when shown.
        UIComingSoon comingSoon = Build.Add<UIComingSoon>("ComingSoon", t);
        comingSoon.gameObject.AddComponent<AnmScale>();
        Build.Text("tip", comingSoon.transform, "COMING SOON");
        comingSoon.closeButton = Build.Button("closeButton", comingSoon.transform);
        // The coming-soon notice and UIComForms hold the same topestMask object, so showing or
        // hiding it from either affects both.
        comingSoon.topestMask = topestMask.gameObject;
        forms.ComingSoon = comingSoon.gameObject;

        // Ten coin particles, reused in turn by every coin flight.
        AnmCoin anmCoin = Build.Add<AnmCoin>("AnmCoin", t);
        GameObject aCoinAnm = Build.Go("aCoinAnm", anmCoin.transform);
        // Ten ParticleSystems, coin0 to coin9, are built under aCoinAnm; only their parent is
        // stored on AnmCoin.
        for (int i = 0; i < 10; i++)
        {
            Build.Add<ParticleSystem>("coin" + i, aCoinAnm.transform);
        }
        anmCoin.aCoinAnm = aCoinAnm;
    }

    /// <summary>1 Empty: passes on to the scene GameManager asked for.</summary>
    static void BuildEmpty()
    {
        Build.Add<EmptyScene>("EmptyScene", null);
    }

    /// <summary>3 Campus: nothing in it yet.</summary>
    static void BuildCampus()
    {
    }

    /// <summary>2 Lobby.</summary>
    static void BuildLobby()
    {
        LobbyUIRoot root = Build.Add<LobbyUIRoot>("LobbyUIRoot", null);
        Transform t = root.transform;

        LobbyUIButton buttons = Build.Add<LobbyUIButton>("LobbyUIButton", t);
        Transform bt = buttons.transform;
        // The credits start as "0.00" and sit 330 units above the button group's origin.
        buttons.totalCreditsText = Build.Text("totalCreditsText", bt, "0.00");
        buttons.totalCreditsText.transform.localPosition = new Vector3(0, 330, 0);
        buttons.totalCreditsText.gameObject.AddComponent<AnmTextUI>().myStrType = AnmTextUI.StringType.n2;
        buttons.adButton = Build.Button("adButton", bt);
        buttons.piggyBankButton = Build.Button("piggyBankButton", bt);
        buttons.userInfoButton = Build.Button("userInfoButton", bt);
        buttons.menuButton = Build.Button("menuButton", bt);
        buttons.shopButton = Build.Button("shopButton", bt);
        buttons.secondRewardButton = Build.Button("secondRewardButton", bt);
        buttons.turntableButton = Build.Button("turntableButton", bt);
        buttons.leaderboardButton = Build.Button("leaderboardButton", bt);
        // The ad button is the only button given a position here.
        buttons.adButton.transform.localPosition = new Vector3(-500, -300, 0);

        // The daily bonus button is not stored in any field; its ShowDailyBonusButton script is
        // the only thing attached to it.
        Build.Button("DailyBonusButton", t).gameObject.AddComponent<ShowDailyBonusButton>();

        LobbyUILevelIcons icons = Build.Add<LobbyUILevelIcons>("LobbyUILevelIcons", t);
        icons.rateUsButton = Build.Button("rateUsButton", icons.transform);
        // Level01 unlocks at 1 and is marked in game; Level02 unlocks at 5 and is not.
        LevelIcon("Level01", icons.transform, SceneEnum.SceneIndex.Level01, 1, true);
        LevelIcon("Level02", icons.transform, SceneEnum.SceneIndex.Level02, 5, false);

        // One icon per SceneIndex, in the enum's order.
        GameComImg comImg = Build.Add<GameComImg>("GameComImg", null);
        // Enum.GetValues lists the values in ascending order. Resources.Load returns null for a
        // missing picture, and null is still added, so list position stays aligned with the enum's
        // order.
        foreach (SceneEnum.SceneIndex idx in System.Enum.GetValues(typeof(SceneEnum.SceneIndex)))
        {
            comImg.levelIcons.Add(Resources.Load<Sprite>("04Img/LevelIcon/" + idx.ToString()));
        }

        BuildRateApp(t);
        BuildSecondRewardForm(t);
    }

    static void LevelIcon(string name, Transform parent, SceneEnum.SceneIndex sceneIndex, int unLockLevel, bool isInGame)
    {
        // The script sits on the button itself, with children Tip, a half-black Mask and Lock.
        Button button = Build.Button(name, parent);
        UIALevelIcon icon = button.gameObject.AddComponent<UIALevelIcon>();
        icon.sceneIndex = sceneIndex;
        icon.unLockLevel = unLockLevel;
        icon.isInGame = isInGame;
        Build.Text("Tip", button.transform);
        Image mask = Build.Image("Mask", button.transform);
        mask.color = new Color(0, 0, 0, 0.5f);
        Build.Image("Lock", button.transform).sprite = Build.Sprite("Lock");
    }

    static void BuildRateApp(Transform parent)
    {
        RateApp rate = Build.Add<RateApp>("RateApp", parent);
        // Rating in game gives 1000 and rating on the store gives 2000.
        rate.localReward = 1000;
        rate.googlePlayReward = 2000;
        Transform t = rate.transform;

        // The game's own rating window: five stars, submit or no thanks.
        Image localRateForm = Build.Image("localRateForm", t);
        localRateForm.gameObject.AddComponent<AnmScale>();
        Transform lt = localRateForm.transform;
        Build.Text("title", lt, "ENJOYING THE GAME? RATE US!");
        // No Image on the parent itself: the script colours every Image under it as a star.
        GameObject rateStars = Build.Go("rateStars", lt);
        for (int i = 1; i <= 5; i++)
        {
            Button star = Build.Button("star" + i, rateStars.transform);
            star.GetComponent<Image>().sprite = Build.Sprite("Star");
            // The x position is -160 + (i - 1) * 80, giving -160, -80, 0, 80 and 160, so five
            // stars spaced 80 apart are centred on the parent.
            star.transform.localPosition = new Vector3(-160 + (i - 1) * 80, 0, 0);
        }
        rate.rateStars = rateStars;
        rate.localRateRewardText = Build.Text("localRateRewardText", lt);
        rate.submitButton = Build.Button("submitButton", lt);
        rate.noThanks = Build.Button("noThanks", lt);
        // The window is deactivated after its contents are built, so it starts hidden with them.
        localRateForm.gameObject.SetActive(false);
        rate.localRateForm = localRateForm.gameObject;

        // The store prompt after four or five stars.
        Image subForm = Build.Image("subForm", t);
        subForm.gameObject.AddComponent<AnmScaleV3>();
        Transform st = subForm.transform;
        Build.Text("title", st, "RATE US ON GOOGLE PLAY!");
        rate.googlePlayRateRewardText = Build.Text("googlePlayRateRewardText", st);
        rate.declineButton = Build.Button("declineButton", st);
        rate.rateInGooglePlayButton = Build.Button("rateInGooglePlayButton", st);
        subForm.gameObject.SetActive(false);
        rate.subForm = subForm.gameObject;
    }

    static void BuildSecondRewardForm(Transform parent)
    {
        // The object stays active so its timer runs; only the form is hidden.
        UISecondRewardForm second = Build.Add<UISecondRewardForm>("UISecondRewardForm", parent);
        // Only the child form is deactivated later; the UISecondRewardForm object itself stays
        // active.
        Image form = Build.Image("form", second.transform);
        form.gameObject.AddComponent<AnmScale>();
        Transform ft = form.transform;
        // The title text is fixed here and is not bound to any field.
        Build.Text("title", ft, "IDLE REWARD: 60 CREDITS A MINUTE");
        second.curRewardText = Build.Text("curRewardText", ft, "0");
        second.totalRewardText = Build.Text("totalRewardText", ft, "0");
        second.collectButton = Build.Button("collectButton", ft);
        second.closeButton = Build.Button("closeButton", ft);
        form.gameObject.SetActive(false);
        second.form = form.gameObject;
    }

    // ---------------------------------------------------------------- prefabs

    static GameObject BuildDailyBonusForm()
    {
        DailyBonusForm form = Build.Add<DailyBonusForm>("DailyBonusForm", null);
        form.gameObject.AddComponent<AnmScale>();
        Transform t = form.transform;
        Build.Text("title", t, "DAILY BONUS");
        form.closeButton = Build.Button("closeButton", t);

        // Days 1..7, each card holding its value text.
        form.bonusesTrans = Build.Go("bonuses", t).transform;
        for (int i = 1; i <= 7; i++)
        {
            // Day cards are named "1" to "7". The x position is -300 + (i - 1) * 100, running from
            // -300 to 300. Each card gets a child text named "value".
            Image day = Build.Image(i.ToString(), form.bonusesTrans);
            day.sprite = Build.Sprite("DayCard");
            day.transform.localPosition = new Vector3(-300 + (i - 1) * 100, 0, 0);
            Build.Text("value", day.transform);
        }

        // The glow on today's card turns round.
        Image anm = Build.Image("anm", t);
        anm.sprite = Build.Sprite("DayGlow");
        AnmRotate glow = anm.gameObject.AddComponent<AnmRotate>();
        glow.rotateAngel = new Vector3(0, 0, 360);
        // The glow turns 360 degrees every 2 seconds.
        glow.rotateTime = 2f;
        form.anm = anm.transform;

        // The collect burst pops and fades away.
        Image collectAnm = Build.Image("collectAnm", t);
        collectAnm.sprite = Build.Sprite("CollectBurst");
        collectAnm.gameObject.AddComponent<AnmScaleV3>();
        AnmFade fade = collectAnm.gameObject.AddComponent<AnmFade>();
        fade.delayTime = 0.5f;
        fade.endValue = 0f;
        // After a 0.5 second delay the burst fades to alpha 0, with isEndActive set to false.
        fade.isEndActive = false;
        // The burst is hidden until collecting shows it.
        collectAnm.gameObject.SetActive(false);
        form.collectAnm = collectAnm.gameObject;

        form.curDay = Build.Text("curDay", t);
        form.curRewardValueText = Build.Text("curRewardValueText", t);
        form.checkTommorrow = Build.Text("checkTommorrow", t, "COME BACK TOMORROW FOR MORE!");
        form.collectButton = Build.Button("collectButton", t);
        return form.gameObject;
    }

    static GameObject BuildPiggyBank()
    {
        UIPiggyBank pig = Build.Add<UIPiggyBank>("UIPiggyBank", null);
        pig.gameObject.AddComponent<AnmScale>();
        Transform t = pig.transform;
        Build.Text("title", t, "PIGGY BANK");

        // The pig wobbles as the form opens.
        pig.brkButton = Build.Button("brkButton", t);
        pig.brkButton.GetComponent<Image>().sprite = Build.Sprite("PiggyBank");
        AnmShake wobble = pig.brkButton.gameObject.AddComponent<AnmShake>();
        wobble.shakeType = AnmShake.ShakeType.Rotation;
        wobble.shakeStrength = new Vector3(0, 0, 15);
        // The shake is on rotation only, 15 degrees about z, starting 0.3 seconds in.
        wobble.delayTime = 0.3f;

        // Each number has its own format and affixes: credits in n0 with none, the value in n2
        // with a "$" prefix, and the save limit in n0 with a "%" suffix.
        pig.creditsText = NumberText("creditsText", t, AnmTextUI.StringType.n0, "", "");
        // What breaking the bank costs.
        pig.valueText = NumberText("valueText", t, AnmTextUI.StringType.n2, "$", "");
        pig.maxSaveCredits = NumberText("maxSaveCredits", t, AnmTextUI.StringType.n0, "", "%");

        pig.maxSaveImg = Build.Image("maxSaveImg", t);
        pig.maxSaveImg.sprite = Build.Sprite("PiggyBankBar");
        // The bar starts empty.
        pig.maxSaveImg.fillAmount = 0f;
        // Filled by the form's PlayAnm, not on enable.
        pig.maxSaveImg.gameObject.AddComponent<AnmImgFillAmount>().playOnAwake = false;

        pig.closeButton = Build.Button("closeButton", t);
        return pig.gameObject;
    }

    /// <summary>A number text the scripts roll with AnmTextUI.</summary>
    static Text NumberText(string name, Transform parent, AnmTextUI.StringType type, string startStr, string endStr)
    {
        // Adds the Text and its AnmTextUI, sets the format and the strings placed before and after
        // the number, and returns the Text for the caller's field.
        Text text = Build.Text(name, parent);
        AnmTextUI anm = text.gameObject.AddComponent<AnmTextUI>();
        anm.myStrType = type;
        anm.startStr = startStr;
        anm.endStr = endStr;
        return text;
    }

    static GameObject BuildShop()
    {
        UIShop shop = Build.Add<UIShop>("Shop", null);
        shop.gameObject.AddComponent<AnmScaleV3>();
        Transform t = shop.transform;
        Build.Text("title", t, "SHOP");
        shop.closeButton = Build.Button("closeButton", t);
        shop.freeCreditsButton = Build.Button("freeCreditsButton", t);

        // The packs slide up into place.
        GameObject items = Build.Go("items", t);
        AnmMove slide = items.AddComponent<AnmMove>();
        slide.isRelativeMove = true;
        slide.startPos = new Vector3(0, -400, 0);
        slide.setEndPos = true;
        slide.endPos = Vector3.zero;
        // Because isRelativeMove is true, the packs start 400 below their own position and return
        // to it after a 0.1 second delay.
        slide.moveDelayTime = 0.1f;
        foreach (ProductIDEnum id in System.Enum.GetValues(typeof(ProductIDEnum)))
        {
            // Every ProductIDEnum value gets a shop item named after it, except piggybank, which
            // gets none here.
            if (id == ProductIDEnum.piggybank)
            {
                continue;
            }
            // Each item gets its own productValue, productPrice and buyButton children, so those
            // names repeat under every item.
            AShopItem item = Build.Add<AShopItem>(id.ToString(), items.transform);
            item.productId = id;
            item.productValue = Build.Text("productValue", item.transform);
            item.productPrice = Build.Text("productPrice", item.transform);
            item.buyButton = Build.Button("buyButton", item.transform);
        }
        return shop.gameObject;
    }

    static GameObject BuildVedioAdForm()
    {
        UIVedioAdForm form = Build.Add<UIVedioAdForm>("VedioAdForm", null);
        form.gameObject.AddComponent<AnmScale>();
        Transform t = form.transform;
        Build.Text("title", t, "WATCH A VIDEO FOR FREE CREDITS!");

        // The video icon bobs up and down.
        Image icon = Build.Image("videoIcon", t);
        icon.sprite = Build.Sprite("VideoIcon");
        AnmDOPath bob = icon.gameObject.AddComponent<AnmDOPath>();
        bob.playTime = 1f;
        bob.loopTimes = -1;
        // The icon moves between y 120 and y 100, once a second, with loopTimes -1.
        bob.pathList = new List<Vector3> { new Vector3(0, 120, 0), new Vector3(0, 100, 0) };
        // The icon is placed at y 100 before the path runs.
        icon.transform.localPosition = new Vector3(0, 100, 0);

        form.rewardText = Build.Text("rewardText", t);
        form.watchButton = Build.Button("watchButton", t);
        form.closeButton = Build.Button("closeButton", t);
        return form.gameObject;
    }

    static GameObject BuildUserInfoForm()
    {
        UIPlayerInfoForm form = Build.Add<UIPlayerInfoForm>("UIUserInfoForm", null);
        form.gameObject.AddComponent<AnmScale>();
        Transform t = form.transform;
        form.playerLogo = Build.Image("playerLogo", t);
        form.playerID = Build.Text("playerID", t);
        form.playerName = Build.Text("playerName", t);
        form.userTitle = Build.Text("userTitle", t, "ROOKIE");
        form.chooseLogo = Build.Button("chooseLogo", t);
        form.closeButton = Build.Button("closeButton", t);

        // The logo picker: one clone of aLogo per numbered logo picture.
        UIChooseLogoForm choose = Build.Add<UIChooseLogoForm>("chooseLogoForm", t);
        choose.gameObject.AddComponent<AnmScaleV3>();
        Transform ct = choose.transform;
        Build.Text("title", ct, "CHOOSE YOUR LOGO");
        choose.closeForm = Build.Button("closeForm", ct);
        choose.logos = Build.Go("logos", ct);
        // aLogo is the hidden template inside logos; the picker itself is also hidden until
        // chooseLogo opens it.
        Button aLogo = Build.Button("aLogo", choose.logos.transform);
        aLogo.gameObject.SetActive(false);
        choose.aLogo = aLogo.gameObject;
        choose.gameObject.SetActive(false);
        form.chooseLogoForm = choose.gameObject;
        return form.gameObject;
    }

    static GameObject BuildLobbyMainMenu()
    {
        MainMenuInLobby menu = Build.Add<MainMenuInLobby>("LobbyMainMenu", null);
        Transform t = menu.transform;
        // Drops down from the top.
        AnmMove drop = menu.gameObject.AddComponent<AnmMove>();
        // The menu starts 400 units above its end position.
        drop.startPos = new Vector3(0, 400, 0);
        drop.setEndPos = true;
        drop.endPos = Vector3.zero;

        Build.Text("musicLabel", t, "MUSIC");
        menu.musicToggle = Build.Add<Toggle>("musicToggle", t);
        // Both toggles start on.
        menu.musicToggle.isOn = true;
        Build.Text("soundLabel", t, "SOUND");
        menu.soundToggle = Build.Add<Toggle>("soundToggle", t);
        menu.soundToggle.isOn = true;
        menu.buyCreditsButton = Build.Button("buyCreditsButton", t);
        menu.closeButton = Build.Button("closeButton", t);
        return menu.gameObject;
    }

    static GameObject BuildBuyResultForm()
    {
        BuyResultForm form = Build.Add<BuyResultForm>("BuyResultForm", null);
        form.gameObject.AddComponent<AnmScaleV3>();
        Transform t = form.transform;
        GameObject successTips = Build.Go("successTips", t);
        Build.Text("title", successTips.transform, "PURCHASE SUCCESSFUL!");
        form.successText = Build.Text("successText", successTips.transform);
        form.successTips = successTips;
        // Both the success group and the failure text are left active here; neither is hidden by
        // this builder.
        form.failedTips = Build.Text("failedTips", t, "PURCHASE FAILED, PLEASE TRY AGAIN LATER.").gameObject;
        form.okButton = Build.Button("okButton", t);
        return form.gameObject;
    }

    static GameObject BuildAchiRewardForm()
    {
        AchiRewardForm form = Build.Add<AchiRewardForm>("AchiRewardForm", null);
        form.gameObject.AddComponent<AnmScale>();
        // The popup hides itself after a few seconds.
        form.gameObject.AddComponent<AnmSetActive>().delayTime = 3f;
        Transform t = form.transform;
        Build.Text("title", t, "ACHIEVEMENT UNLOCKED!");
        form.achiLogo = Build.Image("achiLogo", t);
        form.achiNameText = Build.Text("achiNameText", t);
        form.rewardCreditsText = Build.Text("rewardCreditsText", t, "0");
        form.rewardDiamondsText = Build.Text("rewardDiamondsText", t, "0");
        form.rewardExpText = Build.Text("rewardExpText", t, "0");
        return form.gameObject;
    }

    static GameObject BuildTurntable()
    {
        Turntable table = Build.Add<Turntable>("Turntable", null);
        table.gameObject.AddComponent<AnmScaleV3>();
        // Eight prize values in ascending order, from 500 to 50000.
        table.tableValues = new float[] { 500, 1000, 2000, 5000, 8000, 10000, 20000, 50000 };
        Transform t = table.transform;

        Image wheel = Build.Image("turntable", t);
        wheel.sprite = Build.Sprite("Turntable");
        // Lights on the wheel, restarted by every spin: one flashes out, one turns.
        Image wheelPart = Build.Image("spinPart", wheel.transform);
        wheelPart.sprite = Build.Sprite("WheelLights");
        AnmFade flash = wheelPart.gameObject.AddComponent<AnmFade>();
        flash.fadeTime = 5.5f;
        // The lights fade to alpha 0 over 5.5 seconds, the same span as the sparks' turn below.
        flash.endValue = 0f;
        wheelPart.gameObject.SetActive(false);
        Image wheelPart2 = Build.Image("spinPart2", wheel.transform);
        wheelPart2.sprite = Build.Sprite("WheelSparks");
        AnmRotate sparks = wheelPart2.gameObject.AddComponent<AnmRotate>();
        sparks.rotateAngel = new Vector3(0, 0, 720);
        // 720 degrees over 5.5 seconds is two turns, about 131 degrees a second.
        sparks.rotateTime = 5.5f;
        wheelPart2.gameObject.SetActive(false);

        // The value label template, copied once per slot.
        Text valueText = Build.Text("valueText", wheel.transform);
        Gradient gradient = valueText.gameObject.AddComponent<Gradient>();
        gradient.topColor = Color.white;
        // The label shades from white at the top to an orange-yellow at the bottom.
        gradient.bottomColor = new Color(1f, 0.8f, 0f, 1f);
        // The template stays hidden; only its copies are shown.
        valueText.gameObject.SetActive(false);
        table.valueText = valueText;

        table.coinsTrans = Build.Go("coinsTrans", t).transform;

        // The spin button is neither stored nor given a script here.
        Build.Button("spinButton", t);

        // The pointer glow pulsing while the wheel turns.
        Image spinPart = Build.Image("spinPart", t);
        spinPart.sprite = Build.Sprite("PointerGlow");
        AnmScale pulse = spinPart.gameObject.AddComponent<AnmScale>();
        pulse.isVisibleStart = true;
        pulse.setStartScale = 1f;
        pulse.setEndScale = 1.2f;
        // The pointer glow scales from 1 to 1.2 with loopTimes 18.
        pulse.loopTimes = 18;
        spinPart.gameObject.SetActive(false);

        // The win burst, with its sound.
        Image collectPart = Build.Image("collectPart", t);
        collectPart.sprite = Build.Sprite("CollectBurst");
        collectPart.gameObject.AddComponent<AnmScaleV3>();
        AnmSound burst = collectPart.gameObject.AddComponent<AnmSound>();
        // The burst sound comes from the clip at this path; Resources.Load returns null if it is
        // missing.
        burst.clip = Resources.Load<AudioClip>("03Sound/UI_Colloect");
        burst.isAwake = true;
        collectPart.gameObject.SetActive(false);

        // The light sweeping over the prize banner.
        Image betAnm = Build.Image("BetAnm", t);
        betAnm.sprite = Build.Sprite("PrizeBanner");
        // A new material instance is made for the sweep, as for the spin button's shine.
        betAnm.gameObject.AddComponent<AnmMatMove>().mat = new Material(Shader.Find("UI/Default"));
        return table.gameObject;
    }
}
