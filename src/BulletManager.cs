/*
 * Static registry of live bullets. SetUp must run first: it stores the map root, creates the list,
 * and outside single mode subscribes to socket messages that turn server skill packets into
 * bullets. CreateBullet takes a pooled bullet for the effect url or makes a new one, parents it
 * under the map root and tracks it. Update ticks every tracked bullet. Clear unsubscribes,
 * disposes each bullet and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using usercmd;

public class BulletManager
{

    static List<Bullet> _bulletList;

    static Transform _mapRoot;

    public BulletManager()
    {

    }

    public static void SetUp(Transform mapRoot)
    {
        _mapRoot = mapRoot;
        _bulletList = new List<Bullet>();
        if (!Global.IsSingleMode)
        {
            SocketManager.AddCmdListener(MsgType.SkillBallSt, OnBulletCreate);
            SocketManager.AddCmdListener(MsgType.SkillLaunchSt, OnMagicCreate);
        }
    }

    /// <summary>
    /// 创建子弹
    /// </summary>
    public static Bullet CreateBullet(BulletInfo info)
    {
        // info.url is always overwritten from the ability's bullet effect, so abilityDef must be
        // set or this throws NullReferenceException.
        info.url = AssetPathUtil.GetFlightEffectPath(info.abilityDef.bulletEffect);
        Bullet bullet = PoolManager.GetBullet(info.url);

        // An empty pool result falls back to a new Bullet.
        if (bullet == null)
        {
            bullet = new Bullet();
        }
        bullet.SetParent(_mapRoot);
        bullet.SetInfo(info);
        _bulletList.Add(bullet);
        return bullet;
    }

    public static void RemoveBullet(Bullet bullet)
    {
        _bulletList.Remove(bullet);
    }

    static void OnBulletCreate(BaseEvent evt)
    {
        SocketEvent socketEvent = (SocketEvent)evt;
        SkillBall skillBall=socketEvent.GetData<SkillBall>();
        NPC owner=NPCManager.GetNPC(skillBall.Id);

        // The message is dropped if the owner or target id is not a known NPC.
        if (owner == null)
        {
            return;
        }

        NPC target=NPCManager.GetNPC(skillBall.Destid);

        if (target == null)
        {
            return;
        }


        BulletInfo info = new BulletInfo();
        info.ownerDef = owner.Definition;
        info.abilityDef = owner.AbilityDefinition;
        info.bornPos = owner.Position;

        //目标类型
        if (skillBall.Type == 0)
        {
            // Only type 0 gets a tracked target; for any other type taret stays null.
            info.taret = target;
        }

        if (owner.Definition.shootPos.Count > 0)
        {
            // The shoot offset is chosen by the owner's animation direction and mirrored on x when
            // the sprite is flipped. For example, offset (12, 30) flipped becomes (-12, 30): it is
            // added to the birth position, and height becomes 30.
            int animDir = DirectionUtil.GetAnimationDirection(owner.Direction);
            Vector2 shootVec = owner.Definition.shootPos[animDir];
            Vector2 shootPos = new Vector2(shootVec.x, owner.Definition.shootPos[animDir].y);
            if (DirectionUtil.IsFlip(owner.Direction))
            {
                shootPos.x = shootPos.x * -1;
            }
            info.bornPos += shootPos;
            info.height = shootPos.y;
        }
        CreateBullet(info);
    }

    static void OnMagicCreate(BaseEvent evt)
    {
        SocketEvent socketEvent = (SocketEvent)evt;
        SkillLaunch skill = socketEvent.GetData<SkillLaunch>();
        BulletInfo info = new BulletInfo();
        info.abilityDef = ConfigManager.AbilityConfig.GetAbilityDef(skill.SkillID);
        // The server sends cell coordinates, which are converted to pixel positions before use.
        Vector2 startPos = TeamModel.Instance.SwitchServerPixelPos(new Vector2(skill.Start_cellx, skill.Start_cellz));
        Vector2 endPos = TeamModel.Instance.SwitchServerPixelPos(new Vector2(skill.End_cellx, skill.End_cellz));
        info.bornPos = startPos;
        info.targetPos = endPos;
        info.teamID = (int)skill.SelfBattlePos;
        // Creation is delayed by the ability's keyTime, and the closure captures info until then.
        SetTimeout.Start(()=> {
            CreateBullet(info).CreateTargetRangeUI();
            }, info.abilityDef.keyTime, true);
    }

    public static void Update()
    {
        for (int i = 0, length = _bulletList.Count; i < length; i++ )
        {
            _bulletList[i].Update();
        }
    }

    public static void Clear()
    {
        // Listeners are removed whatever the mode, including single mode where SetUp never added
        // them.
        SocketManager.RemoveCmdListener(MsgType.SkillBallSt, OnBulletCreate);
        SocketManager.RemoveCmdListener(MsgType.SkillLaunchSt, OnMagicCreate);
        for (int i = 0, length = _bulletList.Count; i < length; i++)
        {
            _bulletList[i].Dispose(false);
        }
        _bulletList.Clear();
    }
}
