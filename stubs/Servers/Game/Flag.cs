// Stand-in for the game server's god beast and beast souls (the client's FlagGCHandler group): the
// role's beast (five soul slots) and its soul pool (Flag rows: a soul's next level is the row id + 1).
// CG_Get_PetList answers the beast and the whole pool; a soul slots into a position when no other
// position holds its kind (flagMold) (CG_Install_Flag); three of a soul merge into one of the next level, the
// missing ones bought at the row's buyItemCount diamonds each (CG_Compose_Flag); the VIP row with
// synthesisAllOpen merges every soul that has three, lowest id first (CG_Compose_All_Flag). The beast is
// the highest Sacred row whose unlock level every one of the five slotted souls reaches (none with a slot empty).
// Its power (battlevalue) is what its souls' per cents add to the lineup it stands beside, as the client counts power.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Flag : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NoSuchSoul = -1711, TypeTaken = -1712, TooFewDiamonds = -1713, VipTooLow = -1714;
        public const int Gone = 0, More = 1, Fewer = 2;
        public const int Merge = 3;

        /// <summary>A new role's pool: seven first-level attack souls and one of each other type; no soul slotted.</summary>
        public class State
        {
            public Pet Pet = new Pet();
            public SortedDictionary<int, int> Souls = new SortedDictionary<int, int> { [101] = 7, [201] = 1, [301] = 1, [401] = 1, [501] = 1 };
        }

        public static State Of(Role role) => role.State<State>();

        private static FlagTemplateVO Row(Role role, int id) => role.Server.Tables.Rows<FlagTemplateVO>().FirstOrDefault(r => r.ID == id);

        private static List<global::Flag> Pool(Role role) => Of(role).Souls.Select(p => new global::Flag { id = p.Key, count = p.Value, statusType = More }).ToList();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_PetList, (s, m) =>
            {
                s.Send(NetMessageType.GC_Get_PetList, new GC_Get_PetList_Msg { pet = Shown(s.Role) });
                s.Send(NetMessageType.GC_Get_FlagList, new GC_Get_FlagList_Msg { flagList = Pool(s.Role) });
            });
            server.On(NetMessageType.CG_Install_Flag, (s, m) =>
            {
                var req = s.Read<CG_Install_Flag_Msg>(m);
                s.Send(NetMessageType.GC_Install_Flag, new GC_Install_Flag_Msg { feedback = Install(s.Role, req.flag1id, req.position) });
            });
            server.On(NetMessageType.CG_Compose_Flag, (s, m) =>
            {
                var req = s.Read<CG_Compose_Flag_Msg>(m);
                s.Send(NetMessageType.GC_Compose_Flag, new GC_Compose_Flag_Msg { feedback = Compose(s.Role, req.flagcodeid) });
            });
            server.On(NetMessageType.CG_Compose_All_Flag, (s, m) =>
            {
                VipPrivilegeTemplateVO vip = s.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == s.Role.Info.vipLv + 1);
                if (vip == null || vip.synthesisAllOpen != 1)
                {
                    s.Send(NetMessageType.GC_Compose_All_Flag, new GC_Compose_All_Flag_Msg { feedback = VipTooLow });
                    return;
                }
                State state = Of(s.Role);
                var merged = new List<global::Flag>();
                for (int id = 0; state.Souls.Keys.Any(k => k > id);)
                {
                    // The ids ascend, so a merge's result is merged in turn when it reaches three.
                    id = state.Souls.Keys.First(k => k > id);
                    int n = state.Souls[id] / Merge;
                    if (n > 0 && Row(s.Role, id + 1) != null)
                    {
                        Change(s.Role, id, -Merge * n, merged);
                        Change(s.Role, id + 1, n, merged);
                    }
                }
                s.Send(NetMessageType.GC_Compose_All_Flag, new GC_Compose_All_Flag_Msg());
                s.Send(NetMessageType.GC_Get_FlagList, new GC_Get_FlagList_Msg { flagList = Pool(s.Role) });
            });
        }

        /// <summary>Adds (or takes, when negative) souls; the change goes into the list given, or is pushed.</summary>
        private static void Change(Role role, int id, int count, List<global::Flag> changes)
        {
            State state = Of(role);
            state.Souls.TryGetValue(id, out int had);
            int now = had + count;
            if (now > 0) state.Souls[id] = now; else state.Souls.Remove(id);
            var flag = new global::Flag { id = id, count = now, statusType = now <= 0 ? Gone : count > 0 ? More : Fewer };
            if (changes != null) changes.Add(flag);
            else role.Push(NetMessageType.GC_Update_FlagList, new GC_Update_FlagList_Msg { flagList = new List<global::Flag> { flag } });
        }

        private static int[] Slots(Pet pet) => new[] { pet.flagid1, pet.flagid2, pet.flagid3, pet.flagid4, pet.flagid5 };

        private static int Install(Role role, int id, int position)
        {
            State state = Of(role);
            FlagTemplateVO row = Row(role, id);
            if (row == null || !state.Souls.ContainsKey(id) || position < 1 || position > 5)
                return NoSuchSoul;
            int[] slots = Slots(state.Pet);
            if (slots.Where((s, i) => i != position - 1 && s > 0).Any(s => Row(role, s).flagMold == row.flagMold))
                return TypeTaken;
            typeof(Pet).GetField("flagid" + position).SetValue(state.Pet, id);
            Activate(role.Server, state.Pet);
            role.Push(NetMessageType.GC_Update_PetList, new GC_Update_PetList_Msg { pet = Shown(role) });
            return 0;
        }

        /// <summary>The beast the slotted souls reach, by the Sacred rows.</summary>
        public static void Activate(GameServer server, Pet pet)
        {
            int[] slots = Slots(pet);
            int lowest = slots.All(s => s > 0) ? slots.Min(s => server.Tables.Rows<FlagTemplateVO>().First(r => r.ID == s).flagLv) : 0;
            pet.petid = server.Tables.Rows<SacredTemplateVO>().Where(r => r.unlock <= lowest).Select(r => r.ID).DefaultIfEmpty(0).Max();
        }

        /// <summary>The role's beast as shown, beside the heroes a rival measures it by (its arena lineup, or its strongest heroes).</summary>
        public static Pet Shown(Role role) => Shown(role.Server, Of(role).Pet, Others.Measure(role));

        /// <summary>The beast of the role, or of the other role, with that key (an other role's beside that lineup); none for a robot.</summary>
        public static Pet Shown(GameServer server, long roleKey, List<HeroAttributeBean> lineup)
            => server.RoleByKey(roleKey) is Role role ? Shown(role) : Shown(server, Others.Get(server, roleKey)?.Beast ?? new Pet(), lineup);

        /// <summary>
        /// A copy of the beast with its power: what its slotted souls add to the lineup's attack, armor, hp and magic
        /// resistance (the Flag rows' effectType, as GodBeastDataCenter names them, by effectValue in hundredths of a
        /// per cent), counted as the client counts power (BagDataCenter: attack * 10 + armor * 5 + magic resistance * 5
        /// + hp); 0 while it sleeps.
        /// </summary>
        public static Pet Shown(GameServer server, Pet pet, List<HeroAttributeBean> lineup)
        {
            long power = 0;
            foreach (FlagTemplateVO soul in Slots(pet).Select(id => server.Tables.Rows<FlagTemplateVO>().FirstOrDefault(r => r.ID == id)).Where(r => r != null))
                power += lineup.Sum(h => soul.effectType == 1 ? h.attack * 10L : soul.effectType == 2 ? h.armor * 5L : soul.effectType == 3 ? h.hp : soul.effectType == 10 ? h.magicResistance * 5L : 0) * soul.effectValue / 10000;
            return new Pet { petid = pet.petid, battlevalue = pet.petid > 0 ? power : 0, flagid1 = pet.flagid1, flagid2 = pet.flagid2, flagid3 = pet.flagid3, flagid4 = pet.flagid4, flagid5 = pet.flagid5 };
        }

        private static int Compose(Role role, int id)
        {
            State state = Of(role);
            FlagTemplateVO row = Row(role, id), next = Row(role, id + 1);
            if (row == null || next == null || !state.Souls.TryGetValue(id, out int had))
                return NoSuchSoul;
            int missing = System.Math.Max(0, Merge - had);
            if (missing > 0 && !Items.Take(role, row.buyItemType, 0, row.buyItemCount * missing))
                return TooFewDiamonds;
            if (missing > 0)
                role.PushRes();
            var changes = new List<global::Flag>();
            Change(role, id, -(Merge - missing), changes);
            Change(role, id + 1, 1, changes);
            role.Push(NetMessageType.GC_Update_FlagList, new GC_Update_FlagList_Msg { flagList = changes });
            return 0;
        }
    }
}
