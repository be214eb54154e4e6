using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The UI parts: emoji input, the looping list, the polygon image, the raycast filter and the animation hooks.</summary>
public class UITests : IDisposable
{
    readonly LuaState L = new LuaState();

    public void Dispose()
    {
        PlayerLoop.Reset();
        L.Dispose();
    }

    /// <summary>A UIInputField that lets the test play the user on its keyboard.</summary>
    class Field : UIInputField
    {
        public TouchScreenKeyboard Keyboard { get { return m_Keyboard; } }
    }

    [Fact]
    public void InputFieldShowsEmojiAsCodesOnTheKeyboardAndTurnsEditedCodesBackThroughLua()
    {
        L.DoString("function quad(id) if id == 3 then return '<quad name=3 size=30 width=1 />' end end");
        Field field = new GameObject("input").AddComponent<Field>();
        field.Initialize(L.GetFunction("quad"));
        string rich = "a<quad name=3 size=30 width=1 />b<quad name=4 size=30 width=1 />";
        field.text = rich;

        field.ActivateInputField();
        PlayerLoop.RunFrame();
        Assert.Equal("a<Ⓔ=3>b<Ⓔ=4>", field.Keyboard.text);
        Assert.Equal(rich, field.text);

        // Lua knows id 3 but not 9: the unknown code stays as typed and the one after it is still turned back.
        field.Keyboard.text = "<Ⓔ=9>x<Ⓔ=3>";
        PlayerLoop.RunFrame();
        string edited = "<Ⓔ=9>x<quad name=3 size=30 width=1 />";
        Assert.Equal(edited, field.text);
        field.Keyboard.done = true;
        PlayerLoop.RunFrame();
        Assert.Null(field.Keyboard);
        Assert.Equal(edited, field.text);

        // A cancelled edit brings back the rich text it started from, not the codes.
        field.ActivateInputField();
        PlayerLoop.RunFrame();
        field.Keyboard.text = "zz";
        PlayerLoop.RunFrame();
        Assert.Equal("zz", field.text);
        field.Keyboard.wasCanceled = true;
        field.Keyboard.done = true;
        PlayerLoop.RunFrame();
        Assert.Equal(edited, field.text);

        // Text set after the cancel stays; a code edited into a decimal is no id and stays as typed.
        field.text = "hi";
        PlayerLoop.RunFrame();
        Assert.Equal("hi", field.text);
        field.ActivateInputField();
        PlayerLoop.RunFrame();
        field.Keyboard.text = "<Ⓔ=1.5>x<Ⓔ=3>";
        PlayerLoop.RunFrame();
        Assert.Equal("<Ⓔ=1.5>x<quad name=3 size=30 width=1 />", field.text);
    }

    /// <summary>A 250-high list view of 100-high items, as a window holds one.</summary>
    static UILoopScrollRect NewList(out LoopVerticalScrollRect scroll, out RectTransform content)
    {
        GameObject view = new GameObject("list", typeof(RectTransform));
        view.SetActive(false);
        ((RectTransform)view.transform).sizeDelta = new Vector2(100, 250);
        content = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
        content.SetParent(view.transform);
        GameObject prefab = new GameObject("item", typeof(RectTransform));
        prefab.SetActive(false);
        prefab.AddComponent<UILoopScrollItem>().GetComponent<LayoutElement>().preferredHeight = 100;
        UILoopScrollRect list = view.AddComponent<UILoopScrollRect>();
        scroll = view.AddComponent<LoopVerticalScrollRect>();
        scroll.content = content;
        scroll.itemPrefab = prefab;
        view.SetActive(true);
        return list;
    }

