using UnityEngine;
using UnityEngine.UI;
using frame8.Logic.Misc.Visual.UI.MonoBehaviours;
using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.Abstracts;

namespace frame8.ScrollRectItemsAdapter.Classic.Examples
{
// 继承CAbstractViewsHolder
	public class CellViewsHolder : CAbstractViewsHolder
	{
	#region CAbstractViewsHolder overrides
		/// <summary>
		/// Only the base views are collected, and this holder adds no view references of its own.
		/// </summary>
		public override void CollectViews()
		{
			base.CollectViews();
		}
			// DO NOT FORGET TO CALL THIS ON BASE // ohterwise nothing was done 
	#endregion
	}

}
