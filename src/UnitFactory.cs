/*
 * Every id counts as cached once a download is asked for, and the callback runs at once with an
 * empty resource. CreateUnitAnim builds a root named Unit plus the id, carrying a Hero. It has a
 * Figure child with a Renderer and a BoneAnimation, which is what Hero.PlayByName looks for.
 */
using System;
using System.Collections.Generic;
using SmoothMoves;
using UnityEngine;

// 单位形象的下载与创建。美术资源缺失：单位是空白占位，下载即刻完成
public class UnitFactory : mySingleton<UnitFactory>
{
    readonly HashSet<int> _cache = new HashSet<int>();

    public bool IsCache(int id)
    {
        return _cache.Contains(id);
    }

    public void AssetBundleDownload(int id, GameUtility.AssetBundleType type, Action<UnitResource> callback)
    {
        _cache.Add(id);
        callback(new UnitResource());
    }

    // 空白单位：Hero，其下一个带 Renderer 的骨骼动画
    public GameObject CreateUnitAnim(int id)
    {
        var unit = new GameObject("Unit" + id);
        var figure = new GameObject("Figure");
        figure.transform.parent = unit.transform;
        figure.AddComponent<Renderer>();
        figure.AddComponent<BoneAnimation>();
        unit.AddComponent<Hero>();
        return unit;
    }

    public void DestroyUnitAnim(GameObject unit, int id)
    {
        GameObject.Destroy(unit);
    }
}
