/*
 * Contract for list entries: Reset clears an entry, and SetData fills it from its data.
 */
using UnityEngine;

// 列表条目
public abstract class UIGridItem : MonoBehaviour
{
    public abstract void Reset();
    public abstract void SetData(IGridDataHolder data);
}
