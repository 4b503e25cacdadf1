// Stand-in for the game server's gift codes (CdkGCHandler group): a few codes, each with its reward,
// drawn once per role. The reply's cdkCode picks the text the client shows (CDKError + code): 0 the
// reward was given, 1 no such code, 3 the role has drawn it already (2 is the client's own empty code).
using System;
using System.Collections.Generic;
using com.game.module.net;

namespace Servers.Game
{
    public class Cdk : Group
    {
        public const int Drawn = 0, Unknown = 1, Used = 3;

        /// <summary>The codes and their rewards: (kind, count), kinds as EItemType (1 gold, 2 diamonds).</summary>
        public static readonly Dictionary<string, (int kind, int count)[]> Codes = new Dictionary<string, (int, int)[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["WELCOME2026"] = new[] { ((int)EItemType.Diamond, 100), ((int)EItemType.Gold, 20000) },
            ["GOLDRUSH"] = new[] { ((int)EItemType.Gold, 50000) },
        };

        public class State
        {
            public HashSet<string> Drawn = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Draw_Cdk, (s, m) =>
            {
                var req = s.Read<CG_Draw_Cdk_Msg>(m);
                string code = req.cdk.Trim();
                var reply = new GC_Draw_Cdk_Msg();
                if (!Codes.TryGetValue(code, out var rewards))
                    reply.cdkCode = Unknown;
                else if (!s.Role.State<State>().Drawn.Add(code))
                    reply.cdkCode = Used;
                else
                {
                    var given = new GC_Sys_Reward_Msg();
                    foreach (var (kind, count) in rewards)
                    {
                        if (kind == (int)EItemType.Diamond)
                            s.Role.Res.diamond += count;
                        else
                            s.Role.Res.gold += count;
                        given.rewardList.Add(new RewardData { rewardKind = kind, rewardCount = count });
                    }
                    s.Role.PushRes();
                    s.Send(NetMessageType.GC_Sys_Reward, given);
                    reply.cdkCode = Drawn;
                }
                s.Send(NetMessageType.GC_Draw_Cdk, reply);
            });
        }
    }
}
