// Stand-in for the game server's growth fund (the client's LevelupfundGCHandler group): the fund's
// state (CG_Show_LevelUpFund: bought in or not, how many roles bought in, the milestones claimed),
// buying in for the GrowthFund row's diamonds at its VIP level (CG_Active_LevelUpFund), and the
// diamonds of a milestone of the row that the role's level has reached, once (CG_Award_LevelUpFund).
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Levelupfund : Group
    {
        /// <summary>Refused buy-in: VIP level below the row's, or already bought in.</summary>
        public const int VipTooLow = -11502;
        /// <summary>Refused buy-in: too few diamonds.</summary>
        public const int TooFewDiamonds = -11503;
        /// <summary>Refused payout: not bought in, no such milestone, level not reached, or taken.</summary>
        public const int NotReached = -11504;

        /// <summary>The role's fund: bought in, and the milestone levels claimed.</summary>
        public class Fund
        {
            public bool Active;
            public HashSet<int> Claimed = new HashSet<int>();
        }

        private static int Buyers(Session s) => s.Server.Roles.Values.Count(r => r.State<Fund>().Active);

        private static IEnumerable<(int Lv, int Diamonds)> Milestones(GrowthFundTemplateVO r) =>
            new[] { (r.receiveLv1, r.goldIngot1), (r.receiveLv2, r.goldIngot2), (r.receiveLv3, r.goldIngot3), (r.receiveLv4, r.goldIngot4), (r.receiveLv5, r.goldIngot5), (r.receiveLv6, r.goldIngot6) };

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_LevelUpFund, (s, m) =>
            {
                s.Read<CG_Show_LevelUpFund_Msg>(m);
                Fund fund = s.Role.State<Fund>();
                s.Send(NetMessageType.GC_Show_LevelUpFund, new GC_Show_LevelUpFund_Msg { isActive = fund.Active ? 1 : 0, activeCount = Buyers(s), fundRewardList = fund.Claimed.Select(lv => new FundRewardInfo { lv = lv, isAward = 1 }).ToList() });
            });
            server.On(NetMessageType.CG_Active_LevelUpFund, (s, m) =>
            {
                s.Read<CG_Active_LevelUpFund_Msg>(m);
                Fund fund = s.Role.State<Fund>();
                GrowthFundTemplateVO row = s.Server.Tables.Rows<GrowthFundTemplateVO>().First(r => r.ID == 1);
                int refusal = fund.Active || s.Role.Info.vipLv < row.vipLv ? VipTooLow : !s.Role.PayDiamond(row.buy) ? TooFewDiamonds : 0;
                if (refusal == 0)
                {
                    fund.Active = true;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Active_LevelUpFund, new GC_Active_LevelUpFund_Msg { feedback = refusal, isActive = fund.Active ? 1 : 0, activeCount = Buyers(s) });
            });
            server.On(NetMessageType.CG_Award_LevelUpFund, (s, m) =>
            {
                var req = s.Read<CG_Award_LevelUpFund_Msg>(m);
                Fund fund = s.Role.State<Fund>();
                var milestone = Milestones(s.Server.Tables.Rows<GrowthFundTemplateVO>().First(r => r.ID == 1)).FirstOrDefault(e => e.Lv == req.lv && e.Lv > 0);
                if (!fund.Active || milestone.Lv == 0 || s.Role.Info.lv < milestone.Lv || !fund.Claimed.Add(milestone.Lv))
                {
                    s.Send(NetMessageType.GC_Award_LevelUpFund, new GC_Award_LevelUpFund_Msg { feedback = NotReached, fundRewardInfo = new FundRewardInfo { lv = req.lv } });
                    return;
                }
                s.Role.Res.diamond += milestone.Diamonds;
                s.Role.PushRes();
                s.Send(NetMessageType.GC_Award_LevelUpFund, new GC_Award_LevelUpFund_Msg { fundRewardInfo = new FundRewardInfo { lv = milestone.Lv, isAward = 1 } });
            });
        }
    }
}
