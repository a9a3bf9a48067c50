/*
 * Runs a dice board game in which a hero walks along a track of tiles held in Grid, addressed by
 * the 1-based position _pos. A roll is a round trip with the server: StartBtn sends MazeRoll,
 * RollResult spins the turntable, and clicking the table mask after it stops calls MoveHero, which
 * tweens the hero and ends in Finish. Finish reads the landing tile's type from the maze config
 * and then opens a battle, activates a chest, requests fresh state or moves again. SetInfo applies
 * server state, refreshing hero, score, rewards and counters, then either runs Finish or
 * re-enables rolling through star_off.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;
using System.Linq;
using proto;

/// <summary>
/// 宝箱状态
/// </summary>
enum MazeChestState
{
    Lock = 0,//未开启
    Have = 1,//开启 
    Getit = 2,//已拿取
}
/// <summary>
/// 棋盘界面
/// </summary>
public class UICheckerboard : UIPanelBase
{

    #region 变量
    /// <summary>
    /// 骰子点数
    /// </summary>
    public int round_number;
    /// <summary>
    /// Chooses the sign of the step in TableMask_OnClick; together with _pos it also picks the
    /// facing and offset in GetOffset and GetMoveState.
    /// </summary>
    public bool GO_OR_BACK;   //记录是回退的 还是向前走的
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public tk2dUIItem ClostBtn;
    #region 模型控制
    /// <summary>
    /// Animation index played on the hero once a landing action is resolved in Finish.
    /// </summary>
    int playint;
    /// <summary>
    /// 英雄控制容器
    /// </summary>
    public tk2dUIItem HeroContainer;
    /// <summary>
    /// 进度条比列
    /// </summary>
    public tk2dUIProgressBar ProgBar;
    /// <summary>
    /// 物品
    /// </summary>
    public UIGuildWarBestGoodsItem[] GoodsList;
    /// <summary>
    /// 容错次数
    /// </summary>
    public UIGuardStar Health;
    #endregion

    #region 按钮控制
    /// <summary>
    /// 描述按钮
    /// </summary>
    public tk2dUIItem DescBtn;
    /// <summary>
    /// 购买回血按钮
    /// </summary>
    public tk2dUIItem BuyHeathBtn;
    /// <summary>
    /// 购买骰子按钮
    /// </summary>
    public tk2dUIItem BuyTimesBtn;
    /// <summary>
    /// 摇骰子按钮
    /// </summary>
    public tk2dUIItem StartBtn;
    #endregion

    #region 其他
    /// <summary>
    /// 描述窗口
    /// </summary>
    public GameObject Desc;
    /// <summary>
    /// 描述遮罩
    /// </summary>
    public tk2dUIItem DescMask;
    /// <summary>
    /// 按钮信号
    /// </summary>
    public TextMesh GoldTime;
    /// <summary>
    /// 按钮血量
    /// </summary>
    public TextMesh GoldHealth;
    /// <summary>
    /// 骰子次数
    /// </summary>
    public TextMesh TimesText;                           //toc——＞剩余的骰子数量
    /// <summary>
    /// 积分
    /// </summary>
    public TextMesh Score;
    /// <summary>
    /// 转盘
    /// </summary>
    public UITurnTable Table;
    /// <summary>
    /// 转盘遮罩
    /// </summary>
    public tk2dUIItem TableMask;
    /// <summary>
    /// 格子
    /// </summary>
    public TextMesh[] Grid;
    /// <summary>
    /// 宝箱列表
    /// </summary>
    Dictionary<int, UIMazeChest> ChestList = new Dictionary<int, UIMazeChest>();
    /// <summary>
    /// 宝箱
    /// </summary>
    public UIMazeChest Chest;
    /// <summary>
    /// 宝箱容器
    /// </summary>
    public Transform Tran_Chest;
    #endregion
    #region other
    /// <summary>
    /// 当前角色
    /// </summary>
    private Hero _heroAvatar;
    /// <summary>
    /// 当前角色配置
    /// </summary>
    private HeroConfig _heroConfig;
    /// <summary>
    /// 当前角色ID
    /// </summary>
    private int _avatarID;
    /// <summary>
    /// table是否停止
    /// </summary>
    private bool tableStop = false;
    /// <summary>
    /// 移动动画序列
    /// </summary>
    Sequence mySequence;
    /// <summary>
    /// 移动位置
    /// </summary>
    int _pos;
    /// <summary>
    /// 英雄偏移
    /// </summary>
    private Vector3 OffsetHero;
    /// <summary>
    /// 移动之后的动画是否修改
    /// </summary>
    private bool star_off;
    private UIEffect _effect;
    /// <summary>
    /// Holds the chest created most recently by LoadMap; lookups by tile go through ChestList
    /// instead.
    /// </summary>
    private UIMazeChest _chest;
    private Vector3 save;

    #endregion

    #endregion

    #region 初始化
    /// <summary>
    /// Wires every button of the panel to its handler; the close button goes to Close.
    /// </summary>
    protected override void _Awake()
    {
        base._Awake();
        //绑定容器点击按钮
        HeroContainer.OnClick += OnHeroClick;
        DescMask.OnClick += DescMask_OnClick;
        DescBtn.OnClick += DescBtn_OnClick;
        BuyHeathBtn.OnClick += BuyHeathBtn_OnClick;
        BuyTimesBtn.OnClick += BuyTimesBtn_OnClick;
        StartBtn.OnClick += StartBtn_OnClick;
        TableMask.OnClick += TableMask_OnClick;

        ClostBtn.OnClick += Close;
    }
    #endregion

    #region Method

    #region 移动方法
    /// <summary>
    /// 移动英雄
    /// </summary>
    /// <param name="step">步数  正数前进  负数后进</param>
    void MoveHero(int step)
    {
        // A new sequence is built for each move, and its callbacks run during playback, after this
        // method has already advanced _pos to the final tile.
        mySequence = new Sequence(); //初始化任务序列
        //计步器往前走  让英雄执行移动行为
        if (step > 0)
        {
            for (int i = 0; i < step; i++)
            {
                // Walking stops on the last tile, so a roll larger than the remaining distance
                // ends there. Each step queues a facing update and a one-second tween to that
                // tile.
                if (_pos == Grid.Length) break;
                // _pos is advanced before queuing, so each callback receives that step's tile as
                // its parameter; by playback time the field already holds the destination, which
                // is why GetMoveState(TweenEvent) reads e.parms[0].
                _pos += 1;
                //计算偏移值
                GetOffset();
                //添加移动
                mySequence.AppendCallback(GetMoveState, _pos);
                mySequence.Append(HOTween.To(HeroContainer.transform, 1f, "localPosition", Grid[_pos - 1].transform.localPosition + OffsetHero));

            }
        }
        else
        {
            // Going back, the hero shows idle and makes a single tween straight to the target tile
            // instead of walking each tile.
            if (_heroAvatar != null)
            {
                _heroAvatar.PlayByIndex(0); //最开始的idle动作
            }
            for (int i = step; i < 0; i++)
            {
                // _pos is clamped at tile 1. Example: from tile 3 with step -5, the loop stops
                // after two decrements, at tile 1.
                if (_pos == 1) break;
                _pos -= 1;
            }
            //计算偏移值
            GetOffset();
            mySequence.AppendCallback(GetMoveState, _pos);
            mySequence.Append(HOTween.To(HeroContainer.transform, 1f, "localPosition", Grid[_pos - 1].transform.localPosition + OffsetHero));

        }
        // Finish runs only after the last tween, so the landing tile's action waits for the walk
        // to finish.
        mySequence.AppendCallback(Finish);
        mySequence.Play();
    }

    /// <summary>
    /// 获取偏移值
    /// </summary>
    void GetOffset()
    {
        // Picks the hero's offset from the range its tile falls in (1-9, 14-21 or 24 onward), with
        // GO_OR_BACK swapping the two offsets. Tiles 10-13 and 22-23 match no branch, so the
        // previous offset is kept.
        if (_pos <= 9)
        {
            //down
            if (GO_OR_BACK)
            {
                OffsetHero = new Vector3(1.909668f, -10.2049f, 1f);
            }
            else
            {
                OffsetHero = new Vector3(-2.8162f, 1, 1f);
            }
        }
        else if (_pos >= 14 && _pos <= 21)//up
        {
            if (GO_OR_BACK)
            {
                OffsetHero = new Vector3(-2.8162f, 1, 1f);
            }
            else
            {
                OffsetHero = new Vector3(1.909668f, -10.2049f, 1f);
            }

        }
        else if (_pos >= 24)//right
        {
            if (GO_OR_BACK)
            {
                OffsetHero = new Vector3(1.909668f, -10.2049f, 1f);
            }
            else
            {
                OffsetHero = new Vector3(-2.8162f, 1, 1f);
            }
        }

    }
    /// <summary>
    /// 获得英雄动画状态
    /// </summary>
    void GetMoveState()
    {
        // Uses the same tile ranges as GetOffset to turn the container 0 or 180 degrees about the
        // up axis. It reads the field _pos, so it fits callers that run once _pos is final, such
        // as SetAvatar.
        if (_pos <= 9)
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
        }
        else if (_pos >= 14 && _pos <= 21)//up
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }

        }
        else if (_pos >= 24)//right
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
        }
    }
    void GetMoveState(TweenEvent e)
    {
        // Overload used as a sequence callback: the tile comes from the parameter queued in
        // MoveHero rather than from _pos, so the facing matches the tile being entered.
        if ((int)e.parms[0] <= 9)
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
        }
        else if ((int)e.parms[0] >= 14 && (int)e.parms[0] <= 21)//up
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }

        }
        else if ((int)e.parms[0] >= 24)//right
        {
            if (GO_OR_BACK)
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }
            else
            {
                HeroContainer.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
        }
    }
    #endregion

    #region 点击响应
    /// <summary>
    /// 点击遮罩
    /// </summary>
    private void TableMask_OnClick()
    {

        // Ignored until the RunTable completion callback sets tableStop, so clicks while the table
        // spins do nothing. The hero then moves round_number tiles forward when GO_OR_BACK is
        // true, and back otherwise.
        if (tableStop)
        {
            Table.gameObject.SetActive(false);

            // Animation index 2 plays during the walk; Finish replaces it with the landing
            // animation.
            if (_heroAvatar != null)
            {
                //移动阶段
                _heroAvatar.PlayByIndex(2);
            }
            //移动英雄
            MoveHero(GO_OR_BACK ? round_number : round_number * -1);
        }
    }
    /// <summary>
    /// 开始摇骰子
    /// </summary>
    private void StartBtn_OnClick()
    {
        //路线点到达终点
        if (_pos == Grid.Length)
        {
            // No roll is possible from the last tile.
            return;
        }
        //星型还在移动
        if (!star_off)
        {
            // star_off is set to true only by SetInfo (for a finished state) and by OpenBox, so
            // this blocks rolls while a move or landing action is pending.
            return;
        }

        // Both flags drop before the request, so a second click cannot send another roll; the
        // reply comes back through RollResult.
        tableStop = false;
        star_off = false;

        //发送请求
        mySingleton<MyNetManager>.Instance.activitycontroller.MazeRoll();
        //根据收到的消息填充table

    }

    /// <summary>
    /// 购买骰子按钮
    /// </summary>
    private void BuyTimesBtn_OnClick()
    {
        // Only sends the purchase request; nothing on the panel changes here.
        mySingleton<MyNetManager>.Instance.activitycontroller.MazeRollTimesBuy();

    }
    /// <summary>
    /// 购买回血
    /// </summary>
    private void BuyHeathBtn_OnClick()
    {
        mySingleton<MyNetManager>.Instance.activitycontroller.MazeFailTimesBuy();
    }
    /// <summary>
    /// 描述按钮
    /// </summary>
    private void DescBtn_OnClick()
    {
        Desc.SetActive(true);
    }
    private void DescMask_OnClick()
    {
        Desc.SetActive(false);
    }
    private void OnHeroClick()
    {
        //随机播放动画
        if (_heroAvatar != null)
        {
            // Random.Range with integers excludes the upper bound, so one of indices 1 to 8 is
            // played.
            _heroAvatar.PlayByIndex(UnityEngine.Random.Range(1, 9));
        }
    }

    #endregion
    #region 其他
    protected override void _OnActived()
    {
        base._OnActived();

        // Rolling stays blocked until SetInfo or OpenBox re-enables it.
        star_off = false;

        Table.InitTable(UIActivityTurnTableItem.ItemName.eOne);
        Table.Offset = 20;

        // When flagged, a stored battle result is applied once and the flag is cleared; otherwise
        // the current state is requested from the server.
        if (mySingleton<MyActivityManage>.Instance.SaveMazeBattle)
        {
            BattleResult(mySingleton<MyActivityManage>.Instance.SaveMazeBattleResult);
            mySingleton<MyActivityManage>.Instance.SaveMazeBattle = false;
        }
        else
        {
            mySingleton<MyNetManager>.Instance.activitycontroller.MazeState();

        }

    }


    /// <summary>
    /// 加载英雄
    /// </summary>
    public void LoadAvatar()
    {
        // The avatar always uses hero config 101; when its asset is not cached, SetAvatar runs as
        // the download callback instead of right away.
        _heroConfig = mySingleton<MyHeroManager>.Instance.GetHeroConfig(101);
        if (_heroConfig != null)
        {
            if (UnitFactory.Instance.IsCache(_heroConfig.icon))
            {
                SetAvatar();
            }
            else
            {
                UnitFactory.Instance.AssetBundleDownload(_heroConfig.id, GameUtility.AssetBundleType.Unit, SetAvatar);
            }
        }
    }

    /// <summary>
    /// 清楚英雄
    /// </summary>
    public void ClearAvatar()
    {
        if (_heroAvatar != null)
        {
            UnitFactory.Instance.DestroyUnitAnim(_heroAvatar.gameObject, _avatarID);
            _heroAvatar = null;
        }
    }
    /// <summary>
    /// 设置英雄形象
    /// </summary>
    /// <param name="resource"></param>
    private void SetAvatar(UnitResource resource = null)
    {
        // Any previous avatar is destroyed first, so repeated loads leave a single instance. The
        // model is built only while the panel is active, but the container is placed on Grid[_pos
        // - 1] either way, which requires _pos to be at least 1.
        ClearAvatar();
        if (gameObject.activeInHierarchy)
        {
            if (_heroConfig != null)
            {
                _avatarID = _heroConfig.icon;

                _heroAvatar = UnitFactory.Instance.CreateUnitAnim(_heroConfig.id).GetComponent<Hero>();
                _heroAvatar.transform.parent = HeroContainer.transform;
                _heroAvatar.transform.localPosition = Vector3.one;
                _heroAvatar.transform.localScale = Vector3.one;

                var boneAnimation = _heroAvatar.GetComponentInChildren<SmoothMoves.BoneAnimation>();
                _heroAvatar.gameObject.layer = 8;
                boneAnimation.gameObject.layer = 8;
                boneAnimation.GetComponent<Renderer>().sortingLayerID = 1;
                boneAnimation.GetComponent<Renderer>().sortingOrder = 80;
                _heroAvatar.PlayByName("idle");
            }
        }

        //人物偏移值
        GetOffset();
        //获取动作状态
        GetMoveState();
        //初始化
        HeroContainer.transform.localPosition = Grid[_pos - 1].transform.localPosition + OffsetHero;
    }

    /// <summary>
    /// Runs at the end of every MoveHero sequence, and from SetInfo when finish is 0. It clears
    /// star_off, acts on the type of the tile at _pos, then plays playint on the hero.
    /// </summary>
    private void Finish()
    {
        //播放完成
        star_off = false;
        // MazeCellListConfig is indexed by the 1-based tile number, the same as _pos.
        switch (mySingleton<MyActivityManage>.Instance.MazeCellListConfig[_pos].type)
        {
            case (int)MazeCellType.eMonster://进入战斗
                playint = 5;
                // The battle request is sent from the embattle callback; its result returns
                // through BattleResult, which plays index 8 on a win and applies the new state.
                UIEmbattle UI = mySingleton<MyUIManager>.Instance.UI_Control.ShowUI(UIConfig.ui_Embattle, 0) as UIEmbattle;

                //设置每场战斗后的回调方法（副本）
                UI.SetEmbattle(BattleType.Maze, (int[] heroes) =>
                {

                    mySingleton<MyNetManager>.Instance.activitycontroller.MazeBattle();
                }, 10);
                break;
            case (int)MazeCellType.eBox://开启宝箱
                UIMazeChest chest;
                // LoadMap creates a chest for every box tile, so a chest is expected at _pos. It
                // is activated here, and OpenBox later marks it opened and re-enables rolling.
                ChestList.TryGetValue(_pos, out chest);
                chest.PlayActivate();
                playint = 8;
                break;
            case (int)MazeCellType.eFinish://完成
                playint = 0;
                // The server's state reply is applied through SetInfo.
                mySingleton<MyNetManager>.Instance.activitycontroller.MazeState();
                break;
            case (int)MazeCellType.eMove://前往下一个地点
                playint = 0;
                // The tile's arg is a signed step, so this starts a new sequence, forward or back,
                // whose own Finish handles the next tile.
                MoveHero(mySingleton<MyActivityManage>.Instance.MazeCellListConfig[_pos].arg);

                break;
        }

        //播放场景动画
        if (_heroAvatar != null)
        {
            _heroAvatar.PlayByIndex(playint);
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="list"></param>
    public void SetInfo(List<t_maze_state> list)
    {
        // Only a state list with exactly one entry is applied; any other count leaves the panel
        // unchanged.
        if (list.Count == 1)
        {
            // _pos is taken from the server before LoadAvatar, since SetAvatar places the
            // container on that tile.
            _pos = list[0].pos;
            //加载英雄
            LoadAvatar();
            //进度条比例
            ProgBar.Value = (float)list[0].score / mySingleton<MyActivityManage>.Instance.MazeScoreAwardList[4].score;
            //设置领奖物品
            for (int i = 0; i < GoodsList.Length; i++)
            {
                // Reward slot i is unlocked by award entry i+1, and the bar is scaled to entry 4's
                // score. Example: a score of 300 against an entry 4 score of 600 fills the bar to
                // 0.5, and each slot's mask hides once the score reaches its entry's threshold.
                if (list[0].score >= mySingleton<MyActivityManage>.Instance.MazeScoreAwardList[i + 1].score)
                {
                    GoodsList[i].HideMask();
                }
                else
                {
                    GoodsList[i].ShowMask();
                }
            }
            //顶部信息 次数
            TimesText.text = "×" + list[0].remain_roll_times;
            //血量
            Health.ShowStar(list[0].remail_fail_times);
            //价格
            GoldHealth.text = mySingleton<MyActivityManage>.Instance.MazeConfig.battle_fail_times_buy_gold.ToString();

            GoldTime.text = mySingleton<MyActivityManage>.Instance.MazeConfig.roll_times_buy_gold.ToString();

            //积分
            Score.text = list[0].score.ToString();
            //播放场景动画
            if (list[0].finish == 0)
            {
                // When finish is 0 the landing tile's action runs through Finish; any other value
                // re-enables rolling instead.
                Finish();
            }
            else
            {
                star_off = true;
            }

        }
    }

    /// <summary>
    /// 加载地图
    /// </summary>
    private void LoadMap()
    {
        // Chests are keyed by tile number in ChestList, which Finish and OpenBox look up by _pos.
        // LoadMap runs once from Start, so each key is added only once.
        MazeCellConfig data;

        // Tiles are numbered from 1 and map to Grid[i - 1]. Box tiles get a chest at a fixed local
        // offset on the tile; every other tile shows its configured name.
        for (int i = 1; i < Grid.Length + 1; i++)
        {
            mySingleton<MyActivityManage>.Instance.MazeCellListConfig.TryGetValue(i, out data);
            if (data.type == (int)MazeCellType.eBox)
            {
                _chest = GameObject.Instantiate(Chest) as UIMazeChest;
                _chest.transform.parent = Grid[i - 1].transform;
                _chest.transform.localPosition = new Vector3(1.748352f, 6.64386f, 0f);
                _chest.InitState(Tran_Chest, MazeChestState.Lock, i);

                _chest.gameObject.SetActive(true);
                ChestList.Add(i, _chest);
            }
            else
            {
                Grid[i - 1].text = data.name;
            }

        }

        // Each reward slot shows the first goods id and count of award entry i+1, matching the
        // thresholds SetInfo checks.
        for (int i = 0; i < GoodsList.Length; i++)
        {
            var goods = new GoodsNode().Init(1, mySingleton<MyActivityManage>.Instance.MazeScoreAwardList[i + 1].goods_tid[0], mySingleton<MyActivityManage>.Instance.MazeScoreAwardList[i + 1].goods_num[0], 0, 1, 0, MyGoodsManager.Instance.GetGoodsConfig(mySingleton<MyActivityManage>.Instance.MazeScoreAwardList[i + 1].goods_tid[0]));
            GoodsList[i].SetData(goods);
        }
    }


    private void Start()
    {
        LoadMap();

    }

    /// <summary>
    /// 战斗结果
    /// </summary>
    /// <param name="message"></param>
    public void BattleResult(m_maze_battle_result_toc message)
    {

        //播放胜利动画
        if (message.battle_result == 1)
        {
            if (_heroAvatar != null)
            {
                _heroAvatar.PlayByIndex(8);
            }
        }

        // The attached state then refreshes the board and decides whether Finish runs.
        SetInfo(message.maze_state);
    }
    /// <summary>
    /// 打开宝箱
    /// </summary>
    public void OpenBox()
    {
        UIMazeChest chest;
        // Looks up the chest on the current tile, shows it opened and allows the next roll.
        ChestList.TryGetValue(_pos, out chest);
        chest.OpenedState();
        star_off = true;
    }

    /// <summary>
    /// 掷骰子结果
    /// </summary>
    /// <param name="message"></param>
    public void RollResult(m_maze_roll_toc message)
    {
        // The rolled number is kept for TableMask_OnClick, which uses it once the spin ends.
        round_number = message.num;

        Table.gameObject.SetActive(true);
        // The completion callback only unlocks the mask click; the hero does not move until the
        // player clicks it.
        Table.RunTable(round_number, () =>
        {

            tableStop = true;
        });

    }
    #endregion
    #endregion
}
