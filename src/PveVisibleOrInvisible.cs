/*
 * Holds per-map caches for non-player objects in PVE mode: item and ground-item objects, monster
 * bookkeeping, and a block cache keyed by "x_y" cell strings. Start empties every cache, releases
 * the "map" picture references and subscribes to MapManager.allLoadDone, which marks loading
 * finished. OnDestroy destroys the stored items' GameObjects, clears the caches, resets the
 * loading state and unsubscribes. onExitMap rebuilds the block cache from the ground items that
 * remain. Ground items are looked up or removed by integer grid coordinates, which are joined into
 * the same "x_y" key.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Security.Cryptography;

/// <summary>
/// pve场景中非玩家
/// </summary>
public partial class PveVisibleOrInvisible : MonoBehaviour
{
    private ELoadingState m_loadingState = ELoadingState.eLoadingState_not;

    /// <summary>
    /// Public so the Lua wrapper can read or replace the whole dictionary. OnDestroy destroys the
    /// GameObject behind each entry.
    /// </summary>
    public Dictionary<string, ItemPreObject> m_mapItemObject = new Dictionary<string, ItemPreObject>();
    /// <summary>
    /// Keys are "x_y" strings as built by removeGroundObjectByKey and getGroundItemObject. The same
    /// keys become the blocked cells of the block cache.
    /// </summary>
    public Dictionary<string, ItemPreObject> m_mapItemGroundObject = new Dictionary<string, ItemPreObject>();

    // 怪物最近一次使用的时间，键为怪物编号
    private Dictionary<string, float> mUseOfTime = new Dictionary<string, float>();
    // 当前不可见的怪物
    private Dictionary<string, bool> mMonsterInviable = new Dictionary<string, bool>();
    private Dictionary<string, GameObject> mMonsterObject = new Dictionary<string, GameObject>();
    private HashSet<int> m_haveMonsterId = new HashSet<int>();
    // 格子"x_y"的阻挡值：有地面物件的格子不可通行
    private Dictionary<string, bool> mThroughCache = new Dictionary<string, bool>();

    /// <summary>
    /// In the shown code allLoadDone sets finish and OnDestroy sets it back to not. The map and
    /// monster stages are never assigned here.
    /// </summary>
    private enum ELoadingState
    {
        eLoadingState_not = 0,
        eLoadingState_map = 1,
        eLoadingState_monster = 2,
        eLoadingState_finish = 3,
    }

    /// <summary>
    /// pve每次跳转加载地图后都必须清空缓存目录
    /// </summary>
    public void Start()
    {
        if (!ModeManager.Instance.m_core_Pve)
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
            return;
        }
        // Clearing before subscribing gives each map load empty caches, with no leftovers from the
        // previous map.
        mUseOfTime.Clear();
        mMonsterInviable.Clear();
        mMonsterObject.Clear();
        m_haveMonsterId.Clear();
        m_mapItemGroundObject.Clear();
        m_mapItemObject.Clear();
        PictureManager.Instance.MemPictureRemoveRefCountAll("map");

        ClearThroughCache();
        MapManager.allLoadDone += allLoadDone;
    }

    /// <summary>
    /// pve每次加载地图后都必须销毁非玩家
    /// </summary>
    public void OnDestroy()
    {
        if (!ModeManager.Instance.m_core_Pve)
        {
            return;
        }

        // Every stored item's GameObject is destroyed before the two maps are cleared. Entries
        // whose GameObject is already null are skipped.
        var mapItemCoroutine = m_mapItemObject.GetEnumerator();
        while (mapItemCoroutine.MoveNext())
        {
            var element = mapItemCoroutine.Current;
            GameObject destoryNpc = element.Value.gameObject;
            if (destoryNpc != null)
            {
                UnityEngine.GameObject.Destroy(destoryNpc);
            }
        }
        mapItemCoroutine = m_mapItemGroundObject.GetEnumerator();
        while (mapItemCoroutine.MoveNext())
        {
            var element = mapItemCoroutine.Current;
            GameObject destoryNpc = element.Value.gameObject;
            if (destoryNpc != null)
            {
                UnityEngine.GameObject.Destroy(destoryNpc);
            }
        }
        m_mapItemGroundObject.Clear();
        m_mapItemObject.Clear();

        mUseOfTime.Clear();
        mMonsterInviable.Clear();
        mMonsterObject.Clear();
        m_haveMonsterId.Clear();
        m_loadingState = ELoadingState.eLoadingState_not;
        // Removes the handler added in Start, so this component gets no further load
        // notifications.
        MapManager.allLoadDone -= allLoadDone;
    }

    private void ClearThroughCache()
    {
        mThroughCache.Clear();
    }

    /// <summary>
    /// Marks loading finished once MapManager reports that the whole map is loaded.
    /// </summary>
    private void allLoadDone()
    {
        m_loadingState = ELoadingState.eLoadingState_finish;
    }

    /// <summary>
    /// Rebuilds the block values from the ground items still on the map.
    /// </summary>
    private void upateBlockValue()
    {
        // Each ground-item key becomes a false (not passable) entry, and cells without a ground
        // item get no entry. Example: ground items at "3_4" and "5_1" give exactly two entries,
        // both false.
        mThroughCache.Clear();
        foreach (string key in m_mapItemGroundObject.Keys)
        {
            mThroughCache[key] = false;
        }
    }

    public void onExitMap()
    {
        upateBlockValue();
    }

    public void removeGroundObjectByKey(int i_x, int i_y)
    {
        // Example: i_x = 3, i_y = 4 builds "3_4". Removing an absent key does nothing. The block
        // cache is not touched here; onExitMap rebuilds it.
        m_mapItemGroundObject.Remove(i_x + "_" + i_y);
    }

    public ItemPreObject getGroundItemObject(int i_x, int i_y)
    {
        // Returns null when no ground item sits at that cell. The Lua wrapper passes that result
        // on unchanged.
        if (m_mapItemGroundObject.ContainsKey(i_x + "_" + i_y))
        {
            return m_mapItemGroundObject[i_x + "_" + i_y];
        }
        else
        {
            return null;
        }
    }

    public void updateMapData(string i_str_json)
    {
    }

    /// <summary>
    /// 此处不再更新怪物数据，改为实时通讯
    /// </summary>
    public void LateUpdate()
    {
    }
}
