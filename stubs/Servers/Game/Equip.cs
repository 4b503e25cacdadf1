// Stand-in for the game server's equipment enhance requests (the client's EquipGCHandler strengthen
// replies): a piece of the bag's equipment rises a level for the gold of the EquipMoney row of its
// grade, slot and next level, up to twice the role's level and the last level the rows price; the
// VIP privilege row's strengthenCrit (per cent) may double a step. The changed piece goes out as a
// bag update, the gold as GC_Update_RoleRes.
using System;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Equip : Group
    {
        // Refusals (ErrorTemplate rows): too little gold, the piece at its level cap, no such piece.
        public const int NoGold = -11001, AtCap = -11002, NoPiece = -11003;
        public const int QuickSteps = 5;
        private static readonly Random Crit = new Random();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Streng_Equip, (s, m) =>
            {
                CG_Streng_Equip_Msg req = s.Read<CG_Streng_Equip_Msg>(m);
                int feedback = Enhance(s.Role, req.equipKey, out int lvUp, out bool crit);
                s.Send(NetMessageType.GC_Streng_Equip, new GC_Streng_Equip_Msg { feedback = feedback, lvUp = lvUp, isCrit = feedback != 0 ? 0 : crit ? 2 : 1 });
            });
            server.On(NetMessageType.CG_QuickStreng_Equip, (s, m) =>
            {
                CG_QuickStreng_Equip_Msg req = s.Read<CG_QuickStreng_Equip_Msg>(m);
                int feedback = 0, lvUp = 0, crits = 0;
                for (int i = 0; i < QuickSteps; i++)
                {
                    int step = Enhance(s.Role, req.equipKey, out int up, out bool crit);
                    if (step != 0)
                    {
                        if (i == 0)
                            feedback = step;
                        break;
                    }
                    lvUp += up;
                    crits += crit ? 1 : 0;
                }
                s.Send(NetMessageType.GC_QuickStreng_Equip, new GC_QuickStreng_Equip_Msg { feedback = feedback, lvUp = lvUp, critCount = crits });
            });
        }

        /// <summary>The gold the EquipMoney rows ask to bring a piece of that row to a level, or -1 when no row prices it.</summary>
        public static int Cost(Role role, EquipTemplateVO row, int level)
        {
            foreach (EquipMoneyTemplateVO vo in role.Server.Tables.Rows<EquipMoneyTemplateVO>())
            {
                switch (row.equipType)
                {
                    case 1: if (vo.weaponsGrade == row.grade && vo.theLevel1 == level) return vo.money1; break;
                    case 2: if (vo.hatGrade == row.grade && vo.theLevel2 == level) return vo.money2; break;
                    case 3: if (vo.armorGrade == row.grade && vo.theLevel3 == level) return vo.money3; break;
                    case 4: if (vo.shoesGrade == row.grade && vo.theLevel4 == level) return vo.money4; break;
                }
            }
            return -1;
        }

        /// <summary>One enhance step: pays the next level's gold and raises the piece one level (two on a VIP crit, within the cap); 0 or a refusal.</summary>
        public static int Enhance(Role role, long equipKey, out int lvUp, out bool crit)
        {
            lvUp = 0;
            crit = false;
            EquipBagInfo equip = Bag.Of(role).Equips.FirstOrDefault(e => e.key == equipKey);
            EquipTemplateVO row = equip == null ? null : role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);
            if (row == null)
                return NoPiece;
            int cost = Cost(role, row, equip.lv + 1);
            if (cost < 0 || equip.lv >= role.Info.lv * 2)
                return AtCap;
            if (!role.PayGold(cost))
                return NoGold;
            VipPrivilegeTemplateVO vip = role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(v => v.vipLv == role.Info.vipLv);
            crit = vip != null && Crit.Next(100) < vip.strengthenCrit && Cost(role, row, equip.lv + 2) >= 0 && equip.lv + 2 <= role.Info.lv * 2;
            lvUp = crit ? 2 : 1;
            equip.lv += lvUp;
            role.PushRes();
            Bag.PushEquip(role, equip);
            return 0;
        }
    }
}
