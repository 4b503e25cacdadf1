// Stand-in for the game server's role store: one role's state (role, resources, war progress, guide,
// open functions) that every handler group shares, each group's own state beside it, and the
// messages the role's changes push with the next reply. Levels follow the PlayerExp rows and the
// functions the NewFunction rows open at each level.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Role
    {
        /// <summary>The level a new role starts at: the jobs' functions are open, those the rows open above it are not.</summary>
        public const int StartLevel = 30;
        /// <summary>The guide step at which the guide is done (600 and above: the newbie battle is over).</summary>
        public const int GuideDone = 600;

        public GameServer Server { get; }
        public RoleInfoBean Info { get; }
        public RoleResBean Res { get; }
        public RoleWarBean War { get; }
        /// <summary>Stamina and energy (GC_Show_Physical), full to the level's PlayerExp row at the start.</summary>
        public PhysicalInfo Physical { get; } = new PhysicalInfo();
        public int GuideStep;
        /// <summary>Whether the role has entered the game once (GC_FirstLogin goes with the first entry).</summary>
        public bool Entered;
        public HashSet<int> OpenFunctions { get; } = new HashSet<int>();

        private readonly Dictionary<Type, object> states = new Dictionary<Type, object>();
        private readonly List<KeyValuePair<short, MsgWriter>> pushes = new List<KeyValuePair<short, MsgWriter>>();

        public Role(GameServer server, long key, bool startTheGuide)
        {
            Server = server;
            Info = new RoleInfoBean { roleKey = key, name = "玩家" + key % 10000, image = server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.initroleicon ?? 0, lv = server.NewRolesLevel > 0 ? server.NewRolesLevel : StartLevel, renamecount = 0 };
            Res = new RoleResBean { diamond = 5000, gold = 500000, exploit = 1000, herosoul = 1000, expPool = 100000, essence = 1000, goldPetScore = 1000, artifactessence = 1000, turntableessence = 1000, mineral = 1000 };
            // The elite and nightmare maxima start at the waves whose xtremeWave and hardWaveID name the first elite and nightmare waves (the client reads them as wave rows).
            War = new RoleWarBean { curMapId = 1, curWaveId = 1, maxWave = 101, maxWaveEssence = 101, maxHardWave = server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == 101)?.xtremeWave ?? 0 };
            GuideStep = startTheGuide ? 0 : GuideDone;
            OpenFunctions.UnionWith(FunctionsMet());
            PlayerExpTemplateVO row = server.Tables.Rows<PlayerExpTemplateVO>().FirstOrDefault(r => r.lv == Info.lv);
            Physical.physical = row?.physical ?? 0;
            Physical.energy = row?.energy ?? 0;
        }

        /// <summary>A group's own state for this role, made on first use.</summary>
        public T State<T>() where T : new()
        {
            if (!states.TryGetValue(typeof(T), out object state))
                states[typeof(T)] = state = new T();
            return (T)state;
        }

        /// <summary>Queues a message that goes to the client with the next reply (a push).</summary>
        public void Push(short gcId, object msg)
        {
            lock (pushes) pushes.Add(new KeyValuePair<short, MsgWriter>(gcId, Session.Write(msg)));
        }

        internal List<KeyValuePair<short, MsgWriter>> TakePushes()
        {
            lock (pushes)
            {
                var taken = new List<KeyValuePair<short, MsgWriter>>(pushes);
                pushes.Clear();
                return taken;
            }
        }

        /// <summary>The functions whose NewFunction rows the role meets.</summary>
        public IEnumerable<int> FunctionsMet()
            => Server.Tables.Rows<NewFunctionTemplateVO>().Where(r => r.openLv <= Info.lv).Select(r => r.ID);

        /// <summary>Pushes the role's info, with the truce left as of now.</summary>
        public void PushInfo()
        {
            Info.nowarTime = Ornament.TruceLeft(this);
            Push(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { roleInfoBean = Info });
        }

        public void PushRes() => Push(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { roleResBean = Res });

        /// <summary>
        /// Adds exp; each full PlayerExp row's exp raises the level. The role's info is pushed, and the
        /// functions that the new level opens (GC_Update_OpenFunction); a level-up also pushes the stamina and the tasks.
        /// </summary>
        public void AddExp(int exp)
        {
            // The points recovered so far count at the old level's cap.
            Servers.Game.Physical.Of(this);
            Info.curExp += exp;
            int before = Info.lv;
            var levels = Server.Tables.Rows<PlayerExpTemplateVO>();
            PlayerExpTemplateVO row;
            int from = Info.lv;
            while ((row = levels.FirstOrDefault(r => r.lv == Info.lv)) != null && levels.Any(r => r.lv == Info.lv + 1) && Info.curExp >= row.exp)
            {
                Info.curExp -= row.exp;
                Info.lv++;
            }
            PushInfo();
            if (Info.lv > from)
            {
                // The stamina and energy (with the gifts of the levels reached) after the new level's info, as the city's
                // header reads the level's cap when they come; the info once more after them, as LevelUpNotePanel, opened
                // at the first, shows them from and to when the info comes. And the tasks that count the level.
                var reached = levels.Where(r => r.lv > from && r.lv <= Info.lv).ToList();
                Servers.Game.Physical.Add(this, reached.Sum(r => r.giftGiving), reached.Sum(r => r.giftEnergy));
                PushInfo();
                Push(NetMessageType.GC_Task_AllTaskList, Task.List(this));
            }
            Shares.LevelReached(this, before);
            List<int> opened = FunctionsMet().Where(id => !OpenFunctions.Contains(id)).ToList();
            if (opened.Count == 0)
                return;
            OpenFunctions.UnionWith(opened);
            Push(NetMessageType.GC_Update_OpenFunction, new GC_Update_OpenFunction_Msg { openFunctionList = opened.Select(id => new OpenFunctionBean { openFunctionId = id }).ToList() });
        }

        /// <summary>Takes diamonds, or nothing and false when the role has too few.</summary>
        public bool PayDiamond(int count)
        {
            if (Res.diamond < count)
                return false;
            Res.diamond -= count;
            return true;
        }

        /// <summary>Takes gold, or nothing and false when the role has too little.</summary>
        public bool PayGold(long count)
        {
            if (Res.gold < count)
                return false;
            Res.gold -= count;
            return true;
        }
    }
}
