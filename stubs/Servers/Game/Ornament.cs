// Stand-in for the game server's ornaments (the client's OrnamentGCHandler group): the role's ornament
// store, sent whole at login (GC_Get_OrnamentsInfo_List) and pushed after each change
// (GC_UpDate_OrnamentsInfo_List: delete, add or modify by key); strengthening (the fed ornaments give
// their Ornaments row's exp plus the OrnamentsUp row's totalExp of their level, paid for with as much
// gold, and the exp raises the level by the OrnamentsUp rows of the grade up to the one the role's level
// allows) and refining (the Refine row of the grade and next refine level: gold, an item and untouched
// copies of the same ornament). The heroes' gear slots dress ornaments through Dress.
// The snatch: the role's ornament chips (a chip of ornament N is row N * 100 + i, i = 1..stack), sent
// at login; the rivals for a chip are the server's other roles (type 1) and two robots (type 2); a grab
// (one fight, the constant row's energy) is fought by PvpBattle with the arena lineup, its record
// replayed by the client, a win gives a card of the Card rows and the chip by the chip row's odds against a
// player or a robot (player, robot: of ten thousand), and a grab of a player ends the role's truce; the five
// grabs of a robot and the one-key grab of a whole set (VIP rows' automaticSnatch) are fought at once,
// each round drawing a card of the Card rows, and shown by OrnamentQiangDuoResultpanel; a rival under truce (its info's nowarTime) can't be
// grabbed; a full set of chips composes into the ornament. Truce time: the constant row's truce items
// (mianzhan1, mianzhan2), used through the bag's CG_UseItem_BagInfo, each add their item row's
// lasttime (minutes) to the role's truce, which its info's nowarTime counts down (milliseconds left).
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Ornament : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NoSuchOrnament = -1701, TooLittleGold = -1702, AtTopLevel = -1703, TooFewMaterials = -1704;
        public const int NoSuchRival = -1705, NoEnergy = -1706, NoLineup = -1707, TooFewChips = -1708, UnderTruce = -1709, VipTooLow = -1710;
        // GC_Grab_Result statuses of a single grab, as PVPResultPanel reads them.
        public const int GrabWon = 12, GrabLost = 13;
        // The multi-grabs' statuses: five grabs done (OrnamentQiangDuoResultpanel), a one-key grab that
        // completed the set or stopped short (both open it as a one-key result).
        public const int GrabFiveDone = 11, GrabAllComplete = 14, GrabAllStopped = 15;
        // CG_Grab_OrnamentsChip types besides a single grab (CommonEnumType.Grab_OrnamentsChip, and 3 of the one-key confirm).
        public const int FiveGrabs = 2, OneKeyGrabs = 3;
        public const int UpdateDelete = 0, UpdateAdd = 1, UpdateModify = 2;
        public const int ExpOrnament = 7;

        /// <summary>A new role's ornaments: two of the blade (one to refine with), the amulet and three exp ornaments.</summary>
        public class State
        {
            public List<OrnamentsInfo> List = new List<OrnamentsInfo>
            {
                new OrnamentsInfo { key = 1, itemId = 101 }, new OrnamentsInfo { key = 2, itemId = 101 }, new OrnamentsInfo { key = 3, itemId = 102 },
                new OrnamentsInfo { key = 4, itemId = 107 }, new OrnamentsInfo { key = 5, itemId = 107 }, new OrnamentsInfo { key = 6, itemId = 107 },
            };
            public long NextKey = 7;
            /// <summary>Two of the blade's three chips.</summary>
            public List<OrnamentsChipInfo> Chips = new List<OrnamentsChipInfo> { new OrnamentsChipInfo { key = 1, code = 10101, count = 1 }, new OrnamentsChipInfo { key = 2, code = 10102, count = 1 } };
            public int RivalPage;
            public System.DateTime TruceEnds;
        }

        public static State Of(Role role) => role.State<State>();

        public static OrnamentsInfo Get(Role role, long key) => Of(role).List.FirstOrDefault(o => o.key == key);

        public static OrnamentsTemplateVO Row(Role role, int id) => role.Server.Tables.Rows<OrnamentsTemplateVO>().FirstOrDefault(r => r.ornamentsID == id);

        /// <summary>Pushes the change of these ornaments (one of the Update kinds).</summary>
        public static void Push(Role role, int statusType, params OrnamentsInfo[] list)
        {
            role.Push(NetMessageType.GC_UpDate_OrnamentsInfo_List, new GC_UpDate_OrnamentsInfo_List_Msg { statusType = statusType, updateOrnamentsList = list.ToList() });
            // The heroes wearing them count them in their stats.
            foreach (long heroKey in list.Select(o => o.heroKey).Distinct())
                Heroes.Refill(role, heroKey);
        }

        /// <summary>A new ornament of this row for the role, pushed.</summary>
        public static OrnamentsInfo Add(Role role, int itemId)
        {
            var o = new OrnamentsInfo { key = Of(role).NextKey++, itemId = itemId };
            Of(role).List.Add(o);
            Push(role, UpdateAdd, o);
            return o;
        }

        /// <summary>Puts the ornament on the hero (heroKey 0 takes it off), pushed.</summary>
        public static void Dress(Role role, long key, long heroKey)
        {
            OrnamentsInfo o = Get(role, key);
            if (o == null) return;
            long was = o.heroKey;
            o.heroKey = heroKey;
            Push(role, UpdateModify, o);
            if (was != heroKey)
                Heroes.Refill(role, was);
        }

        /// <summary>Whether the item is one of the constant row's truce items.</summary>
        public static bool IsTruceItem(Role role, int itemId)
        {
            constantTemplateVO c = role.Server.Tables.Rows<constantTemplateVO>().First(r => r.id == 1);
            return itemId != 0 && (itemId == c.mianzhan1 || itemId == c.mianzhan2);
        }

        /// <summary>Uses up truce items: each adds its row's lasttime in minutes to the role's truce; pushed in the role's info.</summary>
        public static void UseTruce(Role role, ItemTemplateVO row, int count)
        {
            Bag.TakeItem(role, row.itmeID, count);
            State state = Of(role);
            System.DateTime now = role.Server.Now;
            state.TruceEnds = (state.TruceEnds > now ? state.TruceEnds : now).AddMinutes((double)row.lasttime * count);
            role.PushInfo();
        }

        /// <summary>The milliseconds left of the role's truce, as its info's nowarTime counts them.</summary>
        public static long TruceLeft(Role role) => System.Math.Max(0, (long)(Of(role).TruceEnds - role.Server.Now).TotalMilliseconds);

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Role.Info.nowarTime = TruceLeft(s.Role));
            server.AtLogin(s => s.Send(NetMessageType.GC_Get_OrnamentsInfo_List, new GC_Get_OrnamentsInfo_List_Msg { updateOrnamentsList = Of(s.Role).List }));
            server.AtLogin(s => s.Send(NetMessageType.GC_Get_OrnamentsChipInfo_List, new GC_Get_OrnamentsChipInfo_List_Msg { updateOrnamentsChipList = Of(s.Role).Chips }));
            server.On(NetMessageType.CG_Get_OrnamentsChipList, (s, m) => s.Send(NetMessageType.GC_Get_OrnamentsChipInfo_List, new GC_Get_OrnamentsChipInfo_List_Msg { updateOrnamentsChipList = Of(s.Role).Chips }));
            server.On(NetMessageType.CG_Grab_RoleList, (s, m) =>
            {
                var req = s.Read<CG_Grab_RoleList_Msg>(m);
                State state = Of(s.Role);
                if (req.type == 1)
                    state.RivalPage++;
                List<Others> others = Others.Of(s.Server);
                var rivals = Enumerable.Range(0, System.Math.Min(4, others.Count)).Select(i => others[(state.RivalPage * 4 + i) % others.Count]).Distinct();
                s.Send(NetMessageType.GC_Grab_RoleInfoList, new GC_Grab_RoleInfoList_Msg { grabRoleInfoList = rivals.Select(o => Rival(s.Server, Others.Facing(s.Role, o), 1)).Concat(Robots(s.Role).Select(o => Rival(s.Server, o, 2))).ToList() });
            });
            server.On(NetMessageType.CG_Grab_OrnamentsChip, (s, m) => Grab(s, s.Read<CG_Grab_OrnamentsChip_Msg>(m)));
            server.On(NetMessageType.CG_Streng_Compose, (s, m) =>
            {
                var req = s.Read<CG_Streng_Compose_Msg>(m);
                s.Send(NetMessageType.GC_Compose_Ornaments, new GC_Compose_Ornaments_Msg { feedback = Compose(s.Role, req.ornamentsCodeList) });
            });
            server.On(NetMessageType.CG_Streng_Ornaments, (s, m) =>
            {
                var req = s.Read<CG_Streng_Ornaments_Msg>(m);
                s.Send(NetMessageType.GC_Streng_Ornaments, new GC_Streng_Ornaments_Msg { feedback = Strengthen(s.Role, req.ornamentsKey, req.materialList) });
            });
            server.On(NetMessageType.CG_Refine_Ornaments, (s, m) =>
            {
                var req = s.Read<CG_Refine_Ornaments_Msg>(m);
                s.Send(NetMessageType.GC_Refine_Ornaments, new GC_Refine_Ornaments_Msg { feedback = Refine(s.Role, req.ornamentsKey) });
            });
        }

        private static OrnamentsUpTemplateVO Up(Role role, int grade, int lv)
            => role.Server.Tables.Rows<OrnamentsUpTemplateVO>().FirstOrDefault(r => r.grade == grade && r.lv == lv);

        /// <summary>The highest level of the grade the role's level allows, within the constant row's limit.</summary>
        private static int TopLevel(Role role, int grade)
        {
            int top = role.Server.Tables.Rows<OrnamentsUpTemplateVO>().Where(r => r.grade == grade && r.LimitLv <= role.Info.lv).Select(r => r.lv).DefaultIfEmpty(0).Max();
            return System.Math.Min(top, role.Server.Tables.Rows<constantTemplateVO>().First(r => r.id == 1).upperLimit);
        }

        private static int Strengthen(Role role, long key, List<long> materials)
        {
            OrnamentsInfo target = Get(role, key);
            var fed = materials.Distinct().Select(k => Get(role, k)).ToList();
            if (target == null || fed.Count == 0 || fed.Any(o => o == null || o == target || o.heroKey != 0))
                return NoSuchOrnament;
            OrnamentsTemplateVO row = Row(role, target.itemId);
            int top = TopLevel(role, row.grade);
            if (target.lv >= top)
                return AtTopLevel;
            int exp = fed.Sum(o => Row(role, o.itemId).exp + (Up(role, Row(role, o.itemId).grade, o.lv)?.totalExp ?? 0));
            if (!role.PayGold(exp))
                return TooLittleGold;
            foreach (OrnamentsInfo o in fed)
                Of(role).List.Remove(o);
            target.exp += exp;
            for (OrnamentsUpTemplateVO next = Up(role, row.grade, target.lv + 1); next != null && target.lv < top && target.exp >= next.exp; next = Up(role, row.grade, target.lv + 1))
            {
                target.exp -= next.exp;
                target.lv++;
            }
            Push(role, UpdateDelete, fed.ToArray());
            Push(role, UpdateModify, target);
            role.PushRes();
            return 0;
        }

        private static int Refine(Role role, long key)
        {
            OrnamentsInfo target = Get(role, key);
            if (target == null)
                return NoSuchOrnament;
            OrnamentsTemplateVO row = Row(role, target.itemId);
            RefineTemplateVO refine = role.Server.Tables.Rows<RefineTemplateVO>().FirstOrDefault(r => r.grade == row.grade && r.refineLv == target.refinelv + 1);
            if (refine == null || target.lv < refine.LimitLv)
                return AtTopLevel;
            var copies = Of(role).List.Where(o => o != target && o.itemId == target.itemId && o.heroKey == 0 && o.lv == 0 && o.refinelv == 0 && o.exp == 0).Take(refine.ornaments).ToList();
            if (copies.Count < refine.ornaments || Items.CountOf(role, refine.itmeType, refine.itmeID) < refine.itmeNum)
                return TooFewMaterials;
            if (!role.PayGold(refine.money))
                return TooLittleGold;
            Items.Take(role, refine.itmeType, refine.itmeID, refine.itmeNum);
            foreach (OrnamentsInfo o in copies)
                Of(role).List.Remove(o);
            target.refinelv++;
            if (copies.Count > 0)
                Push(role, UpdateDelete, copies.ToArray());
            Push(role, UpdateModify, target);
            role.PushRes();
            return 0;
        }

        public static OrnamentsChipInfo Chip(Role role, int code) => Of(role).Chips.FirstOrDefault(c => c.code == code);

        /// <summary>Adds (or takes, when negative) chips of that code; the change is pushed.</summary>
        public static void AddChip(Role role, int code, int count)
        {
            State state = Of(role);
            OrnamentsChipInfo chip = Chip(role, code);
            int status = chip == null ? UpdateAdd : chip.count + count > 0 ? UpdateModify : UpdateDelete;
            if (chip == null)
                state.Chips.Add(chip = new OrnamentsChipInfo { key = state.Chips.Select(c => c.key).DefaultIfEmpty(0).Max() + 1, code = code });
            chip.count += count;
            if (chip.count <= 0)
                state.Chips.Remove(chip);
            role.Push(NetMessageType.GC_UpDate_OrnamentsChipInfo_List, new GC_UpDate_OrnamentsChipInfo_List_Msg { statusType = status, updateOrnamentsChipList = new List<OrnamentsChipInfo> { chip } });
        }

        private static RoleInfo Rival(GameServer server, Others o, int type) => new RoleInfo
        {
            rolekey = o.Info.roleKey, type = type, headpic = o.Info.image, lv = o.Info.lv, nickname = o.Info.name, battlevalue = o.Power, clubFlag = string.Empty, pet = Flag.Shown(server, o.Info.roleKey, o.Lineup),
            heroList = o.Lineup.Select(h => new ArenaHeroInfo { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = h.fightPower }).ToList(),
        };

        private static readonly string[] RobotNames = { "山贼", "强盗" };

        /// <summary>The snatch's robots (rivals of type 2): lineups of the hero rows, met at 60% and 80% of the role's power.</summary>
        public static List<Others> Robots(Role role)
        {
            List<HeroTemplateVO> rows = role.Server.Tables.Rows<HeroTemplateVO>();
            int lv = System.Math.Max(1, role.Info.lv - 5);
            return Enumerable.Range(0, RobotNames.Length).Select(i =>
            {
                var robot = new Others { Info = new RoleInfoBean { roleKey = 800001 + i, name = RobotNames[i], image = 1, lv = lv } };
                for (int h = 0; h < rows.Count && h < 3; h++)
                {
                    HeroTemplateVO row = rows[(i + h) % rows.Count];
                    robot.Lineup.Add(new HeroAttributeBean { key = robot.Info.roleKey * 10 + h, heroId = row.heroID, lv = lv, fightPower = (row.attack + row.hp / 10 + row.armor + row.magicResistance) * lv / 2, attack = row.attack * lv / 2, hp = row.hp * lv / 2, armor = row.armor * lv / 2, magicResistance = row.magicResistance * lv / 2, finishFateIds = string.Empty });
                }
                robot.Power = robot.Lineup.Sum(h => h.fightPower);
                return Others.Facing(role, robot, 0.6 + 0.2 * i);
            }).ToList();
        }

        private static void Grab(Session s, CG_Grab_OrnamentsChip_Msg req)
        {
            Role role = s.Role;
            if (req.type == FiveGrabs || req.type == OneKeyGrabs)
            {
                GC_Grab_Result_Msg many = req.type == FiveGrabs ? GrabFive(role, req) : GrabAll(role, req);
                role.Push(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = Physical.Of(role) });
                s.Send(NetMessageType.GC_Grab_Result, many);
                return;
            }
            Others robot = Robots(role).FirstOrDefault(o => o.Info.roleKey == req.rolekey);
            Others other = Others.Get(s.Server, req.rolekey) is Others o ? Others.Facing(role, o) : robot;
            int cost = EnergyCost(role);
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            int feedback = other == null || req.type != 1 || Row(role, req.ornamentsChipCode) == null ? NoSuchRival : lineup.Count == 0 ? NoLineup
                : other.Info.nowarTime > 0 ? UnderTruce : Physical.Of(role).energy < cost ? NoEnergy : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { feedback = feedback });
                return;
            }
            role.Physical.energy -= cost;
            role.Push(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = Physical.Of(role) });
            if (robot == null)
            {
                Of(role).TruceEnds = default;
                role.PushInfo();
            }
            GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(role, lineup), Arena.SideOf(other));
            PvpBattle.Store(role, record);
            var result = new GC_Grab_Result_Msg { status = record.iswin == 1 ? GrabWon : GrabLost };
            if (record.iswin == 1)
                Reward(role, true, robot != null, req.ornamentsChipCode, result, true);
            s.Send(NetMessageType.GC_Grab_Result, result);
            s.Send(NetMessageType.GC_PVP_Battle, record);
        }

        private static int EnergyCost(Role role) => role.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.energyConsumption ?? 0;

        /// <summary>
        /// One round of a multi-grab against a robot: its energy, a fight, and its rewards; whether the chip came.
        /// </summary>
        private static bool Round(Role role, Others robot, int chip, GC_Grab_Result_Msg result, bool chipInRewards)
        {
            role.Physical.energy -= EnergyCost(role);
            bool won = PvpBattle.Fight(role.Server, Arena.SideOf(role, Arena.LineupOf(role)), Arena.SideOf(robot)).iswin == 1;
            return Reward(role, won, true, chip, result, chipInRewards);
        }

        /// <summary>
        /// A grab's rewards: a card drawn by the Card rows' weights and given, and on a win the chip by its
        /// row's odds (of ten thousand) against a player or a robot (in the rewards, as the kind of ornament
        /// chips, or only in the chip list); whether the chip came.
        /// </summary>
        private static bool Reward(Role role, bool won, bool robot, int chip, GC_Grab_Result_Msg result, bool chipInRewards)
        {
            var round = new RewardsList();
            CardTemplateVO card = Arena.Draw(role.Server.Tables.Rows<CardTemplateVO>(), Odds);
            if (card != null)
            {
                round.cardId = card.ID;
                Items.Give(role, card.itmeType, card.itmeID, card.itmeNum);
            }
            OrnamentsTemplateVO row = Row(role, chip);
            bool got = won && Odds.Next(10000) < (robot ? row.robot : row.player);
            if (got)
            {
                AddChip(role, chip, 1);
                result.chipList.Add(chip);
                if (chipInRewards)
                    round.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.ornaments, rewardId = chip, rewardCount = 1 });
            }
            result.rewardsList.Add(round);
            return got;
        }

        private static readonly System.Random Odds = new System.Random();

        private static VipPrivilegeTemplateVO Vip(Role role) => role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(v => v.vipLv == role.Info.vipLv);

        /// <summary>
        /// Five grabs of a chip from a robot (type 2; the VIP row's loots5 or the PentaGrab function),
        /// stopping at the first chip or when the energy runs out.
        /// </summary>
        private static GC_Grab_Result_Msg GrabFive(Role role, CG_Grab_OrnamentsChip_Msg req)
        {
            Others robot = Robots(role).FirstOrDefault(o => o.Info.roleKey == req.rolekey);
            bool allowed = Vip(role)?.loots5 == 1 || role.OpenFunctions.Contains((int)FengBao.Static.EmFunctionID.OrnamentPentaGrab);
            int feedback = robot == null || Row(role, req.ornamentsChipCode) == null ? NoSuchRival : !allowed ? VipTooLow : Arena.LineupOf(role).Count == 0 ? NoLineup
                : Physical.Of(role).energy < EnergyCost(role) ? NoEnergy : 0;
            var result = new GC_Grab_Result_Msg { feedback = feedback, status = GrabFiveDone };
            for (int i = 0; feedback == 0 && i < 5 && role.Physical.energy >= EnergyCost(role); i++)
                if (Round(role, robot, req.ornamentsChipCode, result, true))
                    break;
            return result;
        }

        /// <summary>
        /// The one-key grab (type 3, for VIP levels whose row allows it): every missing chip of the ornament
        /// grabbed from the robots until it comes or the energy runs out; with the flag (sent as the role key)
        /// the constant row's energy item is used when it does. Status: the set complete, or not.
        /// </summary>
        private static GC_Grab_Result_Msg GrabAll(Role role, CG_Grab_OrnamentsChip_Msg req)
        {
            OrnamentsTemplateVO row = Row(role, req.ornamentsChipCode);
            VipPrivilegeTemplateVO vip = Vip(role);
            int feedback = row == null || row.stack == 0 ? NoSuchRival : vip == null || vip.automaticSnatch != 1 ? VipTooLow : Arena.LineupOf(role).Count == 0 ? NoLineup : 0;
            var result = new GC_Grab_Result_Msg { feedback = feedback };
            var missing = feedback != 0 ? new List<int>() : Enumerable.Range(1, row.stack).Select(i => row.ornamentsID * 100 + i).Where(c => (Chip(role, c)?.count ?? 0) == 0).ToList();
            List<Others> robots = Robots(role);
            for (int n = 0; missing.Count > 0 && n < 100; n++)
            {
                if (Physical.Of(role).energy < EnergyCost(role) && !(req.rolekey == 1 && UseEnergyItem(role)))
                    break;
                if (Round(role, robots[n % robots.Count], missing[0], result, false))
                    missing.RemoveAt(0);
            }
            if (feedback == 0 && result.rewardsList.Count == 0)
                result.feedback = NoEnergy;
            result.status = missing.Count == 0 ? GrabAllComplete : GrabAllStopped;
            return result;
        }

        /// <summary>Uses one of the constant row's energy items, if the row names one and the role holds it.</summary>
        private static bool UseEnergyItem(Role role)
        {
            int itemId = role.Server.Tables.Rows<constantTemplateVO>().First(r => r.id == 1).energyCode;
            ItemTemplateVO item = role.Server.Tables.Rows<ItemTemplateVO>().FirstOrDefault(r => r.itmeID == itemId);
            giftTemplateVO gift = item == null ? null : role.Server.Tables.Rows<giftTemplateVO>().FirstOrDefault(g => g.giftID == item.useID);
            if (gift == null || !Bag.TakeItem(role, itemId, 1))
                return false;
            role.Physical.energy += BagInfo.Contents(gift).Where(c => c.type == (int)EItemType.Energy).Sum(c => c.number);
            return true;
        }

        /// <summary>Each ornament named takes one of each of its chips.</summary>
        private static int Compose(Role role, List<int> ids)
        {
            var rows = ids.Select(id => Row(role, id)).ToList();
            var needed = rows.Where(r => r != null).SelectMany(r => Enumerable.Range(1, r.stack).Select(i => r.ornamentsID * 100 + i)).GroupBy(c => c);
            if (rows.Count == 0 || rows.Any(r => r == null || r.stack == 0) || needed.Any(g => (Chip(role, g.Key)?.count ?? 0) < g.Count()))
                return TooFewChips;
            foreach (var g in needed)
                AddChip(role, g.Key, -g.Count());
            foreach (OrnamentsTemplateVO row in rows)
                Add(role, row.ornamentsID);
            return 0;
        }
    }
}
