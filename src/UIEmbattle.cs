/*
 * FightBtn passes Team to whatever callback SetEmbattle last stored; a click before any
 * SetEmbattle finds the callback null and throws.
 */
using System;

// 布阵界面：出战按钮把上阵英雄交给回调
public class UIEmbattle : UIPanelBase
{
    public tk2dUIItem FightBtn;
    public int[] Team;//上阵英雄
    Action<int[]> _onFight;

    protected override void _Awake()
    {
        base._Awake();
        FightBtn.OnClick += () => _onFight(Team);
    }

    public void SetEmbattle(BattleType type, Action<int[]> onFight, int max)
    {
        _onFight = onFight;
    }
}
