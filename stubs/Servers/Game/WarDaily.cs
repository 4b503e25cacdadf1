// Stand-in for the game server's daily instances (the client's WarDailyGCHandler group, the KunLun
// mirror): the tries a day by the VIP rows (dailyInstance), the tries bought (buyDailyInstance, at the
// BattleReset rows of battleType 3), a run started (stamina taken), the heroes posted, and the end that
// the client's own battle engine reports (the kills, the boss's life left or the protected NPC's),
// rewarded by the instance's Reward and Bonus rows.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class WarDaily : Group
    {
        /// <summary>No more tries can be bought today (ErrorTemplate).</summary>
        public const int NoBuy = -13701;

        public class State
        {
            /// <summary>The day counted (from 05:00 server time), the tries used and bought on it.</summary>
            public DateTime Day;
            public int Used, Bought;
            /// <summary>The instance started and not yet reported.</summary>
            public int Started;
            public Dictionary<int, List<HeroXYInfo>> Posted = new Dictionary<int, List<HeroXYInfo>>();
        }

        public static State Of(Role role)
        {
            State state = role.State<State>();
            DateTime day = role.Server.Today;
            if (state.Day != day)
            {
                state.Day = day;
                state.Used = state.Bought = 0;
            }
            return state;
        }

        private static VipPrivilegeTemplateVO Vip(Role role) => role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == role.Info.vipLv + 1);

        /// <summary>The tries left today: the VIP row's own plus those bought, less those used.</summary>
        public static int Left(Role role) => (Vip(role)?.dailyInstance ?? 0) + Of(role).Bought - Of(role).Used;

        private static GC_WarDaily_ChallengeTimes_Msg Times(Role role) => new GC_WarDaily_ChallengeTimes_Msg { challengeTimes = Left(role), buyTimes = Of(role).Bought };

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_WarDaily_ChallengeTimes, (s, m) => s.Send(NetMessageType.GC_WarDaily_ChallengeTimes, Times(s.Role)));
            server.On(NetMessageType.CG_WarDaily_Buy, (s, m) =>
            {
                int count = s.Read<CG_WarDaily_Buy_Msg>(m).challengeTimes;
                State state = Of(s.Role);
                var msg = Times(s.Role);
                int cost = Enumerable.Range(state.Bought + 1, Math.Max(0, count)).Sum(n => s.Server.Tables.Rows<BattleResetTemplateVO>().FirstOrDefault(r => r.battleType == 3 && r.frequency == n)?.useUp ?? 0);
                if (count <= 0 || state.Bought + count > (Vip(s.Role)?.buyDailyInstance ?? 0))
                    msg.feedback = NoBuy;
                else if (!s.Role.PayDiamond(cost))
                    msg.feedback = War.NoDiamond;
                else
                {
                    state.Bought += count;
                    msg = Times(s.Role);
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_WarDaily_ChallengeTimes, msg);
            });
            server.On(NetMessageType.CG_WarDaily_Challenge, (s, m) =>
            {
                int id = s.Read<CG_WarDaily_Challenge_Msg>(m).warDailyId;
                DailyInstanceTemplateVO row = s.Server.Tables.Rows<DailyInstanceTemplateVO>().FirstOrDefault(r => r.ID == id);
                BattleNormalSetVO wave = row == null ? null : s.Server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == row.battleID);
                var msg = new GC_WarDaily_Challenge_Msg();
                if (wave == null || row.openLv > s.Role.Info.lv)
                    msg.feedback = War.NotOpen;
                else if (Left(s.Role) <= 0)
                    msg.feedback = War.NoTimes;
                else if (Physical.Of(s.Role).physical < wave.powerCast)
                    msg.feedback = War.NoStamina;
                else
                {
                    Physical.Add(s.Role, -wave.powerCast, 0);
                    Of(s.Role).Started = id;
                }
                s.Send(NetMessageType.GC_WarDaily_Challenge, msg);
            });
            server.On(NetMessageType.CG_WarDaily_Hero_In, (s, m) =>
            {
                CG_WarDaily_Hero_In_Msg req = s.Read<CG_WarDaily_Hero_In_Msg>(m);
                var msg = new GC_WarDaily_Hero_In_Msg();
                if (req.HeroXYInfoList.Any(h => Heroes.Get(s.Role, h.key) == null))
                    msg.feedback = War.NotOpen;
                else
                    Of(s.Role).Posted[req.warDailyType] = req.HeroXYInfoList;
                s.Send(NetMessageType.GC_WarDaily_Hero_In, msg);
            });
            server.On(NetMessageType.CG_WarDaily_End, (s, m) => End(s, s.Read<CG_WarDaily_End_Msg>(m).warDailyEnd));
        }

        /// <summary>
        /// The started run's end: a try used, and the rewards for its score as the client's battle panel
        /// counts them (the Reward row's item per whole step of the score, and the item of the last
        /// Bonus row whose threshold the score passes), given and listed in a GC_War_End. A protect run
        /// whose NPC was killed is lost.
        /// </summary>
        private static void End(Session s, WarDailyEnd req)
        {
            State state = Of(s.Role);
            DailyInstanceTemplateVO row = s.Server.Tables.Rows<DailyInstanceTemplateVO>().FirstOrDefault(r => r.ID == req.warDailyId);
            BattleNormalSetVO wave = row == null ? null : s.Server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == row.battleID);
            var end = new GC_War_End_Msg { waveId = wave?.waveID ?? 0, num = 1 };
            int score = wave == null ? -1 : Score(s.Server, wave, req.warDailyValue);
            if (wave == null || state.Started != req.warDailyId || score < 0)
            {
                end.feedback = War.NotOpen;
                s.Send(NetMessageType.GC_War_End, end);
                return;
            }
            state.Started = 0;
            state.Used++;
            end.win = end.star = wave.gameMode == 3 && req.warDailyValue == 0 ? 0 : 1;
            var rewards = new RewardsInfo();
            end.RewardsList.Add(rewards);
            RewardTemplateVO reward = s.Server.Tables.Rows<RewardTemplateVO>().FirstOrDefault(r => r.ID == row.rewardType);
            if (reward != null && reward.rewardValues > 0)
                Give(s.Role, rewards, reward.itemType, reward.itemID, score / reward.rewardValues * reward.itemNum);
            List<BonusTemplateVO> bonuses = row.bonusType.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(id => s.Server.Tables.Rows<BonusTemplateVO>().FirstOrDefault(r => r.ID == int.Parse(id))).Where(b => b != null).ToList();
            BonusTemplateVO bonus = bonuses.LastOrDefault(b => score > b.bonusValues1) ?? bonuses.FirstOrDefault();
            if (bonus != null)
                Give(s.Role, rewards, bonus.itemType, bonus.itemID, bonus.itemNum);
            s.Role.Push(NetMessageType.GC_WarDaily_ChallengeTimes, Times(s.Role));
            s.Send(NetMessageType.GC_War_End, end);
        }

        /// <summary>
        /// The score of a run's reported value by its wave's mode, as the client's battle panel counts
        /// it: the kills (mode 1), the boss's life lost (mode 2: the value is its life left) or the
        /// NPC's life left (mode 3), both in ten-thousandths of the row's life at the wave's ratio;
        /// -1 for a value the wave can't give.
        /// </summary>
        private static int Score(GameServer server, BattleNormalSetVO wave, int value)
        {
            List<string[]> monsters = wave.monster.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(',')).ToList();
            long life = 0;
            if (wave.gameMode == 1)
                life = monsters.Sum(e => int.Parse(e[3]));
            else if (wave.gameMode == 2)
                life = (server.Tables.Rows<MonsterTemplateVO>().FirstOrDefault(r => r.boss > 0 && monsters.Any(e => int.Parse(e[1]) == r.monsterID))?.hp ?? 0L) * wave.hpRatio / 100;
            else if (wave.gameMode == 3)
                life = (server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(r => r.heroID == wave.defenseModeNPC)?.hp ?? 0L) * wave.hpRatio / 100;
            if (value < 0 || value > life)
                return -1;
            if (wave.gameMode == 2)
                return (int)(10000f - value * 10000f / life);
            if (wave.gameMode == 3)
                return (int)(value * 10000f / life);
            return value;
        }

        private static void Give(Role role, RewardsInfo rewards, int type, int id, int count)
        {
            if (count <= 0)
                return;
            Items.Give(role, type, id, count);
            rewards.rewardDataList.Add(new RewardData { rewardKind = type, rewardId = id, rewardCount = count });
        }
    }
}
