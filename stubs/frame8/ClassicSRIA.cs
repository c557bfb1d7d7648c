// Stand-in for frame8's list adapter: ClassicSRIA and CAbstractViewsHolder.
using System;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Classic
{
    public abstract class CAbstractViewsHolder
    {
        public RectTransform root;
        public int itemIndex;

        public void Init(RectTransform rootPrefab, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public virtual void CollectViews()
        {
        }
    }

    public abstract class ClassicSRIA<TViewsHolder> : MonoBehaviour where TViewsHolder : CAbstractViewsHolder
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected abstract TViewsHolder CreateViewsHolder(int itemIndex);

        protected abstract void UpdateViewsHolder(TViewsHolder vh);

        public void ResetItems(int count, bool contentPanEndEdgeStationary = false)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public void InsertItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public void RemoveItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public bool SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f, Action onDone = null)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }
    }
}
