// Stand-in for the game server: the role's heroes and hero fragments, the store that the hero,
// recruit, equipment and battle jobs share. A hero's stats follow its rows: the Hero row at level 1,
// the GrowupLv row's growth for each further level, the Growupskill row of its trait level, and what
// it wears: equipment with its refine, ornaments and the artifact, counted as the client's pages count
// them; its power as the client's BagDataCenter counts power. A hero the role holds, gained again,
// comes as its fragments (Gain). The whole lists and each hero's skills go to the client at login; a change is
// pushed as the changed heroes (GC_HeroDetailedList_Show merges by key) or fragments.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Heroes : Group
    {
        // Fragment update kinds, as HeroDataCenter.OnUpdateDebrisList reads them.
        public const int FragmentDelete = 0, FragmentAdd = 1, FragmentModify = 2;

        /// <summary>What a new role starts with: heroes, hero fragments, exp items and equipment (rows of the static data).</summary>
        public static readonly int[] StartHeroes = { 101, 102, 103 };
        public static readonly int[][] StartFragments = { new[] { 10400, 30 }, new[] { 10100, 20 } };
        public static readonly int[][] StartItems = { new[] { 8, 20 }, new[] { 9, 5 }, new[] { 10, 2 }, new[] { 20004, 10 } };
        public static readonly int[] StartEquips = { 2001, 2011, 2002, 2003, 2004 };

        public class State
        {
            public List<HeroAttributeBean> List = new List<HeroAttributeBean>();
            public List<HeroFragmentMsgBean> Fragments = new List<HeroFragmentMsgBean>();
            public long NextKey = 1;
            public bool Started;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                State state = Of(s.Role);
                if (!state.Started)
                    Start(s.Role);
                s.Send(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { showHeroDetailedList = state.List });
                s.Send(NetMessageType.GC_HeroFragment_ShowList, new GC_HeroFragment_ShowList_Msg { showHeroFragmentList = state.Fragments });
                foreach (HeroAttributeBean hero in state.List)
                    s.Send(NetMessageType.GC_HeroSkill_Show, new GC_HeroSkill_Show_Msg { heroKey = hero.key, heroSkillList = hero.heroSkillList });
            });
        }

        private static void Start(Role role)
        {
            State state = Of(role);
            state.Started = true;
            foreach (int heroId in StartHeroes)
                state.List.Add(Make(role, heroId));
            foreach (HeroAttributeBean hero in state.List)
                Fill(role, hero, false);
            foreach (int[] f in StartFragments)
                state.Fragments.Add(new HeroFragmentMsgBean { key = state.NextKey++, heroFragmentId = f[0], count = f[1] });
            foreach (int[] i in StartItems)
                Bag.AddItem(role, i[0], i[1]);
            foreach (int equipId in StartEquips)
                Bag.AddEquip(role, equipId);
        }

        /// <summary>The role's hero with that key, or null.</summary>
        public static HeroAttributeBean Get(Role role, long key) => Of(role).List.FirstOrDefault(h => h.key == key);

        /// <summary>A new hero of that row at level 1, its stats filled, pushed.</summary>
        public static HeroAttributeBean Add(Role role, int heroId)
        {
            HeroAttributeBean hero = Make(role, heroId);
            Of(role).List.Add(hero);
            Fill(role, hero);
            Push(role, hero);
            role.Push(NetMessageType.GC_HeroSkill_Show, new GC_HeroSkill_Show_Msg { heroKey = hero.key, heroSkillList = hero.heroSkillList });
            // A new hero may finish the fates of the heroes the role holds.
            foreach (HeroAttributeBean other in Of(role).List.Where(h => h != hero).ToList())
                if (Fill(role, other))
                    Push(role, other);
            return hero;
        }

        /// <summary>
        /// A hero the role gains (a recruit, a reward): a new one, or, for one the role holds, the fragments that
        /// compose it (the fragment row its Hero row names, that row's synthesis count); a hero of the rarest
        /// kind, whose row names no fragment, comes as a second hero. The fragment id and count, or (0, 0) for a hero.
        /// </summary>
        public static (int fragmentId, int count) Gain(Role role, int heroId)
        {
            int fragmentId = Of(role).List.Any(h => h.heroId == heroId) ? Row(role, heroId)?.fragmentID ?? 0 : 0;
            HeroFragmentTemplateVO fragment = role.Server.Tables.Rows<HeroFragmentTemplateVO>().FirstOrDefault(r => fragmentId != 0 && r.heroID == fragmentId);
            if (fragment == null)
            {
                Add(role, heroId);
                return (0, 0);
            }
            AddFragment(role, fragment.heroID, fragment.synthesis);
            return (fragment.heroID, fragment.synthesis);
        }

        private static HeroAttributeBean Make(Role role, int heroId)
        {
            HeroAttributeBean hero = new HeroAttributeBean { key = Of(role).NextKey++, heroId = heroId, lv = 1, traitLv = 0, finishFateIds = string.Empty };
            HeroTemplateVO row = Row(role, heroId);
            if (row != null)
                foreach (int skill in new[] { row.skill1, row.skill2, row.skill3, row.skill4 }.Where(id => id > 0))
                    hero.heroSkillList.Add(new HeroSkill { key = hero.key, skillId = skill, lv = 1 });
            return hero;
        }

        public static HeroTemplateVO Row(Role role, int heroId) => role.Server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(r => r.heroID == heroId);

        /// <summary>
        /// Sets the hero's stats, fight power and finished fates from its rows, level, trait level and
        /// worn equipment; announces the fates it newly finished (the role's first heroes' go unannounced).
        /// True when a fate was newly finished.
        /// </summary>
        public static bool Fill(Role role, HeroAttributeBean hero, bool announce = true)
        {
            HeroTemplateVO row = Row(role, hero.heroId);
            if (row == null)
                return false;
            Tables tables = role.Server.Tables;
            int levels = hero.lv - 1;
            GrowupLvTemplateVO growth = tables.Rows<GrowupLvTemplateVO>().FirstOrDefault(r => r.LvID == row.grade * 100 + row.heroType % 10) ?? new GrowupLvTemplateVO();
            GrowupskillTemplateVO trait = tables.Rows<GrowupskillTemplateVO>().FirstOrDefault(r => r.ID == row.heroID * 100 + hero.traitLv) ?? new GrowupskillTemplateVO();
            // The stats by the client's EquipRefineType numbers: 1 attack, 2 armor, 3 hp, 4 crit, 5 tenacity, 6 dodge, 7 hit, 8 block, 9 storm, 10 magic resistance.
            int[] stat = new int[11];
            stat[1] = row.attack + levels * growth.attackUp + trait.attackUp;
            stat[2] = row.armor + levels * growth.armorUp + trait.armorUp;
            stat[3] = row.hp + levels * growth.hpUp + trait.hpUp;
            stat[4] = row.crit + levels * growth.critUp + trait.critUp;
            stat[5] = row.tenacity + levels * growth.tenacityUp + trait.tenacityUp;
            stat[6] = row.dodge + levels * growth.dodgeUp + trait.dodgeUp;
            stat[7] = row.hit + levels * growth.hitUp + trait.hitUp;
            stat[8] = row.block + levels * growth.blockUp + trait.blockUp;
            stat[9] = row.storm + levels * growth.stormUp + trait.stormUp;
            stat[10] = row.magicResistance + levels * growth.magicResistanceUp + trait.magicResistanceUp;
            void Add(int type, int value)
            {
                if (type > 0 && type < stat.Length)
                    stat[type] += value;
            }
            foreach (EquipBagInfo equip in Bag.Of(role).Equips.Where(e => e.heroKey == hero.key))
            {
                EquipTemplateVO e = tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);
                if (e == null)
                    continue;
                Add(1, e.attack + e.attackUp * equip.lv);
                Add(3, e.hp + e.hpUp * equip.lv);
                Add(2, e.armor + e.armorUp * equip.lv);
                Add(10, e.magicResistance + e.magicResistanceUp * equip.lv);
                // Its refine, as BagDataCenter.GetEquipmentRefineAttValue counts it: the kept value and the full limits of the tiers passed.
                SuccinctTemplateVO refine = tables.Rows<SuccinctTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);
                if (refine != null && Equip.Of(role).Kept.TryGetValue(equip.key, out EquipFinishSuccinct kept))
                {
                    float scale = kept.grade > 0 ? 1 : 0;
                    foreach (SuccinctslimitTemplateVO passed in tables.Rows<SuccinctslimitTemplateVO>().Where(r => r.ID >= 1 && r.ID < kept.grade))
                        scale += 1 + passed.succinctStagelimit / 1000000f;
                    Add(refine.succinct1, kept.curValue1 + (int)(refine.limit1 * scale));
                    Add(refine.succinct2, kept.curValue2 + (int)(refine.limit2 * scale));
                    Add(refine.succinct3, kept.curValue3 + (int)(refine.limit3 * scale));
                    Add(refine.succinct4, kept.curValue4 + (int)(refine.limit4 * scale));
                }
            }
            // Ornaments at their level (as OrnamentDetailPanel lists them); their refine row's per cents (hundredths, shown as "%") raise
            // the hero's attack and hp by that share and add to the rates, which are hundredths of a per cent themselves.
            int[] refinePercent = new int[stat.Length];
            foreach (OrnamentsInfo ornament in Ornament.Of(role).List.Where(o => o.heroKey == hero.key))
            {
                OrnamentsTemplateVO o = Ornament.Row(role, ornament.itemId);
                if (o == null)
                    continue;
                Add(1, o.attack + o.attackUp * ornament.lv);
                Add(3, o.hp + o.hpUp * ornament.lv);
                Add(7, o.hit + o.hitUp * ornament.lv);
                Add(4, o.crit + o.critUp * ornament.lv);
                Add(6, o.dodge + o.dodgeUp * ornament.lv);
                Add(5, o.tenacity + o.tenacityup * ornament.lv);
                Add(8, o.block + o.blockup * ornament.lv);
                Add(9, o.storm + o.stormup * ornament.lv);
                OrnamentsRefineTemplateVO r = tables.Rows<OrnamentsRefineTemplateVO>().FirstOrDefault(x => x.ornamentsid == ornament.itemId && x.lv == ornament.refinelv);
                if (r != null)
                    foreach ((int type, int value) in new[] { (1, r.attackUp2), (3, r.hpUp2), (7, r.hitUp2), (4, r.critUp2), (6, r.dodgeUp2), (5, r.tenacityup2), (8, r.blockUp2), (9, r.stormUp2) })
                        refinePercent[type] += value;
            }
            // The artifact: its level row's stats (as ArtifactShowDetailPanel lists them) and its baptized stats (kinds 1, 2, 3 and 10 flat, the rates in hundredths).
            foreach (ArtifactData artifact in Artifact.Of(role).List.Where(a => a.heroKey == hero.key))
            {
                ArtifactLevelTemplateVO a = tables.Rows<ArtifactLevelTemplateVO>().FirstOrDefault(x => x.artifactlv == artifact.artifactGrade * 100 + artifact.lv);
                if (a != null)
                {
                    Add(1, a.attack);
                    Add(3, a.hp);
                    Add(2, a.armor);
                    Add(10, a.magicResistance);
                }
                foreach (SuccinctPropData prop in artifact.succinctPropList)
                    Add(prop.propKind, prop.propValue);
            }
            foreach (int type in new[] { 1, 3 })
                stat[type] += (int)((long)stat[type] * refinePercent[type] / 10000);
            foreach (int type in new[] { 4, 5, 6, 7, 8, 9 })
                stat[type] += refinePercent[type];
            hero.attack = stat[1];
            hero.hp = stat[3];
            hero.armor = stat[2];
            hero.magicResistance = stat[10];
            hero.attackSpeed = row.attackSpeed + levels * growth.attackSpeedUp + trait.attackSpeedUp;
            hero.hit = stat[7];
            hero.dodge = stat[6];
            hero.crit = stat[4];
            hero.critDamage = row.critDamage + levels * growth.critDamageUp + trait.critDamageUp;
            hero.tenacity = stat[5];
            hero.block = stat[8];
            hero.storm = stat[9];
            // The power as the client counts it (BagDataCenter: 战力值 = attack * 10 + armor * 5 + magic resistance * 5 + hp).
            hero.fightPower = hero.attack * 10L + hero.armor * 5L + hero.magicResistance * 5L + hero.hp;

            List<int> done = Fates(role, hero, row);
            List<string> had = hero.finishFateIds.Split(',').Where(id => id.Length > 0).ToList();
            List<int> added = done.Where(id => !had.Contains(id.ToString())).ToList();
            hero.finishFateIds = string.Join(",", done);
            if (added.Count > 0 && announce)
                role.Push(NetMessageType.GC_Update_HeroFate_Info, new GC_Update_HeroFate_Info_Msg { updateHeroFateList = added.Select(id => new HeroFateMsgBean { key = hero.key, fateId = id }).ToList() });
            return added.Count > 0;
        }

        /// <summary>The hero's Story rows whose heroes the role holds (any of each "a|b" list) and whose equipment the hero wears.</summary>
        private static List<int> Fates(Role role, HeroAttributeBean hero, HeroTemplateVO row)
        {
            List<int> done = new List<int>();
            if (string.IsNullOrEmpty(row.storyID) || row.storyID == "0")
                return done;
            HashSet<int> held = new HashSet<int>(Of(role).List.Select(h => (int)h.heroId));
            HashSet<int> worn = new HashSet<int>(Bag.Of(role).Equips.Where(e => e.heroKey == hero.key).Select(e => e.equipId));
            foreach (string id in row.storyID.Split('|'))
            {
                StoryTemplateVO story = role.Server.Tables.Rows<StoryTemplateVO>().FirstOrDefault(r => r.ID.ToString() == id);
                if (story == null)
                    continue;
                bool heroes = new[] { story.heroID1, story.heroID2, story.heroID3, story.heroID4, story.heroID5 }
                    .Where(list => !string.IsNullOrEmpty(list) && list != "0")
                    .All(list => list.Split('|').Any(h => int.TryParse(h, out int heroId) && held.Contains(heroId)));
                bool equips = new[] { story.equipID1, story.equipID2, story.equipID3, story.equipID4, story.equipID5 }.Where(e => e > 0).All(worn.Contains);
                if (heroes && equips)
                    done.Add(story.ID);
            }
            return done;
        }

        /// <summary>Fills again and pushes the role's hero with that key (one whose gear changed), if any.</summary>
        public static void Refill(Role role, long heroKey)
        {
            HeroAttributeBean hero = Get(role, heroKey);
            if (hero == null)
                return;
            Fill(role, hero);
            Push(role, hero);
        }

        /// <summary>Pushes heroes whose fields a job changed.</summary>
        public static void Push(Role role, params HeroAttributeBean[] heroes)
            => role.Push(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { showHeroDetailedList = heroes.ToList() });

        /// <summary>How many of a hero fragment the role holds.</summary>
        public static int FragmentCount(Role role, int fragmentId) => Of(role).Fragments.Where(f => f.heroFragmentId == fragmentId).Sum(f => f.count);

        /// <summary>Adds hero fragments (a count below 0 takes them; the stack goes at 0) and pushes the change.</summary>
        public static void AddFragment(Role role, int fragmentId, int count)
        {
            State state = Of(role);
            HeroFragmentMsgBean stack = state.Fragments.FirstOrDefault(f => f.heroFragmentId == fragmentId);
            int kind = FragmentModify;
            if (stack == null)
            {
                state.Fragments.Add(stack = new HeroFragmentMsgBean { key = state.NextKey++, heroFragmentId = fragmentId });
                kind = FragmentAdd;
            }
            stack.count += count;
            if (stack.count <= 0)
            {
                state.Fragments.Remove(stack);
                kind = FragmentDelete;
            }
            HeroFragmentMsgBean change = new HeroFragmentMsgBean { key = stack.key, heroFragmentId = fragmentId, count = stack.count, statusType = kind };
            role.Push(NetMessageType.GC_Update_HeroFragment_Info, new GC_Update_HeroFragment_Info_Msg { updateHeroFragmentList = new List<HeroFragmentMsgBean> { change } });
        }
    }
}
