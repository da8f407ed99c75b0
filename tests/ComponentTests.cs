/*
 * Exercises the animation, sound, event and button helper components. Each is built on an inactive
 * object, its fields are set, the object is activated, and simulated time is advanced with Wait
 * before transforms, image colors and fills, and the printed output are checked. Clicks, holds and
 * lookups go through the shared GameTest helpers by object path, so the expected strings and
 * timings here are the behavior each component is held to. Within a method everything shares one
 * timeline, so each Wait adds to the time since activation.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 23-24: the Anm* components, AnmEvent and AnmTools; the button helpers and the masks.</summary>
public class ComponentTests : GameTest
{
    /// <summary>An inactive object with T (and an Image first if asked), so fields can be set before Awake.</summary>
    static T Inactive<T>(string name, bool image = false) where T : Component
    {
        GameObject go = Build.Go(name);
        // Deactivating before AddComponent is what lets the field setup work: Unity holds back
        // Awake and OnEnable of a component added to an inactive object until the object is
        // activated.
        go.SetActive(false);
        if (image)
        {
            go.AddComponent<Image>();
        }
        return go.AddComponent<T>();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The failure message formats both vectors through ToString, which rounds to one decimal,
        // so a mismatch under 0.05 can print two values that look the same.
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void TweenComponentsAnimateTheirObjectWhenEnabled()
    {
        AnmScale scale = Inactive<AnmScale>("Scale");
        // The 0.2 s delay keeps the scale at zero through the 0.1 s check below; it then grows to
        // the uniform end scale (2, 2, 2).
        scale.scaleDelayTime = 0.2f;
        scale.setEndScale = 2f;
        AnmScaleV3 scaleV3 = Inactive<AnmScaleV3>("ScaleV3");
        scaleV3.isVisibleStart = true;
        scaleV3.setEndScale = new Vector3(2, 1, 1);
        AnmMove move = Inactive<AnmMove>("Move");
        // With isRelativeMove the end is the start plus endPos: (0, 50, 0) + (100, 0, 0) gives the
        // (100, 50, 0) expected after the long wait.
        move.transform.localPosition = new Vector3(0, 50, 0);
        move.isRelativeMove = true;
        move.setEndPos = true;
        move.endPos = new Vector3(100, 0, 0);
        AnmRotate rotate = Inactive<AnmRotate>("Rotate");
        // The final check expects (0, 0, 90), so rotateAngel is the end angle itself, not an
        // offset added to the 30-degree start.
        rotate.startRotate = new Vector3(0, 0, 30);
        rotate.rotateAngel = new Vector3(0, 0, 90);
        rotate.rotateTime = 0.5f;
        AnmFade fade = Inactive<AnmFade>("Fade", true);
        fade.fadeTime = 0.5f;
        // With isEndActive false the object is expected to be inactive once the fade is done.
        fade.isEndActive = false;
        AnmImgFillAmount fill = Inactive<AnmImgFillAmount>("Fill", true);
        fill.endValue = 0.25f;
        fill.playTime = 0.5f;
        AnmDOPath path = Inactive<AnmDOPath>("Path");
        path.pathList = new List<Vector3> { new Vector3(10, 0, 0), new Vector3(10, 10, 0) };
        path.playTime = 0.5f;
        AnmMatMove mat = Inactive<AnmMatMove>("Mat", true);
        // The end checks expect the Image's own material to reach offset (1, 1) while this
        // Material keeps a zero offset.
        mat.mat = new Material(Shader.Find("UI/Default"));
        AnmShake shake = Inactive<AnmShake>("Shake");
        shake.transform.localPosition = new Vector3(5, 5, 0);
        shake.shakeStrength = new Vector3(10, 10, 10);
        // All nine are activated in the same step so they share one start time for the Wait checks
        // below.
        foreach (Component c in new Component[] { scale, scaleV3, move, rotate, fade, fill, path, mat, shake })
        {
            c.gameObject.SetActive(true);
        }

        // Each snaps to its start on enable.
        Near(Vector3.zero, scale.transform.localScale);
        Near(new Vector3(0.5f, 0.5f, 0.5f), scaleV3.transform.localScale);
        Near(new Vector3(0, 50, 0), move.transform.localPosition);
        Near(new Vector3(0, 0, 30), rotate.transform.localEulerAngles);
        Wait(0.1f);
        Near(Vector3.zero, scale.transform.localScale);
        // Elapsed time is now 0.26 s, about half of the 0.5 s fade, so the alpha should sit near
        // 0.5; the 0.3 to 0.7 window allows for easing.
        Wait(0.16f);
        float alpha = fade.GetComponent<Image>().color.a;
        Assert.InRange(alpha, 0.3f, 0.7f);
        Assert.NotEqual(new Vector3(5, 5, 0), shake.transform.localPosition);

        // About 2.26 s in, past every duration and delay set above, so each value should be at its
        // end.
        Wait(2f);
        Near(new Vector3(2, 2, 2), scale.transform.localScale);
        Near(new Vector3(2, 1, 1), scaleV3.transform.localScale);
        Near(new Vector3(100, 50, 0), move.transform.localPosition);
        Near(new Vector3(0, 0, 90), rotate.transform.localEulerAngles);
        Assert.False(fade.gameObject.activeInHierarchy);
        Assert.Equal(0.25f, fill.GetComponent<Image>().fillAmount, 3);
        Near(new Vector3(10, 10, 0), path.transform.position);
        Assert.True(new Vector2(1, 1) == mat.GetComponent<Image>().material.mainTextureOffset);
        Assert.True(Vector2.zero == mat.mat.mainTextureOffset);
        Near(new Vector3(5, 5, 0), shake.transform.localPosition);
        // The path snaps back when disabled.
        path.gameObject.SetActive(false);
        // Disabling the path object puts it back at the origin.
        Near(Vector3.zero, path.transform.position);

        // Enabled again, the fill replays from its start, and an endless pulse restarts alone.
        scale.loopTimes = -1;
        scale.gameObject.SetActive(false);
        scale.gameObject.SetActive(true);
        Wait(0.5f);
        foreach (Component c in new Component[] { scale, fill })
        {
            c.gameObject.SetActive(false);
            c.gameObject.SetActive(true);
        }
        // 0.1 s into the replayed 0.5 s fill is a fifth of its time, so the amount is still near
        // its start and well short of 0.25; the scale is at zero because its 0.2 s delay started
        // over.
        Wait(0.1f);
        Assert.InRange(fill.GetComponent<Image>().fillAmount, 0.02f, 0.1f);
        Near(Vector3.zero, scale.transform.localScale);
    }

    [Fact]
    public void TimedSoundAndTextComponentsActOnTime()
    {
        AnmSetActive hide = Inactive<AnmSetActive>("Hide");
        // Stays active until 0.5 s after enabling: still active at the 0.4 s check, gone at the
        // 1.0 s one.
        hide.delayTime = 0.5f;
        AnmSound sound = Inactive<AnmSound>("Sound");
        sound.clip = Resources.Load<AudioClip>("03Sound/coinsLoop");
        // With isAwake and a 0.3 s delay, the printed "♪ coinsLoop" is absent at 0.2 s and present
        // at 0.4 s.
        sound.isAwake = true;
        sound.delayTime = 0.3f;
        AnmSound armed = Inactive<AnmSound>("Armed");
        armed.clip = Resources.Load<AudioClip>("03Sound/UI_Colloect");
        Text text = Build.Text("Roll", null);
        AnmTextUI roll = text.gameObject.AddComponent<AnmTextUI>();
        roll.startStr = "$";
        // Reading the printed output here discards what setup produced; the DoesNotContain and
        // Contains pair below relies on each read returning only what came after the previous one.
        Printed();
        hide.gameObject.SetActive(true);
        sound.gameObject.SetActive(true);
        armed.gameObject.SetActive(true);
        bool rolled = false;
        // Rolls the text from 0 to 100 over 1 s. It shows startStr plus two decimals, so it reads
        // "$0.00" at once and "$100.00" when the callback fires.
        roll.DoDeltaChange(100, 0, () => rolled = true, 1f);
        Assert.Equal("$0.00", text.text);

        Wait(0.2f);
        Assert.DoesNotContain("♪ coinsLoop", Printed());
        Wait(0.2f);
        Assert.True(hide.gameObject.activeInHierarchy);
        Assert.Contains("♪ coinsLoop", Printed());
        Assert.NotEqual("$0.00", text.text);
        Assert.NotEqual("$100.00", text.text);
        Assert.False(rolled);
        // Total 1.0 s: the hide delay and the 1 s roll have both run out.
        Wait(0.6f);
        Assert.False(hide.gameObject.activeInHierarchy);
        Assert.Equal("$100.00", text.text);
        Assert.True(rolled);
        // The un-armed sound stayed silent on its first enable and plays from the next.
        Assert.DoesNotContain("♪ UI_Colloect", Printed());
        armed.gameObject.SetActive(false);
        armed.gameObject.SetActive(true);
        Wait(0.1f);
        Assert.Contains("♪ UI_Colloect", Printed());
    }

    [Fact]
    public void AnmEventBroadcastsAnmClipReadsItsParametersAndAnmToolsRestarts()
    {
        string heard = "";
        // Each listener appends to heard, so the final string records both which messages arrived
        // and in what order.
        Messenger.AddListener<string>("TestClass", s => heard += "TestClass:" + s + " ");
        Messenger.AddListener("TestPing", () => heard += "TestPing ");
        Messenger.AddListener<string>("AnmClipPlayEnd", s => heard += "End:" + s + " ");
        AnmEvent ev = Build.Add<AnmEvent>("Explosion", null);
        // The part before the first bar is the message name and the second part its string
        // argument; the third part is dropped, giving "TestClass:Show".
        ev._SendMess("TestClass|Show|ignored");
        ev._SendMess("TestPing");
        // An empty clip name is sent as the object's own name, "Explosion"; a non-empty one is
        // sent as given.
        ev._AnmPlayEnd("");
        ev._AnmPlayEnd("Spin");
        Assert.Equal("TestClass:Show TestPing End:Explosion End:Spin ", heard);
        // Removes the object the AnmEvent sits on, so it can no longer be found by name.
        ev._DestroyAnmClip();
        Assert.Null(Host.Find("Explosion"));

        AnmClip clip = Inactive<AnmClip>("Clip");
        Animator animator = clip.gameObject.AddComponent<Animator>();
        animator.enabled = false;
        clip.paramaNames = new List<string> { "speed", "loops" };
        // Three values for two names: values pair with names by index, so "loops" reads 3 and the
        // extra 9 has no name to be read by.
        clip.paramaValues = new List<float> { 2, 3, 9 };
        clip.gameObject.SetActive(true);
        Wait(0.02f);
        float value;
        Assert.True(clip.GetParamaValue("loops", out value));
        Assert.Equal(3f, value);
        Assert.False(clip.GetParamaValue("missing", out value));
        // The Animator was disabled beforehand, so its being enabled is the visible sign that the
        // clip was played.
        clip.PlayAnmClip();
        Assert.True(animator.enabled);

        GameObject stage = Build.Go("Stage");
        stage.transform.position = new Vector3(3, 0, 0);
        AnmScale template = Inactive<AnmScale>("Burst");
        template.setEndScale = 2f;
        template.transform.localPosition = new Vector3(7, 7, 0);
        GameObject made = null;
        // With a template and an empty ref, a clone "Burst(Clone)" is made under the stage and
        // stored in made. It is placed at the stage's world position (3, 0, 0) rather than the
        // template's local (7, 7, 0), and its scale tween starts from zero, while the template
        // stays inactive.
        AnmTools.PlayGameObjectAnm(template.gameObject, ref made, stage.transform);
        Transform burst = stage.transform.Find("Burst(Clone)");
        Assert.Same(burst.gameObject, made);
        Assert.True(burst.gameObject.activeInHierarchy);
        Near(new Vector3(3, 0, 0), burst.position);
        Near(Vector3.zero, burst.localScale);
        Wait(0.5f);
        Near(new Vector3(2, 2, 2), burst.localScale);
        Assert.False(template.gameObject.activeInHierarchy);
        // Given the object, it restarts it in place at a world position.
        AnmTools.PlayGameObjectAnm(null, ref made, new Vector3(5, 5, 0));
        Near(new Vector3(5, 5, 0), burst.position);
        Near(Vector3.zero, burst.localScale);
        Wait(0.5f);
        Near(new Vector3(2, 2, 2), burst.localScale);
    }

    [Fact]
    public void ButtonsWithAnArgeCallTheActionWithIt()
    {
        GameObject panel = Build.Go("ArgePanel");
        Button one = Build.Button("One", panel.transform);
        // Three kinds of child: One and Two carry an AArge (only One has a Text child), Plain has
        // none, and Late has one but is inactive while listeners are added.
        one.gameObject.AddComponent<AArge>().argeFloat = 1;
        Build.Text("label", one.transform, "first");
        Build.Button("Two", panel.transform).gameObject.AddComponent<AArge>().argeFloat = 2;
        Button plain = Build.Button("Plain", panel.transform);
        Button late = Build.Button("Late", panel.transform);
        late.gameObject.AddComponent<AArge>().argeFloat = 4;
        late.gameObject.SetActive(false);
        string heard = "";
        panel.ButtonsAddListener(a => heard += a.argeFloat + (a.text != null ? a.text.text : "") + " ");
        late.gameObject.SetActive(true);
        Wait(0.02f);
        Click("ArgePanel/One");
        Click("ArgePanel/Two");
        Click("ArgePanel/Plain");
        Click("ArgePanel/Late");
        // Only One and Two were heard, One with its label text and Two with none; Plain and Late
        // produced nothing.
        Assert.Equal("1first 2 ", heard);

        // The array overload picks up Late now that it is active; Plain, with no AArge, still
        // calls nothing.
        new[] { late, plain }.ButtonsAddListener(a => heard += "array" + a.argeFloat);
        Click("ArgePanel/Late");
        Click("ArgePanel/Plain");
        Assert.Equal("1first 2 array4", heard);
    }

    [Fact]
    public void AComButtonPassesItsTwoFloatsOrDoesNothing()
    {
        AComButton com = Build.Button("ComButton", null).gameObject.AddComponent<AComButton>();
        com.arge1Float = 2;
        com.arge2Float = 3;
        float got = 0;
        com.btnAction = (x, y) => got = x * 10 + y;
        Wait(0.02f);
        Click("ComButton");
        // x * 10 + y encodes the pair in order, so 2 and 3 give 23, and swapped arguments would
        // give 32.
        Assert.Equal(23f, got);
        com.btnAction = null;
        got = 0;
        // With the action cleared, a click changes nothing and does not throw.
        Click("ComButton");
        Assert.Equal(0f, got);
    }

    [Fact]
    public void ButtonScaleShrinksWhilePressedAndTellsClickFromLongPress()
    {
        Button button = Build.Button("ScaleButton", null);
        UIMyButtonScale scale = button.gameObject.AddComponent<UIMyButtonScale>();
        scale.isOnLongDownEvent = true;
        int clicks = 0, longs = 0;
        scale.OnClick += () => clicks++;
        scale.OnLongDown += () => longs++;
        Wait(0.02f);

        scale.OnPointerDown(new PointerEventData(null));
        Wait(0.5f);
        // While pressed the button is expected at 0.95 on x and y, with z left at 1; release
        // brings it back to one.
        Near(new Vector3(0.95f, 0.95f, 1f), button.transform.localScale);
        scale.OnPointerUp(new PointerEventData(null));
        scale.OnPointerClick(new PointerEventData(null));
        Near(Vector3.one, button.transform.localScale);
        // A new press within the first press's second is timed from itself.
        Assert.True(Host.Hold("ScaleButton", 0.7f));
        Wait(1f);
        // The 0.7 s hold counts as a click, not a long press, giving two clicks in all.
        Assert.Equal(2, clicks);
        Assert.Equal(0, longs);

        // A 1.2 s hold fires the long-press event once and adds no click, and the scale is back to
        // one after release.
        Assert.True(Host.Hold("ScaleButton", 1.2f));
        Assert.Equal(1, longs);
        Assert.Equal(2, clicks);
        Near(Vector3.one, button.transform.localScale);
        Click("ScaleButton");
        Assert.Equal(3, clicks);
        Assert.Equal(1, longs);
    }

    [Fact]
    public void MasksShowWithTheirAlphaAndCloseFadingOrAtOnce()
    {
        UIComForms forms = UIComForms.instance;
        Image mask = forms.mask.GetComponent<Image>();
        Assert.Null(Shown("UIComForms/mask"));
        forms.ShowUIMask(0.4f);
        Assert.Equal("image none alpha 0.4", Shown("UIComForms/mask"));
        // Fades the 0.4 alpha out over 0.5 s: at 0.24 s that is about 0.4 × (1 − 0.48) ≈ 0.21,
        // inside the checked window, and after 0.54 s the mask is hidden.
        forms.CloseMask(0.5f);
        Wait(0.24f);
        Assert.InRange(mask.color.a, 0.1f, 0.3f);
        Assert.NotNull(Shown("UIComForms/mask"));
        Wait(0.3f);
        Assert.Null(Shown("UIComForms/mask"));
        forms.ShowUIMask(0.4f);
        Assert.Equal("image none alpha 0.4", Shown("UIComForms/mask"));

        // The topmost mask is separate from the ordinary one; closing it takes effect at once, and
        // with no argument it shows with alpha 0.
        forms.ShowTopestMask(0.3f);
        Assert.Equal("image none alpha 0.3", Shown("UIComForms/topestMask"));
        forms.CloseTopestMask();
        Assert.Null(Shown("UIComForms/topestMask"));
        forms.ShowTopestMask();
        Assert.Equal("image none alpha 0", Shown("UIComForms/topestMask"));
    }
}
