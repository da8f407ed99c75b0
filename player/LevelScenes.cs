/*
 * Registers builders with Engine for the two level scenes and four prefabs. Scenes are keyed by
 * scene index and prefabs by a resource-style path, so the objects are made in code when a builder
 * is invoked. BuildLevel assembles one level: the controller, the shaking camera, the card table,
 * the UI root with its buttons, spin button and win animations, and the clip root. Both levels
 * share it and differ only in the sceneIndex stored on LevelCTL. Each builder makes GameObjects,
 * adds components, sets their fields and wires finished objects into the fields of the script that
 * uses them. Pieces that an animation reveals later are deactivated only after their animation
 * components are attached, and each prefab builder returns its root GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scenes (4 Level01, 5 Level02) and the level's prefabs in code: just the objects
/// the scripts look up or bind, each named after the field that binds it or the name it is found by.
/// </summary>
public static class LevelScenes
{
    public static void Register()
    {
        // Each lambda captures its own enum value, so the Level01 builder stores Level01 on
        // LevelCTL. BuildLevel runs only when the delegate is invoked, not during Register.
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Level01, () => BuildLevel(SceneEnum.SceneIndex.Level01));
        Engine.RegisterScene((int)SceneEnum.SceneIndex.Level02, () => BuildLevel(SceneEnum.SceneIndex.Level02));
        // The path strings are the keys these builders are registered under, so a key must stay
        // character for character the same as the one it is requested by.
        Engine.RegisterPrefab("01UI/UI/ChooseYourBetForm/ChooseYourBetForm", BuildChooseYourBetForm);
        Engine.RegisterPrefab("01UI/UI/PayTableForm/PayTableForm", BuildPayTableForm);
        Engine.RegisterPrefab("01UI/UI/CollectionSysForm/CollectionSysForm", BuildCollectionSysForm);
        Engine.RegisterPrefab("02Anms/BigWinAnm/BigWinAnm", BuildBigWinAnm);
    }

    // ---------------------------------------------------------------- level scene

    static void BuildLevel(SceneEnum.SceneIndex sceneIndex)
    {
        // The controller goes in first so that the camera, built next, can be stored on it. Its
        // only per-level setting is sceneIndex.
        LevelCTL ctl = Build.Add<LevelCTL>("LevelCTL", null);
        ctl.sceneIndex = sceneIndex;
        ctl.bgVolum = 0.6f;

        // The camera shakes only when a win asks for it.
        AnmShake gameCam = Build.Add<AnmShake>("GameCam", null);
        gameCam.playOnAwake = false;
        // Only x and y get a strength, so the shake never moves the camera along z.
        gameCam.shakeStrength = new Vector3(10, 10, 0);
        // Added to the same object as AnmShake, so both components act on GameCam.
        gameCam.gameObject.AddComponent<AnmShakeCam>();
        ctl.gameCam = gameCam;

        // Cards are appended to allCardProbs in call order, so Ten sits at index 0 and Jackpot at
        // index 9. Reordering these lines reorders that list.
        CardData cardData = Build.Add<CardData>("CardData", null);
        // Every card gets six values, the first three always 0. The array is stored unchanged on
        // the card.
        AddCard(cardData, "Ten", ACardProb.CardType.Normal, false, 0, 0, 0, 2, 5, 10);
        AddCard(cardData, "Jack", ACardProb.CardType.Normal, false, 0, 0, 0, 3, 6, 12);
        AddCard(cardData, "Queen", ACardProb.CardType.Normal, false, 0, 0, 0, 4, 8, 16);
        AddCard(cardData, "King", ACardProb.CardType.Normal, false, 0, 0, 0, 5, 10, 25);
        AddCard(cardData, "Ace", ACardProb.CardType.Normal, false, 0, 0, 0, 8, 20, 50);
        // Bar is the only card whose six values are all zero.
        AddCard(cardData, "Bar", ACardProb.CardType.Bar, false, 0, 0, 0, 0, 0, 0);
        // The special flag is true for Wild, FreeSpin, Bonus and Jackpot, and false for the five
        // Normal cards and Bar.
        AddCard(cardData, "Wild", ACardProb.CardType.Wild, true, 0, 0, 0, 10, 30, 100);
        AddCard(cardData, "FreeSpin", ACardProb.CardType.FreeSpin, true, 0, 0, 0, 5, 10, 20);
        AddCard(cardData, "Bonus", ACardProb.CardType.Bonus, true, 0, 0, 0, 5, 10, 20);
        AddCard(cardData, "Jackpot", ACardProb.CardType.Jackpot, true, 0, 0, 0, 50, 100, 500);

        LevelUIRoot root = Build.Add<LevelUIRoot>("LevelUIRoot", null);
        BuildLevelUIButtons(root.transform);
        BuildSpinButton(root.transform);
        // Unlike the buttons and spin button, LevelUIAnms is not parented to LevelUIRoot. It is
        // built as a top-level object of its own.
        BuildLevelUIAnms();

        AnmClipRoot clipRoot = Build.Add<AnmClipRoot>("AnmClipRoot", null);
        Text winText = Build.Text("winCreditsTextAnm", clipRoot.transform);
        winText.gameObject.AddComponent<AnmTextUI>();
        // Pops each time a win shows it.
        winText.gameObject.AddComponent<AnmScale>().isVisibleStart = true;
        // Hides it again a little after each win, as the scene's AnmSetActive does.
        winText.gameObject.AddComponent<AnmSetActive>();
        // Deactivated last, after its animation components are on it, so the text starts the level
        // hidden.
        winText.gameObject.SetActive(false);
        clipRoot.winCreditsTextAnm = winText.gameObject;
    }

    /// <summary>
    /// Makes one card object under CardData and loads the sprite that shares the card's name, so
    /// "Ten" gets the sprite "Ten". The params array becomes cardValues as it is. allCardProbs must
    /// already exist, or the Add call fails.
    /// </summary>
    static void AddCard(CardData cardData, string name, ACardProb.CardType cardType, bool isSpecail, params float[] values)
    {
        ACardProb card = Build.Add<ACardProb>(name, cardData.transform);
        card.cardType = cardType;
        card.isSpecailCard = isSpecail;
        card.cardSpi = Build.Sprite(name);
        card.cardValues = values;
        cardData.allCardProbs.Add(card);
    }

    static void BuildLevelUIButtons(Transform parent)
    {
        LevelUIButtons buttons = Build.Add<LevelUIButtons>("LevelUIButtons", parent);
        buttons.totalCreditsText = Build.Text("totalCreditsText", buttons.transform);
        // Only the credits text gets AnmTextUI; betText stays a plain Text.
        buttons.totalCreditsText.gameObject.AddComponent<AnmTextUI>();
        buttons.betText = Build.Text("betText", buttons.transform);
        buttons.backButton = Build.Button("backButton", buttons.transform);
        buttons.betButton = Build.Button("betButton", buttons.transform);
        buttons.payTableButton = Build.Button("payTableButton", buttons.transform);
        buttons.collectionButton = Build.Button("collectionButton", buttons.transform);
    }

    static void BuildSpinButton(Transform parent)
    {
        Button spinButton = Build.Button("SpinButton", parent);
        // The default button image is replaced with the SpinButton sprite.
        spinButton.GetComponent<Image>().sprite = Build.Sprite("SpinButton");
        // Build.Button adds Image and Button first, so UISpin's Awake finds both.
        UISpin spin = spinButton.gameObject.AddComponent<UISpin>();
        Transform t = spinButton.transform;

        spin.spinText = Build.Text("spinText", t, "SPIN");
        spin.autoSpinTips = Build.Text("autoSpinTips", t, "HOLD FOR AUTO SPIN");

        // A shine sliding over the button.
        spin.spinMask = Build.Image("spinMask", t);
        spin.spinMask.sprite = Build.Sprite("SpinShine");
        // A new Material is made per build, so AnmMatMove works on its own instance rather than on
        // a material other objects share.
        spin.spinMask.gameObject.AddComponent<AnmMatMove>().mat = new Material(Shader.Find("UI/Default"));

        // The reels' whirl, replayed by each spin click.
        Image spinPart = Build.Image("spinPart", t);
        spinPart.sprite = Build.Sprite("Reels");
        AnmRotate whirl = spinPart.gameObject.AddComponent<AnmRotate>();
        // -720 degrees about z over rotateTime 2 is two full turns, 360 degrees a second. The
        // negative sign sets the direction.
        whirl.rotateAngel = new Vector3(0, 0, -720);
        whirl.rotateTime = 2f;
        // The hide delay equals rotateTime, both 2 seconds, so the whirl is turned off when its
        // two turns end.
        spinPart.gameObject.AddComponent<AnmSetActive>().delayTime = 2f;
        spinPart.gameObject.SetActive(false);
        spin.spinPart = spinPart.gameObject;

        // Free-spin face: remaining of total, and a bar of what is left.
        GameObject freeSpinPart = Build.Go("freeSpinPart", t);
        spin.freeSpinTipCurTimes = Build.Text("freeSpinTipCurTimes", freeSpinPart.transform, "0");
        spin.freeSpinTipTotalTimes = Build.Text("freeSpinTipTotalTimes", freeSpinPart.transform, "0");
        spin.freeSpinProgressBar = Build.Image("freeSpinProgressBar", freeSpinPart.transform);
        spin.freeSpinProgressBar.sprite = Build.Sprite("FreeSpinBar");
        // playOnAwake is off, so enabling the free-spin face does not start the bar's fill by
        // itself.
        spin.freeSpinProgressBar.gameObject.AddComponent<AnmImgFillAmount>().playOnAwake = false;
        // Pops up when more free spins are won, then hides.
        Text freeSpinTips = Build.Text("freeSpinTips", freeSpinPart.transform, "MORE FREE SPINS!");
        freeSpinTips.gameObject.AddComponent<AnmScaleV3>();
        freeSpinTips.gameObject.AddComponent<AnmSetActive>().delayTime = 2f;
        spin.freeSpinTips = freeSpinTips.gameObject;
        // Hiding the parent hides the counters, bar and tip with it. The tip keeps its own
        // AnmSetActive for when the part is shown.
        freeSpinPart.SetActive(false);
        spin.freeSpinPart = freeSpinPart;

        Image autoSpinPart = Build.Image("autoSpinPart", t);
        autoSpinPart.sprite = Build.Sprite("AutoSpin");
        autoSpinPart.gameObject.AddComponent<AnmFade>().endValue = 1f;
        // The fade runs from a transparent white to full alpha. GetComponent returns the AnmFade
        // added on the previous line, the only one on this object.
        autoSpinPart.gameObject.GetComponent<AnmFade>().beginColor = new Color(1, 1, 1, 0);
        // Flashes when auto spin turns on.
        autoSpinPart.gameObject.AddComponent<AnmSetActive>().delayTime = 2f;
        autoSpinPart.gameObject.SetActive(false);
        spin.autoSpinPart = autoSpinPart.gameObject;

        // These two sprites are only stored on UISpin; no object built here shows them.
        spin.freeSpinSpi = Build.Sprite("FreeSpinButton");
        spin.autoSpinSpi = Build.Sprite("AutoSpinButton");
    }

    static void BuildLevelUIAnms()
    {
        LevelUIAnms anms = Build.Add<LevelUIAnms>("LevelUIAnms", null);
        anms.gameObject.AddComponent<UIComAnms>();
        Transform t = anms.transform;

        // A tap on the mask skips the win show.
        anms.anmMask = Build.Button("anmMask", t).GetComponent<Image>();
        anms.anmMask.color = new Color(0, 0, 0, 0.5f);

        Text winText = Build.Text("winTextAnm", t, "WIN");
        winText.gameObject.AddComponent<AnmScale>();
        anms.winTextAnm = winText.gameObject;

        GameObject coins = AnmImage("coinsAnm", t);
        AnmDOPath coinPath = coins.AddComponent<AnmDOPath>();
        coinPath.playTime = 1f;
        coinPath.loopTimes = 1;
        // The coins follow three points from the origin up and right, in one second, for one loop.
        // AnmMoveRandom is added on the same object.
        coinPath.pathList = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(100, 200, 0), new Vector3(300, 400, 0) };
        coins.AddComponent<AnmMoveRandom>();
        anms.coinsAnm = coins;

        GameObject five = AnmImage("fiveOfAKindAnm", t);
        five.AddComponent<AnmScaleV3>();
        // The win pictures hide after different delays: five of a kind at 2 seconds, big at 2.5,
        // and mega, super, jackpot and bonus at 3.
        five.AddComponent<AnmSetActive>().delayTime = 2f;
        anms.fiveOfAKindAnm = five;

        GameObject big = AnmImage("bigWinAnm", t);
        big.AddComponent<AnmScale>();
        big.AddComponent<AnmSetActive>().delayTime = 2.5f;
        anms.bigWinAnm = big;

        GameObject mega = AnmImage("megaWinAnm", t);
        mega.AddComponent<AnmScaleV3>();
        AnmRotate megaTurn = mega.AddComponent<AnmRotate>();
        megaTurn.rotateAngel = new Vector3(0, 0, 360);
        // 360 degrees in 0.5 seconds is a full turn at 720 degrees a second while mega win shows.
        megaTurn.rotateTime = 0.5f;
        mega.AddComponent<AnmSetActive>().delayTime = 3f;
        anms.megaWinAnm = mega;

        GameObject super = AnmImage("superWinAnm", t);
        AnmScale superPulse = super.AddComponent<AnmScale>();
        superPulse.setEndScale = 1.2f;
        // The super win scales toward 1.2 with loopTimes 4.
        superPulse.loopTimes = 4;
        super.AddComponent<AnmSetActive>().delayTime = 3f;
        anms.superWinAnm = super;

        GameObject jackpot = AnmImage("jackpotWinAnm", t);
        jackpot.AddComponent<AnmScaleV3>();
        AnmSound jackpotSound = jackpot.AddComponent<AnmSound>();
        // Resources.Load returns null when no clip exists at this path, leaving AnmSound with no
        // clip.
        jackpotSound.clip = Resources.Load<AudioClip>("03Sound/EF_SuperWin");
        jackpotSound.isAwake = true;
        jackpot.AddComponent<AnmSetActive>().delayTime = 3f;
        anms.jackpotWinAnm = jackpot;

        GameObject freeSpin = AnmImage("freeSpinAnm", t);
        AnmFade fadeIn = freeSpin.AddComponent<AnmFade>();
        fadeIn.beginColor = new Color(1, 1, 1, 0);
        // freeSpinAnm fades from transparent to full alpha and, unlike its siblings, gets no
        // AnmSetActive, so nothing added here hides it again.
        fadeIn.endValue = 1f;
        anms.freeSpinAnm = freeSpin;

        GameObject bonus = AnmImage("bonusAnm", t);
        AnmMove rise = bonus.AddComponent<AnmMove>();
        rise.startPos = new Vector3(0, -300, 0);
        rise.setEndPos = true;
        // The bonus picture rises from 300 units below to its origin.
        rise.endPos = Vector3.zero;
        bonus.AddComponent<AnmSetActive>().delayTime = 3f;
        anms.bonusAnm = bonus;
    }

    /// <summary>An animation picture, hidden until its show turns it on.</summary>
    static GameObject AnmImage(string name, Transform parent)
    {
        Image img = Build.Image(name, parent);
        // Capitalises the first letter and drops the last three characters, so "coinsAnm" (length
        // 8) becomes 'C' + Substring(1, 4) = "Coins", and "fiveOfAKindAnm" becomes "FiveOfAKind".
        // A name shorter than 4 characters makes Substring throw.
        img.sprite = Build.Sprite(char.ToUpper(name[0]) + name.Substring(1, name.Length - 4));
        img.gameObject.SetActive(false);
        return img.gameObject;
    }

    // ---------------------------------------------------------------- prefabs

    static GameObject BuildChooseYourBetForm()
    {
        ChooseYourBetForm form = Build.Add<ChooseYourBetForm>("ChooseYourBetForm", null);
        Transform t = form.transform;
        // Slides in from the left; confirming slides it out to the right.
        AnmMove slide = form.gameObject.AddComponent<AnmMove>();
        // The form starts 1280 units to the left and moves to the origin.
        slide.startPos = new Vector3(-1280, 0, 0);
        slide.setEndPos = true;
        slide.endPos = Vector3.zero;
        form.betText = Build.Text("betText", t);
        form.subBetButton = Build.Button("subBetButton", t);
        form.addBetButton = Build.Button("addBetButton", t);
        form.maxBetButton = Build.Button("maxBetButton", t);
        form.confirmButton = Build.Button("confirmButton", t);
        return form.gameObject;
    }

    static GameObject BuildPayTableForm()
    {
        PayTableForm form = Build.Add<PayTableForm>("PayTableForm", null);
        Transform t = form.transform;
        form.gameObject.AddComponent<AnmScaleV3>();
        form.closeButton = Build.Button("closeButton", t);
        // Adding a RectTransform replaces the new object's plain Transform, which matches the
        // RectTransform type of tableParent.
        form.tableParent = Build.Go("tableParent", t).AddComponent<RectTransform>();

        // The row template is an object of its own, as a prefab asset would be, so its clones are
        // live rows.
        APayTable row = Build.Add<APayTable>("aPayTable", null);
        // The card picture here is a SpriteRenderer, not a UI Image.
        row.cardSpi = Build.Add<SpriteRenderer>("cardSpi", row.transform);
        row.info = Build.Text("info", row.transform);
        // The template is stored on the form but is not its child, so it is not returned with the
        // form's root.
        form.aPayTable = row;
        return form.gameObject;
    }

    static GameObject BuildCollectionSysForm()
    {
        CollectionSysForm form = Build.Add<CollectionSysForm>("CollectionSysForm", null);
        Transform t = form.transform;
        form.gameObject.AddComponent<AnmScale>();
        form.closeButton = Build.Button("closeButton", t);

        ACollectTheme theme = Build.Add<ACollectTheme>("collectTheme", t);
        // Ten chip sprites, Chip0 to Chip9, are appended in index order, so list position i holds
        // Chip + i.
        for (int i = 0; i < 10; i++)
        {
            theme.chipSpis.Add(Build.Sprite("Chip" + i));
        }
        for (int i = 0; i < 9; i++)
        {
            // Values 0 to 8 are cast to LootIndex. ToString gives the member name, or the bare
            // number if the enum has no member for that value, and that becomes the chip object's
            // name.
            CollectionSys.LootIndex lootIndex = (CollectionSys.LootIndex)i;
            ACollectChip chip = Build.Add<ACollectChip>(lootIndex.ToString(), theme.transform);
            chip.lootIndex = lootIndex;
            chip.logo = Build.Image("logo", chip.transform);
            chip.logoName = Build.Text("logoName", chip.transform);
        }
        theme.collectRewardButton = Build.Button("collectRewardButton", theme.transform);
        // The label is parented to the button, not to the theme.
        Build.Text("collectRewardText", theme.collectRewardButton.transform, "COLLECT");
        form.collectTheme = theme;

        // The reward panel, shown when a complete set is collected.
        CollectRewardForm reward = Build.Add<CollectRewardForm>("collectRewardForm", t);
        reward.gameObject.AddComponent<AnmScaleV3>();
        Build.Text("title", reward.transform, "COLLECTION COMPLETE!");
        // Both reward texts sit inside the reward panel, but the fields that bind them are on the
        // outer form.
        form.rewardCreditsText = Build.Text("rewardCreditsText", reward.transform);
        form.rewardDiamondsText = Build.Text("rewardDiamondsText", reward.transform);
        reward.closeButton = Build.Button("closeButton", reward.transform);
        // The panel is built hidden; only the outer form and its theme start active.
        reward.gameObject.SetActive(false);
        form.collectRewardForm = reward;
        return form.gameObject;
    }

    static GameObject BuildBigWinAnm()
    {
        BigWinAnm anm = Build.Add<BigWinAnm>("BigWinAnm", null);
        Transform t = anm.transform;
        anm.gameObject.AddComponent<AnmScaleV3>();

        Text winText = Build.Text("winCreditsText", t);
        // The field holds the AnmTextUI component, not the Text it animates.
        anm.winCreditsText = winText.gameObject.AddComponent<AnmTextUI>();

        anm.collectButton = Build.Button("collectButton", t);
        anm.collectButtonText = Build.Text("collectButtonText", anm.collectButton.transform, "SKIP");

        // Coins pouring round while the win counts up.
        GameObject coins = Build.Image("coinsAnm", t).gameObject;
        coins.GetComponent<Image>().sprite = Build.Sprite("Coins");
        AnmRotate coinsTurn = coins.AddComponent<AnmRotate>();
        coinsTurn.rotateAngel = new Vector3(0, 0, 360);
        // The coins turn once a second, with the coin loop sound on the same object.
        coinsTurn.rotateTime = 1f;
        AnmSound coinsSound = coins.AddComponent<AnmSound>();
        coinsSound.clip = Resources.Load<AudioClip>("03Sound/coinsLoop");
        coinsSound.isAwake = true;
        anm.coinsAnm = coins;

        // The "BIG WIN" banner, an animator clip that pulses.
        Image betAnm = Build.Image("BetAnm", t);
        betAnm.sprite = Build.Sprite("BigWin");
        betAnm.gameObject.AddComponent<Animator>();
        betAnm.gameObject.AddComponent<AnmClip>();
        betAnm.gameObject.AddComponent<AnmEvent>();
        // Animator, AnmClip, AnmEvent and AnmTest are added with default settings; no controller
        // or clip is assigned here.
        betAnm.gameObject.AddComponent<AnmTest>();
        AnmScale pulse = betAnm.gameObject.AddComponent<AnmScale>();
        pulse.isVisibleStart = true;
        pulse.setStartScale = 1f;
        pulse.setEndScale = 1.1f;
        pulse.scaleTime = 0.5f;
        // The banner scales from 1 to 1.1 over 0.5 seconds with loopTimes -1.
        pulse.loopTimes = -1;
        return anm.gameObject;
    }
}