    [Fact]
    public void LoopScrollRectFillsTheViewRecyclesItemsAndTellsLuaAtBothEnds()
    {
        L.DoString(@"
            calls = {} tops = 0 bottoms = 0
            function change(i, rect) calls[#calls + 1] = i end
            function top() tops = tops + 1 end
            function bottom() bottoms = bottoms + 1 end
            function take() local c = table.concat(calls, ',') calls = {} return c, tops, bottoms end");
        Func<string> take = () =>
        {
            object[] r = L.GetFunction("take").LazyCall();
            return r[0] + " top " + r[1] + " bottom " + r[2];
        };
        UILoopScrollRect list = NewList(out LoopVerticalScrollRect scroll, out RectTransform content);

        list.Initialize(false, L.GetFunction("change"), L.GetFunction("top"), L.GetFunction("bottom"));
        list.Reset(10, true);
        PlayerLoop.RunFrame();
        Assert.Equal("0,1,2 top 1 bottom 0", take());
        Assert.Equal(3, content.childCount);

        scroll.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 150) });
        PlayerLoop.RunFrame();
        Assert.Equal("3 top 1 bottom 0", take());

        // To the end and back, a drag a frame: the items are recycled and each end is reached once.
        for (int i = 0; i < 6; i++)
        {
            scroll.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 200) });
            PlayerLoop.RunFrame();
        }
        Assert.Equal("4,5,6,7,8,9 top 1 bottom 1", take());
        Assert.Equal(4, content.childCount);
        for (int i = 0; i < 6; i++)
        {
            scroll.OnDrag(new PointerEventData(null) { delta = new Vector2(0, -200) });
            PlayerLoop.RunFrame();
        }
        Assert.Equal("5,4,3,2,1,0 top 2 bottom 1", take());

        list.Refresh();
        PlayerLoop.RunFrame();
        Assert.Equal("0,1,2 top 2 bottom 1", take());

        // A list that fits the view is at both ends at once.
        list.Reset(2, true);
        PlayerLoop.RunFrame();
        Assert.Equal("0,1 top 3 bottom 2", take());
    }

    [Fact]
    public void LoopScrollRectLeavesANonForcedResetMidListToTheNextScroll()
    {
        L.DoString("calls = {} function change(i, rect) calls[#calls + 1] = i end function take() local c = table.concat(calls, ',') calls = {} return c end");
        UILoopScrollRect list = NewList(out LoopVerticalScrollRect scroll, out RectTransform content);
        list.Initialize(false, L.GetFunction("change"), null);
        list.Reset(10, true);
        PlayerLoop.RunFrame();
        scroll.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 350) });
        PlayerLoop.RunFrame();
        L.GetFunction("take").Call();

        list.Reset(20, false);
        PlayerLoop.RunFrame();
        Assert.Equal("", L.GetFunction("take").Invoke<string>());
        scroll.OnDrag(new PointerEventData(null) { delta = new Vector2(0, 10) });
        PlayerLoop.RunFrame();
        // The scroll brings item 6 in, then the waiting refresh sends every item its index again.
        Assert.Equal("6,3,4,5,6", L.GetFunction("take").Invoke<string>());
    }

    [Fact]
    public void PolygonImagePutsTheSpritesMeshOverTheRectangle()
    {
        GameObject go = new GameObject("polygon", typeof(RectTransform));
        ((RectTransform)go.transform).sizeDelta = new Vector2(200, 100);
        UIPolygonImage effect = go.AddComponent<UIPolygonImage>();
        Image image = go.GetComponent<Image>();
        image.color = Color.red;
        Sprite sprite = Sprite.Create(new Texture2D(40, 20), new Rect(0, 0, 40, 20), new Vector2(0.5f, 0.5f));
        image.sprite = sprite;
        Func<List<UIVertex>, VertexHelper> quad = stream =>
        {
            VertexHelper helper = new VertexHelper();
            helper.AddUIVertexStream(stream, new List<int> { 0, 1, 2, 2, 3, 0 });
            return helper;
        };
        List<UIVertex> four = new List<UIVertex> { new UIVertex(), new UIVertex(), new UIVertex(), new UIVertex() };
        List<UIVertex> result = new List<UIVertex>();

        // A plain quad sprite keeps the image's own mesh.
        VertexHelper vh = quad(four);
        effect.ModifyMesh(vh);
        vh.GetUIVertexStream(result);
        Assert.Equal(6, result.Count);

        sprite.OverrideGeometry(new[] { new Vector2(0, 0), new Vector2(20, 20), new Vector2(40, 0) }, new ushort[] { 0, 1, 2 });
        vh = quad(four);
        effect.ModifyMesh(vh);
        vh.GetUIVertexStream(result);
        Assert.Equal(new[] { new Vector3(-100, -50), new Vector3(0, 50), new Vector3(100, -50) }, result.ConvertAll(v => v.position));
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0.5f, 1), new Vector2(1, 0) }, result.ConvertAll(v => v.uv0));
        Assert.All(result, v => Assert.Equal((Color32)Color.red, v.color));

        // Only a simple image with the four vertices of a quad is changed.
        image.type = Image.Type.Sliced;
        vh = quad(four);
        effect.ModifyMesh(vh);
        vh.GetUIVertexStream(result);
        Assert.Equal(6, result.Count);
        image.type = Image.Type.Simple;
        vh = quad(new List<UIVertex> { new UIVertex(), new UIVertex(), new UIVertex() });
        effect.ModifyMesh(vh);
        Assert.Equal(3, vh.currentVertCount);
    }

    [Fact]
    public void RaycastFilterLetsTouchesThroughOnlyInsideItsMask()
    {
        EventSystem system = new GameObject("EventSystem").AddComponent<EventSystem>();
        RectTransform mask = (RectTransform)new GameObject("mask", typeof(RectTransform)).transform;
        mask.sizeDelta = new Vector2(100, 100);
        mask.localPosition = new Vector3(300, 200);
        new GameObject("button", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>().sizeDelta = new Vector2(2000, 2000);
        GameObject cover = new GameObject("cover", typeof(RectTransform), typeof(Image));
        cover.GetComponent<RectTransform>().sizeDelta = new Vector2(2000, 2000);
        UIRaycastOverDetection filter = cover.AddComponent<UIRaycastOverDetection>();
        filter.maskRectTransform = mask;

        // Inside the mask a touch passes the cover and reaches the button below it.
        Func<float, float, string> hit = (x, y) => LuaHelper.CheckOverHitObjectName(new PointerEventData(system) { position = new Vector2(x, y) });
        Assert.Equal("button", hit(320, 180));
        Assert.Equal("cover", hit(200, 200));
        filter.enabled = false;
        Assert.Equal("cover", hit(320, 180));
    }

    [Fact]
    public void AnimationEventsReachTheWindowControllerAndCloseHidesTheObject()
    {
        List<string> calls = new List<string>();
        GameObject window = new GameObject("window");
        UIController controller = window.AddComponent<UIController>();
        controller.args = new object[] { "shop" };
        controller.onOpen = args => { calls.Add("open " + args[0]); return true; };
        controller.onHide = hide => calls.Add("hide " + hide);
        controller.onClose = args => { calls.Add("close " + args[0]); return true; };
        GameObject panel = new GameObject("panel");
        AnimationOnClose hooks = new GameObject("animation").AddComponent<AnimationOnClose>();
        hooks.uiController = controller;
        hooks.gameObject = panel;

        hooks.SendMessage("OnAnimationStart");
        hooks.SendMessage("OnAnimationMiddle");
        Assert.True(panel.activeSelf);
        hooks.SendMessage("OnAnimationClose");
        Assert.Equal(new[] { "open shop", "hide True", "close shop" }, calls);
        Assert.False(panel.activeSelf);

        // With no controller the close still hides the object.
        panel.SetActive(true);
        hooks.uiController = null;
        hooks.OnAnimationClose();
        Assert.False(panel.activeSelf);

        GameObject logo = new GameObject("logo");
        new UILogoAnimatorEvent().OnStateExit(logo.AddComponent<Animator>(), new AnimatorStateInfo(), 0);
        Assert.False(logo.activeSelf);
    }
}
