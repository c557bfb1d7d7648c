using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Classic.Examples
{
    public class ScrollViewEx : ClassicSRIA<CellViewsHolder>
    {
        private RectTransform itemPrefab;
		public bool isOn = false;
		public int ScrollToValue = 0;
		public bool Interactable;
		private Helper helper;
		RectTransform rect;
		int childNum;

		public List<RectTransform> Data { get; private set; }
			
		protected override void Awake()
		{
			base.Awake();
			Data = new List<RectTransform>();
		}	
			
		protected override void Start()
		{
			// Calling this initializes internal data and prepares the adapter to handle item count changes
			base.Start();
		}

		public delegate void Helper();

		public void addMoreChild(RectTransform rectTransform, int num) {
			rect = rectTransform;
			childNum = num;
		}

		#region public
		public void RemoveAllItems() {
			Data.Clear();
			// Frees the backing array. This must come after Clear, since setting Capacity below
			// Count throws.
			Data.Capacity = 0;
			ResetItems(0);
		}

        protected override CellViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new CellViewsHolder();
            instance.Init(itemPrefab, itemIndex, true, true);
            return instance;
        }

        protected override void UpdateViewsHolder(CellViewsHolder vh)
        {
        }

			// 提供给外部调用
		public void OnAddItemRequestedAtIndex(RectTransform itemPre, int index) {
			// Stored before InsertItems, because CreateViewsHolder builds its views from this
			// prefab.
			this.itemPrefab = itemPre;
			// A nonzero index is one-based, and zero or any index above Count appends. With 3
			// items, index 2 inserts at position 1 and index 7 at position 3.
			if (index != 0) {
				index = index > Data.Count ? Data.Count : index - 1;
			} else {
				index = Data.Count;
			}
			Data.Insert(index, itemPre);
			this.InsertItems(index, 1, this.isOn);
		}

			// 提供给外部调用 在末尾添加元素
		public void OnAddItemRequested(RectTransform itemPre) {
			StartCoroutine(AddChildItem(itemPre));
		}

		private  IEnumerator AddChildItem(RectTransform prefab) {
			// Runs once with k at 0, so the new clone is always appended.
			for (int k = 0; k < 1; k++) {
				// 生成item
				OnAddItemRequestedAtIndex(Instantiate(prefab), k);
				yield return 0;
			}
			yield return 0;
		}

		public void OnRemoveItemRequestedAtIndex(int index) {
			// Just a precaution, you should check if you have any item left to delete first
			if (Data.Count == 0)
				return;
			// Uses the same one-based rule as insertion, and zero or an index above Count removes
			// the last item. With 3 items, index 2 removes position 1.
			index = index > Data.Count || index == 0 ? Data.Count - 1 : index - 1;
			// Remove the item's data from wherever you stored it. We are storing items in our data list.
			Data.RemoveAt(index);
			// Call this AFTER the item is finally removed from your data list.
			// If instead you have 1M items and you want to delete 10 items, call this function 10 times, AFTER
			// you removed the item from your data list.
			// If you want to delete 10 items at once, call instead "RemoveItems(indexOfFirstItemToDelete, 10)"
			// (again AFTER you deleted them from your data list)
			this.RemoveItems(index, 1, this.isOn);
		}

		public int GetChildrenCount() {
			return Data.Count;
		}
		public List<RectTransform> GetChildren() {
			// Returns the live list, so changes made through it do not notify the adapter.
			return Data;
		}
		public RectTransform GetChildByIndex(int index) {
			return Data[index];
		}

		/*
		 * 跳转控制
		 */ 
		#region ScrollTo
		public void OnScrollToRequested(int index, float timeNum) {
			if (index >= Data.Count)
				return;
			Interactable = false;
			// Calling "ScrollTo" doesn't make the UI scroll immediately; the actual scrolling is handled internally
			// by the adapter in LateUpdate(), only when needed. That's why we have to use the "scrollCompletedCallback"
			// parameter to know exactly WHEN the scrolling is done.
			// We need that because it's only really safe to allow user input when scrolling completed.
			var scrollingInProgress = this.SmoothScrollTo(index, timeNum, 0, 0, () =>
			{
				Interactable = true;
				//here the scroll to target has been completed. 
			});
			// Restores input when no scroll was started.
			if (!scrollingInProgress)
				Interactable = true;
		}
		#endregion
		#endregion
    }

}
