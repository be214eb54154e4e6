using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// UIEvent's listeners, press feedback, click sound and click passing.
public class UIEventTests
{
    static UIEvent Button(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go.AddComponent<UIEvent>();
    }

    [Fact]
    public void UIEvent_CallsListenersForEachEvent_GivesPressFeedback_AndPassesClicksBelow()
    {
        PlayerLoop.Reset();
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "sound/ui", new Dictionary<string, byte[]> { { "sound_5.wav", new byte[4] } } } });
        EventSystem system = new GameObject("EventSystem").AddComponent<EventSystem>();
        Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        UIEvent below = Button("below", canvas);
        UIEvent top = Button("top", canvas);
        Sprite normal = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        Sprite pressed = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        top.GetComponent<Image>().sprite = normal;
        top.sprite_Press = pressed;
        top.enabledImageChange = true;
        top.clickScale = true;
        top.clickAudioId = 5;
        top.passingClickEvent = true;

        var seen = new List<string>();
        foreach (EventTriggerType type in Enum.GetValues(typeof(EventTriggerType)))
        {
            EventTriggerType t = type;
            top.SetListener(t, (UIEvent e) => seen.Add(t + ":" + (e.eventData != null)));
        }
        below.SetListener(EventTriggerType.PointerClick, (UIEvent e) => seen.Add("below click"));
        below.SetListener(EventTriggerType.PointerDown, (UIEvent e) => seen.Add("below down"));
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString("clicks = 0 function onclick(e) clicks = clicks + 1 end function count() return clicks end");
            top.SetListener(EventTriggerType.PointerClick, L.GetFunction("onclick"));
            top.SetListener(EventTriggerType.PointerClick, L.GetFunction("onclick"));
            PlayerLoop.RunFrame();

            var data = new PointerEventData(system) { position = new Vector2(10, 10) };
            data.pointerCurrentRaycast = new RaycastResult { gameObject = top.gameObject };
            ExecuteEvents.Execute(top.gameObject, data, ExecuteEvents.pointerDownHandler);
            Assert.Equal(top.Presscolor, top.GetComponent<Image>().color);
            Assert.Same(pressed, top.GetComponent<Image>().sprite);
            TestSetup.RunFrames(() => top.transform.localScale == Vector3.one * 1.1f, 100);

            ExecuteEvents.Execute(top.gameObject, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(top.gameObject, data, ExecuteEvents.pointerClickHandler);
            Assert.Equal(top.Defaulcolor, top.GetComponent<Image>().color);
            Assert.Same(normal, top.GetComponent<Image>().sprite);
            TestSetup.RunFrames(() => top.transform.localScale == Vector3.one, 100);
            Assert.Equal(1, Convert.ToInt32(L.GetFunction("count").LazyCall()[0]));
            TestSetup.RunFrames(() => UnityEngine.Object.FindObjectOfType<AudioSource>() != null, 3000);
            Assert.Equal("sound_5", UnityEngine.Object.FindObjectOfType<AudioSource>().clip.name);

            top.OnBeginDrag(data); top.OnDrag(data); top.OnEndDrag(data); top.OnDrop(data); top.OnScroll(data);
            top.OnInitializePotentialDrag(data); top.OnPointerEnter(data); top.OnPointerExit(data);
            top.OnMove(new AxisEventData(system)); top.OnSelect(data); top.OnDeselect(data); top.OnUpdateSelected(data);
            top.OnCancel(data); top.OnSubmit(data);
            foreach (EventTriggerType type in Enum.GetValues(typeof(EventTriggerType)))
                Assert.Contains(type + ":True", seen);
            Assert.Contains("below click", seen);
            Assert.Contains("below down", seen);

            top.ClearListener();
            seen.Clear();
            ExecuteEvents.Execute(top.gameObject, data, ExecuteEvents.pointerClickHandler);
            Assert.Equal(new[] { "below click" }, seen);

            // A label on top is the topmost target: the click passes below it, not back to top.
            GameObject label = new GameObject("label", typeof(RectTransform));
            label.transform.SetParent(top.transform, false);
            label.AddComponent<Image>();
            data.pointerCurrentRaycast = new RaycastResult { gameObject = label };
            seen.Clear();
            ExecuteEvents.Execute(top.gameObject, data, ExecuteEvents.pointerClickHandler);
            Assert.Equal(new[] { "below click" }, seen);
        }
    }

    [Fact]
    public void UIEvent_GetsDragEventsOnlyFromADragListenerSetBeforeStart()
    {
        PlayerLoop.Reset();
        Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        UIEvent early = Button("early", canvas);
        UIEvent late = Button("late", canvas);
        int drags = 0;
        early.SetListener(EventTriggerType.Drag, (UIEvent e) => drags++);
        PlayerLoop.RunFrame();
        late.SetListener(EventTriggerType.Drag, (UIEvent e) => drags += 100);
        foreach (UIEvent e in new[] { early, late })
            ExecuteEvents.Execute<IDragHandler>(e.gameObject, new PointerEventData(null), (h, d) => h.OnDrag((PointerEventData)d));
        Assert.Equal(1, drags);
        Assert.NotNull(early.GetComponent<EventTrigger>());
        Assert.Null(late.GetComponent<EventTrigger>());
    }
}
