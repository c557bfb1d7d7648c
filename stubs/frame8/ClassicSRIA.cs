// Stand-in for frame8's list adapter: ClassicSRIA and CAbstractViewsHolder.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Classic
{
    public abstract class CAbstractViewsHolder
    {
        public RectTransform root;
        public int itemIndex;

        /// <summary>Makes the root a copy of the prefab.</summary>
        public void Init(RectTransform rootPrefab, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            root = UnityEngine.Object.Instantiate(rootPrefab);
            if (activateRootGameObject)
                root.gameObject.SetActive(true);
            this.itemIndex = itemIndex;
            if (callCollectViews)
                CollectViews();
        }

        public virtual void CollectViews()
        {
        }
    }

    /// <summary>
    /// Keeps one views holder per item, their roots under the content, items stacked top-down by
    /// their heights; scrolling moves the content's anchoredPosition.y (larger shows later items).
    /// </summary>
    public abstract class ClassicSRIA<TViewsHolder> : MonoBehaviour where TViewsHolder : CAbstractViewsHolder
    {
        /// <summary>Where the items' roots go; the adapter's own RectTransform where none is set.</summary>
        public RectTransform content;
        internal readonly List<TViewsHolder> m_ViewsHolders = new List<TViewsHolder>();
        private Coroutine m_Scroll;

        protected virtual void Awake()
        {
            if (content == null)
                content = transform as RectTransform;
        }

        protected virtual void Start()
        {
        }

        protected abstract TViewsHolder CreateViewsHolder(int itemIndex);

        protected abstract void UpdateViewsHolder(TViewsHolder vh);

        // contentPanEndEdgeStationary: which edge stays put when the content's size changes; the
        // stand-in lays nothing out, so there is nothing for it to keep.
        public void ResetItems(int count, bool contentPanEndEdgeStationary = false)
        {
            RemoveItems(0, m_ViewsHolders.Count);
            InsertItems(0, count);
        }

        public void InsertItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false)
        {
            for (int i = index; i < index + itemsCount; i++)
            {
                TViewsHolder vh = CreateViewsHolder(i);
                vh.root.SetParent(content != null ? content : transform, false);
                m_ViewsHolders.Insert(i, vh);
            }
            Renumber(index + itemsCount);
            for (int i = index; i < index + itemsCount; i++)
                UpdateViewsHolder(m_ViewsHolders[i]);
        }

        public void RemoveItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false)
        {
            for (int i = index; i < index + itemsCount; i++)
                Destroy(m_ViewsHolders[i].root.gameObject);
            m_ViewsHolders.RemoveRange(index, itemsCount);
            Renumber(index);
        }

        private void Renumber(int from)
        {
            for (int i = from; i < m_ViewsHolders.Count; i++)
                m_ViewsHolders[i].itemIndex = i;
        }

        /// <summary>
        /// Moves the content over duration seconds until the item's point at
        /// normalizedPositionOfItemPivotToUse (0 top, 1 bottom) sits at
        /// normalizedOffsetFromViewportStart of the viewport (the adapter's rect); a scroll under way
        /// gives way to the new one. False where there is nothing to scroll: no such item, or the
        /// content already there.
        /// </summary>
        public bool SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f, Action onDone = null)
        {
            if (content == null || itemIndex < 0 || itemIndex >= m_ViewsHolders.Count)
                return false;
            RectTransform viewport = transform as RectTransform;
            float target = normalizedPositionOfItemPivotToUse * m_ViewsHolders[itemIndex].root.rect.height;
            target -= normalizedOffsetFromViewportStart * (viewport != null ? viewport.rect.height : 0f);
            for (int i = 0; i < itemIndex; i++)
                target += m_ViewsHolders[i].root.rect.height;
            if (content.anchoredPosition.y == target)
                return false;
            if (m_Scroll != null)
                StopCoroutine(m_Scroll);
            m_Scroll = StartCoroutine(Scroll(target, duration, onDone));
            return true;
        }

        private IEnumerator Scroll(float target, float duration, Action onDone)
        {
            float start = content.anchoredPosition.y;
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, Mathf.Lerp(start, target, t / duration));
                yield return null;
            }
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, target);
            onDone?.Invoke();
        }
    }
}
