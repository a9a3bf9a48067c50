/*
 * Lays out goods items in a looping carousel along one axis, one slot (Gap plus ItemSize) apart
 * starting at slot 1, and keeps the selected item on the centre slot, ceil(count/2). SetData fills
 * or reuses pooled items and then selects the last one. Both ClickItem and swipes go through
 * OnSwipeClick, which shifts every item by a number of slots, wraps items that leave one end to
 * the other, and tweens the item landing on the centre to 1.5 scale. The _onSwipe flag tells
 * ClickItem whether it was reached from a swipe, so that path does not recenter a second time.
 * Each selection refreshes the name, the description and the GoodsOne display.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using AssetBundles;
using System.Linq;
//************************************
//日签到-物品选择列表逻辑
//************************************
public class UIActivityGoodsList : MonoBehaviour
{
    public UIGridItem Template;
    private UIGridItem _newItem;
    public tk2dUIScrollableArea.Axes Axes = tk2dUIScrollableArea.Axes.YAxis;
    public Vector2 ItemSize;
    public Vector2 Gap;
    [HideInInspector]
    public UIDayLoginGoodsItem oldItem;//记录上次选中的物品
    public TextMesh ShowGoodsName;//显示选中物品的名字
    public TextMesh ShowGoodsDesc;//显示选中物品的描述
    public UIDayLoginGoodsItem GoodsOne;
    public UISwipeDetector MySwipe;
    Vector3 SaveFirstPosition;
    Vector3 SaveEndPosition;
    bool _firstSwipe;
    /// <summary>
    /// Active items, in the order of the list last passed to SetData; the wrap and centre
    /// arithmetic uses its count.
    /// </summary>
    List<UIGridItem> GridList = new List<UIGridItem>();
    /// <summary>
    /// Pool of every item ever instantiated; SetData reuses entries by index and hides the surplus,
    /// and Clear hides them all without destroying them.
    /// </summary>
    List<UIGridItem> _GridList = new List<UIGridItem>();
    /// <summary>
    /// True outside a swipe, where ClickItem checks that the item rests on a slot and recenters by
    /// calling OnSwipeClick; false while MySwipe_OnSwipe runs, where OnSwipeClick calls ClickItem
    /// for the centred item and ClickItem does not recenter again.
    /// </summary>
    bool _onSwipe = true;//是否手动滑动

    void Awake()
    {
        MySwipe.OnSwipe += MySwipe_OnSwipe;
    }
    /// <summary>
    /// 监听滑动事件
    /// </summary>
    /// <param name="vector"></param>
    void MySwipe_OnSwipe(Vector3 vector)
    {
        // Cleared for the duration of the shift, so the item arriving at the centre is selected
        // through ClickItem without another recentering; it is restored at the end of the handler.
        _onSwipe = false;
        // A swipe counts only if it moves more than 80 horizontally while its vertical distance
        // stays under 100. Anything else is ignored.
        if (vector.x > 80 && Math.Abs(vector.y) < 100)//LEFT
        {
            OnSwipeClick(1);
        }
        else if (vector.x < -80 && Math.Abs(vector.y) < 100)//RIGHT
        {
             OnSwipeClick(-1);
        }
        _onSwipe = true;
    }
    /// <summary>
    /// 滑动操作（number＝－１左，number＝１右）
    /// </summary>
    /// <param name="number"></param>
    void OnSwipeClick(float number)
    {
        // number is the shift in slots: positive moves items toward higher coordinates, negative
        // toward lower. Each item is wrapped first if needed, then tweened by number slots over
        // 0.3 s.
        foreach (UIGridItem item in GridList)
        {
            if (Axes == tk2dUIScrollableArea.Axes.XAxis)//横向
            {
                // A position that is not a whole multiple of one slot means an earlier tween is
                // still running, so the method returns at that item.
                if (item.transform.localPosition.x % (Gap.x + ItemSize.x) != 0)
                {
                    return;
                }
                //条目超出左边范围
                if (number < 0)
                {
                    // Wraps an item that would end below slot 1 to the high end by adding count
                    // slots. Example with 5 items and number -1: the item on slot 1 jumps to slot
                    // 6, then tweens to slot 5.
                    if (item.transform.localPosition.x + number * (Gap.x + ItemSize.x) < Gap.x + ItemSize.x)
                    {
                        item.transform.localPosition = new Vector3(Gap.x * GridList.Count + ItemSize.x * GridList.Count + item.transform.localPosition.x, 0, 0);
                    }
                }
                else//条目超出右边范围
                {
                    // Mirror case: an item that would pass slot count is moved back by count
                    // slots. With 5 items and number 1, the item on slot 5 jumps to slot 0, then
                    // tweens to slot 1.
                    if (item.transform.localPosition.x + number * (Gap.x + ItemSize.x) > Gap.x * GridList.Count + ItemSize.x * GridList.Count)
                    {
                        item.transform.localPosition = new Vector3(item.transform.localPosition.x - Gap.x * GridList.Count - ItemSize.x * GridList.Count, 0, 0);
                    }
                }
                //动画
                if (item.transform.localPosition.x == (Math.Ceiling(GridList.Count / 2f) - number) * (Gap.x + ItemSize.x))//选中
                {
                    // Reached when the item's current slot plus number equals the centre slot
                    // ceil(count/2). It grows to 1.5 while moving there, and during a swipe it
                    // becomes the selection.
                    HOTween.To(item.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(item.transform.localPosition.x + ItemSize.x * number + Gap.x * number, 0, 0)).Prop("localScale", new Vector3(1.5f, 1.5f, 1)));
                    if (!_onSwipe)
                    {
                        ClickItem(item.transform.GetComponent<UIDayLoginGoodsItem>());
                    }
                }
                else//没选中
                {
                    HOTween.To(item.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(item.transform.localPosition.x + ItemSize.x * number + Gap.x * number, 0, 0)).Prop("localScale", Vector3.one));
                }
            }
            else//竖向
            {
                // Same steps as the horizontal branch, applied to y.
                if (item.transform.localPosition.y % (Gap.y + ItemSize.y) != 0)
                {
                    return;
                }
                //条目超出左边范围
                if (number < 0)
                {
                    if (item.transform.localPosition.y + number * (Gap.y + ItemSize.y) < Gap.y + ItemSize.y)
                    {
                        item.transform.localPosition = new Vector3(0, Gap.y * GridList.Count + ItemSize.y * GridList.Count + item.transform.localPosition.y, 0);
                    }
                }
                else//条目超出右边范围
                {
                    if (item.transform.localPosition.y + number * (Gap.y + ItemSize.y) > Gap.y * GridList.Count + ItemSize.y * GridList.Count)
                    {
                        item.transform.localPosition = new Vector3(0, item.transform.localPosition.y - Gap.y * GridList.Count - ItemSize.y * GridList.Count, 0);
                    }
                }
                //动画
                if (item.transform.localPosition.y == (Math.Ceiling(GridList.Count / 2f) - number) * (Gap.y + ItemSize.y))//选中
                {
                    HOTween.To(item.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0, item.transform.localPosition.y + ItemSize.y * number + Gap.y * number, 0)).Prop("localScale", new Vector3(1.5f, 1.5f, 1)));
                    if (!_onSwipe)
                    {
                        ClickItem(item.transform.GetComponent<UIDayLoginGoodsItem>());
                    }
                }
                else//没选中
                {
                    HOTween.To(item.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0, item.transform.localPosition.y + ItemSize.y * number + Gap.y * number, 0)).Prop("localScale", Vector3.one));
                }
            }
        }
    }

    /// <summary>
    /// 设置滑动条目
    /// </summary>
    /// <param name="_list"></param>
    public void SetData(List<IGridDataHolder> _list)
    {
        // The active list is rebuilt on every call, and each item is put back on slot i+1, so the
        // wrap and centre arithmetic starts from a clean layout.
        GridList.Clear();
        for (int i = 0; i < _list.Count; i++)
        {
            if (_GridList.Count > i)
            {
                _GridList[i].gameObject.SetActive(true);
                _GridList[i].Reset();
                _GridList[i].transform.localPosition = Axes == tk2dUIScrollableArea.Axes.YAxis ? new Vector3(0, Gap.y * (i + 1) + ItemSize.y * (i + 1), 0) : new Vector3(Gap.x * (i + 1) + ItemSize.x * (i + 1), 0, 0);
                _GridList[i].SetData(_list[i]);
                GridList.Insert(i, _GridList[i]);
            }
            else
            {
                // No pooled item exists at this index yet, so a new one is cloned from Template,
                // parented here and added to both lists.
                _newItem = Instantiate(Template) as UIGridItem;
                _newItem.transform.parent = this.transform;
                //竖屏
                if (Axes == tk2dUIScrollableArea.Axes.YAxis)
                {
                    _newItem.transform.localPosition = new Vector3(0, Gap.y * (i + 1) + ItemSize.y * (i + 1), 0);
                }
                //横屏
                else
                {
                    _newItem.transform.localPosition = new Vector3(Gap.x * (i + 1) + ItemSize.x * (i + 1), 0, 0);
                }
                _newItem.transform.localScale = Vector3.one;
                _newItem.gameObject.SetActive(true);
                _newItem.SetData(_list[i]);
                GridList.Add(_newItem);
                _GridList.Add(_newItem);
            }
        }
        // Pooled items beyond the new count are reset and hidden but kept for later calls.
        if(_GridList.Count > _list.Count)
        {
            for (int i = _list.Count; i < _GridList.Count; i++)
            {
                _GridList[i].Reset();
                _GridList[i].gameObject.SetActive(false);
            }
        }
        // Selects the last entry, which recenters the carousel. With 5 items, the last sits on
        // slot 5 and ClickItem computes 3 - 5 = -2; OnSwipeClick wraps slots 1 and 2 to 6 and 7,
        // everything moves down two, and the last item ends on slot 3. The list must hold at least
        // one entry because its last index is read.
        ClickItem(GridList[_list.Count - 1].GetComponent<UIDayLoginGoodsItem>());
        //倒数第2个按钮初始化
        GoodsOne.SetData(_list[_list.Count - 1]);
    }
    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Items stay in the pool; the next SetData shows them again and repositions them.
        foreach (UIGridItem item in _GridList)
        {
            item.Reset();
            item.gameObject.SetActive(false);
            GridList.Clear();
        }
    }

    /// <summary>
    /// 选中条目
    /// </summary>
    /// <param name="item"></param>
    public void ClickItem(UIDayLoginGoodsItem item)
    {
        // Outside a swipe, a click on an item that is still tweening between slots is ignored;
        // during a swipe this check is skipped.
        if (_onSwipe && (Axes == tk2dUIScrollableArea.Axes.XAxis ? item.transform.localPosition.x % (Gap.x + ItemSize.x) : item.transform.localPosition.y % (Gap.y + ItemSize.y)) != 0)
        {
            return;
        }
        //第1次点击出发选中动画
        if (oldItem != null)
        {
            oldItem.SelecdIcon.gameObject.SetActive(false);
        }
        oldItem = item;
        //滑动选中
        if (_onSwipe)
        {
            if (Axes == tk2dUIScrollableArea.Axes.XAxis)//横向
            {
                // Shift that brings the clicked item to the centre slot: ceil(count/2) slots minus
                // its position, divided by one slot. With 4 items, an item on slot 4 gives 2 - 4 =
                // -2.
                OnSwipeClick((float)(Math.Ceiling(GridList.Count / 2f) * (Gap.x + ItemSize.x) - item.transform.localPosition.x) / (Gap.x + ItemSize.x));
            }
            else//竖向
            {
                OnSwipeClick((float)(Math.Ceiling(GridList.Count / 2f) * (Gap.y + ItemSize.y) - item.transform.localPosition.y) / (Gap.y + ItemSize.y));
            }
        }
        oldItem.SelecdIcon.gameObject.SetActive(true);
        oldItem.transform.localScale = Vector3.one;
        // The name comes from the goods config and the description from the daily goods
        // description table, both keyed by the item's TypeId; BreakLine splits the description
        // using 150.
        ShowGoodsName.text = MyGoodsManager.Instance.GetGoodsConfig(oldItem.GoodsData.TypeId).name;
        ShowGoodsDesc.text = MyGuildManage.BreakLine(mySingleton<MyActivityManage>.Instance.DayGoodsDescConfig[oldItem.GoodsData.TypeId].desc, ShowGoodsDesc, 150);
        GoodsOne.SetData(item.GoodsData);
    }
}
