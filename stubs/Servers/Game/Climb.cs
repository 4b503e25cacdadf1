// Stand-in for the game server's infinite tower (the client's ClimbGCHandler group). A floor has three
// stages, each at three difficulties: the EndlessDekaron row floor*100 + stage*10 + difficulty. A stage
// is a PvpBattle fight of the role's arena lineup, raised by the attributes picked this round, against
// the row's robots (hero rows at the row's wave as level); it is won when the fight is won with no more
// heroes lost than the row's condition 1 allows. A win gives the row's stars and rewards, and the layer
// rewards of the floor's star tiers (3, 6, 9: rows x13, x23, x33) that they reach; the third stage
// clears the floor: a full 9 stars makes it sweepable (and opens the hidden floor of the Mystical row
// whose lv is the floor, one try at its robots), the next floor offers the AttributeBonus rows (stars
// spent, free at none) and a Treasure row by weight. A loss ends the round until a reset (the VIP row's endlessCount a day, at the RestartCost
// rows' diamonds). Sweeping clears the rest of a sweepable floor at difficulty 3. The LayerReward rows are claimed
// once each from the best floor cleared; the ranking is by best stars.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Climb : Group
    {
        /// <summary>Refusals (ErrorTemplate rows).</summary>
        public const int CannotChallenge = -10701, NoAttribute = -10702, NoStars = -10703, NothingToBuy = -10704,
            NotReached = -10705, Taken = -10706, CannotSweep = -10707, NoResets = -10708;

        public class State
        {
            public DateTime Day;
            public int Floor = 1, Pass = 1, LastResult = 1, Status, AllPass, ResetsUsed;
            public int CurrentStar, RoundStar, TodayMaxStar, HistoryMaxStar, HistoryMaxPass;
            public List<int> Stars = new List<int>(), UpStars = new List<int>();
            public SortedSet<int> ThreeStep = new SortedSet<int>(), Rewarded = new SortedSet<int>();
            public List<AddAtt> Added = new List<AddAtt>();
            public int Hidden, HiddenStatus, Precious, PreciousStatus;
        }

        public static State Of(Role role)
        {
            State state = role.State<State>();
            if (state.Day != role.Server.Today)
            {
                state.Day = role.Server.Today;
                state.ResetsUsed = state.TodayMaxStar = 0;
            }
            return state;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_ClimbInfo, (s, m) => { s.Read<CG_Get_ClimbInfo_Msg>(m); SendAll(s); });
            server.On(NetMessageType.CG_Select_Att, (s, m) =>
            {
                int id = s.Read<CG_Select_Att_Msg>(m).attid;
                State state = Of(s.Role);
                AttributeBonusTemplateVO row = state.Status == 0 ? Offer(s.Server).FirstOrDefault(r => r.ID == id) : null;
                int cost = row == null || state.CurrentStar == 0 ? 0 : row.useStar;
                int feedback = row == null ? NoAttribute : cost > state.CurrentStar ? NoStars : 0;
                if (feedback == 0)
                {
                    state.CurrentStar -= cost;
                    state.Added.Add(new AddAtt { attid = row.ID, atttype = row.attributeType, attvalue = row.attribute });
                    state.Status = 1;
                }
                s.Send(NetMessageType.GC_Select_Att, new GC_Select_Att_Msg { feedback = feedback });
                s.Send(NetMessageType.GC_Climb_Info, Info(s.Role));
            });
            server.On(NetMessageType.CG_Dekaron_Pass, (s, m) => Challenge(s, s.Read<CG_Dekaron_Pass_Msg>(m).degree));
            server.On(NetMessageType.CG_Dekaron_HiddenPass, (s, m) => { s.Read<CG_Dekaron_HiddenPass_Msg>(m); ChallengeHidden(s); });
            server.On(NetMessageType.CG_Buy_Precious, (s, m) =>
            {
                s.Read<CG_Buy_Precious_Msg>(m);
                State state = Of(s.Role);
                TreasureTemplateVO row = state.PreciousStatus == 1 ? s.Server.Tables.Rows<TreasureTemplateVO>().FirstOrDefault(r => r.ID == state.Precious) : null;
                int feedback = row == null ? NothingToBuy : !s.Role.PayDiamond(row.agioPrice) ? War.NoDiamond : 0;
                if (feedback == 0)
                {
                    state.PreciousStatus = 2;
                    Items.Give(s.Role, row.itmeType, row.itmeID, row.itmeNum);
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Buy_Precious, new GC_Buy_Precious_Msg { feedback = feedback });
                s.Send(NetMessageType.GC_Climb_ExpandInfo, Expand(s.Role));
            });
            server.On(NetMessageType.CG_Pass_Reward, (s, m) =>
            {
                int id = s.Read<CG_Pass_Reward_Msg>(m).rewardid;
                State state = Of(s.Role);
                LayerRewardTemplateVO row = s.Server.Tables.Rows<LayerRewardTemplateVO>().FirstOrDefault(r => r.ID == id);
                int feedback = row == null || row.reachLayer > state.HistoryMaxPass ? NotReached : state.Rewarded.Contains(id) ? Taken : 0;
                if (feedback == 0)
                {
                    state.Rewarded.Add(id);
                    Items.Give(s.Role, row.itemType1, row.itemID1, row.itemNum1);
                    Items.Give(s.Role, row.itemType2, row.itemID2, row.itemNum2);
                    Items.Give(s.Role, row.itemType3, row.itemID3, row.itemNum3);
                }
                s.Send(NetMessageType.GC_Pass_Reward, new GC_Pass_Reward_Msg { feedback = feedback, rewardid = id });
                s.Send(NetMessageType.GC_Climb_Info, Info(s.Role));
            });
            server.On(NetMessageType.CG_Sweep_Steps, (s, m) =>
            {
                s.Read<CG_Sweep_Steps_Msg>(m);
                State state = Of(s.Role);
                if (!state.ThreeStep.Contains(state.Floor) || state.LastResult == 0 || state.AllPass == 1)
                {
                    s.Send(NetMessageType.GC_Sweep_Steps, new GC_Sweep_Steps_Msg { feedback = CannotSweep });
                    SendAll(s);
                    return;
                }
                for (; state.Pass <= 3; state.Pass++)
                {
                    EndlessDekaronTemplateVO row = Row(s.Server, state.Floor, state.Pass, 3);
                    Items.Give(s.Role, row.rewardType1, row.rewardID1, row.rewardNum1);
                    Items.Give(s.Role, row.rewardType2, row.rewardID2, row.rewardNum2);
                    AddStars(s.Role, state, row.star);
                }
                ClearFloor(s.Role, false);
                s.Send(NetMessageType.GC_Sweep_Steps, new GC_Sweep_Steps_Msg());
                SendAll(s);
            });
            server.On(NetMessageType.CG_Reset_Climb, (s, m) =>
            {
                s.Read<CG_Reset_Climb_Msg>(m);
                State state = Of(s.Role);
                RestartCostTemplateVO cost = s.Server.Tables.Rows<RestartCostTemplateVO>().FirstOrDefault(r => r.ID == state.ResetsUsed + 1);
                int feedback = ResetsLeft(s.Role) <= 0 || cost == null ? NoResets : !s.Role.PayDiamond(cost.cost) ? War.NoDiamond : 0;
                if (feedback == 0)
                {
                    state.ResetsUsed++;
                    state.Floor = state.Pass = state.LastResult = 1;
                    state.Status = state.AllPass = state.CurrentStar = state.RoundStar = state.HiddenStatus = state.PreciousStatus = 0;
                    state.Stars.Clear();
                    state.Added.Clear();
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Reset_Climb, new GC_Reset_Climb_Msg { feedback = feedback });
                SendAll(s);
            });
            server.On(NetMessageType.CG_Get_ClimbRanking, (s, m) =>
            {
                s.Read<CG_Get_ClimbRanking_Msg>(m);
                var list = s.Server.Roles.Values.Where(r => Of(r).HistoryMaxStar > 0)
                    .OrderByDescending(r => Of(r).HistoryMaxStar).ThenByDescending(r => Of(r).HistoryMaxPass).ToList();
                s.Send(NetMessageType.GC_Get_ClimbRanking, new GC_Get_ClimbRanking_Msg
                {
                    roleAttList = list.Select((r, i) => new ClimbRole
                    {
                        rolekey = r.Info.roleKey, headpic = r.Info.image, lv = r.Info.lv, vip = r.Info.vipLv, nickname = r.Info.name, star = Of(r).HistoryMaxStar,
                        ranking = i + 1, battlevalue = Arena.LineupOf(r).Sum(h => PvpBattle.PowerOf(s.Server, h)), clubFlag = string.Empty,
                    }).ToList(),
                });
            });
        }

        private static void Challenge(Session s, int degree)
        {
            Role role = s.Role;
            State state = Of(role);
            EndlessDekaronTemplateVO row = state.LastResult == 1 && state.AllPass == 0 ? Row(s.Server, state.Floor, state.Pass, degree) : null;
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            int feedback = row == null ? CannotChallenge : lineup.Count == 0 ? Arena.NoLineup : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Dekaron_Pass, new GC_Dekaron_Pass_Msg { feedback = feedback });
                return;
            }
            GC_PVP_Battle_Msg record = Fight(s.Server, role, Robots(row.robotId1, row.robotId2, row.robotId3, row.robotId4, row.robotId5, row.robotId6, row.robotId7, row.robotId8, row.wave));
            int lost = record.battleInfoList.Count(b => b.win != PvpBattle.Win);
            bool won = record.iswin == 1 && (row.condition != 1 || lost <= row.conditionType);
            record.iswin = won ? 1 : 0;
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { status = won ? 21 : 22 };
            if (won)
            {
                result.rewardsList.Add(new RewardsList { rewardDataList = new List<RewardData> {
                    new RewardData { rewardKind = row.rewardType1, rewardId = row.rewardID1, rewardCount = row.rewardNum1 },
                    new RewardData { rewardKind = row.rewardType2, rewardId = row.rewardID2, rewardCount = row.rewardNum2 } } });
                Items.Give(role, row.rewardType1, row.rewardID1, row.rewardNum1);
                Items.Give(role, row.rewardType2, row.rewardID2, row.rewardNum2);
                AddStars(s.Role, state, row.star);
                if (++state.Pass > 3)
                    ClearFloor(role, true);
            }
            else
                state.LastResult = 0;
            PvpBattle.Store(role, record);
            s.Send(NetMessageType.GC_Grab_Result, result);
            s.Send(NetMessageType.GC_PVP_Battle, record);
            s.Send(NetMessageType.GC_Dekaron_Pass, new GC_Dekaron_Pass_Msg());
        }

        private static void ChallengeHidden(Session s)
        {
            Role role = s.Role;
            State state = Of(role);
            MysticalTemplateVO row = state.HiddenStatus == 1 ? s.Server.Tables.Rows<MysticalTemplateVO>().FirstOrDefault(r => r.ID == state.Hidden) : null;
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            int feedback = row == null ? CannotChallenge : lineup.Count == 0 ? Arena.NoLineup : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Dekaron_HiddenPass, new GC_Dekaron_HiddenPass_Msg { feedback = feedback });
                return;
            }
            GC_PVP_Battle_Msg record = Fight(s.Server, role, Robots(row.robotId1, row.robotId2, row.robotId3, row.robotId4, row.robotId5, row.robotId6, row.robotId7, row.robotId8, row.lv));
            state.HiddenStatus = 0;
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { status = record.iswin == 1 ? 21 : 22 };
            if (record.iswin == 1)
            {
                var rewards = new[] { (row.rewardType1, row.rewardID1, row.rewardNum1), (row.rewardType2, row.rewardID2, row.rewardNum2), (row.rewardType3, row.rewardID3, row.rewardNum3),
                    (row.rewardType4, row.rewardID4, row.rewardNum4), (row.rewardType5, row.rewardID5, row.rewardNum5) }.Where(r => r.Item1 > 0).ToList();
                result.rewardsList.Add(new RewardsList { rewardDataList = rewards.Select(r => new RewardData { rewardKind = r.Item1, rewardId = r.Item2, rewardCount = r.Item3 }).ToList() });
                foreach (var r in rewards)
                    Items.Give(role, r.Item1, r.Item2, r.Item3);
            }
            PvpBattle.Store(role, record);
            s.Send(NetMessageType.GC_Grab_Result, result);
            s.Send(NetMessageType.GC_PVP_Battle, record);
            s.Send(NetMessageType.GC_Dekaron_HiddenPass, new GC_Dekaron_HiddenPass_Msg());
        }

        /// <summary>A stage's stars; a star tier of the floor (3, 6, 9: rows x13, x23, x33) reached by them pays its layer rewards.</summary>
        private static void AddStars(Role role, State state, int stars)
        {
            int before = state.Stars.Sum();
            state.Stars.Add(stars);
            state.CurrentStar += stars;
            state.RoundStar += stars;
            state.TodayMaxStar = Math.Max(state.TodayMaxStar, state.RoundStar);
            state.HistoryMaxStar = Math.Max(state.HistoryMaxStar, state.RoundStar);
            for (int tier = 1; tier <= 3; tier++)
            {
                EndlessDekaronTemplateVO layer = Row(role.Server, state.Floor, tier, 3);
                if (layer == null || before >= tier * 3 || before + stars < tier * 3)
                    continue;
                Items.Give(role, layer.rewardLayerType1, layer.rewardLayerID1, layer.rewardLayerNum1);
                Items.Give(role, layer.rewardLayerType2, layer.rewardLayerID2, layer.rewardLayerNum2);
                Items.Give(role, layer.rewardLayerType3, layer.rewardLayerID3, layer.rewardLayerNum3);
            }
        }

        /// <summary>The floor's three stages are done: the next floor (or the top reached).</summary>
        private static void ClearFloor(Role role, bool fought)
        {
            State state = Of(role);
            GameServer server = role.Server;
            int total = state.Stars.Sum();
            state.HistoryMaxPass = Math.Max(state.HistoryMaxPass, state.Floor);
            state.UpStars = fought ? state.Stars.ToList() : new List<int>();
            if (total >= 9)
            {
                state.ThreeStep.Add(state.Floor);
                MysticalTemplateVO hidden = server.Tables.Rows<MysticalTemplateVO>().FirstOrDefault(r => r.lv == state.Floor);
                if (hidden != null)
                {
                    state.Hidden = hidden.ID;
                    state.HiddenStatus = 1;
                }
            }
            if (Row(server, state.Floor + 1, 1, 1) == null)
            {
                state.AllPass = 1;
                state.Pass = 3;
                return;
            }
            state.Floor++;
            state.Pass = 1;
            state.Stars.Clear();
            state.Status = 0;
            List<TreasureTemplateVO> treasures = server.Tables.Rows<TreasureTemplateVO>();
            int roll = new Random((int)role.Info.roleKey + state.Floor).Next(Math.Max(1, treasures.Sum(t => t.weight)));
            TreasureTemplateVO treasure = treasures.FirstOrDefault(t => (roll -= t.weight) < 0);
            if (treasure != null)
            {
                state.Precious = treasure.ID;
                state.PreciousStatus = 1;
            }
        }

        private static EndlessDekaronTemplateVO Row(GameServer server, int floor, int stage, int difficulty) =>
            server.Tables.Rows<EndlessDekaronTemplateVO>().FirstOrDefault(r => r.ID == floor * 100 + stage * 10 + difficulty);

        private static List<AttributeBonusTemplateVO> Offer(GameServer server) => server.Tables.Rows<AttributeBonusTemplateVO>().OrderBy(r => r.ID).Take(3).ToList();

        private static int ResetsLeft(Role role) => Math.Max(0, (role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == role.Info.vipLv + 1)?.endlessCount ?? 0) - Of(role).ResetsUsed);

        /// <summary>The robots of a row: hero rows at that level.</summary>
        private static PvpSide Robots(int r1, int r2, int r3, int r4, int r5, int r6, int r7, int r8, int lv) => new PvpSide
        {
            Key = r1, Name = "$Hero_Name_" + r1, Level = lv, Image = 1,
            Heroes = new[] { r1, r2, r3, r4, r5, r6, r7, r8 }.Where(id => id > 0).Select((id, i) => new HeroAttributeBean { key = i + 1, heroId = id, lv = lv, traitLv = 1, finishFateIds = string.Empty }).ToList(),
        };

        /// <summary>The role's lineup, raised by the round's attributes (hp, attack, armor; per ten thousand), against the robots.</summary>
        private static GC_PVP_Battle_Msg Fight(GameServer server, Role role, PvpSide robots)
        {
            List<AddAtt> added = Of(role).Added;
            int Bonus(EmHeroAttributes type) => 10000 + added.Where(a => a.atttype == (int)type).Sum(a => a.attvalue);
            List<HeroAttributeBean> lineup = Arena.LineupOf(role).Select(h =>
            {
                HeroTemplateVO row = Heroes.Row(role, h.heroId);
                int lv = Math.Max(1, (int)h.lv);
                return new HeroAttributeBean
                {
                    key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, heroSkillList = h.heroSkillList, crit = h.crit, critDamage = h.critDamage, finishFateIds = string.Empty,
                    hp = (int)((h.hp > 0 ? (long)h.hp : (row?.hp ?? 0) * lv) * Bonus(EmHeroAttributes.HP) / 10000),
                    attack = (int)((h.attack > 0 ? (long)h.attack : (row?.attack ?? 0) * lv) * Bonus(EmHeroAttributes.Attack) / 10000),
                    armor = (int)((h.armor > 0 ? (long)h.armor : (row?.armor ?? 0) * lv) * Bonus(EmHeroAttributes.PhyDefense) / 10000),
                };
            }).ToList();
            return PvpBattle.Fight(server, Arena.SideOf(role, lineup), robots);
        }

        private static void SendAll(Session s)
        {
            s.Send(NetMessageType.GC_Climb_StepsInfo, Steps(s.Role));
            s.Send(NetMessageType.GC_Climb_ExpandInfo, Expand(s.Role));
            s.Send(NetMessageType.GC_Climb_Info, Info(s.Role));
            Of(s.Role).UpStars = new List<int>();
        }

        private static GC_Climb_Info_Msg Info(Role role)
        {
            State state = Of(role);
            return new GC_Climb_Info_Msg
            {
                pass = state.Pass, historymaxstar = state.HistoryMaxStar, historymaxpass = state.HistoryMaxPass, todaymaxstar = state.TodayMaxStar,
                currentroundstar = state.RoundStar, currentstar = state.CurrentStar, resetcount = ResetsLeft(role), lastresult = state.LastResult, status = state.Status,
                threeStepList = state.ThreeStep.ToList(), allPass = state.AllPass, passrewardids = state.Rewarded.ToList(),
                passStarList = state.Stars.Select(n => new PassStar { starcount = n }).ToList(),
                upPassStarList = state.UpStars.Select(n => new PassStar { starcount = n }).ToList(),
                selectAttList = state.Status == 0 ? Offer(role.Server).Select(r => new AddAtt { attid = r.ID, atttype = r.attributeType, attvalue = r.attribute }).ToList() : new List<AddAtt>(),
                addAttList = state.Added.Select(a => new AddAtt { attid = a.attid, atttype = a.atttype, attvalue = a.attvalue }).ToList(),
            };
        }

        /// <summary>The floor's stages: each stage's boss (its difficulty-1 row's first robot) and the robots' power at each difficulty.</summary>
        private static GC_Climb_StepsInfo_Msg Steps(Role role)
        {
            State state = Of(role);
            GC_Climb_StepsInfo_Msg msg = new GC_Climb_StepsInfo_Msg { steps = state.Floor };
            for (int stage = 1; stage <= 3; stage++)
            {
                Pass pass = new Pass { pass = stage, passRole = Row(role.Server, state.Floor, stage, 1)?.robotId1 ?? 0 };
                for (int d = 1; d <= 3; d++)
                {
                    EndlessDekaronTemplateVO row = Row(role.Server, state.Floor, stage, d);
                    PvpSide robots = row == null ? new PvpSide() : Robots(row.robotId1, row.robotId2, row.robotId3, row.robotId4, row.robotId5, row.robotId6, row.robotId7, row.robotId8, row.wave);
                    pass.passHeroList.Add(new PassHero { fightForce = (int)robots.Heroes.Sum(h => PvpBattle.PowerOf(role.Server, h)) });
                }
                msg.passRoleList.Add(pass);
            }
            return msg;
        }

        private static GC_Climb_ExpandInfo_Msg Expand(Role role)
        {
            State state = Of(role);
            MysticalTemplateVO hidden = role.Server.Tables.Rows<MysticalTemplateVO>().FirstOrDefault(r => r.ID == state.Hidden);
            return new GC_Climb_ExpandInfo_Msg
            {
                hiddenpassstatus = state.HiddenStatus, hiddenpass = state.Hidden, preciousstatus = state.PreciousStatus, precious = state.Precious,
                hiddenPassFightForce = hidden == null ? 0 : (int)Robots(hidden.robotId1, hidden.robotId2, hidden.robotId3, hidden.robotId4, hidden.robotId5, hidden.robotId6, hidden.robotId7, hidden.robotId8, hidden.lv).Heroes.Sum(h => PvpBattle.PowerOf(role.Server, h)),
            };
        }
    }
}
