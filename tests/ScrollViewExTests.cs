/*
 * Exercises ScrollViewEx, a list that keeps named item entries and, for each one, a views holder
 * with an active clone of the item's prefab under the list. Each test builds a fresh list on a
 * reset engine, using a temporary persistent data folder. It adds inactive prefabs, then checks
 * names, holders and scroll position, running engine frames wherever destruction or animation has
 * to finish. Add and remove indexes count from one, and zero or any index past the end means the
 * end.
 */
using System;
using System.IO;
using System.Linq;
using frame8.ScrollRectItemsAdapter.Classic.Examples;
using UnityEngine;
using Xunit;

public class ScrollViewExTests : IDisposable
{
    /// <summary>
    /// A fresh random folder for each test; Dispose deletes it with its contents.
    /// </summary>
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly ScrollViewEx m_List;

    public ScrollViewExTests()
    {
        // The engine's state is static, so it is reset before the folder becomes the persistent
        // data path and before the list is created.
        EngineHost.Reset();
        Directory.CreateDirectory(m_Dir);
        EngineHost.persistentDataPath = m_Dir;
        m_List = new GameObject("List", typeof(RectTransform)).AddComponent<ScrollViewEx>();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Directory.Delete(m_Dir, true);
    }

    // An inactive item prefab of the given height.
    private static RectTransform Prefab(string name, float height = 100f)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(300f, height);
        return (RectTransform)go.transform;
    }

    private void Add(string names)
    {
        // Index 0 appends, so the letters end up in the order given: "AB" gives A,B.
        foreach (char n in names)
            m_List.OnAddItemRequestedAtIndex(Prefab(n.ToString()), 0);
    }

    private string Items()
    {
        return string.Join(",", m_List.GetChildren().Select(t => t.name));
    }

    // Each views holder's root: the item's copy under the list, active, numbered by its place.
    private void AssertHolders()
    {
        var holders = m_List.m_ViewsHolders;
        // Holders and items must stay one to one. A holder's root is named after the prefab with
        // "(Clone)", as Unity's Instantiate names copies, and it is active even though Prefab
        // makes every prefab inactive.
        Assert.Equal(m_List.GetChildrenCount(), holders.Count);
        for (int i = 0; i < holders.Count; i++)
        {
            Assert.Equal(i, holders[i].itemIndex);
            Assert.Equal(m_List.GetChildByIndex(i).name + "(Clone)", holders[i].root.name);
            Assert.Same(m_List.transform, holders[i].root.parent);
            Assert.True(holders[i].root.gameObject.activeSelf);
        }
    }

    [Fact]
    public void AddsAtOneBasedIndexZeroOrPastEndAppends()
    {
        Add("A");
        // Trace: B at 5 is past the one-item end, giving A,B; C at 2 takes second place, A,C,B; D
        // at 1 goes first, D,A,C,B; E at 4 gives D,A,C,E,B.
        m_List.OnAddItemRequestedAtIndex(Prefab("B"), 5);
        m_List.OnAddItemRequestedAtIndex(Prefab("C"), 2);
        m_List.OnAddItemRequestedAtIndex(Prefab("D"), 1);
        m_List.OnAddItemRequestedAtIndex(Prefab("E"), 4);

        Assert.Equal("D,A,C,E,B", Items());
        Assert.Equal(5, m_List.GetChildrenCount());
        Assert.Equal("A", m_List.GetChildByIndex(1).name);
        AssertHolders();
    }

    [Fact]
    public void AddItemRequestedAppendsAClone()
    {
        Add("AB");
        RectTransform prefab = Prefab("X");
        m_List.OnAddItemRequested(prefab);
        // The test gives the request two frames before checking that the clone is in place.
        EngineHost.Frame();
        EngineHost.Frame();

        Assert.Equal("A,B,X(Clone)", Items());
        Assert.NotSame(prefab, m_List.GetChildByIndex(2));
        AssertHolders();
    }

    [Fact]
    public void RemovesAtOneBasedIndexPastEndRemovesLastEmptyDoesNothing()
    {
        Add("ABCD");
        // Kept to check that the removed item's clone is destroyed, not just detached.
        RectTransform removedRoot = m_List.m_ViewsHolders[1].root;

        m_List.OnRemoveItemRequestedAtIndex(2);
        // Unity's Destroy takes effect at the end of the frame, after which the destroyed root
        // compares equal to null.
        EngineHost.Frame();
        Assert.Equal("A,C,D", Items());
        Assert.True(removedRoot == null);
        AssertHolders();

        // 9 is past the three-item end, so the last item, D, goes.
        m_List.OnRemoveItemRequestedAtIndex(9);
        Assert.Equal("A,C", Items());
        AssertHolders();

        // Zero means the end, as for adding.
        m_List.OnRemoveItemRequestedAtIndex(0);
        Assert.Equal("A", Items());
        AssertHolders();

        m_List.RemoveAllItems();
        // Lets the destroyed clones leave the transform, so childCount reaches zero.
        EngineHost.Frame();
        Assert.Equal(0, m_List.GetChildrenCount());
        Assert.Equal(0, m_List.transform.childCount);
        AssertHolders();

        m_List.OnRemoveItemRequestedAtIndex(1);
        Assert.Equal(0, m_List.GetChildrenCount());
    }

    [Fact]
    public void ScrollToMovesOverTimeAndBlocksInputUntilDone()
    {
        m_List.OnAddItemRequestedAtIndex(Prefab("A", 100f), 0);
        m_List.OnAddItemRequestedAtIndex(Prefab("B", 50f), 0);
        m_List.OnAddItemRequestedAtIndex(Prefab("C", 100f), 0);
        RectTransform content = (RectTransform)m_List.transform;
        // Start time, used to check that the scroll took about its requested half second.
        float start = Time.time;

        // Scroll indexes count from zero: item 2 is C, below A's 100 and B's 50, so the content is
        // expected to end at y = 150. Input stays off from the request until the scroll ends.
        m_List.OnScrollToRequested(2, 0.5f);
        Assert.False(m_List.Interactable);
        EngineHost.Frame();
        // After one frame the content sits between start and end, so the move is animated rather
        // than a jump.
        Assert.InRange(content.anchoredPosition.y, 1f, 149f);
        Assert.True(EngineHost.RunUntil(() => m_List.Interactable, 60));
        Assert.InRange(Time.time - start, 0.45f, 0.6f);
        Assert.Equal(150f, content.anchoredPosition.y);

        // Already there: nothing to scroll, input comes back at once.
        m_List.Interactable = false;
        m_List.OnScrollToRequested(2, 0.5f);
        Assert.True(m_List.Interactable);

        // Past the end: ignored.
        m_List.Interactable = false;
        // With three items, index 3 is past the end: nothing moves, and Interactable, turned off
        // just above, stays off.
        m_List.OnScrollToRequested(3, 0.5f);
        EngineHost.Frame();
        Assert.False(m_List.Interactable);
        Assert.Equal(150f, content.anchoredPosition.y);

        // Scrolling back to item 0 ends at the top, y = 0, and turns input back on when done.
        m_List.OnScrollToRequested(0, 0.2f);
        Assert.True(EngineHost.RunUntil(() => m_List.Interactable, 60));
        Assert.Equal(0f, content.anchoredPosition.y);
    }
}
